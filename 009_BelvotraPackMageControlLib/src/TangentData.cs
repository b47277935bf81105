using System.Drawing;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 多边形曲线生成结构
    /// </summary>
    public   struct TangentData
    {
        /// <summary>
        /// Data holds the data value; Pt holds the same point mapped into the drawing rectangle.
        /// </summary>
        public PointF Data;       /// 记录真实坐标点数据
        public PointF Pt;              /// 记录还原成 Rectangle 的坐标点数据
        /// <summary>
        /// K is the tangent slope used to shape the curve at this point.
        /// </summary>
        public float  K;        ///记录该点的切线的斜率
    }

    /// <summary>
    /// 折线生成结构
    /// </summary>
    public   struct SevenData
    {
        public PointF Data;       /// 记录真实坐标点数据
        public PointF Pt;              /// 记录还原成 Rectangle 的坐标点数据
    }
}
