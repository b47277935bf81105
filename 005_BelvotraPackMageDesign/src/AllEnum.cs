namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 捕捉圖示
    /// </summary>
    public enum ShowCatchType
    {
        /// <summary>
        /// 虛線
        /// </summary>
        DashLine = 0,

        /// <summary>
        /// 虛線弧
        /// </summary>
        DashArc = 1,

        /// <summary>
        /// 小叉叉
        /// </summary>
        LittleX = 2,

        /// <summary>
        /// 小十字
        /// </summary>
        LittleCross = 3,

        /// <summary>
        /// 小方框
        /// </summary>
        PointSquare = 4,

        /// <summary>
        /// 線上沙漏
        /// </summary>
        OnLineHourglass = 5,

        /// <summary>
        /// 大叉叉
        /// </summary>
        BigX = 6,

        /// <summary>
        /// 垂足
        /// </summary>
        Pedal = 7,

        /// <summary>
        /// 點
        /// </summary>
        DrawPoint = 8,
    }

    /// <summary>
    /// 點的位置類別
    /// </summary>
    public enum PointPosKind
    {
        /// <summary>
        /// 起點
        /// </summary>
        StartPoint = 0,

        /// <summary>
        /// 終點
        /// </summary>
        EndPoint = 1,

        /// <summary>
        /// 線中點
        /// </summary>
        CneterPoint = 2,

        /// <summary>
        /// 線交點
        /// </summary>
        IntersectionPoint = 3,

        /// <summary>
        /// 貝氏曲線控制點的C1
        /// </summary>
        C1Point = 4,

        /// <summary>
        /// 貝氏曲線控制點的C2
        /// </summary>
        C2Point = 5,
    }

    /// <summary>
    /// 標註類別
    /// </summary>
    public enum SignKind
    {
        /// <summary>
        /// 標出值
        /// </summary>
        Length = 0,

        /// <summary>
        /// 標出角度值
        /// </summary>
        Angle = 1,

        /// <summary>
        /// 文字
        /// </summary>
        Txt = 2
    }
}
