/*
 * Static language settings shared by every form: the chosen language's name, display text and
 * icon, the user ID, the admin and menu switches, and the cached language entries. ExMulLanguage
 * reads and writes these fields. Data is loaded lazily from LanguageConfig on first read, after
 * calling SetUriString when that delegate is set.
 */
using System;
using System.Collections.Generic;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    public class Setting
    {
        /// <summary>
        /// 和数据库约定好不能改的框架名称。
        /// </summary>
        public const string FrameWork = "CS";
        /// <summary>
        /// Set by the admin unlock in ExGenerateLangConfig and checked there before showing the
        /// config menu.
        /// </summary>
        public static bool IsAdmin = false;
        /// <summary>
        /// 显示的中文。。
        /// </summary>
        public static string Name = "简体中文";
        /// <summary>
        /// 显示的英文。
        /// </summary>
        public static string NameDetail = "简体中文";
        /// <summary>
        /// 小图标名字。
        /// </summary>
        public static string Icon = "ZH-CN";
        /// <summary>
        /// 是否显示语言配置。
        /// </summary>
        public static bool ShowConfigButton = false;

        /// <summary>
        /// A null value here means not loaded; setting Data to null forces a reload on the next
        /// read.
        /// </summary>
        static List<Multi_Language_D> _Data = null;
        /// <summary>
        /// 语言相关的数据。
        /// </summary>
        public static List<Multi_Language_D> Data
        {
            get
            {
                if (_Data == null) RefreshData();

                return _Data;
            }
            set
            {
                _Data = value;
            }
        }
        public static void RefreshData()
        {
            // SetUriString is called first so the address it sets is in place before
            // GetLanguageData runs for the current UserID and Name.
            if (SetUriString != null) SetUriString();
            _Data = Belvotra.PackMage.MultiLanguage.LanguageConfig.GetLanguageData(UserID, Name);
        }

        /// <summary>
        /// 登录的窗体模型。
        /// </summary>
        public static string LoginModular = "CS.Client.Login";
        /// <summary>
        /// 登录用户标识。
        /// </summary>
        public static string UserID = null;

        /// <summary>
        /// 地址选，自动刷新的时候，使用这个委托。
        /// </summary>
        public static Action SetUriString = null;
    }
}
