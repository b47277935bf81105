using System;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 用户追踪曲线统计的数据结构
    /// </summary>
    public class TrackItem
    {
        /// <summary>
        /// 统计的X轴范围，一般用于注册登陆类。
        /// </summary>
        public TrackSharp TrackSharp;
        /// <summary>
        /// 统计的类型
        /// </summary>
        public TrackStyle TrackStyle;
        /// <summary>
        /// X属性的值,以字符形式表示,如7天前是指"7"
        /// </summary>
        public string XText;
        /// <summary>
        /// Y属性的值，以百分比表示
        /// </summary>
        public string YText;
        /// <summary>
        /// 其它备注性信息
        /// </summary>
        public string Note;

        /// <summary>
        /// 新增用户追踪统计的数据结构
        /// </summary>
        /// <param name="trackSharp">统计的X轴范围，一般用于注册登陆类</param>
        /// <param name="trackStyle">用户操作类型</param>
        /// <param name="xText">X属性的值,以字符形式表示,如7天前是指"7"</param>
        /// <param name="yText">Y属性的值，以百分比表示</param>
        /// <param name="note">其它备注性信息</param>
        public TrackItem(TrackSharp trackSharp, TrackStyle trackStyle, string xText, string yText, string note = "")
        {
            // The fields are stored as given. The note defaults to empty rather than null.
            TrackSharp = trackSharp;
            TrackStyle = trackStyle;
            XText = xText;
            YText = yText;
            Note = note;
        }
    }

    /// <summary>
    /// 用户追踪曲线统计的事件类
    /// </summary>
    public class UserTrackEventArgs : EventArgs
    {
        /// <summary>
        /// 用户追踪曲线统计的数据结构
        /// </summary>
        public TrackItem Item;
        /// <summary>
        /// 用户追踪曲线统计的事件类
        /// </summary>
        /// <param name="item">用户追踪曲线统计的数据结构</param>
        public UserTrackEventArgs(TrackItem item)
        {
            // The item is stored as given and may be null.
            Item = item;
        }
    }

    /// <summary>
    /// 用户追踪曲线统计的数据曲线范围
    /// </summary>
    public enum TrackSharp
    {
        /// <summary>
        /// 特定的X点
        /// </summary>
        TimePoint= 0,
        /// <summary>
        /// X点前到此点的范围
        /// </summary>
        TimePeriod =1
    }
    /// <summary>
    /// 曲线统计的用户行为类
    /// </summary>
    public enum TrackStyle
    {
        /// <summary>
        /// 注册用户
        /// </summary>
        Regist = 0,
        /// <summary>
        /// 首次登陆
        /// </summary>
        FirstLogin = 1,
        /// <summary>
        /// 使用首单用户
        /// </summary>
        UseB4Order = 2,
        /// <summary>
        /// 正式下单数
        /// </summary>
        FirstOrder = 3,
        /// <summary>
        /// 订单数
        /// </summary>
        Orders = 4,
        /// <summary>
        /// 系统登陆
        /// </summary>
        LastLogin = 5
    }
 }
