namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 绘制直线的方向参数枚举
    /// </summary>
    public enum LineDirection
    {
        /// <summary>
        /// Horizontal lines span the full width; Ascending lines slope across it.
        /// </summary>
        Horizontal=0,    //水平布满
        Ascending=1 //倾斜布满
    }
}
