/*
 * Holds the vector shapes of a design as Parts values (lines, polylines and arcs) and writes
 * collections of them out as text. Each constructor fills the point array, the endpoint fields and
 * an axis-aligned box from MinPoint to MaxPoint; arcs get their point array by sampling through
 * SLDrawExp.GetPolyFromArc. Moving and zooming start from a clone made by NewParts, then shift or
 * scale every point, endpoint, centre and bound. OutPut and OutPutZwB walk a dictionary of parts,
 * number the exported ones from zero in enumeration order, and return the text plus a map from
 * each dictionary key to that number. The LineAttributeToString extensions supply the attribute
 * letter, colour and pinhole spacing text used for export and display.
 */
namespace Belvotra.PackMage.Design
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// 设计矢量对象
    /// </summary>
    public struct Parts
    {
        #region 成员
        /// <summary>
        /// 对象类型
        /// </summary>
        public Kind PartsKind;
        /// <summary>
        /// 序号
        /// </summary>
        public int ID;
        /// <summary>
        /// 图形点集
        /// </summary>
        public SpecialPoint[] Points;
        /// <summary>
        /// 图形属性
        /// </summary>
        public LineAttribute Attribute;
        /// <summary>
        /// 图形粗细度(单位：个像素),默认初始化时为显示1个像素
        /// </summary>
        public float Thick;

        /// <summary>
        /// Backing field for Stp; the property setter also writes Points[0] and widens the bounds,
        /// so assigning _Stp directly skips both.
        /// </summary>
        private SpecialPoint _Stp;
        /// <summary>
        /// 起始点
        /// </summary>
        public SpecialPoint Stp
        {
            get
            {
                return _Stp;
            }
            set
            {
                try
                {
                    // The field is set before anything that can throw, so if Points is null (as in
                    // a default Parts) or empty, the new start point is still kept while the array
                    // and the bounds stay as they were.
                    _Stp = value;
                    // Keeps the first array element in step with the start point; this overwrites
                    // whatever the array held there, including the first sampled point of an arc.
                    this.Points[0] = _Stp;
                    // The bounds are only widened: with MinPoint (0,0), MaxPoint (10,10) and a new
                    // start (12,-3) the box becomes (0,-3) to (12,10), while moving the start
                    // inward leaves the old extent in place.
                    this.MinPoint.X = _Stp.X < this.MinPoint.X ? _Stp.X : this.MinPoint.X;
                    this.MinPoint.Y = _Stp.Y < this.MinPoint.Y ? _Stp.Y : this.MinPoint.Y;
                    this.MaxPoint.X = _Stp.X > this.MaxPoint.X ? _Stp.X : this.MaxPoint.X;
                    this.MaxPoint.Y = _Stp.Y > this.MaxPoint.Y ? _Stp.Y : this.MaxPoint.Y;
                }
                catch (Exception ex)
                {
                    // Errors are written to the console and swallowed, so callers get no exception
                    // and cannot tell that the update stopped partway.
                    System.Console.WriteLine("-->Parts.Stp:" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Backing field for Edp, paired with the last array element the way _Stp is paired with
        /// the first.
        /// </summary>
        private SpecialPoint _Edp;
        /// <summary>
        /// 终止点
        /// </summary>
        public SpecialPoint Edp
        {
            get
            {
                return _Edp;
            }
            set
            {
                try
                {
                    _Edp = value;
                    // Writes the last element; with an empty array the index is -1, and the
                    // resulting IndexOutOfRangeException lands in the catch below, leaving only
                    // _Edp updated.
                    this.Points[Points.Length - 1] = _Edp;
                    this.MinPoint.X = _Edp.X < this.MinPoint.X ? _Edp.X : this.MinPoint.X;
                    this.MinPoint.Y = _Edp.Y < this.MinPoint.Y ? _Edp.Y : this.MinPoint.Y;
                    this.MaxPoint.X = _Edp.X > this.MaxPoint.X ? _Edp.X : this.MaxPoint.X;
                    this.MaxPoint.Y = _Edp.Y > this.MaxPoint.Y ? _Edp.Y : this.MaxPoint.Y;
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("-->Parts.Edp:" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 中心点
        /// </summary>
        public SpecialPoint Ctp;
        /// <summary>
        /// 半径
        /// </summary>
        public float R;
        /// <summary>
        /// 弧判断(优弧or劣弧) 
        /// </summary>
        public bool IsLagArc;
        /// <summary>
        /// 最小点
        /// </summary>
        public PointF MinPoint;
        /// <summary>
        /// 最大点
        /// </summary>
        public PointF MaxPoint;

        #endregion

        #region 构造
        /// <summary>
        /// polyline构造
        /// </summary>
        public Parts(int id, SpecialPoint[] data)
        {
            // Marks the shape as a line even when data holds many points; OutPut writes Kind.line
            // entries from Stp and Edp only.
            PartsKind = Kind.line;
            ID = id;
            // The caller's array is stored by reference, not copied, so later changes to it show
            // through Points.
            Points = data;
            Attribute = LineAttribute.Solid;
            Thick = 1f;
            // data[0] throws IndexOutOfRangeException on an empty array and NullReferenceException
            // on null; a one-point array gives the same start and end.
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            // Non-arc shapes have no centre, so Ctp is the origin; MovePoint and NewParts(zoom,
            // np) still shift or scale it.
            Ctp = new PointF();
            // A radius of -1 marks a non-arc; NewParts(zoom, np) multiplies it as well, so after a
            // zoom of 2 it reads -2.
            R = -1f;
            IsLagArc = false;

            // Bounds here come from the first and last points only; the overloads taking a Kind
            // scan every point instead.
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Line构造
        /// </summary>
        public Parts(int id, SpecialPoint sp, SpecialPoint ep)
        {
            PartsKind = Kind.line;
            ID = id;
            // A fresh two-element array, so unlike the array overloads nothing is shared with the
            // caller.
            Points = new SpecialPoint[] { sp, ep };
            Attribute = LineAttribute.Solid;
            Thick = 1f;
            _Stp = sp;
            _Edp = ep;
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            // Seed with the start point, then widen by the end point: start (4,1) and end (2,6)
            // give MinPoint (2,1) and MaxPoint (4,6).
            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Line，Polyline构造
        /// </summary>
        public Parts(int id, SpecialPoint[] data, Kind k)
        {
            // The caller chooses the kind, so the same array can be exported as a polyline (every
            // point) or as a line (endpoints only); nothing here fills arc data, so Ctp stays at
            // the origin and R at -1.
            PartsKind = k;
            ID = id;
            Points = data;
            Attribute = LineAttribute.Solid;
            Thick = 1f;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            int i;
            // Seeding with the start point and then scanning every element, the start included,
            // gives the full box: points (0,0), (5,9), (3,1) yield (0,0) to (5,9).
            MinPoint = MaxPoint = _Stp;
            for (i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Arc构造
        /// </summary>
        public Parts(int id, SpecialPoint sp, SpecialPoint ep, PointF cp, float r, bool isLagArc)
        {
            // Endpoints and centre are kept as passed, while Points is built below from a sample
            // of the arc rather than from sp and ep directly.
            PartsKind = Kind.arc;
            ID = id;
            Attribute = LineAttribute.Solid;
            Thick = 1f;
            _Stp = sp;
            _Edp = ep;
            Ctp = cp;
            R = r;
            IsLagArc = isLagArc;

            // Start and end angles are those of sp and ep as seen from cp through
            // UiMath.PointAngle; isLagArc does not enter the sampling, and among these methods it
            // is read only by OutPut and OutPutZwB.
            PointF[] points = SLDrawExp.GetPolyFromArc(64, r, UiMath.PointAngle(cp, sp), UiMath.PointAngle(cp, ep), cp);
            // Each sampled PointF becomes a SpecialPoint through the implicit conversion this
            // assignment relies on.
            SpecialPoint[] scp = new SpecialPoint[points.Length];
            for (var i = 0; i < points.Length; i++) scp[i] = points[i];
            Points = scp;

            int i2;
            // The box starts at sp and is widened by every sampled point, so it covers the curve's
            // extent and not only its endpoints; with an empty sample it stays the single point
            // sp.
            MinPoint = MaxPoint = _Stp;
            for (i2 = 0; i2 < Points.Length; i2++)
            {
                MinPoint.X = Points[i2].X < MinPoint.X ? Points[i2].X : MinPoint.X;
                MinPoint.Y = Points[i2].Y < MinPoint.Y ? Points[i2].Y : MinPoint.Y;
                MaxPoint.X = Points[i2].X > MaxPoint.X ? Points[i2].X : MaxPoint.X;
                MaxPoint.Y = Points[i2].Y > MaxPoint.Y ? Points[i2].Y : MaxPoint.Y;
            }
        }

        /// <summary>
        /// polyline构造
        /// </summary>
        public Parts(int id, SpecialPoint[] data, LineAttribute lineAttribute)
        {
            // Same as the first array overload apart from the attribute: the array is shared, the
            // kind is line, and bounds use only the endpoints.
            PartsKind = Kind.line;
            ID = id;
            Points = data;
            Attribute = lineAttribute;
            Thick = 1f;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Line构造
        /// </summary>
        public Parts(int id, PointF sp, PointF ep, LineAttribute lineAttribute)
        {
            // Takes plain PointF endpoints and relies on their implicit conversion to
            // SpecialPoint, both for the new array and for the endpoint fields.
            PartsKind = Kind.line;
            ID = id;
            Points = new SpecialPoint[] { sp, ep };
            Attribute = lineAttribute;
            Thick = 1f;
            _Stp = sp;
            _Edp = ep;
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Line，Polyline构造
        /// </summary>
        public Parts(int id, SpecialPoint[] data, Kind k, LineAttribute lineAttribute)
        {
            // Same as the Kind overload above, with the attribute taken from the caller.
            PartsKind = k;
            ID = id;
            Points = data;
            Attribute = lineAttribute;
            Thick = 1f;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            int i;
            MinPoint = MaxPoint = _Stp;
            for (i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Arc构造
        /// </summary>
        public Parts(int id, SpecialPoint sp, SpecialPoint ep, PointF cp, float r, bool isLagArc, LineAttribute lineAttribute)
        {
            // Same as the first arc constructor with the attribute applied; the sampled outline
            // does not depend on the attribute.
            PartsKind = Kind.arc;
            ID = id;
            Attribute = lineAttribute;
            Thick = 1f;
            _Stp = sp;
            _Edp = ep;
            Ctp = cp;
            R = r;
            IsLagArc = isLagArc;

            PointF[] points = SLDrawExp.GetPolyFromArc(64, r, UiMath.PointAngle(cp, sp), UiMath.PointAngle(cp, ep), cp);
            SpecialPoint[] scp = new SpecialPoint[points.Length];
            for (var i = 0; i < points.Length; i++) scp[i] = points[i];
            Points = scp;

            int i2;
            MinPoint = MaxPoint = _Stp;
            for (i2 = 0; i2 < Points.Length; i2++)
            {
                MinPoint.X = Points[i2].X < MinPoint.X ? Points[i2].X : MinPoint.X;
                MinPoint.Y = Points[i2].Y < MinPoint.Y ? Points[i2].Y : MinPoint.Y;
                MaxPoint.X = Points[i2].X > MaxPoint.X ? Points[i2].X : MaxPoint.X;
                MaxPoint.Y = Points[i2].Y > MaxPoint.Y ? Points[i2].Y : MaxPoint.Y;
            }
        }

        /// <summary>
        /// polyline构造
        /// </summary>
        public Parts(int id, SpecialPoint[] data, LineAttribute lineAttribute, float thick)
        {
            // Thickness comes from the caller; OutPut records it in LineProperties only when it
            // exceeds 1.
            PartsKind = Kind.line;
            ID = id;
            Points = data;
            Attribute = lineAttribute;
            Thick = thick;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Line构造
        /// </summary>
        public Parts(int id, SpecialPoint sp, SpecialPoint ep, LineAttribute lineAttribute, float thick)
        {
            // Two-point line with attribute and thickness; the array is new and the bounds come
            // from the two points.
            PartsKind = Kind.line;
            ID = id;
            Points = new SpecialPoint[] { sp, ep };
            Attribute = lineAttribute;
            Thick = thick;
            _Stp = sp;
            _Edp = ep;
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            MinPoint = MaxPoint = _Stp;
            MinPoint.X = _Edp.X < MinPoint.X ? _Edp.X : MinPoint.X;
            MinPoint.Y = _Edp.Y < MinPoint.Y ? _Edp.Y : MinPoint.Y;
            MaxPoint.X = _Edp.X > MaxPoint.X ? _Edp.X : MaxPoint.X;
            MaxPoint.Y = _Edp.Y > MaxPoint.Y ? _Edp.Y : MaxPoint.Y;
        }
        /// <summary>
        /// Line，Polyline构造
        /// </summary>
        public Parts(int id, SpecialPoint[] data, Kind k, LineAttribute lineAttribute, float thick)
        {
            // Most complete Kind overload; every point is scanned for the bounds, as in the other
            // Kind overloads.
            PartsKind = k;
            ID = id;
            Points = data;
            Attribute = lineAttribute;
            Thick = thick;
            _Stp = data[0];
            _Edp = data[data.Length - 1];
            Ctp = new PointF();
            R = -1f;
            IsLagArc = false;

            int i;
            MinPoint = MaxPoint = _Stp;
            for (i = 0; i < Points.Length; i++)
            {
                MinPoint.X = Points[i].X < MinPoint.X ? Points[i].X : MinPoint.X;
                MinPoint.Y = Points[i].Y < MinPoint.Y ? Points[i].Y : MinPoint.Y;
                MaxPoint.X = Points[i].X > MaxPoint.X ? Points[i].X : MaxPoint.X;
                MaxPoint.Y = Points[i].Y > MaxPoint.Y ? Points[i].Y : MaxPoint.Y;
            }
        }
        /// <summary>
        /// Arc构造
        /// </summary>
        public Parts(int id, SpecialPoint sp, SpecialPoint ep, PointF cp, float r, bool isLagArc, LineAttribute lineAttribute, float thick)
        {
            // Most complete arc overload; thickness and attribute affect neither the sampled
            // points nor the bounds.
            PartsKind = Kind.arc;
            ID = id;
            Attribute = lineAttribute;
            Thick = thick;
            _Stp = sp;
            _Edp = ep;
            Ctp = cp;
            R = r;
            IsLagArc = isLagArc;

            PointF[] points = SLDrawExp.GetPolyFromArc(64, r, UiMath.PointAngle(cp, sp), UiMath.PointAngle(cp, ep), cp);
            SpecialPoint[] scp = new SpecialPoint[points.Length];
            for (var i = 0; i < points.Length; i++) scp[i] = points[i];
            Points = scp;

            int i2;
            MinPoint = MaxPoint = _Stp;
            for (i2 = 0; i2 < Points.Length; i2++)
            {
                MinPoint.X = Points[i2].X < MinPoint.X ? Points[i2].X : MinPoint.X;
                MinPoint.Y = Points[i2].Y < MinPoint.Y ? Points[i2].Y : MinPoint.Y;
                MaxPoint.X = Points[i2].X > MaxPoint.X ? Points[i2].X : MaxPoint.X;
                MaxPoint.Y = Points[i2].Y > MaxPoint.Y ? Points[i2].Y : MaxPoint.Y;
            }
        }
        #endregion

        #region 公有方法
        /// <summary>
        /// 在原图层上移动图形
        /// </summary>
        public static Parts MovePoint(Parts p, PointF st, PointF ed)
        {
            // Starts from a clone so that kind, ID, attribute, thickness, radius and IsLagArc
            // carry over, and the source's point array is left untouched.
            Parts po = p.NewParts();
            SpecialPoint[] points = new SpecialPoint[p.Points.Length];
            // The offset is end minus start: dragging from (2,3) to (7,1) gives x 5 and y -2,
            // which is added to every coordinate below.
            var x = ed.X - st.X;
            var y = ed.Y - st.Y;
            for (var i = 0; i < p.Points.Length; i++)
            {
                // Each point keeps its Name; only its coordinates move.
                points[i] = new SpecialPoint(new PointF(p.Points[i].X + x, p.Points[i].Y + y), p.Points[i].Name);
            }
            // The new array has to be in place before Stp and Edp are set, because their setters
            // write into its first and last slots.
            po.Points = points;
            // po.Stp.Name is read before the assignment, so the clone's existing name carries
            // over; the setter also overwrites points[0] with this shifted start.
            po.Stp = new SpecialPoint(new PointF(p.Stp.X + x, p.Stp.Y + y), po.Stp.Name);
            po.Edp = new SpecialPoint(new PointF(p.Edp.X + x, p.Edp.Y + y), po.Edp.Name);
            po.Ctp = new PointF(p.Ctp.X + x, p.Ctp.Y + y);
            // The bounds are shifted directly, which replaces the widening the Stp and Edp setters
            // just applied against the clone's old box.
            po.MinPoint = new PointF(p.MinPoint.X + x, p.MinPoint.Y + y);
            po.MaxPoint = new PointF(p.MaxPoint.X + x, p.MaxPoint.Y + y);
            return po;
        }
        /// <summary>
        /// 在原图层上移动图形
        /// </summary>
        public static Parts MovePoint(Parts p, float offsetX, float offsetY)
        {
            // Same translation as the overload above, with the offset given directly instead of as
            // two points.
            Parts po = p.NewParts();
            SpecialPoint[] points = new SpecialPoint[p.Points.Length];
            for (var i = 0; i < p.Points.Length; i++)
            {
                points[i] = new SpecialPoint(new PointF(p.Points[i].X + offsetX, p.Points[i].Y + offsetY), p.Points[i].Name);
            }
            po.Points = points;
            po.Stp = new SpecialPoint(new PointF(p.Stp.X + offsetX, p.Stp.Y + offsetY), po.Stp.Name);
            po.Edp = new SpecialPoint(new PointF(p.Edp.X + offsetX, p.Edp.Y + offsetY), po.Edp.Name);
            po.Ctp = new PointF(p.Ctp.X + offsetX, p.Ctp.Y + offsetY);
            po.MinPoint = new PointF(p.MinPoint.X + offsetX, p.MinPoint.Y + offsetY);
            po.MaxPoint = new PointF(p.MaxPoint.X + offsetX, p.MaxPoint.Y + offsetY);
            return po;
        }
        /// <summary>
        /// 克隆对象（适用于结构体）
        /// </summary>
        public static Parts NewParts(Parts p)
        {
            //新建一个新的Parts并返回
            return p.NewParts();
        }
        /// <summary>
        /// 克隆对象（适用于结构体）
        /// 注意：该克隆方法使直接调用，可直接实现克隆
        /// </summary>
        public Parts NewParts()
        {
            //新建一个新的Parts并返回
            return new Parts()
            {
                PartsKind = this.PartsKind,
                ID = this.ID,
                Points = this.Points.ToArray(),
                Stp = this.Stp,
                Edp = this.Edp,
                Ctp = this.Ctp,
                R = this.R,
                IsLagArc = this.IsLagArc,
                Attribute = this.Attribute,
                Thick = this.Thick,
                MinPoint = this.MinPoint,
                MaxPoint = this.MaxPoint
            };
        }
        /// <summary>
        /// 克隆对象（适用于结构体）
        /// 注意:该克隆方法使直接调用，可直接实现克隆，同时设置相应属性
        /// </summary>
        public Parts NewParts(int id)
        {
            //新建一个新的Parts并返回
            return new Parts()
            {
                PartsKind = this.PartsKind,
                ID = id,
                Points = this.Points.ToArray(),
                Stp = this.Stp,
                Edp = this.Edp,
                Ctp = this.Ctp,
                R = this.R,
                IsLagArc = this.IsLagArc,
                Attribute = this.Attribute,
                Thick = this.Thick,
                MinPoint = this.MinPoint,
                MaxPoint = this.MaxPoint
            };
        }
        /// <summary>
        /// 克隆对象（适用于结构体）
        /// 注意:该克隆方法使用时需传入参数
        /// </summary>
        public Parts NewParts(float zoom, PointF np)
        {
            // 缩放函数  
            Func<PointF, PointF> _Zoom = atl =>
            {
                // Scales about np: with zoom 2 and np (10,10), the point (15,20) maps to (20,30)
                // and np itself stays put; a zoom of 1 leaves every point unchanged.
                float X = zoom * (atl.X - np.X) + np.X;
                float Y = zoom * (atl.Y - np.Y) + np.Y;
                return new PointF(X, Y);
            };

            //新建一个新的Parts并返回
            Parts pls = new Parts();
            // Built field by field on a default Parts, whose Points stays null until the next
            // lines run.
            pls.PartsKind = this.PartsKind;
            pls.ID = this.ID;
            // Points is allocated before Stp and Edp are assigned; otherwise their setters would
            // hit a null array and only print an error.
            pls.Points = new SpecialPoint[Points.Length];
            // Each point passes through _Zoom by way of the implicit SpecialPoint-to-PointF
            // conversion and then gets its Name back.
            for (var i = 0; i < Points.Length; i++) pls.Points[i] = new SpecialPoint(_Zoom(Points[i]), Points[i].Name);
            // The setter writes the scaled start into Points[0] and widens MinPoint and MaxPoint,
            // which are still the origin at this step; the later bound assignments replace them.
            pls.Stp = _Zoom(this.Stp);
            pls.Edp = _Zoom(this.Edp);
            pls.Ctp = _Zoom(this.Ctp);
            // R scales by the factor, so a line's -1 becomes -zoom; Thick is copied unchanged, so
            // the stroke width does not follow the zoom.
            pls.R = R * zoom;
            pls.IsLagArc = this.IsLagArc;
            pls.Attribute = this.Attribute;
            pls.Thick = this.Thick;
            // Both corners are scaled like any other point; with a negative zoom, MinPoint ends up
            // greater than MaxPoint on both axes.
            pls.MinPoint = _Zoom(this.MinPoint);
            pls.MaxPoint = _Zoom(this.MaxPoint);
            return pls;
        }

        /// <summary>
        /// 转化为字符串(File)
        /// </summary>
        /// <param name="change">加工零点补偿</param>
        /// <param name="trans">返回控件ID-->设计矢量ID</param>
        public static string OutPut(Dictionary<int, Parts> pls
            , PointF change, out Dictionary<int, int> trans)
        {
            // j is the running number written at the start of each Body entry and stored as the
            // value in trans; it rises only for lines, arcs and polylines.
            int j = 0;
            trans = new Dictionary<int, int>();
            // Extra line properties are keyed by the same j and written in a second section after
            // the body.
            Dictionary<int, string> thicks = new Dictionary<int, string>();
            StringBuilder sb = new StringBuilder("Body{");
            // Parts are written in the dictionary's enumeration order, so the output numbers
            // follow that order and not the keys.
            foreach (var p in pls)
            {
                //存储附加线属性
                if (p.Value.Thick > 1f) thicks.Add(j, StaticClasses.Add(j.ToString(), "|", p.Value.Thick.ToString(), "|"));
                // Pinhole variants with a spacing add it to the part's property entry: a thick-2
                // Pinhole_4_2 part at j 3 passes the pieces 3, |, 2, | and then 4,2 to
                // StaticClasses.Add. Plain Pinhole has no case here, so it is listed only when
                // thicker than 1.
                switch (p.Value.Attribute)
                {
                    case LineAttribute.Pinhole_1_1:
                    case LineAttribute.Pinhole_2_2:
                    case LineAttribute.Pinhole_3_3:
                    case LineAttribute.Pinhole_4_2:
                    case LineAttribute.Pinhole_6_6:
                    case LineAttribute.Pinhole_10_10:
                    case LineAttribute.Pinhole_12_6:
                    case LineAttribute.Pinhole_12_12:
                    case LineAttribute.Pinhole_18_6:
                        // If thickness already created the entry, the spacing is added to it;
                        // otherwise a new entry is made carrying the thickness, which may be the
                        // default 1.
                        if (thicks.ContainsKey(j)) thicks[j] = StaticClasses.Add(thicks[j], p.Value.Attribute.ToPinholeFileS());
                        else thicks.Add(j, StaticClasses.Add(j.ToString(), "|", p.Value.Thick.ToString(), "|", p.Value.Attribute.ToPinholeFileS()));
                        break;
                }
                switch (p.Value.PartsKind)
                {
                    // Lines are written from Stp and Edp only, whatever else Points holds, each
                    // coordinate shifted by change: j 0, solid, from (1,2) to (3,4) with change
                    // (10,0) gives 0|S|L:11,2,13,4;.
                    case Kind.line:
                        sb.Append(j);
                        sb.Append("|");
                        sb.Append(p.Value.Attribute.ToFileString());
                        sb.Append("|L:");
                        // Floats are appended with StringBuilder's default formatting, which
                        // follows the current culture.
                        sb.Append(p.Value.Stp.X + change.X);
                        sb.Append(",");
                        sb.Append(p.Value.Stp.Y + change.Y);
                        sb.Append(",");
                        sb.Append(p.Value.Edp.X + change.X);
                        sb.Append(",");
                        sb.Append(p.Value.Edp.Y + change.Y);
                        sb.Append(";\r\n");
                        trans.Add(p.Key, j++);
                        break;
                    // Arcs are written as the centre (shifted by change), the radius and the start
                    // and end angles; the offset does not change the radius.
                    case Kind.arc:
                        sb.Append(j);
                        sb.Append("|");
                        sb.Append(p.Value.Attribute.ToFileString());
                        sb.Append("|C:");
                        sb.Append(p.Value.Ctp.X + change.X);
                        sb.Append(",");
                        sb.Append(p.Value.Ctp.Y + change.Y);
                        sb.Append(",");
                        sb.Append(p.Value.R);
                        sb.Append(",");
                        // The angles are measured from the centre towards the stored start and end
                        // points, not taken from Points.
                        float f1 = UiMath.PointAngle(p.Value.Ctp, p.Value.Stp);
                        float f2 = UiMath.PointAngle(p.Value.Ctp, p.Value.Edp);
                        // When both angles coincide and IsLagArc is set, 0 and 360 are written
                        // instead, so the entry doesn't carry the same angle twice.
                        if (f1 == f2 && p.Value.IsLagArc) { f1 = 0f; f2 = 360f; }
                        sb.Append(f1);
                        sb.Append(",");
                        sb.Append(f2);
                        sb.Append(";\r\n");
                        trans.Add(p.Key, j++);
                        break;
                    // Polylines list every point as x,y pairs after PL:, the first pair without a
                    // leading comma; an empty Points array throws at the first index.
                    case Kind.polyline:
                        sb.Append(j);
                        sb.Append("|");
                        sb.Append(p.Value.Attribute.ToFileString());
                        sb.Append("|PL:");
                        sb.Append(p.Value.Points[0].X + change.X);
                        sb.Append(",");
                        sb.Append(p.Value.Points[0].Y + change.Y);
                        for (var i = 1; i < p.Value.Points.Length; i++)
                        {
                            sb.Append(",");
                            sb.Append(p.Value.Points[i].X + change.X);
                            sb.Append(",");
                            sb.Append(p.Value.Points[i].Y + change.Y);
                        }
                        sb.Append(";\r\n");
                        trans.Add(p.Key, j++);
                        break;
                }
            }
            // The body is closed, a $ line separates it from the LineProperties section, and each
            // collected entry follows with its own terminator.
            sb.Append("}\r\n$\r\nLineProperties{");
            foreach (var t in thicks)
            {
                sb.Append(t.Value);
                sb.Append(";\r\n");
            }
            sb.Append("}\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// 转化为字符串(ZwB)
        /// </summary>
        /// <param name="trans">返回控件ID-->设计矢量ID</param>
        /// <param name="values">矢量坐标集合</param>
        public static string OutPutZwB(Dictionary<int, Parts> pls
            , out Dictionary<int, int> trans, ref List<float> values)
        {
            // Uses the same numbering, trans map and Body layout as OutPut, but without the change
            // offset, the $ separator or the LineProperties section, so thickness and pinhole
            // spacing are not written.
            int j = 0;
            trans = new Dictionary<int, int>();
            StringBuilder sb = new StringBuilder("Body{");
            foreach (var p in pls)
            {
                switch (p.Value.PartsKind)
                {
                    case Kind.line:
                        sb.Append(j);
                        sb.Append("|");
                        sb.Append(p.Value.Attribute.ToFileString());
                        sb.Append("|L:");
                        // Every number goes through ValueCodes.ValueIndex together with the
                        // caller's values list, and its result is written in place of the number;
                        // since values is passed by ref throughout, one list serves every part in
                        // this call.
                        sb.Append(ValueCodes.ValueIndex(p.Value.Stp.X, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Stp.Y, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Edp.X, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Edp.Y, ref values));
                        sb.Append(";\r\n");
                        trans.Add(p.Key, j++);
                        break;
                    case Kind.arc:
                        sb.Append(j);
                        sb.Append("|");
                        sb.Append(p.Value.Attribute.ToFileString());
                        sb.Append("|C:");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Ctp.X, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Ctp.Y, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(p.Value.R, ref values));
                        sb.Append(",");
                        float f1 = UiMath.PointAngle(p.Value.Ctp, p.Value.Stp);
                        float f2 = UiMath.PointAngle(p.Value.Ctp, p.Value.Edp);
                        // Same equal-angle rule as in OutPut, applied before the angles are turned
                        // into codes.
                        if (f1 == f2 && p.Value.IsLagArc) { f1 = 0f; f2 = 360f; }
                        sb.Append(ValueCodes.ValueIndex(f1, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(f2, ref values));
                        sb.Append(";\r\n");
                        trans.Add(p.Key, j++);
                        break;
                    case Kind.polyline:
                        sb.Append(j);
                        sb.Append("|");
                        sb.Append(p.Value.Attribute.ToFileString());
                        sb.Append("|PL:");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Points[0].X, ref values));
                        sb.Append(",");
                        sb.Append(ValueCodes.ValueIndex(p.Value.Points[0].Y, ref values));
                        for (var i = 1; i < p.Value.Points.Length; i++)
                        {
                            sb.Append(",");
                            sb.Append(ValueCodes.ValueIndex(p.Value.Points[i].X, ref values));
                            sb.Append(",");
                            sb.Append(ValueCodes.ValueIndex(p.Value.Points[i].Y, ref values));
                        }
                        sb.Append(";\r\n");
                        trans.Add(p.Key, j++);
                        break;
                }
            }
            // Only the body brace is closed; nothing follows it.
            sb.Append("}\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// 重载,返回字符串
        /// </summary>
        public override string ToString()
        {
            // Formats as ID:Kind start->end from the endpoint fields, so a polyline shows only its
            // ends.
            return string.Format("{0}:{1} {2}->{3}", ID, PartsKind.ToString(), Stp.ToString(), Edp.ToString());
        }
        #endregion
    }
    /// <summary>
    /// 线属性转换区
    /// </summary>
    public static class LineAttributeToString
    {
        /// <summary>
        /// Maps an attribute to its single-letter file code: D for Dash, P for plain Pinhole and
        /// every spacing variant, and S for everything else, Solid included.
        /// </summary>
        public static string ToFileString(this LineAttribute la)
        {
            switch (la)
            {
                case LineAttribute.Dash: return "D";
                case LineAttribute.Pinhole_1_1:
                case LineAttribute.Pinhole_2_2:
                case LineAttribute.Pinhole_3_3:
                case LineAttribute.Pinhole_4_2:
                case LineAttribute.Pinhole_6_6:
                case LineAttribute.Pinhole_10_10:
                case LineAttribute.Pinhole_12_6:
                case LineAttribute.Pinhole_12_12:
                case LineAttribute.Pinhole_18_6:
                case LineAttribute.Pinhole: return "P";
                default: return "S";
            }
        }

        /// <summary>
        /// Display colour by the same grouping: red for Dash, green for any pinhole, blue
        /// otherwise.
        /// </summary>
        public static Color ToColor(this LineAttribute la)
        {
            switch (la)
            {
                case LineAttribute.Dash: return Color.Red;
                case LineAttribute.Pinhole_1_1:
                case LineAttribute.Pinhole_2_2:
                case LineAttribute.Pinhole_3_3:
                case LineAttribute.Pinhole_4_2:
                case LineAttribute.Pinhole_6_6:
                case LineAttribute.Pinhole_10_10:
                case LineAttribute.Pinhole_12_6:
                case LineAttribute.Pinhole_12_12:
                case LineAttribute.Pinhole_18_6:
                case LineAttribute.Pinhole: return Color.Green;
                default: return Color.Blue;
            }
        }
        /// <summary>
        /// Returns the spacing pair for each pinhole variant, which OutPut adds to LineProperties;
        /// plain Pinhole and every other attribute give an empty string.
        /// </summary>
        public static string ToPinholeFileS(this LineAttribute la)
        {
            switch (la)
            {
                case LineAttribute.Pinhole_1_1: return "1,1";
                case LineAttribute.Pinhole_2_2: return "2,2";
                case LineAttribute.Pinhole_3_3: return "3,3";
                case LineAttribute.Pinhole_4_2: return "4,2";
                case LineAttribute.Pinhole_6_6: return "6,6";
                case LineAttribute.Pinhole_10_10: return "10,10";
                case LineAttribute.Pinhole_12_6: return "12,6";
                case LineAttribute.Pinhole_12_12: return "12,12";
                case LineAttribute.Pinhole_18_6: return "18,6";
                default: return "";
            }
        }
    }
}
