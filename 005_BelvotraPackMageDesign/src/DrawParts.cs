/*
 * Holds the data for a cut line split into segments, and draws model parts (straight lines, arcs,
 * polylines, Bezier curves and ellipses) on a GDI+ Graphics. Each shape has four extension
 * overloads. Three of them fill in the colour from LineAttributeToString.ToColor(ps.Attribute)
 * and/or the width from ps.Thick, then forward to the full overload. Only the full overload
 * creates the pen, applies the dash rule and draws. Every full overload takes a caller-supplied
 * mapping (act) from model coordinates to drawing coordinates, draws nothing when that mapping is
 * null, and disposes its pen once drawing finishes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Belvotra.PackMage.BaseForDraw;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Resolution;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design
{
    /// <summary>剪线的位置及每段的位置及状态
    /// </summary>
    public struct CutStruct
    {
        public int Name;//序数
        /// <summary>
        /// Segments in drawing order; from the polyline constructor, each entry's Edp is the next
        /// entry's Stp, so neighbouring segments share a joint.
        /// </summary>
        public List<CutKid> Kids;//剪线的位置及每段的状态
        /// <summary>
        /// Only the constructors set this, to Kids.Count; code that later adds to or removes from
        /// Kids must keep it in step itself.
        /// </summary>
        public int MaxCount;//Kids的计数

        /// <summary>创建一条线段CutStruct
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="lineStp">起点</param>
        /// <param name="lineEdp">终点</param>
        public CutStruct(int name, PointF lineStp, PointF lineEdp)
        {
            // A lone segment has no joints, so both of its ends are marked not editable (false,
            // false).
            this.Name = name;
            this.Kids = new List<CutKid>();
            this.Kids.Add(new CutKid(lineStp, lineEdp, false, false));
            this.MaxCount = 1;
        }

        /// <summary>创建多段线CutStruct
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="pts">多点阵列</param>
        public CutStruct(int name, PointF[] pts)
        {
            // Needs at least two points, otherwise pts[1] throws. Segment k runs from pts[k] to
            // pts[k+1]. The two outer ends of the chain get false and every inner joint gets true
            // on both sides. With four points this gives (p0,p1,false,true), (p1,p2,true,true) and
            // (p2,p3,true,false), so MaxCount is 3. With exactly two points, the first and last
            // Add both use p0 and p1, giving two entries.
            this.Name = name;
            this.Kids = new List<CutKid>();
            this.Kids.Add(new CutKid(pts[0], pts[1], false, true));
            // Only inner segments are added here; with three points the loop runs zero times and
            // the chain is just the first and last entries.
            for (int i = 2; i < pts.Length - 1; i++)
                this.Kids.Add(new CutKid(pts[i - 1], pts[i], true, true));
            this.Kids.Add(new CutKid(pts[pts.Length-2], pts[pts.Length - 1], true, false));
            this.MaxCount = this.Kids.Count;
        }
    }

    /// <summary>剪线每段的位置及状态
    /// </summary>
    public struct CutKid
    {
        public PointF Stp;
        public PointF Edp;
        /// <summary>
        /// Sn belongs to Stp and En to Edp; the polyline constructor sets them true exactly where
        /// the point is shared with a neighbouring segment.
        /// </summary>
        public bool Sn;
        public bool En;

        /// <summary>创建每段的属性
        /// </summary>
        /// <param name="sp">起点</param>
        /// <param name="ep">终点</param>
        /// <param name="sn">起点是否可编辑</param>
        /// <param name="en">终点是否可编辑</param>
        public CutKid(PointF sp, PointF ep, bool sn, bool en)
        {
            this.Stp = sp;
            this.Edp = ep;
            this.Sn = sn;
            this.En = en;
        }
    }

    /// <summary>封装GDI+中的Pen，DrawCurve、、
    /// </summary>
    public static class DrawParts
    {
        #region 画图基础参数
        /// <summary>根据图形的参数创建Pen
        /// </summary>
        /// <param name="thick"></param>
        /// <returns></returns>
        public static Pen CreatePen(Color color, float thick, LineAttribute dashStyle)
        {
            // Every attribute except solidLine and unkown gives a dashed pen; the caller owns the
            // returned pen and must dispose it.
            Pen pen = new Pen(color, thick);
            if (dashStyle != LineAttribute.solidLine && dashStyle != LineAttribute.unkown) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            return pen;
        }
        #endregion 

        #region 画直线
        /// <summary>画直线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps">画线段的参数</param>
        public static void DrawLine(this Graphics g, Parts ps,Func<PointF,PointF> act)
        { g.DrawLine(ps, LineAttributeToString.ToColor(ps.Attribute), ps.Thick, act); }

        /// <summary>画直线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps">画线段的参数</param>
        public static void DrawLine(this Graphics g, Parts ps, Color color, Func<PointF, PointF> act)
        { g.DrawLine(ps, color, ps.Thick, act); }

        /// <summary>指定线宽
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="thick"></param>
        public static void DrawLine(this Graphics g, Parts ps, float thick, Func<PointF, PointF> act)
        { g.DrawLine(ps, LineAttributeToString.ToColor(ps.Attribute), thick, act); ; }

        /// <summary>本质画线段函数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="color"></param>
        /// <param name="thick"></param>
        public static void DrawLine(this Graphics g, Parts ps, Color color, float thick, Func<PointF, PointF> act)
        {
            // act maps each model point to drawing coordinates; without it nothing is drawn and no
            // pen is created.
            if (act == null) return;
            Pen item = new Pen(color, thick);
            if (ps.Attribute == LineAttribute.arcTearingCable)
            {
                // Tearing-cable attributes are drawn as cubic Bezier curves from the point list
                // that ExLineType builds between Stp and Edp, and the pen stays solid.
                List<PointF> pts = ExLineType.ArcTearingCable(ps.Stp, ps.Edp);
                // Points are read in separate groups of four: indices 0-3, then 4-7, and so on.
                // With eight points two curves are drawn, and trailing points that do not fill a
                // group are skipped.
                for (int i = 3; i < pts.Count; i += 4)
                    g.DrawBezier(item, act(pts[i - 3]), act(pts[i - 2]), act(pts[i - 1]), act(pts[i]));
            }
            else if (ps.Attribute == LineAttribute.aaTearingCable)
            {
                List<PointF> pts = ExLineType.AaTearingCable(ps.Stp, ps.Edp);
                for (int i = 3; i < pts.Count; i += 4)
                    g.DrawBezier(item, act(pts[i - 3]), act(pts[i - 2]), act(pts[i - 1]), act(pts[i]));
            }
            else
            {
                // Only dashed, cross and selectProcess (with a dashed pen) and solidLine are drawn
                // here; any other attribute, including unkown, draws nothing.
                switch (ps.Attribute)
                {
                    case LineAttribute.dashed:
                    case LineAttribute.cross:
                    case LineAttribute.selectProcess:
                        item.DashStyle = DashStyle.Dash;
                        g.DrawLine(item, act(ps.Stp), act(ps.Edp));
                        break;
                    case LineAttribute.solidLine:
                        g.DrawLine(item, act(ps.Stp), act(ps.Edp));
                        break;
                }
            }
            // Reached on every path after the null check, including attributes that drew nothing.
            item.Dispose();
        }
        #endregion

        #region 画圆弧，圆
        /// <summary>画圆弧
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps">画线段的参数</param>
        /// <param name="zoom">画布缩放</param>
        public static void DrawArc(this Graphics g, Parts ps, float zoom, Func<PointF, PointF> act)
        { g.DrawArc(ps, LineAttributeToString.ToColor(ps.Attribute), ps.Thick, zoom, act); }

        /// <summary>画圆弧
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps">画线段的参数</param>
        /// <param name="zoom">画布缩放</param>
        public static void DrawArc(this Graphics g, Parts ps, Color color, float zoom, Func<PointF, PointF> act)
        { g.DrawArc(ps, color, ps.Thick, zoom, act); }

        /// <summary>指定线宽
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="zoom"></param>
        /// <param name="thick"></param>
        public static void DrawArc(this Graphics g, Parts ps, float thick, float zoom, Func<PointF, PointF> act)
        { g.DrawArc(ps, LineAttributeToString.ToColor(ps.Attribute), thick, zoom, act); ; }

        /// <summary>本质画圆弧函数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="zoom"></param>
        /// <param name="color"></param>
        /// <param name="thick"></param>
        public static void DrawArc(this Graphics g, Parts ps, Color color, float thick, float zoom, Func<PointF, PointF> act)
        {
            if (act == null) return;
            Pen item = new Pen(color, thick);
            // Unlike DrawLine, no attribute is skipped here: anything other than unkown and
            // solidLine is simply dashed.
            if (ps.Attribute != LineAttribute.unkown && ps.Attribute != LineAttribute.solidLine) item.DashStyle = DashStyle.Dash;
            // Points go through act, but the radius is a length, so it is scaled by zoom directly:
            // R 10 at zoom 2 becomes 20. The call goes to DrawUI.DrawArc, which draws a full
            // circle when Stp equals Edp and IsLagArc is true.
            g.DrawArc(item, act(ps.Stp), act(ps.Edp), act(ps.Ctp), ps.R*zoom,ps.IsLagArc);
            item.Dispose();
        }

        public static void DrawTestArc(this Graphics g, Parts ps, Func<PointF[], PointF[]> act)
        {
            // Draws ps.Points as a one-pixel yellow polyline through act, with no attribute colour
            // or dash; a null act draws nothing.
            if (act != null) g.DrawLines(Pens.Yellow, act(ps.Points));
        }
        #endregion

        #region 画折线
        /// <summary>画折线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps">画线段的参数</param>
        public static void DrawPolyline(this Graphics g, Parts ps, Func<PointF[], PointF[]> act)
        { g.DrawPolyline(ps, LineAttributeToString.ToColor(ps.Attribute), ps.Thick, act); }

        /// <summary>画折线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps">画线段的参数</param>
        public static void DrawPolyline(this Graphics g, Parts ps, Color color, Func<PointF[], PointF[]> act)
        { g.DrawPolyline(ps, color, ps.Thick, act); }

        /// <summary>指定线宽
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="thick"></param>
        public static void DrawPolyline(this Graphics g, Parts ps, float thick, Func<PointF[], PointF[]> act)
        { g.DrawPolyline(ps, LineAttributeToString.ToColor(ps.Attribute), thick, act); ; }

        /// <summary>本质画折线函数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="color"></param>
        /// <param name="thick"></param>
        public static void DrawPolyline(this Graphics g, Parts ps, Color color, float thick, Func<PointF[], PointF[]> act)
        {
            if (act == null) return;
            Pen item = new Pen(color, thick);
            if (ps.Attribute != LineAttribute.unkown && ps.Attribute != LineAttribute.solidLine)
                item.DashStyle = DashStyle.Dash;
            // The whole Points array goes through act in one call, so the mapping decides the
            // exact array that DrawLines receives.
            g.DrawLines(item, act(ps.Points));
            item.Dispose();
        }

        public static void DrawPolyline(this Graphics g, PointF[] ps, Color color, Func<PointF[], PointF[]> act)
        {
            if (ps == null) return;
            // Fewer than two points return early, as DrawLines needs at least two.
            if (ps.Length < 2) return;
            if (act == null) return;
            // One-unit pen of the given colour; no attribute or dash style applies in this
            // overload.
            Pen item = new Pen(color);
            g.DrawLines(item, act(ps));
            item.Dispose();
        }

        #endregion 画折线

        #region 画贝塞尔曲线
        /// <summary>画贝塞尔曲线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        public static void DrawBezier(this Graphics g, Parts ps, Func<PointF, PointF> act)
        { g.DrawBezier(ps, LineAttributeToString.ToColor(ps.Attribute), ps.Thick, act); }

        /// <summary>画贝塞尔曲线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        public static void DrawBezier(this Graphics g, Parts ps, Color color, Func<PointF, PointF> act)
        { g.DrawBezier(ps, color, ps.Thick, act); }

        /// <summary>指定线宽
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="thick"></param>
        public static void DrawBezier(this Graphics g, Parts ps, float thick, Func<PointF, PointF> act)
        { g.DrawBezier(ps, LineAttributeToString.ToColor(ps.Attribute), thick, act); ; }

        /// <summary>本质功能
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="color"></param>
        /// <param name="thick"></param>
        public static void DrawBezier(this Graphics g, Parts ps, Color color, float thick, Func<PointF, PointF> act)
        {
            if (act == null) return;
            Pen item = new Pen(color, thick);
            if (ps.Attribute != LineAttribute.unkown && ps.Attribute != LineAttribute.solidLine) item.DashStyle = DashStyle.Dash;
            // Any exception from act or DrawBezier is swallowed, so one bad curve does not break
            // the caller's redraw; the pen is still disposed afterwards.
            try
            {
                // C1 and C2 are the two control points between the end points Stp and Edp, in the
                // standard cubic Bezier order.
                g.DrawBezier(item, act(ps.Stp), act(ps.C1), act(ps.C2), act(ps.Edp));
            }
            catch
            { }
            item.Dispose();
        }
        #endregion 画贝塞尔曲线

        #region 画椭圆
        /// <summary>画椭圆
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        public static void DrawEllipse(this Graphics g, Parts ps, Func<PointF, PointF> act)
        { g.DrawEllipse(ps, LineAttributeToString.ToColor(ps.Attribute), ps.Thick, act); }

        /// <summary>画椭圆
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        public static void DrawEllipse(this Graphics g, Parts ps, Color color, Func<PointF, PointF> act)
        { g.DrawEllipse(ps, color, ps.Thick, act); }

        /// <summary>指定线宽
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="thick"></param>
        public static void DrawEllipse(this Graphics g, Parts ps, float thick, Func<PointF, PointF> act)
        { g.DrawEllipse(ps, LineAttributeToString.ToColor(ps.Attribute), thick, act); ; }

        /// <summary>本质功能
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ps"></param>
        /// <param name="color"></param>
        /// <param name="thick"></param>
        public static void DrawEllipse(this Graphics g, Parts ps, Color color, float thick, Func<PointF, PointF> act)
        {
            if (act == null) return;
            Pen item = new Pen(color, thick);
            if (ps.Attribute != LineAttribute.unkown && ps.Attribute != LineAttribute.solidLine) item.DashStyle = DashStyle.Dash;
            // The ellipse is stored as Bezier control points in BPoints, read in separate groups
            // of four (0-3, 4-7, ...); an ellipse built from four curves needs sixteen points.
            for (int i = 3; i < ps.BPoints.Length; i += 4)
            {
                // Each curve has its own try, so a failure on one segment skips only that segment
                // and the remaining ones are still drawn.
                try
                {
                    g.DrawBezier(item, act(ps.BPoints[i - 3]), act(ps.BPoints[i - 2]), act(ps.BPoints[i - 1]), act(ps.BPoints[i]));
                }
                catch
                {
                }
            }
            item.Dispose();
        }
        #endregion

    }
}
