/*
 * Holds one drawing element as a mutable struct. It keeps the element's kind, a point list, the
 * values each kind needs (ends, centre, control points, radius or ratio) and a cached bounding
 * box. The constructors sample arcs, Béziers and ellipses into Points through SLDrawExp and
 * compute the box. MovePoint and the NewParts overloads return shifted, scaled or plain copies
 * built on fresh arrays. OutPut and OutPutZwB write a dictionary of parts as a Body{...} text
 * block and report how dictionary keys map to output indices, while ReadExpToParts and
 * ReadPdfExpToParts build parts from a semicolon-separated expression or a PDF content stream. The
 * Stp and Edp setters write through to the first and last entries of Points, so Points must be set
 * before either end is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Globalization;

namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// 组合元素类
    /// </summary>
    public partial struct Parts
    {
        /// <summary>
        /// Selects which branch OutPut and OutPutZwB take for this part. For Kind.ellipse it also
        /// changes how MovePoint treats C1 and how the scaling NewParts treats C1 and R.
        /// </summary>
        public Kind PartsKind;
        /// <summary>
        /// Set by every constructor and carried over by NewParts. The PDF reader gives every part
        /// 0, and ReadExpToParts numbers parts with a running counter. OutPut does not write it; it
        /// numbers each written part by its position instead.
        /// </summary>
        public int ID;
        /// <summary>
        /// 节点数组
        /// </summary>
        public PointF[] Points;
        /// <summary>
        /// Filled only by the ellipse constructors, through the out argument of
        /// SLDrawExp.GetPolyFromEllipse; every other constructor sets it to an empty array.
        /// MovePoint and NewParts shift, scale and copy it alongside Points, and they call Length
        /// or ToArray on it, so a null value would throw there.
        /// </summary>
        public PointF[] BPoints;
        /// <summary>
        /// 线特性
        /// </summary>
        public LineAttribute Attribute;
        /// <summary>
        /// 线粗
        /// </summary>
        public float Thick;
        /// <summary>
        /// 起点
        /// </summary>
        private PointF _Stp;
        /// <summary>
        /// Writing the start also overwrites Points[0] and only ever widens MinPoint/MaxPoint,
        /// never shrinking them, so moving the start inward leaves the old extent in the box. A
        /// null or empty Points makes the write throw after _Stp has already changed; the catch
        /// prints the message and the bounds update is skipped.
        /// </summary>
        public PointF Stp {
            get { return _Stp; }
            set {
                try {
                    _Stp = value; Points[0] = _Stp;
                    MinPoint.X = _Stp.X < MinPoint.X ? _Stp.X : MinPoint.X;
                    MinPoint.Y = _Stp.Y < MinPoint.Y ? _Stp.Y : MinPoint.Y;
                    MaxPoint.X = _Stp.X > MaxPoint.X ? _Stp.X : MaxPoint.X;
                    MaxPoint.Y = _Stp.Y > MaxPoint.Y ? _Stp.Y : MaxPoint.Y;
                } catch (Exception e) { Console.WriteLine("-->Parts.Stp:" + e.Message); }
            }
        }
        /// <summary>
        /// 终点
        /// </summary>
        private PointF _Edp;
        /// <summary>
        /// Mirrors Stp for the last entry of Points. With a one-element Points both setters write
        /// the same slot, so whichever end is assigned later wins.
        /// </summary>
        public PointF Edp {
            get { return _Edp; }
            set {
                try {
                    _Edp = value; Points[Points.Length - 1] = _Edp;
                    MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
                    MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
                    MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
                    MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
                } catch (Exception e) { Console.WriteLine("-->Parts.Edp:" + e.Message); }
            }
        }
        //如果是圆、圆弧、椭圆的需要先描出圆心
        /// <summary>
        /// 圆心
        /// </summary>
        public PointF Ctp;
        /// <summary>
        /// 第一控制点或离心率基点
        /// </summary>
        public PointF C1;
        /// <summary>
        /// 第二控制点
        /// </summary>
        public PointF C2;
        /// <summary>
        /// 半径或离心率
        /// </summary>
        public float R;
        /// <summary>
        /// 圆心角是否大于180°
        /// </summary>
        public bool IsLagArc;
        /// <summary>
        /// 最小矩形原点
        /// </summary>
        public PointF MinPoint;
        /// <summary>
        /// 最大矩形原点
        /// </summary>
        public PointF MaxPoint;
        /// <summary>
        /// Builds a straight line from an array whose first and last entries become the ends. The
        /// array is stored by reference, so later writes through Stp or Edp change the caller's
        /// array. Only the two ends feed the box; middle entries are not scanned, unlike in the
        /// constructors that take a Kind. An empty array throws IndexOutOfRangeException from
        /// data[0].
        /// </summary>
        public Parts(int id, PointF[] data)
        {
            PartsKind = Kind.line; this.ID = id; Points = data;
            BPoints = new PointF[] { };
            Attribute = LineAttribute.Solid; Thick = 1;
            _Stp = data[0]; _Edp = data[data.Length - 1];
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            // The box starts as the single point at the start and is widened by the end. From
            // (3,7) to (1,9) it becomes Min (1,7) and Max (3,9).
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Two-point line. A fresh two-element Points is created, so no array is shared with the
        /// caller. R is set to -1, the same value every non-arc, non-ellipse constructor uses.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep)
        {
            PartsKind = Kind.line; this.ID = id; Points = new PointF[] { sp, ep };
            BPoints = new PointF[] { };
            Attribute = LineAttribute.Solid; Thick = 1;
            _Stp = sp; _Edp = ep;
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Same as the array line constructor but with a caller-chosen kind, and the box scans
        /// every point, so middle points can widen it. For (0,0),(5,-2),(4,0), MinPoint.Y becomes
        /// -2 although both ends have Y 0. ReadExpToParts uses this constructor for Kind.polyline.
        /// </summary>
        public Parts(int id, PointF[] data, Kind k)
        {
            PartsKind = k; this.ID = id; Points = data;
            BPoints = new PointF[] { };
            Attribute = LineAttribute.Solid; Thick = 1;
            _Stp = data[0]; _Edp = data[data.Length - 1];
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Stores the centre, the radius and whether the arc is the larger one. It then samples the
        /// arc through SLDrawExp.GetPolyFromArc, taking the start and end angles from the centre to
        /// each end with UiMath.PointAngle. Points is therefore the sampled curve, and nothing here
        /// forces its first and last samples to equal Stp and Edp. The box starts at Stp and is
        /// widened by every sample.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, PointF cp, float r, bool isLagArc)
        {
            PartsKind = Kind.arc; this.ID = id;
            BPoints = new PointF[] { };
            Attribute = LineAttribute.Solid; Thick = 1;
            _Stp = sp; _Edp = ep; Ctp = cp;
            C1 = new PointF(); C2 = new PointF();
            R = r; IsLagArc = isLagArc;
            PointF[] temp = SLDrawExp.GetPolyFromArc(64, r, UiMath.PointAngle(cp, sp),
                UiMath.PointAngle(cp, ep), cp, isLagArc);
            // The returned samples are copied element by element into a new array, so Points does
            // not share storage with what GetPolyFromArc returned.
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }


        /// <summary>
        /// Array line with a chosen attribute. Thick stays 1 and, as in the first array
        /// constructor, only the two ends feed the box.
        /// </summary>
        public Parts(int id, PointF[] data, LineAttribute lineAttribute)
        {
            PartsKind = Kind.line; this.ID = id; Points = data;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = 1;
            _Stp = data[0]; _Edp = data[data.Length - 1];
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Two-point line with a chosen attribute and Thick 1.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, LineAttribute lineAttribute)
        {
            PartsKind = Kind.line; this.ID = id; Points = new PointF[] { sp, ep };
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = 1;
            _Stp = sp; _Edp = ep;
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Kind-selecting array constructor with an attribute; the box scans every point.
        /// </summary>
        public Parts(int id, PointF[] data, Kind k, LineAttribute lineAttribute)
        {
            PartsKind = k; this.ID = id; Points = data;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = 1;
            _Stp = data[0]; _Edp = data[data.Length - 1];
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Arc with a chosen attribute. Sampling and the box work as in the arc constructor without
        /// an attribute, and Thick stays 1.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, PointF cp, float r, bool isLagArc, LineAttribute lineAttribute)
        {
            PartsKind = Kind.arc; this.ID = id;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = 1;
            _Stp = sp; _Edp = ep; Ctp = cp;
            C1 = new PointF(); C2 = new PointF();
            R = r; IsLagArc = isLagArc;
            PointF[] temp = SLDrawExp.GetPolyFromArc(64, r, UiMath.PointAngle(cp, sp),
                UiMath.PointAngle(cp, ep), cp, isLagArc);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Array line with attribute and thickness. OutPut writes a thickness above 1 into the
        /// LineProperties block.
        /// </summary>
        public Parts(int id, PointF[] data, LineAttribute lineAttribute, float thick)
        {
            PartsKind = Kind.line; this.ID = id; Points = data;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = thick;
            _Stp = data[0]; _Edp = data[data.Length - 1];
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Two-point line with attribute and thickness; the box comes from the two ends.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, LineAttribute lineAttribute, float thick)
        {
            PartsKind = Kind.line; this.ID = id; Points = new PointF[] { sp, ep };
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = thick;
            _Stp = sp; _Edp = ep;
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Kind-selecting array constructor with attribute and thickness; the array is stored by
        /// reference and every point feeds the box.
        /// </summary>
        public Parts(int id, PointF[] data, Kind k, LineAttribute lineAttribute, float thick)
        {
            PartsKind = k; this.ID = id; Points = data;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = thick;
            _Stp = data[0]; _Edp = data[data.Length - 1];
            Ctp = new PointF(); C1 = new PointF(); C2 = new PointF();
            R = -1; IsLagArc = false;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Arc with attribute and thickness, sampled and bounded the same way as the other arc
        /// constructors.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, PointF cp, float r, bool isLagArc, LineAttribute lineAttribute, float thick)
        {
            PartsKind = Kind.arc; this.ID = id;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = thick;
            _Stp = sp; _Edp = ep; Ctp = cp;
            C1 = new PointF(); C2 = new PointF();
            R = r; IsLagArc = isLagArc;
            PointF[] temp = SLDrawExp.GetPolyFromArc(64, r, UiMath.PointAngle(cp, sp),
                UiMath.PointAngle(cp, ep), cp, isLagArc);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }



        /// <summary>
        /// Cubic Bézier from a start, an end and two control points, with Ctp left Empty and R set
        /// to -1. Points holds the samples from SLDrawExp.GetPolyFromCurve, which receives start,
        /// c1, c2 and end in that order. The box covers only Stp and those samples, not the control
        /// points, so a control point lying off the curve does not widen it.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, PointF c1, PointF c2)
        {
            PartsKind = Kind.bezier; this.ID = id;
            BPoints = new PointF[] { };
            Attribute = LineAttribute.Solid; Thick = 1;
            _Stp = sp; _Edp = ep; Ctp = PointF.Empty;
            C1 = c1; C2 = c2;
            R = -1; IsLagArc = false;
            PointF[] temp = SLDrawExp.GetPolyFromCurve(32, sp, c1, c2, ep);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Bézier with a chosen attribute and Thick 1, sampled and bounded as in the basic Bézier
        /// constructor.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, PointF c1, PointF c2, LineAttribute lineAttribute)
        {
            PartsKind = Kind.bezier; this.ID = id;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = 1;
            _Stp = sp; _Edp = ep; Ctp = PointF.Empty;
            C1 = c1; C2 = c2;
            R = -1; IsLagArc = false;
            PointF[] temp = SLDrawExp.GetPolyFromCurve(32, sp, c1, c2, ep);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Bézier with attribute and thickness, sampled and bounded the same way.
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, PointF c1, PointF c2, LineAttribute lineAttribute, float thick)
        {
            PartsKind = Kind.bezier; this.ID = id;
            BPoints = new PointF[] { };
            Attribute = lineAttribute; Thick = thick;
            _Stp = sp; _Edp = ep; Ctp = PointF.Empty;
            C1 = c1; C2 = c2;
            R = -1; IsLagArc = false;
            PointF[] temp = SLDrawExp.GetPolyFromCurve(32, sp, c1, c2, ep);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }



        /// <summary>
        /// Ellipse or elliptical arc. The centre, the axis vector (lx, ly), the ratio, sa, ea and
        /// anticlockwise go to SLDrawExp.GetPolyFromEllipse, which also fills BPoints. Unlike the
        /// other curve constructors, Stp and Edp are taken from the first and last samples rather
        /// than given. C1 keeps (lx, ly) as a vector relative to the centre, while C2 is its
        /// absolute end: centre (10,10) and axis (4,0) give C2 (14,10). R holds the ratio.
        /// </summary>
        public Parts(int id, float cx, float cy, float lx, float ly, float ratio, float sa, float ea, float anticlockwise)
        {
            PartsKind = Kind.ellipse; this.ID = id;
            Attribute = LineAttribute.Solid; Thick = 1;
            // BPoints is assigned only through this out argument, which meets the
            // struct-constructor rule that every field be set before the constructor returns.
            PointF[] temp = SLDrawExp.GetPolyFromEllipse(32, cx, cy, lx, ly, ratio, sa, ea, anticlockwise, out BPoints);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF(cx, cy);
            C1 = new PointF(lx, ly);
            C2 = new PointF(cx + lx, cy + ly);
            // IsLagArc doubles as a direction flag here: anticlockwise 1 gives true, while 0 or -1
            // gives false. OutPut writes it back as 1 or -1.
            R = ratio; IsLagArc = (anticlockwise > 0);
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Ellipse with a chosen attribute and Thick 1; otherwise it is built exactly like the
        /// basic ellipse constructor.
        /// </summary>
        public Parts(int id, float cx, float cy, float lx, float ly, float ratio, float sa, float ea, float anticlockwise, LineAttribute lineAttribute)
        {
            PartsKind = Kind.ellipse; this.ID = id;
            Attribute = lineAttribute; Thick = 1;
            PointF[] temp = SLDrawExp.GetPolyFromEllipse(32, cx, cy, lx, ly, ratio, sa, ea, anticlockwise, out BPoints);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF(cx, cy);
            C1 = new PointF(lx, ly);
            C2 = new PointF(cx + lx, cy + ly);
            R = ratio; IsLagArc = (anticlockwise > 0);
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Ellipse with attribute and thickness, built the same way.
        /// </summary>
        public Parts(int id, float cx, float cy, float lx, float ly, float ratio, float sa, float ea, float anticlockwise, LineAttribute lineAttribute, float thick)
        {
            PartsKind = Kind.ellipse; this.ID = id;
            Attribute = lineAttribute; Thick = thick;
            PointF[] temp = SLDrawExp.GetPolyFromEllipse(32, cx, cy, lx, ly, ratio, sa, ea, anticlockwise, out BPoints);
            PointF[] data = new PointF[temp.Length];
            for (int i = 0; i < temp.Length; i++) data[i] = temp[i];
            Points = data;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF(cx, cy);
            C1 = new PointF(lx, ly);
            C2 = new PointF(cx + lx, cy + ly);
            R = ratio; IsLagArc = (anticlockwise > 0);
            MinPoint = MaxPoint = _Stp;
            for (int i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Returns a copy moved by the vector from st to ed; from st (1,1) to ed (4,3), every point
        /// moves by (3,2). The original is untouched because new arrays are built for Points and
        /// BPoints. An ellipse's C1 is left as copied because it is an axis vector relative to Ctp,
        /// while C2 is an absolute point and moves.
        /// </summary>
        public static Parts MovePoint(Parts p, PointF st, PointF ed)
        {
            Parts p1 = p.NewParts();
            PointF[] tps = new PointF[p.Points.Length];
            PointF[] bps = new PointF[p.BPoints.Length];
            float dis_x = ed.X - st.X, dis_y = ed.Y - st.Y;
            for (int i = 0; i < p.Points.Length; i++)
            {
                tps[i] = new PointF(p.Points[i].X + dis_x, p.Points[i].Y + dis_y);
            }
            for (int i = 0; i < p.BPoints.Length; i++)
            {
                bps[i] = new PointF(p.BPoints[i].X + dis_x, p.BPoints[i].Y + dis_y);
            }
            // Points must be replaced before Stp and Edp are assigned, because those setters write
            // into the first and last entries of Points. The setters also widen the copied old
            // box, which is then replaced by the shifted one further down.
            p1.Points = tps; p1.BPoints = bps;
            p1.Stp = new PointF(p.Stp.X + dis_x, p.Stp.Y + dis_y);
            p1.Edp = new PointF(p.Edp.X + dis_x, p.Edp.Y + dis_y);
            p1.Ctp = new PointF(p.Ctp.X + dis_x, p.Ctp.Y + dis_y);
            if (p.PartsKind != Kind.ellipse)
                p1.C1 = new PointF(p.C1.X + dis_x, p.C1.Y + dis_y);
            p1.C2 = new PointF(p.C2.X + dis_x, p.C2.Y + dis_y);
            p1.MinPoint = new PointF(p.MinPoint.X + dis_x, p.MinPoint.Y + dis_y);
            p1.MaxPoint = new PointF(p.MaxPoint.X + dis_x, p.MaxPoint.Y + dis_y);
            return p1;
        }
        /// <summary>
        /// Same translation as the st/ed overload, with the offset given directly instead of as the
        /// difference of two points.
        /// </summary>
        public static Parts MovePoint(Parts p, float offsetX, float offsetY)
        {
            Parts p1 = p.NewParts();
            PointF[] tps = new PointF[p.Points.Length];
            for (int i = 0; i < p.Points.Length; i++)
            {
                tps[i] = new PointF(p.Points[i].X + offsetX, p.Points[i].Y + offsetY);
            }
            PointF[] bps = new PointF[p.BPoints.Length];
            for (int i = 0; i < p.BPoints.Length; i++)
            {
                bps[i] = new PointF(p.BPoints[i].X + offsetX, p.BPoints[i].Y + offsetY);
            }
            p1.Points = tps; p1.BPoints = bps;
            p1.Stp = new PointF(p.Stp.X + offsetX, p.Stp.Y + offsetY);
            p1.Edp = new PointF(p.Edp.X + offsetX, p.Edp.Y + offsetY);
            p1.Ctp = new PointF(p.Ctp.X + offsetX, p.Ctp.Y + offsetY);
            if (p.PartsKind != Kind.ellipse)
                p1.C1 = new PointF(p.C1.X + offsetX, p.C1.Y + offsetY);
            p1.C2 = new PointF(p.C2.X + offsetX, p.C2.Y + offsetY);
            p1.MinPoint = new PointF(p.MinPoint.X + offsetX, p.MinPoint.Y + offsetY);
            p1.MaxPoint = new PointF(p.MaxPoint.X + offsetX, p.MaxPoint.Y + offsetY);
            return p1;
        }
        /// <summary>
        /// Static form of the instance copy below.
        /// </summary>
        public static Parts NewParts(Parts p)
        {
            return p.NewParts();
        }
        /// <summary>
        /// Copies the part with fresh Points and BPoints arrays, so editing the copy's points
        /// leaves the original alone. In this initializer Points is assigned before Stp and Edp, as
        /// the setters need. The setters' widening of the default zero box is discarded because
        /// MinPoint and MaxPoint are assigned last. A null Points or BPoints throws from ToArray.
        /// </summary>
        public Parts NewParts()
        {
            return new Parts
            {
                PartsKind = this.PartsKind,
                ID = this.ID,
                Points = this.Points.ToArray(),
                BPoints = this.BPoints.ToArray(),
                Stp = this.Stp,
                Edp = this.Edp,
                Ctp = this.Ctp,
                C1 = this.C1,
                C2 = this.C2,
                R = this.R,
                IsLagArc = this.IsLagArc,
                Attribute = this.Attribute,
                Thick = this.Thick,
                MinPoint = this.MinPoint,
                MaxPoint = this.MaxPoint
            };
        }
        /// <summary>
        /// Same copy as NewParts() but with the given ID in place of this part's own.
        /// </summary>
        public Parts NewParts(int id)
        {
            return new Parts
            {
                PartsKind = this.PartsKind,
                ID = id,
                Points = this.Points.ToArray(),
                BPoints = this.BPoints.ToArray(),
                Stp = this.Stp,
                Edp = this.Edp,
                Ctp = this.Ctp,
                C1 = this.C1,
                C2 = this.C2,
                R = this.R,
                IsLagArc = this.IsLagArc,
                Attribute = this.Attribute,
                Thick = this.Thick,
                MinPoint = this.MinPoint,
                MaxPoint = this.MaxPoint
            };
        }
        /// <summary>
        /// Scales every point about np by zoom. For zoom 2 and np (1,1), the point (3,1) goes to
        /// (5,1). R is scaled too, except an ellipse's axis ratio, but Thick is not.
        /// </summary>
        public Parts NewParts(float zoom, PointF np)
        {
            // Maps a point to zoom times its offset from np, added back to np. An ellipse's C1 is
            // only multiplied by zoom instead, because it is an axis vector rather than a
            // position.
            Func<PointF, PointF> tpn = (pt) =>
            {
                float npx = zoom * (pt.X - np.X) + np.X;
                float npy = zoom * (pt.Y - np.Y) + np.Y;
                return new PointF(npx, npy);
            };
            PointF[] tps = new PointF[this.Points.Length];
            for (int i = 0; i < this.Points.Length; i++) tps[i] = tpn(this.Points[i]);
            PointF[] bps = new PointF[this.BPoints.Length];
            for (int i = 0; i < this.BPoints.Length; i++) bps[i] = tpn(this.BPoints[i]);
            // Points and BPoints are listed before Stp and Edp, so the setters write the scaled
            // ends into the new arrays rather than failing on a still-null Points.
            return new Parts
            {
                PartsKind = this.PartsKind,
                ID = this.ID,
                Points = tps,
                BPoints = bps,
                Stp = tpn(this.Stp),
                Edp = tpn(this.Edp),
                Ctp = tpn(this.Ctp),
                C1 = this.PartsKind == Kind.ellipse ? new PointF(this.C1.X * zoom, this.C1.Y * zoom) : tpn(this.C1),
                C2 = tpn(this.C2),
                R = this.PartsKind == Kind.ellipse ? this.R : this.R * zoom,
                IsLagArc = this.IsLagArc,
                Attribute = this.Attribute,
                Thick = this.Thick,
                MinPoint = tpn(this.MinPoint),
                MaxPoint = tpn(this.MaxPoint)
            };
        }
        /// <summary>
        /// 输出图元
        /// </summary>
        /// <param name="pls">分图元最预处理字典</param>
        /// <param name="change">左下角与原点在相对坐标</param>
        /// <param name="trans">原字典键->当前字典键</param>
        /// <returns>多行表达式</returns>
        public static string OutPut(Dictionary<int, Parts> pls, PointF change, out Dictionary<int, int> trans)
        {
            // i is the index written for the next emitted part. It advances only when a part of
            // one of the five handled kinds is written, so skipped parts leave no gap in the
            // numbering. trans maps each written part's dictionary key to its index.
            int i = 0;
            trans = new Dictionary<int, int>();
            // Collects one LineProperties entry for each index whose part has Thick above 1 or a
            // batch attribute. These entries are written after the Body block.
            Dictionary<int, string> thicksS = new Dictionary<int, string>();
            StringBuilder oStr = new StringBuilder("Body{");
            foreach (KeyValuePair<int, Parts> x in pls)
            {
                // Any NaN among the ends, centre, radius or control points drops the part
                // entirely: it gets no Body line, no trans entry and consumes no index.
                if (float.IsNaN(x.Value.Stp.X) || float.IsNaN(x.Value.Stp.Y) ||
                    float.IsNaN(x.Value.Edp.X) || float.IsNaN(x.Value.Edp.Y) ||
                    float.IsNaN(x.Value.Ctp.X) || float.IsNaN(x.Value.Ctp.Y) ||
                    float.IsNaN(x.Value.R) || float.IsNaN(x.Value.C1.X) ||
                    float.IsNaN(x.Value.C1.Y) || float.IsNaN(x.Value.C2.X) || float.IsNaN(x.Value.C2.Y))
                {
                    continue;
                }
                // Thick is recorded only when greater than 1, as 'index|thick|'. Part index 3 with
                // Thick 2.5 gives '3|2.5|'.
                if (x.Value.Thick > 1)
                    thicksS.Add(i, StaticClasses.Add(i.ToString(), "|", x.Value.Thick.ToString(), "|"));
                // Batch attributes add the pinhole-file text for the attribute. The text is
                // appended to an existing thickness entry, or written as a new entry that includes
                // the thickness even when it is 1, for example '3|1|' followed by that text.
                switch (x.Value.Attribute)
                {
                    case LineAttribute.BatchLine:
                    case LineAttribute.BatchLineEx:
                    case LineAttribute.BatchLineSFirst:
                    case LineAttribute.BatchLineSLast:
                    case LineAttribute.BatchLineSNone:
                    case LineAttribute.BatchLineToothed:
                    case LineAttribute.BatchLineZero:
                    case LineAttribute.BatchLineZwWire:
                    case LineAttribute.BatchLineZzWire:
                    case LineAttribute.BatchLineZByChain:
                        if (thicksS.ContainsKey(i))
                            thicksS[i] = StaticClasses.Add(thicksS[i], LineAttributeToString.ToPinholeFileS(x.Value.Attribute));
                        else
                            thicksS.Add(i, StaticClasses.Add(
                                i.ToString(), "|", x.Value.Thick.ToString(), "|",
                                LineAttributeToString.ToPinholeFileS(x.Value.Attribute)));
                        break;
                    default:
                        break;
                }
                // Each branch writes 'index|attribute|tag:' followed by its numbers and ends with
                // ';' and CRLF. Positions are shifted by change, while radii, ratios, angles and
                // vectors relative to a point are written unshifted.
                switch (x.Value.PartsKind)
                {
                    // Line: the start and the end, both shifted by change.
                    case Kind.line:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|L:");
                        oStr.Append(x.Value.Stp.X + change.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Stp.Y + change.Y);
                        oStr.Append(",");
                        oStr.Append(x.Value.Edp.X + change.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Edp.Y + change.Y);
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    case Kind.arc:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|C:");
                        oStr.Append(x.Value.Ctp.X + change.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Ctp.Y + change.Y);
                        oStr.Append(",");
                        oStr.Append(x.Value.R);
                        oStr.Append(",");
                        // The angles are taken from the centre to each end. When they come out
                        // equal and IsLagArc is set, the arc is written as a full circle from 0 to
                        // 360.
                        float xsa = UiMath.PointAngle(x.Value.Ctp, x.Value.Stp), xea = UiMath.PointAngle(x.Value.Ctp, x.Value.Edp);
                        if (xsa == xea && x.Value.IsLagArc)
                        {
                            xsa = 0;
                            xea = 360;
                        }
                        oStr.Append(xsa);
                        oStr.Append(",");
                        oStr.Append(xea);
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    // Polyline: every entry of Points in order, each shifted by change. An empty
                    // Points throws on Points[0].
                    case Kind.polyline:
                        oStr.Append(i);
                        oStr.Append("|"); 
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|PL:");
                        oStr.Append(x.Value.Points[0].X + change.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Points[0].Y + change.Y);
                        for (int j = 1; j < x.Value.Points.Length; j++)
                        {
                            oStr.Append(",");
                            oStr.Append(x.Value.Points[j].X + change.X);
                            oStr.Append(",");
                            oStr.Append(x.Value.Points[j].Y + change.Y);
                        }
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    // Bézier: the shifted start, then a literal 0,0 for the start relative to
                    // itself, then C1, C2 and the end as offsets from the start. Start (10,5), C1
                    // (12,9) and end (20,5) give 10,5,0,0,2,4, then the C2 pair, then 10,0.
                    // ReadExpToParts' curve case reads the same ten-number layout, adding the
                    // first pair to each later pair.
                    case Kind.bezier:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|CUR:");
                        oStr.Append(x.Value.Stp.X + change.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Stp.Y + change.Y);
                        oStr.Append(",");
                        oStr.Append(0);
                        oStr.Append(",");
                        oStr.Append(0);
                        oStr.Append(",");
                        oStr.Append(x.Value.C1.X - x.Value.Stp.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.C1.Y - x.Value.Stp.Y);
                        oStr.Append(",");
                        oStr.Append(x.Value.C2.X - x.Value.Stp.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.C2.Y - x.Value.Stp.Y);
                        oStr.Append(",");
                        oStr.Append(x.Value.Edp.X - x.Value.Stp.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Edp.Y - x.Value.Stp.Y);
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    // Ellipse: the shifted centre, the axis vector with its Y negated, the ratio,
                    // the start and end angles from UiMath.PointEllipseAngle for Stp and Edp, and
                    // 1 or -1 for IsLagArc. ReadExpToParts' acdbellipse case negates the fourth
                    // number again when reading.
                    case Kind.ellipse:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|EL:");
                        oStr.Append(x.Value.Ctp.X + change.X);
                        oStr.Append(",");
                        oStr.Append(x.Value.Ctp.Y + change.Y);
                        oStr.Append(",");
                        oStr.Append(x.Value.C1.X);
                        oStr.Append(",");
                        oStr.Append(-x.Value.C1.Y);
                        oStr.Append(",");
                        oStr.Append(x.Value.R);
                        oStr.Append(",");
                        oStr.Append((float)UiMath.PointEllipseAngle(x.Value.Ctp.X, x.Value.Ctp.Y, x.Value.Stp.X, x.Value.Stp.Y, x.Value.C1.X, x.Value.C1.Y));
                        oStr.Append(",");
                        oStr.Append((float)UiMath.PointEllipseAngle(x.Value.Ctp.X, x.Value.Ctp.Y, x.Value.Edp.X, x.Value.Edp.Y, x.Value.C1.X, x.Value.C1.Y));
                        oStr.Append(",");
                        oStr.Append(x.Value.IsLagArc ? 1 : -1);
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                }
            }
            // The Body block is closed and followed by a '$' line and the LineProperties block.
            // When no part has a thickness or batch entry, the output still ends with an empty
            // 'LineProperties{}'.
            oStr.Append("}\r\n$\r\nLineProperties{");
            foreach (KeyValuePair<int, string> kv in thicksS)
            {
                oStr.Append(kv.Value);
                oStr.Append(";\r\n");
            }
            oStr.Append("}\r\n");
            return oStr.ToString();
        }

        /// <summary>
        /// 输出用于计算的图元
        /// </summary>
        public static string OutPutZwB(Dictionary<int, Parts> pls, out Dictionary<int, int> trans, ref List<float> values)
        {
            // Walks the parts like OutPut, but with no offset, no NaN filter and no LineProperties
            // block. Each number is passed to ValueCodes.ValueIndex together with values, and the
            // return is written in its place. values is the caller's list, handed by ref to every
            // ValueIndex call.
            int i = 0;
            trans = new Dictionary<int, int>();
            StringBuilder oStr = new StringBuilder("Body{");
            foreach (KeyValuePair<int, Parts> x in pls)
            {
                switch (x.Value.PartsKind)
                {
                    case Kind.line:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|L:");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Stp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Stp.Y, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Edp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Edp.Y, ref values));
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    case Kind.arc:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|C:");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Ctp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Ctp.Y, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.R, ref values));
                        oStr.Append(",");
                        float xsa = UiMath.PointAngle(x.Value.Ctp, x.Value.Stp), xea = UiMath.PointAngle(x.Value.Ctp, x.Value.Edp);
                        // Equal angles with IsLagArc set become a full circle from 0 to 360, as in
                        // OutPut.
                        if (xsa == xea && x.Value.IsLagArc)
                        {
                            xsa = 0;
                            xea = 360;
                        }
                        oStr.Append(ValueCodes.ValueIndex(xsa, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(xea, ref values));
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    case Kind.polyline:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|PL:");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Points[0].X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Points[0].Y, ref values));
                        for (int j = 1; j < x.Value.Points.Length; j++)
                        {
                            oStr.Append(",");
                            oStr.Append(ValueCodes.ValueIndex(x.Value.Points[j].X, ref values));
                            oStr.Append(",");
                            oStr.Append(ValueCodes.ValueIndex(x.Value.Points[j].Y, ref values));
                        }
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    case Kind.bezier:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|CUR:");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Stp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Stp.Y, ref values));
                        oStr.Append(",");
                        // The start's offset from itself is always 0,0, and both zeros still go
                        // through ValueIndex like every other number.
                        oStr.Append(ValueCodes.ValueIndex(0f, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(0f, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.C1.X - x.Value.Stp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.C1.Y - x.Value.Stp.Y, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.C2.X - x.Value.Stp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.C2.Y - x.Value.Stp.Y, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Edp.X - x.Value.Stp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Edp.Y - x.Value.Stp.Y, ref values));
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                    case Kind.ellipse:
                        oStr.Append(i);
                        oStr.Append("|");
                        oStr.Append(LineAttributeToString.ToFileString(x.Value.Attribute));
                        oStr.Append("|EL:");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Ctp.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.Ctp.Y, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.C1.X, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(-x.Value.C1.Y, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex(x.Value.R, ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex((float)UiMath.PointEllipseAngle(x.Value.Ctp.X, x.Value.Ctp.Y, x.Value.Stp.X, x.Value.Stp.Y, x.Value.C1.X, x.Value.C1.Y), ref values));
                        oStr.Append(",");
                        oStr.Append(ValueCodes.ValueIndex((float)UiMath.PointEllipseAngle(x.Value.Ctp.X, x.Value.Ctp.Y, x.Value.Edp.X, x.Value.Edp.Y, x.Value.C1.X, x.Value.C1.Y), ref values));
                        oStr.Append(",");
                        // The direction flag goes through ValueIndex as 1 or -1, the same values
                        // OutPut writes directly.
                        oStr.Append(ValueCodes.ValueIndex(x.Value.IsLagArc ? 1 : -1, ref values));
                        oStr.Append(";\r\n");
                        trans.Add(x.Key, i++);
                        break;
                }
            }
            // Only the Body block is returned; there is no '$' line and no LineProperties block.
            oStr.Append("}\r\n");
            return oStr.ToString();
        }

        /// <summary>
        /// 从表达式读取图元
        /// </summary>
        public static List<Parts> ReadExpToParts(string exp)
        {
            List<Parts> lps = new List<Parts>();
            // Entries are separated by ';' or CRLF. The whole text is lower-cased first, so kind
            // names match regardless of case.
            string[] exps = exp.ToLower().Replace("\r\n", ";").Split(new char[] { ';' });
            int i = 0;
            foreach (string xexp in exps)
            {
                if (string.IsNullOrWhiteSpace(xexp)) { continue; }
                string xstr = xexp.Trim();
                int ix = xstr.IndexOf(':');
                // Every non-blank entry must contain ':'. The kind is the trimmed text before the
                // first ':', and the numbers after it are split on ','.
                string kind = xstr.Substring(0, ix);
                // Values are read with the invariant culture, since ',' separates them.
                string[] xdata = xstr.Substring(ix + 1).Split(new char[] { ',' });
                // Any parsing or construction error inside an entry is caught and discarded, so a
                // malformed entry is skipped and the rest are still read.
                try
                {
                    switch (kind)
                    {
                        case "line":
                            // The ID counter is incremented when its argument is evaluated, before
                            // the coordinates to its right are parsed. A 'line' entry that fails
                            // parsing therefore still uses up an ID.
                            lps.Add(new Parts(i++, new PointF(float.Parse(xdata[0], CultureInfo.InvariantCulture), float.Parse(xdata[1], CultureInfo.InvariantCulture)), new PointF(float.Parse(xdata[2], CultureInfo.InvariantCulture), float.Parse(xdata[3], CultureInfo.InvariantCulture))));
                            break;
                        case "polyline":
                            List<PointF> pf = new List<PointF>();
                            // Values are read in x,y pairs: 'polyline:0,0,5,0,5,5' gives three
                            // points, and an odd trailing value is ignored. An entry with no
                            // complete pair leaves pf empty, the constructor's data[0] then
                            // throws, and the catch absorbs it.
                            for (int j = 1; j < xdata.Length; j += 2)
                            {
                                pf.Add(new PointF(float.Parse(xdata[j - 1], CultureInfo.InvariantCulture), float.Parse(xdata[j], CultureInfo.InvariantCulture)));
                            }
                            lps.Add(new Parts(i++, pf.ToArray(), Kind.polyline));
                            break;
                        case "curve":
                            // The first pair is a base point added to each of the four following
                            // pairs: start, first control, second control and end. Because the
                            // constructor takes start, end, c1, c2 in that order, indices 8 and 9
                            // go in second place.
                            float xBasepos = Convert.ToSingle(xdata[0], CultureInfo.InvariantCulture),
                                yBasepos = Convert.ToSingle(xdata[1], CultureInfo.InvariantCulture);
                            lps.Add(new Parts(i++,
                                new PointF(Convert.ToSingle(xdata[2], CultureInfo.InvariantCulture) + xBasepos, Convert.ToSingle(xdata[3], CultureInfo.InvariantCulture) + yBasepos),
                                new PointF(Convert.ToSingle(xdata[8], CultureInfo.InvariantCulture) + xBasepos, Convert.ToSingle(xdata[9], CultureInfo.InvariantCulture) + yBasepos),
                                new PointF(Convert.ToSingle(xdata[4], CultureInfo.InvariantCulture) + xBasepos, Convert.ToSingle(xdata[5], CultureInfo.InvariantCulture) + yBasepos),
                                new PointF(Convert.ToSingle(xdata[6], CultureInfo.InvariantCulture) + xBasepos, Convert.ToSingle(xdata[7], CultureInfo.InvariantCulture) + yBasepos)));
                            break;
                        case "acdbellipse":
                            // Eight numbers: the centre, the axis vector with its Y negated, the
                            // ratio, the start angle, the end angle, and a direction value whose
                            // sign sets IsLagArc.
                            float ex = Convert.ToSingle(xdata[0], CultureInfo.InvariantCulture), ey = Convert.ToSingle(xdata[1], CultureInfo.InvariantCulture), erx = Convert.ToSingle(xdata[2], CultureInfo.InvariantCulture),
                                ery = -Convert.ToSingle(xdata[3], CultureInfo.InvariantCulture), er = Convert.ToSingle(xdata[4], CultureInfo.InvariantCulture), esa = Convert.ToSingle(xdata[5], CultureInfo.InvariantCulture),
                                eea = Convert.ToSingle(xdata[6], CultureInfo.InvariantCulture), ezw = Convert.ToSingle(xdata[7], CultureInfo.InvariantCulture);
                            lps.Add(new Parts(i++, ex, ey, erx, ery, er, esa, eea, ezw));
                            break;
                        case "arc":
                            // 'arc' entries are accepted but produce no part, as does any kind not
                            // listed here.
                            break;
                        case "acdbcircle":
                            // Circle entry: centre, radius, start angle and end angle;
                            // UiMath.AnglePoint places the two ends on the circle. The last
                            // argument to IsItLargeArc compares the raw angle strings, so '0' and
                            // '0.0' count as different.
                            PointF xcp = new PointF(Convert.ToSingle(xdata[0], CultureInfo.InvariantCulture), Convert.ToSingle(xdata[1], CultureInfo.InvariantCulture));
                            float xr = Convert.ToSingle(xdata[2], CultureInfo.InvariantCulture);
                            PointF xsp = UiMath.AnglePoint(xcp, xr, Convert.ToSingle(xdata[3], CultureInfo.InvariantCulture));
                            PointF xep = UiMath.AnglePoint(xcp, xr, Convert.ToSingle(xdata[4], CultureInfo.InvariantCulture));
                            bool xlg = UiMath.IsItLargeArc(xcp, xsp, xep, xdata[3] != xdata[4]);
                            lps.Add(new Parts(i++, xsp, xep, xcp, xr, xlg));
                            break;
                    }
                }
                catch (Exception xe) { string a = xe.Message; }
            }
            return lps;
        }

        /// <summary>
        /// 从PDF表达式读取图元
        /// </summary>
        public static List<Parts> ReadPdfExpToParts(string strData)
        {
            // Parses a PDF content stream into line, Bézier and arc parts. Characters are
            // collected into tokens. Each token is either a number pushed onto record or an
            // operator that consumes the numbers at the end of record. Paths built in tempData
            // reach res only through the stroke operators.
            char xc = ' ';
            StringBuilder xStringBuilder = new StringBuilder();
            //1.先读取所有数据
            List<Parts> res = new List<Parts>();
            // tempData is the path under construction. A stroke operator moves it into res, a
            // fill, clip or end-path operator drops it, and a path still pending at the end of the
            // input is not returned.
            List<Parts> tempData = new List<Parts>();
            // recordPoint is the current point and subpathStart the start of the current subpath,
            // both already transformed and flipped.
            PointF recordPoint = PointF.Empty;
            PointF subpathStart = PointF.Empty;
            List<float> record = new List<float>();
            //a.基础数据
            float aMatrix = 1;
            float bMatrix = 0;
            float cMatrix = 0;
            float dMatrix = 1;
            float eMatrix = 0;
            float fMatrix = 0;
            Stack<float[]> matrixStack = new Stack<float[]>();
            // paperHeight and XRatio are never changed in this method, so every point comes out as
            // the transformed point with its Y negated and no scaling.
            float paperHeight = 0;
            float XRatio = 1;
            //b.基础函数
            Func<float, float, float> cmx = (x, y) => aMatrix * x + cMatrix * y + eMatrix;
            Func<float, float, float> cmy = (x, y) => bMatrix * x + dMatrix * y + fMatrix;
            // Operators are matched case-sensitively, so 'b' and 'B' take different branches.
            Action<string> action = (step) =>
            {
                switch (step)
                {
                    case "q":
                        // "q" saves the current matrix and "Q" restores it; a "Q" with nothing
                        // saved resets the matrix to identity.
                        matrixStack.Push(new float[] { aMatrix, bMatrix, cMatrix, dMatrix, eMatrix, fMatrix });
                        break;
                    case "Q":
                        if (matrixStack.Count > 0)
                        {
                            float[] sm = matrixStack.Pop();
                            aMatrix = sm[0]; bMatrix = sm[1]; cMatrix = sm[2]; dMatrix = sm[3]; eMatrix = sm[4]; fMatrix = sm[5];
                        }
                        else { aMatrix = 1; bMatrix = 0; cMatrix = 0; dMatrix = 1; eMatrix = 0; fMatrix = 0; }
                        break;
                    case "cm":
                        // "cm" takes the last six operands as a, b, c, d, e, f, where x' = a*x +
                        // c*y + e and y' = b*x + d*y + f, and combines them with the current
                        // matrix; fewer than six stacked numbers throws an index error.
                        int cmcount = record.Count - 1;
                        float na = record[cmcount - 5], nb = record[cmcount - 4], nc = record[cmcount - 3],
                            nd = record[cmcount - 2], ne = record[cmcount - 1], nf = record[cmcount];
                        float oa = aMatrix, ob = bMatrix, oc = cMatrix, od = dMatrix, oe = eMatrix, ofm = fMatrix;
                        // The new matrix is the operand matrix followed by the old one. With an
                        // old translation of e = 100 and an operand scale of 2, the point (1,0)
                        // goes to (102,0). record is not cleared after cm, q or Q, and later
                        // operators read only the numbers at its end.
                        aMatrix = oa * na + oc * nb;
                        bMatrix = ob * na + od * nb;
                        cMatrix = oa * nc + oc * nd;
                        dMatrix = ob * nc + od * nd;
                        eMatrix = oa * ne + oc * nf + oe;
                        fMatrix = ob * ne + od * nf + ofm;
                        break;

                    // 'm' needs two numbers and starts a new subpath: the current point and the
                    // subpath start both move, and no part is added.
                    case "m":
                        int mcount = record.Count - 1;
                        recordPoint.X = cmx(record[mcount - 1], record[mcount]) * XRatio;
                        recordPoint.Y = (paperHeight - cmy(record[mcount - 1], record[mcount])) * XRatio;
                        subpathStart = recordPoint;
                        record.Clear();
                        break;
                    // 'l' adds a straight part from the current point to the new point, which then
                    // becomes the current point.
                    case "l":
                        int lcount = record.Count - 1;
                        PointF mp2 = new PointF(cmx(record[lcount - 1], record[lcount]) * XRatio, (paperHeight - cmy(record[lcount - 1], record[lcount])) * XRatio);
                        // Every part built here gets ID 0.
                        tempData.Add(new Parts(0, recordPoint, mp2));
                        recordPoint = mp2;
                        record.Clear();
                        break;
                    // 'c' reads six numbers as two control points and the end. The Bézier is built
                    // first, and its samples are passed to UiMath.PointsCanToArc; when that
                    // returns true, the arc part it gives is stored instead of the Bézier.
                    case "c":
                        int ccount = record.Count - 1;
                        PointF p1 = new PointF(cmx(record[ccount - 5], record[ccount - 4]) * XRatio, (paperHeight - cmy(record[ccount - 5], record[ccount - 4])) * XRatio),
                            p2 = new PointF(cmx(record[ccount - 3], record[ccount - 2]) * XRatio, (paperHeight - cmy(record[ccount - 3], record[ccount - 2])) * XRatio),
                            p3 = new PointF(cmx(record[ccount - 1], record[ccount]) * XRatio, (paperHeight - cmy(record[ccount - 1], record[ccount])) * XRatio);
                        Parts pxc = new Parts(0, recordPoint, p3, p1, p2);
                        Parts xpxc;
                        if (UiMath.PointsCanToArc(pxc.Points, out xpxc)) tempData.Add(xpxc);
                        else tempData.Add(pxc);
                        recordPoint = p3;
                        record.Clear();
                        break;
                    // 'v' uses the current point as the first control point and reads only the
                    // second control point and the end.
                    case "v":
                        int vcount = record.Count - 1;
                        PointF vp1 = new PointF(cmx(record[vcount - 3], record[vcount - 2]) * XRatio, (paperHeight - cmy(record[vcount - 3], record[vcount - 2])) * XRatio),
                            vp2 = new PointF(cmx(record[vcount - 1], record[vcount]) * XRatio, (paperHeight - cmy(record[vcount - 1], record[vcount])) * XRatio);
                        Parts pxv = new Parts(0, recordPoint, vp2, recordPoint, vp1);
                        Parts xpxv;
                        if (UiMath.PointsCanToArc(pxv.Points, out xpxv)) tempData.Add(xpxv);
                        else tempData.Add(pxv);
                        recordPoint = vp2;
                        record.Clear();
                        break;
                    // 'y' uses the end point as the second control point, as the argument order c1
                    // = yp1, c2 = yp2 shows.
                    case "y":
                        int ycount = record.Count - 1;
                        PointF yp1 = new PointF(cmx(record[ycount - 3], record[ycount - 2]) * XRatio, (paperHeight - cmy(record[ycount - 3], record[ycount - 2])) * XRatio),
                            yp2 = new PointF(cmx(record[ycount - 1], record[ycount]) * XRatio, (paperHeight - cmy(record[ycount - 1], record[ycount])) * XRatio);
                        Parts pxy = new Parts(0, recordPoint, yp2, yp1, yp2);
                        Parts xpxy;
                        if (UiMath.PointsCanToArc(pxy.Points, out xpxy)) tempData.Add(xpxy);
                        else tempData.Add(pxy);
                        recordPoint = yp2;
                        record.Clear();
                        break;
                    case "h":
                        int hcount = record.Count - 1;
                        // For the "h" operator the closing segment runs back to the start of the
                        // current subpath.
                        tempData.Add(new Parts(0, recordPoint, subpathStart));
                        record.Clear();
                        break;
                    // 're' reads x, y, width and height. The current point and the subpath start
                    // become the transformed (x, y) corner, and the other three corners follow,
                    // going first along the width.
                    case "re":
                        int recount = record.Count - 1;
                        recordPoint.X = cmx(record[recount - 3], record[recount - 2]) * XRatio;
                        recordPoint.Y = (paperHeight - cmy(record[recount - 3], record[recount - 2])) * XRatio;
                        subpathStart = recordPoint;
                        float rex = record[recount - 3], rey = record[recount - 2];
                        float xlx = record[recount - 1], xly = record[recount];
                        PointF re1 = new PointF(cmx(rex + xlx, rey) * XRatio, (paperHeight - cmy(rex + xlx, rey)) * XRatio);
                        // Each corner is transformed by the matrix before the flip. For y = 10 and
                        // h = 5 with paperHeight 0, the corners run from Y = -10 to Y = -15, and four
                        // separate line parts are emitted in order.
                        PointF re2 = new PointF(cmx(rex + xlx, rey + xly) * XRatio, (paperHeight - cmy(rex + xlx, rey + xly)) * XRatio);
                        PointF re3 = new PointF(cmx(rex, rey + xly) * XRatio, (paperHeight - cmy(rex, rey + xly)) * XRatio);
                        tempData.Add(new Parts(0, recordPoint, re1));
                        tempData.Add(new Parts(0, re1, re2));
                        tempData.Add(new Parts(0, re2, re3));
                        tempData.Add(new Parts(0, re3, recordPoint));
                        record.Clear();
                        break;
                    // Stroking operators keep the pending path by moving it into res and starting
                    // a new one.
                    case "B":
                    case "B*":
                    case "S":
                        res.AddRange(tempData);
                        tempData.Clear();
                        record.Clear();
                        break;
                    case "b":
                    case "b*":
                    case "s":
                        // For "b", "b*" and "s" the current subpath is closed back to its start
                        // and the path is then kept, the same as "S".
                        tempData.Add(new Parts(0, recordPoint, subpathStart));
                        res.AddRange(tempData);
                        tempData.Clear();
                        record.Clear();
                        break;
                    // Clip, fill-only and end-path operators drop the pending path without adding
                    // it to res.
                    case "W":
                    case "W*":
                    case "f":
                    case "F":
                    case "f*":
                    case "n":
                        tempData.Clear();
                        record.Clear();
                        break;
                    default:
                        // Any other token is parsed as an invariant-culture number and pushed. A
                        // token that is not a number, such as an unlisted operator or a name,
                        // clears record, so its operands never reach a later operator.
                        float xtemp = 0;
                        if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out xtemp)) record.Add(xtemp);
                        else record.Clear();
                        break;
                }
            };
            // Tokens are split at whitespace, NUL and the square-bracket, angle-bracket and
            // parenthesis characters. Each completed token is handed to action in stream order, so
            // the matrix and current-point state follow the stream.
            for (int i = 0; i < strData.Length; i++)
            {
                xc = strData[i];
                switch (xc)
                {
                    case '\r':
                    case '\n':
                    case ' ':
                    case '\0':
                    case '[':
                    case ']':
                    case '<':
                    case '>':
                    case '(':
                    case ')':
                        if (xStringBuilder.Length > 0)
                        {
                            action(xStringBuilder.ToString());
                            xStringBuilder.Clear();
                        }
                        break;
                    default:
                        xStringBuilder.Append(xc);
                        break;
                }
            }
            // A final token with no separator after it is flushed here.
            if (xStringBuilder.Length > 0) action(xStringBuilder.ToString());
            return res;
        }

        /// <summary>
        /// Gives 'ID:kind start-&gt;end' using PointF's own formatting, for example '3:line {X=0,
        /// Y=0}-&gt;{X=5, Y=0}'.
        /// </summary>
        public override string ToString()
        {
            return $"{ID}:{PartsKind.ToString()} {Stp.ToString()}->{Edp.ToString()}";
        }

        /// <summary>
        /// Writes each consecutive pair of points as a 'line:' entry in the form ReadExpToParts
        /// reads. Points (0,0),(1,0),(1,1) give 'line:0,0,1,0;line:1,0,1,1;'. n points give n - 1
        /// entries, so a single point gives an empty string, and an empty Points throws on
        /// Points[0].
        /// </summary>
        public string ToLineExpressPoly()
        {
            StringBuilder OStr = new StringBuilder();
            PointF lp = Points[0];
            for (int i = 1; i < Points.Length; i++)
            {
                OStr.Append(string.Format("line:{0},{1},{2},{3};", lp.X, lp.Y, Points[i].X, Points[i].Y));
                lp = Points[i];
            }
            return OStr.ToString();
        }
        /// <summary>
        /// Writes all points as one 'polyline:' entry, reversed when antitone is true: (0,0),(2,3)
        /// gives 'polyline:0,0,2,3;' or 'polyline:2,3,0,0;'. With no points, only 'polyline:' is
        /// returned, without the closing ';'.
        /// </summary>
        public string ToLineExpressPolyline(bool antitone = false)
        {
            StringBuilder OStr = new StringBuilder("polyline:");
            if (antitone)
            {
                for (int i = Points.Length - 1; i >= 0; i--)
                {
                    // Going backwards, index 0 is written last, so it gets the closing ';'.
                    OStr.Append(string.Format("{0},{1}{2}", Points[i].X, Points[i].Y, i == 0 ? ";" : ","));
                }
            }
            else
            {
                for (int i = 0; i < Points.Length; i++)
                {
                    // The last point gets ';' instead of ',', which closes the entry for
                    // ReadExpToParts.
                    OStr.Append(string.Format("{0},{1}{2}", Points[i].X, Points[i].Y, i == Points.Length - 1 ? ";" : ","));
                }
            }
            return OStr.ToString();
        }
    }
}
