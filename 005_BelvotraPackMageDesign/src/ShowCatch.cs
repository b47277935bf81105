using System;
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 识别框数据结构
    /// </summary>
    public struct ShowCatch
    {
        /// <summary>
        /// 识别框类型
        /// </summary>
        public ShowCatchType Type;
        /// <summary>
        /// 矩形识别框失量名称(当Type=ShowCatchType.DashRect有效)
        /// </summary>
        public string Name;
        /// <summary>
        /// 起始点
        /// </summary>
        public PointF Stp;
        /// <summary>
        /// 结束点(当Type=ShowCatchType.Point有效)
        /// </summary>
        public PointF Edp;
        /// <summary>
        /// 中心点(当Type=ShowCatchType.DashArc有效)
        /// </summary>
        public PointF Ctp;
        /// <summary>
        /// 半径(当Type=ShowCatchType.DashArc有效)
        /// </summary>
        public float R;
        /// <summary>
        /// 显示点类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pt"></param>
        public ShowCatch(ShowCatchType type, PointF pt, String name = "")
        {
            // Only the start point is meaningful for this kind; the end point and centre are set
            // to PointF.Empty and the radius to 0.
            Type = type;
            Stp = pt;
            Ctp = Edp = PointF.Empty;
            R = 0;
            Name = name;
        }
        /// <summary>
        /// 显示线类型
        /// </summary>
        /// <param name="stp"></param>
        /// <param name="edp"></param>
        public ShowCatch(PointF stp, PointF edp, String name = "")
        {
            // The type is always DashLine, whatever the caller intends, so this overload cannot
            // build a point or arc entry.
            Type = ShowCatchType.DashLine;
            Stp = stp;
            Edp = edp;
            Ctp = PointF.Empty;
            R = 0;
            Name = name;
        }
        /// <summary>
        /// 显示弧类型
        /// </summary>
        /// <param name="stp"></param>
        /// <param name="edp"></param>
        /// <param name="ctp"></param>
        /// <param name="r"></param>
        public ShowCatch(PointF stp, PointF edp, PointF ctp, float r, String name = "")
        {
            // An arc keeps both end points as well as the centre and radius; all are stored as
            // given, without checks.
            Type = ShowCatchType.DashArc;
            Stp = stp;
            Edp = edp;
            Ctp = ctp;
            R = r;
            Name = name;
        }
    }
}
