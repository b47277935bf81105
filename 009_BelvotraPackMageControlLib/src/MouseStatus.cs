namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 记录鼠标在图表中的相对位置
    /// </summary>
    internal enum MouseStatus
    {
        /// <summary>
        /// The values are powers of two, so they can be combined as flags.
        /// </summary>
        None=1,
        UseBeforeOrderArea=2,    //位于左边区域
        OrderAnalyseArea =4,    //上部区域
        OtherArea=8
    }
}
