/*
 * Builds named translation entries for UI text. Each class derived from LanguagePack<T> declares
 * public static Field members that hold a key and a Chinese default text. AllFields gathers these
 * by reflection into one cached list per derived type. Keys take the form "_" + short type name +
 * "_" + name, so equal names in different packs stay distinct: PackMage.Status gives
 * "_PackMage_Status" while Server.Status gives "_Server_Status". Fields written with GetField get
 * their key at initialization. Fields assigned straight from a string get a key from their C#
 * field name on the first AllFields read, if their Name is still null or empty.
 */
using System;
using System.Collections.Generic;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.MultiLanguage
{
    /// <summary>
    /// Generic base where T is meant to be the deriving class itself, so ID and the reflection scan
    /// look at the concrete pack type.
    /// </summary>
    public class LanguagePack<T>
    {
        /// <summary>
        /// Holds the list built by GetFieldsListRef and starts null. Because it is a static of a
        /// generic class, each closed type such as LanguagePack&lt;Server&gt; has its own copy.
        /// </summary>
        static List<Object> _instance = null;
        /// <summary>
        /// Translation key from the short type name and the field name, e.g. T =
        /// Belvotra.PackMage.MultiLanguage.Server and name "Login" give "_Server_Login".
        /// </summary>
        protected static string ID(string name)
        {
            string s = typeof(T).ToString();
            return "_" + s.Substring(s.LastIndexOf(".") + 1) + "_" + name;
        }

        /// <summary>
        /// Pairs the key built from name with detail, the default text. The key uses the name
        /// argument, not the C# field name, so the two must be kept in step by hand.
        /// </summary>
        protected static Field GetField(string name, string detail)
        {
            return new Field(LanguagePack<T>.ID(name), detail);
        }

        /// <summary>
        /// After the first call this returns the same list object every time, so items a caller
        /// adds or removes show up for all later callers of this pack.
        /// </summary>
        public static List<Object> AllFields
        {
            get
            {
                // The list is built once on first access and never rebuilt afterwards.
                if (LanguagePack<T>._instance == null)
                    LanguagePack<T>._instance = LanguagePack<T>.GetFieldsListRef();
                return LanguagePack<T>._instance;
            }
        }

        /// <summary>
        /// Scans the public static fields of T, keeps only those holding a Field and fills in
        /// missing keys. It returns them in the order reflection yields them.
        /// </summary>
        private static List<Object> GetFieldsListRef()
        {
            var ps = typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            var ll = new List<Object>();
            foreach (var p in ps)
            {
                // For a static field the object argument to GetValue is ignored, so passing p here
                // has no effect on the value read.
                var v = p.GetValue(p);
                if (v is Field)
                {
                    // Example: Server.Fast is assigned "快" without GetField, so if its Name is
                    // empty here it becomes "_Server_Fast". A Name that is already set, as by
                    // GetField, is left alone.
                    if (((Field)v).Name == null || ((Field)v).Name == "")
                        ((Field)v).Name = ID(p.Name);
                    // Public static fields whose value is not a Field never reach the list.
                    ll.Add(v);
                }
            }
            return ll;
        }
    }

    /// <summary>
    /// Texts for the main application window, menus and messages; their keys come out as
    /// "_PackMage_" plus the name.
    /// </summary>
    public class PackMage : LanguagePack<PackMage>
    {
        public static Field About = GetField("About", "关于我们");
        public static Field AddBox = GetField("AddBox", "加入列表");
        public static Field Edit = GetField("Edit", "编辑");
        public static Field Save = GetField("Save", "保存");
        public static Field Open = GetField("Open", "打开");
        public static Field Drag = GetField("Drag", "拖拽");
        public static Field Zoom = GetField("Zoom", "缩放");
        public static Field File = GetField("File", "文件");
        public static Field Print = GetField("Print", "打印");
        public static Field Reset = GetField("Reset", "还原");
        public static Field Redo = GetField("Redo", "重做");
        public static Field Undo = GetField("Undo", "撤销");
        public static Field Help = GetField("Help", "帮助");
        public static Field Exit = GetField("Exit", "退出");
        public static Field Texture = GetField("Texture", "贴图");
        public static Field Copy = GetField("Copy", "复制");
        public static Field Cut = GetField("Cut", "剪切");
        public static Field ChangePwd = GetField("ChangePwd", "修改密码");
        public static Field Confirm = GetField("Confirm", "确定");
        public static Field Cancel = GetField("Cancel", "取消");
        public static Field Close = GetField("Close", "关闭");
        public static Field Remark = GetField("Remark", "标注");
        public static Field Input = GetField("Input", "导入");
        public static Field Ouput = GetField("Ouput", "导出");
        public static Field Sort = GetField("Sort", "排版");
        public static Field Language = GetField("Language", "语言");
        public static Field BoxLib = GetField("BoxLib", "盒型库");
        public static Field BoxEdit = GetField("BoxEdit", "盒型调参");
        public static Field Unit = GetField("Unit", "单位");
        public static Field Format = GetField("Format", "格式");
        public static Field Preview = GetField("Preview", "预览");
        public static Field Desc = GetField("Desc", "描述");
        public static Field Status = GetField("Status", "状态");
        public static Field Paste = GetField("Paste", "粘贴");
        public static Field Delete = GetField("Delete", "删除");
        public static Field Message = GetField("Message", "提示信息");
        public static Field BoxList = GetField("BoxList", "盒型列表");
        public static Field TurnLeft = GetField("TurnLeft", "左转90");
        public static Field TurnRight = GetField("TurnRight", "右转90");
        public static Field TranslateX = GetField("TranslateX", "X翻转");
        public static Field TranslateY = GetField("TranslateY", "Y翻转");
        public static Field AccountInfo = GetField("AccountInfo", "统计信息");
        public static Field SelectAll = GetField("SelectAll", "全选");
        public static Field ExitMessage = GetField("ExitMessage", "确定要退出吗？");
        public static Field QuickLink = GetField("QuickLink", "快捷连接");
        public static Field Tool = GetField("Tool", "工具");
        public static Field Window = GetField("Window", "窗口");
        public static Field ZoomLikeBox = GetField("ZoomLikeBox", "放大镜");
        public static Field FullScreen = GetField("FullScreen", "全屏");
        /// <summary>
        /// From here, members are assigned a plain string through Field's implicit conversion. They
        /// get no key from GetField and depend on the naming step in GetFieldsListRef.
        /// </summary>
        public static Field Success = "激活请求已发送成功";
        public static Field Failed = "失败";
        public static Field BackgroundColor = "背景色";
        public static Field UpdateRuning = "更新程序已运行";
        public static Field UpdateMessage = "发现新版本，单击“确认”按钮将关闭包装魔术师并启动更新，如需进行保存操作，请单击“取消”按钮";
        public static Field HadUpdate = "当前为最新版本";
        public static Field Color = "颜色(&C)";
        public static Field CheckUpdate = "检查更新";
        public static Field WebSite = "主页";
        public static Field BuyLicense = "购买权限";
        public static Field MustZwPdf = "只有从本软件导出的 ZwPdf 文件，才支持本功能。其他pdf矢量文件请从“设计”功能处置入。";
        public static Field Packmage = "包装魔术师CAD";
        public static Field RegnowWarning = "本账号只能受限试用，请免费成为正式用户继续使用完整功能";
    }

    /// <summary>
    /// Texts for server connection, login and account status; their keys start with "_Server_".
    /// </summary>
    public class Server: LanguagePack<Server>
    {
        public static Field Name = GetField("Name", "服务器"); 
        public static Field List = GetField("List", "服务器列表"); 
        public static Field Alert = GetField("Alert", "警告！"); 
        public static Field Delay = GetField("Delay", "延时");
        public static Field Login = GetField("Login", "登录");
        public static Field Status = GetField("Status", "状态"); 
        public static Field Logout = GetField("Logout", "登出");
        public static Field Online = GetField("Online", "当前用户在线！");
        public static Field Disable = GetField("Disable", "不可用");
        public static Field CrowdOut = GetField("CrowdOut", "你被挤下线了！");
        public static Field Connectted = GetField("Connectted", "已连接");
        public static Field Connectting = GetField("Connectting", "连接中..");
        public static Field DoubleClick = GetField("DoubleClick", "双击选择");
        public static Field SystemError = GetField("SystemError", "系统错误！");
        public static Field Interrupted = GetField("Interrupted", "通信中断！服务器故障或本地网络中断。");
        /// <summary>
        /// Fast through ExtremelySlow are assigned from strings, as are Relogin and Relogin15
        /// below. They are named from their field names when AllFields is first read.
        /// </summary>
        public static Field Fast = "快";
        public static Field Medium = "中等";
        public static Field Slow = "慢";
        public static Field ExtremelySlow = "极慢";
        public static Field AskToForceLogin = GetField("AskToForceLogin", "确定要强行登录？");
        public static Field InactivedAccount = GetField("InactivedAccount", "帐号未激活！");
        public static Field InvalidatedAccount = GetField("InvalidatedAccount", "帐号无效！");
        public static Field InvalidatedAccountOrPassword = GetField("InvalidatedAccountOrPassword", "帐号或密码不正确！");
        public static Field Relogin = "你被挤下线了!是否重新登录";
        public static Field Relogin15 = "你掉线了!是否重新登录?";
    }
}
