/*
 * Parses a whitespace-free, lowercased shape list into Parts keyed by a running integer: lines,
 * polylines, circular arcs, Bezier curves and ellipses. Each coordinate is scaled by Zoom while
 * the four bounding-box fields are widened. The constructor does all the parsing, so the parts and
 * bounds exist before any public method runs. The text is split at '|' into a ';'-separated shape
 * list and a ';'-separated attribute list, and the two are matched by position. PartsList then
 * moves the bounding box so its centre sits on _centerP and returns the shifted parts through
 * Move.
 */
using Belvotra.PackMage.BaseForDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// dxf转换成实体
    /// </summary>
    public class SLReadDXF
    {
        #region 字段
        /// <summary>
        /// Keys are the _name counter at insertion time (0, 1, 2, …), so they follow the order in
        /// which shapes were successfully built and never collide.
        /// </summary>
        private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>();//线列表

        /// <summary>
        /// Incremented only after a shape is added, so skipped entries leave no gaps in the keys.
        /// </summary>
        private int _name = 0;//Parts名称
        /// <summary>
        /// Scratch start and end points that each Build method overwrites; they carry nothing from
        /// one shape to the next.
        /// </summary>
        private PointF _sp = new PointF();//起始点
        private PointF _ep = new PointF();//终止点
        private PointF _cp = new PointF();//园心
        private PointF _c1 = new PointF();//第一控制点
        private PointF _c2 = new PointF();//第二控制点
        /// <summary>
        /// Target centre for PartsList, fixed at construction.
        /// </summary>
        private PointF _centerP = new PointF();//放置的中心点

        /// <summary>
        /// The four bounds stay 0 until the first point of any shape seeds them, so Width and
        /// Height are 0 for input with no built shapes.
        /// </summary>
        private float _minX = 0;//纸盒尺寸（最小X）
        private float _minY = 0;//纸盒尺寸（最小Y）
        private float _maxX = 0;//纸盒尺寸（最大X）
        private float _maxY = 0;//纸盒尺寸（最大Y）

        /// <summary>
        /// Shared by every Build method so that whichever shape comes first seeds the bounds and
        /// every later one only widens them.
        /// </summary>
        private bool _isFirst = true;//是否第一个线段
        /// <summary>
        /// Applied only while parsing, inside the constructor; changing it afterwards does not
        /// rescale parts already built.
        /// </summary>
        public float Zoom = 1f;
        #endregion

        #region 建构

        /// <summary>
        /// 实例化一个SLReadDXF
        /// </summary>
        /// <param name="s">DXF字符串</param>
        /// <param name="cp">中心点</param>
        /// <param name="zoom">缩放比例</param>
        public SLReadDXF(string s, PointF cp,float zoom=1f)
        {
            Zoom = zoom;
            _isFirst = true;
            _centerP = cp;
            // Parsing must come after Zoom and the centre are set, because the Build methods read
            // Zoom and PartsList later reads the centre.
            DXFFillLines(s);
        }
        /// <summary>
        /// 将文本生成线段
        /// </summary>
        private void DXFFillLines(string exp)
        {
            #region 预处理
            // Lowercasing makes the shape prefixes and attribute words case-insensitive; removing
            // spaces and line breaks means numbers cannot be separated by whitespace.
            exp = exp.ToLower().Replace("\n", "").Replace("\r", "").Replace(" ", "");
            string[] arrays = exp.Split(new char[] { '|' });
            string[] expArray = new string[] { };
            // With no '|' both lists come from the same split: the whole text is the shape list
            // and attArray stays empty, so every shape is skipped.
            if (arrays.Length >= 1)
                expArray = arrays[0].Split(new char[] { ';' });
            string[] attArray = new string[] { };
            if (arrays.Length >= 2)
                attArray = arrays[1].Split(new char[] { ';' });

            // Index i counts every ';' item, including empty or unknown ones, so the attribute
            // list must keep one slot per item for the pairing to stay aligned.
            for (int i = 0; i < expArray.Length; i++)
            {
                string singleExp = expArray[i];
                if (singleExp.StartsWith("line:"))
                {
                    // A shape with no matching attribute, or with a word other than dash, solid or
                    // pinhole, is ignored; no part is built and _name does not advance.
                    if (attArray.Length > i)
                    {
                        switch (attArray[i])
                        {
                            case "dash":
                                BuildLineParts(singleExp, LineAttribute.PressLine);
                                break;
                            case "solid":
                                BuildLineParts(singleExp, LineAttribute.LaserLine);
                                break;
                            case "pinhole":
                                BuildLineParts(singleExp, LineAttribute.Pinhole);
                                break;
                        }
                    }
                }
                else if (singleExp.StartsWith("polyline:"))
                {
                    if (attArray.Length > i)
                    {
                        switch (attArray[i])
                        {
                            case "dash":
                                BuildPolylineParts(singleExp, LineAttribute.PressLine);
                                break;
                            case "solid":
                                BuildPolylineParts(singleExp, LineAttribute.LaserLine);
                                break;
                            case "pinhole":
                                BuildPolylineParts(singleExp, LineAttribute.Pinhole);
                                break;
                        }
                    }
                }
                else if (singleExp.StartsWith("acdbcircle:"))
                {
                    if (attArray.Length > i)
                    {
                        switch (attArray[i])
                        {
                            case "dash":
                                BuildArcParts(singleExp, LineAttribute.PressLine);
                                break;
                            case "solid":
                                BuildArcParts(singleExp, LineAttribute.LaserLine);
                                break;
                            case "pinhole":
                                BuildArcParts(singleExp, LineAttribute.Pinhole);
                                break;
                        }
                    }
                }
                else if (singleExp.StartsWith("curve:"))
                {
                    if (attArray.Length > i)
                    {
                        switch (attArray[i])
                        {
                            case "dash":
                                BuildBezierParts(singleExp, LineAttribute.PressLine);
                                break;
                            case "solid":
                                BuildBezierParts(singleExp, LineAttribute.LaserLine);
                                break;
                            case "pinhole":
                                BuildBezierParts(singleExp, LineAttribute.Pinhole);
                                break;
                        }
                    }
                }
                else if (singleExp.StartsWith("acdbellipse:"))
                {
                    if (attArray.Length > i)
                    {
                        switch (attArray[i])
                        {
                            case "dash":
                                BuildEllipseParts(singleExp, LineAttribute.PressLine);
                                break;
                            case "solid":
                                BuildEllipseParts(singleExp, LineAttribute.LaserLine);
                                break;
                            case "pinhole":
                                BuildEllipseParts(singleExp, LineAttribute.Pinhole);
                                break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// lines生成
        /// </summary>
        private void BuildLineParts(string strExp, LineAttribute la)
        {
            // Fields follow the first ':' as x1,y1,x2,y2; fewer than four throws
            // IndexOutOfRangeException, and a non-numeric field throws FormatException from
            // Convert.ToSingle.
            string[] strs = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            _sp = new PointF(Convert.ToSingle(strs[0])*Zoom, Convert.ToSingle(strs[1])*Zoom);
            _ep = new PointF(Convert.ToSingle(strs[2])*Zoom, Convert.ToSingle(strs[3])*Zoom);
            // 实例化对象
            _partsList.Add(_name, new Parts(_name, _sp, _ep, la));
            _name++;
            //为路径的四周坐标赋值
            if (_isFirst == true)
            {
                // The first shape sets the box directly from its two endpoints, e.g. (10,5)-(2,8)
                // gives min (2,5) and max (10,8).
                _minX = _sp.X < _ep.X ? _sp.X : _ep.X;
                _minY = _sp.Y < _ep.Y ? _sp.Y : _ep.Y;
                _maxX = _sp.X > _ep.X ? _sp.X : _ep.X;
                _maxY = _sp.Y > _ep.Y ? _sp.Y : _ep.Y;
                _isFirst = false;
            }
            else
            {
                _minX = _minX < _sp.X ? _minX : _sp.X;
                _minY = _minY < _sp.Y ? _minY : _sp.Y;
                _maxX = _maxX > _sp.X ? _maxX : _sp.X;
                _maxY = _maxY > _sp.Y ? _maxY : _sp.Y;

                _minX = _minX < _ep.X ? _minX : _ep.X;
                _minY = _minY < _ep.Y ? _minY : _ep.Y;
                _maxX = _maxX > _ep.X ? _maxX : _ep.X;
                _maxY = _maxY > _ep.Y ? _maxY : _ep.Y;
            }
        }

        /// <summary>
        /// Polyline生成
        /// </summary>
        private void BuildPolylineParts(string strExp, LineAttribute la)
        {
            string[] strs = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            List<PointF> list = new List<PointF>();
            // Reads coordinates as x,y pairs; a trailing unpaired value is ignored, e.g.
            // "polyline:0,0,10,5,7" yields (0,0) and (10,5).
            for (int i = 1; i < strs.Length; i += 2)
            {
                _sp = new PointF(Convert.ToSingle(strs[i - 1]) * Zoom, Convert.ToSingle(strs[i]) * Zoom);
                list.Add(_sp);
                // 为路径的四周坐标赋值
                if (_isFirst == true)
                {
                    // Seeding happens per point, so even the first polyline's later vertices fall
                    // into the else branch and widen the box.
                    _maxX = _minX = _sp.X;
                    _maxY = _minY = _sp.Y;
                    _isFirst = false;
                }
                else
                {
                    _minX = _minX < _sp.X ? _minX : _sp.X;
                    _minY = _minY < _sp.Y ? _minY : _sp.Y;
                    _maxX = _maxX > _sp.X ? _maxX : _sp.X;
                    _maxY = _maxY > _sp.Y ? _maxY : _sp.Y;
                }
            }
            // An empty point list still produces a Polyline part; only the scratch endpoints are
            // left untouched.
            if (list.Count > 0)
            {
                _sp = list[0]; _ep = list[list.Count - 1];
            }
            // 实例化对象
            _partsList.Add(_name, new Parts(_name, list.ToArray(), Kind.Polyline, la));
            _name++;
        }

        /// <summary>
        /// Circle生成
        /// </summary>
        private void BuildArcParts(string strExp, LineAttribute la)
        {
            // Fields are centre x, centre y, radius, start angle and end angle; only the centre
            // and radius are multiplied by Zoom, and the angles are used as given.
            string[] strs = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            PointF p = new PointF(Convert.ToSingle(strs[0]) * Zoom, Convert.ToSingle(strs[1]) * Zoom);
            float r = Convert.ToSingle(strs[2]) * Zoom ;
            _sp = UiMath.AnglePoint(p, r, Convert.ToSingle(strs[3]));
            _ep = UiMath.AnglePoint(p, r, Convert.ToSingle(strs[4]));
            // The last argument is false when the start and end angles are equal and true
            // otherwise.
            bool bo = UiMath.IsItLargeArc(p, _sp, _ep, Convert.ToSingle(strs[3]) == Convert.ToSingle(strs[4]) ? false : true);

            // 实例化对象
            _partsList.Add(_name, new Parts(_name, _sp, _ep, p, r, bo, la));
            _name++;
            //为路径的四周坐标赋值
            PointF[] arrayP = new PointF[0];
            // The bounds come from the 16-step point list returned for this arc rather than from
            // its endpoints alone, so a bulging arc widens the box beyond its chord.
            arrayP = SLDrawExp.GetPolyFromArc(16, r, Convert.ToSingle(strs[3]), Convert.ToSingle(strs[4]), p, bo);
            for (int i = 0; i < arrayP.Length; i++)
            {
                if (_isFirst == true)
                {
                    _minX = arrayP[i].X;
                    _minY = arrayP[i].Y;
                    _maxX = arrayP[i].X;
                    _maxY = arrayP[i].Y;
                    _isFirst = false;
                }
                else
                {
                    _minX = _minX < arrayP[i].X ? _minX : arrayP[i].X;
                    _minY = _minY < arrayP[i].Y ? _minY : arrayP[i].Y;
                    _maxX = _maxX > arrayP[i].X ? _maxX : arrayP[i].X;
                    _maxY = _maxY > arrayP[i].Y ? _maxY : arrayP[i].Y;
                }
            }
        }

        /// <summary>
        /// Bezier生成
        /// </summary>
        private void BuildBezierParts(string strExp, LineAttribute la)
        {
            string[] strs = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            // The first two fields are an offset that is scaled and then added to each of the four
            // following points. With Zoom 2 and fields starting "10,20,0,0", x=20, y=40 and the
            // start point becomes (20,40).
            float x = Convert.ToSingle(strs[0]) * Zoom, y = Convert.ToSingle(strs[1])*Zoom;
            PointF sp = new PointF(Convert.ToSingle(strs[2]) * Zoom + x, Convert.ToSingle(strs[3])*Zoom + y);
            PointF c1 = new PointF(Convert.ToSingle(strs[4]) * Zoom + x, Convert.ToSingle(strs[5])*Zoom + y);
            PointF c2 = new PointF(Convert.ToSingle(strs[6]) * Zoom + x, Convert.ToSingle(strs[7])*Zoom + y);
            PointF ep = new PointF(Convert.ToSingle(strs[8]) * Zoom + x, Convert.ToSingle(strs[9]) * Zoom + y);

            // 实例化对象
            _partsList.Add(_name, new Parts(_name, sp, ep, c1, c2, la));
            _name++;
            //为路径的四周坐标赋值
            PointF[] arrayP = new PointF[0];
            // As with arcs, the bounds use the points returned for the curve, so control points
            // that pull the curve outward are reflected only as far as the returned points reach.
            arrayP = SLDrawExp.GetPolyFromCurve(16, sp, ep, c1, c2);
            for (int i = 0; i < arrayP.Length; i++)
            {
                if (_isFirst == true)
                {
                    _minX = arrayP[i].X;
                    _minY = arrayP[i].Y;
                    _maxX = arrayP[i].X;
                    _maxY = arrayP[i].Y;
                    _isFirst = false;
                }
                else
                {
                    _minX = _minX < arrayP[i].X ? _minX : arrayP[i].X;
                    _minY = _minY < arrayP[i].Y ? _minY : arrayP[i].Y;
                    _maxX = _maxX > arrayP[i].X ? _maxX : arrayP[i].X;
                    _maxY = _maxY > arrayP[i].Y ? _maxY : arrayP[i].Y;
                }
            }
        }

        /// <summary>
        /// Ellipse生成
        /// </summary>
        private void BuildEllipseParts(string strExp, LineAttribute la)
        {
            string[] strs = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            float x = Convert.ToSingle(strs[0]) * Zoom, y = Convert.ToSingle(strs[1]) * Zoom;
            // Centre (x,y) and g, h are scaled by Zoom and h is negated; the four angles are
            // passed through unscaled.
            float g = Convert.ToSingle(strs[2]) * Zoom, h = -Convert.ToSingle(strs[3]) * Zoom, minangle = Convert.ToSingle(strs[4]), maxangle = Convert.ToSingle(strs[5]), startangle = Convert.ToSingle(strs[6]), endangle = Convert.ToSingle(strs[7]);

            _partsList.Add(_name, new Parts(_name, x, y, g, h, minangle, maxangle, startangle, endangle, la));
            _name++;

            //为路径的四周坐标赋值
            PointF[] arrayP = new PointF[0];
            PointF[] ps = new PointF[0];
            // The bounds loop reads the method's return value ps; the out array is filled by the
            // call but is not part of the bounds.
            ps = SLDrawExp.GetPolyFromEllipse(16, x, y, g, h, minangle,
                maxangle, startangle, endangle, out arrayP);
            for (int i = 0; i < ps.Length; i++)
            {
                if (_isFirst == true)
                {
                    _minX = ps[i].X;
                    _minY = ps[i].Y;
                    _maxX = ps[i].X;
                    _maxY = ps[i].Y;
                    _isFirst = false;
                }
                else
                {
                    _minX = _minX < ps[i].X ? _minX : ps[i].X;
                    _minY = _minY < ps[i].Y ? _minY : ps[i].Y;
                    _maxX = _maxX > ps[i].X ? _maxX : ps[i].X;
                    _maxY = _maxY > ps[i].Y ? _maxY : ps[i].Y;
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 宽度
        /// </summary>
        public float Width()
        {
            // Width of the current bounding box; it shifts together with the box when PartsList
            // moves it.
            return _maxX - _minX;
        }

        /// <summary>
        /// 高度
        /// </summary>
        public float Height()
        {
            return _maxY - _minY;
        }

        /// <summary>
        /// 转载到指定的点p
        /// </summary>
        public Dictionary<int, Parts> Move(PointF sp, PointF ep)
        {
            // Builds a new dictionary under the same keys, with each part shifted by ep minus sp.
            Dictionary<int, Parts> loadnew = new Dictionary<int, Parts>();
            float offset = 0.0001f;
            float ox = ep.X - sp.X, oy = ep.Y - sp.Y;
            //判断如果两个点重合，没必要做偏移
            if (ox > -offset && ox < offset && oy > -offset && oy < offset)
                return this._partsList;

            foreach (var item in _partsList)
            {
                loadnew.Add(item.Key, Parts.MovePoint(item.Value, ox, oy));
            }
            return loadnew;
        }
        /// <summary>
        /// 获得移动到中心点后的_partsList
        /// </summary>
        public Dictionary<int, Parts> PartsList(out PointF forChange)
        {
            // Current top-left corner of the bounds; pNew is the corner that centres the box on
            // _centerP. For a box (0,0)-(100,50) and centre (200,200), pNew is (150,175), giving
            // ax=150 and ay=175.
            PointF p = new PointF(_minX, _minY);
            PointF pNew = new PointF(_centerP.X - Width() / 2, _centerP.Y - Height() / 2);
            float ax = pNew.X - p.X;
            float ay = pNew.Y - p.Y;
            // The bounds are shifted in place so that Width and Height stay the same and the box
            // matches the returned parts, e.g. (150,175)-(250,225) in the example above.
            _minX += ax;
            _minY += ay;
            _maxX += ax;
            _maxY += ay;

            // The reverse of the applied shift, (-150,-175) in the example, which the caller can
            // use to move the parts back to their parsed coordinates.
            forChange = new PointF(-ax, -ay);
            return Move(p, pNew);
        }
        #endregion
    }
}
