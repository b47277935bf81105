/*
 * Holds a drawing point together with the line data tied to it. The point belongs either to one
 * line, with that line's name, its kind and the point's role on it, or to several lines listed by
 * name. Equality is judged by position within a small tolerance.
 */
using Belvotra.PackMage.BaseForDraw;
using System.Collections.Generic;
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 点的轮廓
    /// </summary>
    public struct TargetPoint
    {
        # region 字段
        #region 基本
        public int Name;//点名称
        #endregion
        #region 线段中的点（线段的起始点或第二控制点或圆心点）
        public int LineName;//对应的线段名称
        /// <summary>
        /// Every constructor sets this list, but default(TargetPoint) leaves it null.
        /// </summary>
        public List<int> Lines;//对应的线段名称,顶点为一条线段端点
        public PointF Pt;//位置
        public PointPosKind PosKind;//点在线段的哪个位置(起始点，终止点，控制点)
        public Kind LineKind;//对应的线段类型
        #endregion
        #endregion
        /// <summary>
        /// 实例化一个TargetPoint
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="lineName">对应的线段名称</param>
        /// <param name="pt">位置</param>
        /// <param name="pk">点在线段的哪个位置(起始点，终止点，控制点)</param>
        /// <param name="lk">点所在的线段类型</param>
        public TargetPoint(int name, int lineName, PointF pt, PointPosKind pk, Kind lk)
        {
            Name = name;
            LineName = lineName;
            Pt = pt;
            PosKind = pk;
            LineKind = lk;
            Lines = new List<int>();
        }
        /// <summary>
        /// The given list is stored as the same instance, so later changes by the caller show up
        /// here. The single-line fields are set to LineName -1, StartPoint and None.
        /// </summary>
        public TargetPoint(int name, List<int> lines, PointF pt)
        {
            Name = name;
            Lines = lines;
            Pt = pt;

            LineName = -1;
            PosKind = PointPosKind.StartPoint;
            LineKind = Kind.None;
        }
        /// <summary>
        /// A position-only point with Name 0 and an empty line list.
        /// </summary>
        public TargetPoint(PointF pt)
        {
            Name = 0;
            Lines = new List<int>();
            Pt = pt;

            LineName = -1;
            PosKind = PointPosKind.StartPoint;
            LineKind = Kind.None;
        }
        /// <summary>
        /// 判断两点位置是否相同
        /// </summary>
        /// <param name="tp">判断对象</param>
        /// <returns>相同为True</returns>
        public bool Equals(TargetPoint tp)
        {
            double offset = 0.0001;
            // Compares only Pt, with an open tolerance of 0.0001 on each axis; name and lines are
            // ignored. This overload does not override object.Equals, so code that calls
            // Equals(object) or collection lookups through the default comparer does not go
            // through it.
            return (Pt.X - tp.Pt.X < offset) && (Pt.X - tp.Pt.X > -offset) && (Pt.Y - tp.Pt.Y < offset) && (Pt.Y - tp.Pt.Y > -offset);
        }
    }
}
