/*
 * Holds one face of a packaging net: its name, its border segments, its triangulated shape and its
 * fold lines. The fold lines come from two sources: those taken from a named base plane, and a
 * single current fold line. SetAllFoldLines rebuilds their combined list whenever either source
 * changes. The static helpers turn shape expressions into subdivided polylines and then into
 * "line:" segments, with y optionally negated. These helpers set the static ResolutionLine.splitN
 * and KeepPrecision, which stay in effect for later callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;

using Glu = Tao.OpenGl.Glu;
using Gl = Tao.OpenGl.Gl;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Show3D
{
    /// <summary>
    /// 包材的表达式结构体
    /// </summary>
    public struct Plane
    {
        /// <summary>
        /// 该面的名称
        /// </summary>
        public string PlaneName;
        /// <summary>
        /// 本底纸板边界列表（由边线外围，顺时针凸围成的大多边形，用于计算本底纸板的面积）
        /// </summary>
        public List<Vertex2D[]> BorderLines;
        /// <summary>
        /// 该面的形状由哪些点围成 索引
        /// </summary>
        public Vertex2D[][] ShapeVertex;
        /// <summary>
        /// 是否是主体基准面，操作文件的需要
        /// </summary>
        public bool IsMainBodyPlane;

        /// <summary>
        /// 本次操作折线表达式集合
        /// </summary>
        private List<FoldLine> _currentFoldLine;
        /// <summary>
        /// 本底折线表达式集合
        /// </summary>
        private List<FoldLine> _baseFoldLines;
        /// <summary>
        /// 所有折线表达式集合
        /// </summary>
        private List<FoldLine> _allFoldLines;

        /// <summary>
        /// 切割线，要画切割线，就把切割线的下标写在这
        /// </summary>
        public List<int> CutLineToDraw;
        /// <summary>
        /// 切割线的点，画之前被初始化好
        /// </summary>
        public PointF[][] CutLinePoints;
        /// <summary>
        /// 折线，要画折线，就把折线的下标放在这
        /// </summary>
        public List<int> FoldLineToDraw;

        /// <summary>
        /// 初始化包材结构体
        /// </summary>
        /// <param name="isMainBodyPlane">是否是主体表面，不是开盒的时候需要这个参数</param>
        public Plane(bool isMainBodyPlane)
        {
            this.PlaneName = "";
            this.BorderLines = new List<Vertex2D[]>();
            // Starts with no shape until SetPlaneShape fills it.
            this.ShapeVertex = new Vertex2D[0][];
            this._allFoldLines = new List<FoldLine>();
            this._baseFoldLines = new List<FoldLine>();
            this._currentFoldLine = new List<FoldLine>();
            this.IsMainBodyPlane = isMainBodyPlane;
            this.FoldLineToDraw = new List<int>();
            this.CutLineToDraw = new List<int>();
            // Holds one empty slot. Per the field comment, the points are filled in before
            // drawing.
            this.CutLinePoints = new PointF[1][];
        }

        /// <summary>
        /// 本次操作折线表达式集合
        /// </summary>
        public List<FoldLine> CurrentFoldLine 
        {
            get
            {
                // A struct made with new Plane() has null lists. A fresh empty list is returned
                // instead, so anything added to that returned list is not kept.
                if (this._currentFoldLine == null)
                {
                    return new List<FoldLine>();
                }
                else { return this._currentFoldLine; }
            }
            set
            {
                this._currentFoldLine = value;
                // The setter rebuilds the combined list, so the new value takes effect at once.
                this.SetAllFoldLines();
            }
        }
        /// <summary>
        /// 本底折线表达式集合
        /// </summary>
        public List<FoldLine> BaseFoldLines 
        {
            get
            {
                if (this._baseFoldLines == null)
                {
                    return new List<FoldLine>();
                }
                else { return this._baseFoldLines; }
            }
            set
            {
                this._baseFoldLines = value;
                // This rebuild runs on every assignment, including the one made by SetBasePlane.
                this.SetAllFoldLines();
            }
        }

        /// <summary>
        /// 获取所有折叠线，完整的
        /// </summary>
        public List<FoldLine> GetAllFoldLines
        {
            get
            {
                if (this._allFoldLines == null)
                {
                    return new List<FoldLine>();
                }
                return this._allFoldLines; 
            }
        }
        /// <summary>
        /// 设置所有折叠线集合
        /// </summary>
        void SetAllFoldLines()
        {
            if(this._baseFoldLines!=null && !(this._baseFoldLines.Count<1))
            {
                // The base list is copied, not shared. It can be another plane's combined list,
                // and appending the current line must not change that plane.
                this._allFoldLines = new List<FoldLine>(this._baseFoldLines);
            }
            else
            {
                this._allFoldLines = new List<FoldLine>();
            }
            if(this._currentFoldLine!=null && !(this._currentFoldLine.Count<1))
            {
                // Only the first current fold line is appended; the SetCurrentFoldLine overloads
                // always store exactly one.
                this._allFoldLines.Add(this._currentFoldLine[0]);
            }
        }

        /// <summary>
        /// 将表达式里面的点坐标取反（传入y坐标，取反后输出线段的坐标)
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        private static string GetTransferLineExp(string strExp)
        {
            string res = "";
            string[] exps = strExp.Split(';');
            foreach (string exp in exps)
            {
                // Segments that do not start with "line:" (case-insensitive) are dropped from the
                // output.
                if (exp.ToLower().StartsWith("line:"))
                {
                    string thisLinePlan = "";

                    // The first five characters, "line:", are removed, leaving "x1,y1,x2,y2". For
                    // example, "line:1,2,3,4" becomes "line:1,-2,3,-4;" followed by a newline.
                    string[] values = exp.ToLower().Remove(0, 5).Replace(";", "").Split(',');
                    if (values.Length == 4)
                    {
                        float v1 = Convert.ToSingle(values[1]);
                        float v2 = Convert.ToSingle(values[3]);
                        // The x values are kept as the original text; only the y values are parsed
                        // and negated.
                        thisLinePlan = "line:" + values[0] + "," + (-v1).ToString() + "," + values[2] + "," + (-v2).ToString() + ";";
                    }
                    // A line without exactly four numbers still contributes a bare newline.
                    res += thisLinePlan + "\n";
                }
            }
            return res;
        }

        /// <summary>
        /// 设置面的形状
        /// </summary>
        /// <param name="sLineExpress">面的表达式</param>
        /// <param name="zoom">面坐标的缩放倍数</param>
        public void SetPlaneShape(string sLineExpress, float zoom)
        {
            // Border segments are built from the y-flipped, subdivided line expression and are
            // then scaled by zoom.
            sLineExpress = Plane.GetSplitLine(sLineExpress, true);
            string tmp = ZoomExpress.NumZoom(sLineExpress, zoom).Trim();
            List<Vertex2D[]> borderLines = new List<Vertex2D[]>();
            string[] Lines = tmp.Split(';');
            float x1; float y1; float x2; float y2;
            foreach (string s in Lines)
            {
                if (s != "")
                {
                    // Splitting on ':' ',' ';' makes strNum[0] the "line" prefix, which may carry
                    // a leading newline, and strNum[1..4] the coordinates. Trim removed the final
                    // newline, so the last piece is empty and skipped.
                    string[] strNum = s.Split(new char[] { ':', ',', ';' });
                    x1 = Convert.ToSingle(strNum[1]);
                    y1 = Convert.ToSingle(strNum[2]);
                    x2 = Convert.ToSingle(strNum[3]);
                    y2 = Convert.ToSingle(strNum[4]);
                    borderLines.Add(new Vertex2D[] { new Vertex2D(x1, y1), new Vertex2D(x2, y2) });
                }
            }
            this.BorderLines = borderLines;
            // The shape is built from the unscaled expression; zoom is applied separately through
            // GetVertex2D.
            PlaneResolution line = new PlaneResolution(sLineExpress);
            Vertex2D[] vertexs = line.GetVertex();
            TriPlane p = new TriPlane(vertexs);
            this.ShapeVertex = p.GetVertex2D(zoom);
        }
        /// <summary>
        /// 将表达式坐标转换到线折线用于画图
        /// </summary>
        /// <param name="sLineExpress"></param>
        /// <param name="transferY"></param>
        /// <param name="splitN">细分的段数，如果不想细分就用1</param>
        /// <returns></returns>
        public static string GetSplitLine(string sLineExpress,bool transferY, int splitN=64)
        {
            // These are static settings, so they also affect any later ResolutionLine call.
            ResolutionLine.splitN = splitN;
            ResolutionLine.KeepPrecision = true;
            sLineExpress = ResolutionLine.GetPolylines(sLineExpress);
            sLineExpress = Plane.MergePolylineByDigit(sLineExpress);
            Vector2DConvertCenter n = new Vector2DConvertCenter();
            sLineExpress = n.ConvertToLine(sLineExpress);
            if(transferY)
                sLineExpress = GetTransferLineExp(sLineExpress);
            return sLineExpress;
        }
        /// <summary>
        /// 合并位于同一条直线上的表达式的点（保留所有的拐点）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string MergePolylineByDigit(string input)
        {
            string res = "";
            Func<string, string> merge = s =>
            {
                s = s.Replace(";", "");
                // The coordinates are everything after the first colon, read as x,y pairs.
                var ps = s.Substring(s.IndexOf(":") + 1).Split(',');
                if (ps.Length % 2 != 0)
                {
                    throw new ArgumentException("Polyline的表达式有错!\n" + s);
                }
                // A polyline with only two points is returned unchanged.
                if (ps.Length == 4)
                {
                    return s + ";";
                }

                Vertex2D lastPoint = new Vertex2D();
                List<Vertex2D> v2Ds = new List<Vertex2D>();
                for (int i = 0; i < ps.Length; i += 2)
                {
                    var v2 = new Vertex2D(Convert.ToSingle(ps[i]), Convert.ToSingle(ps[i + 1]));
                    if (i == 0)
                    {
                        v2Ds.Add(v2);
                    }
                    else if (!PlaneResolution.IsInDistance(lastPoint, v2))
                    {
                        v2Ds.Add(v2);
                    }
                    else
                    {
                        // A near point is dropped unless it is the last one. In that case it
                        // replaces the last kept point, so the polyline still ends at its true
                        // endpoint.
                        if (!(i + 2 < ps.Length))
                        {
                            if (v2Ds.Count >= 2)
                            {
                                v2Ds[v2Ds.Count - 1] = v2;
                            }
                            else
                            {
                                v2Ds.Add(v2);
                            }
                        }
                    }

                    // The comparison uses the previous input point, even if that point was
                    // dropped. So for points A, B, C with B near A, C is tested against B, not A.
                    lastPoint = v2;
                }

                // The output always uses the lowercase "polyline:" prefix.
                return "polyline:" + JoinList.Join(v2Ds, ",", p => p.x.ToString() + "," + p.y.ToString()) + ";";
            };

            String pattern = @"\bpolyline:[^;]+;?";
            MatchCollection polylines = Regex.Matches(input, pattern, RegexOptions.IgnoreCase);
            // Because the pattern has no groups, the split gives one more piece than there are
            // matches. Interleaving the pieces with the merged matches keeps all other text in its
            // place.
            string[] leftLines = Regex.Split(input, pattern, RegexOptions.IgnoreCase);
            for (int i = 0; i < leftLines.Length; i++)
            {
                res += leftLines[i];
                if (polylines.Count > i)
                {
                    res += merge(polylines[i].Value);
                }
            }

            return res;
        }
        /// <summary>
        /// Same as the other GetSplitLine, but without merging nearby points, and the y values are
        /// always negated.
        /// </summary>
        public static string GetSplitLine(string sLineExpress, int splitN)
        {
            ResolutionLine.splitN = splitN;
            ResolutionLine.KeepPrecision = true;
            sLineExpress = ResolutionLine.GetPolylines(sLineExpress);
            Vector2DConvertCenter n = new Vector2DConvertCenter();
            sLineExpress = n.ConvertToLine(sLineExpress);
            sLineExpress = GetTransferLineExp(sLineExpress);
            return sLineExpress;
        }
        /// <summary>
        ///  将表达式缩放
        /// </summary>
        /// <param name="sLineExpress"></param>
        /// <param name="splitN"></param>
        /// <param name="zoom"></param>
        /// <returns></returns>
        public static string ZoomAndToLine(string sLineExpress, int splitN, float zoom)
        {
            // Scaling happens before subdivision. The result stays as polylines and is not
            // converted to "line:" segments.
            sLineExpress = ZoomExpress.NumZoom(sLineExpress, zoom);
            ResolutionLine.splitN = splitN;
            ResolutionLine.KeepPrecision = true;
            sLineExpress = ResolutionLine.GetPolylines(sLineExpress);
            return sLineExpress;
        }
        /// <summary>
        /// 设置面的形状
        /// </summary>
        /// <param name="vertexs"></param>
        public void SetPlaneShape(Vertex2D[] vertexs)
        {
            TriPlane p = new TriPlane(vertexs);
            // Here BorderLines holds one entry, the whole vertex ring, not two-point segments.
            this.BorderLines = new List<Vertex2D[]>(){vertexs}; 
            this.ShapeVertex = p.ResultVertex2D;
        }

        /// <summary>
        /// 设置当前操作折线
        /// </summary>
        /// <param name="foldLine">折线表达式</param>
        public void SetCurrentFoldLine(FoldLine foldLine)
        {
            // Any earlier current fold line is replaced, not added to.
            this._currentFoldLine = new List<FoldLine>();
            this._currentFoldLine.Add(foldLine);
            SetAllFoldLines();
        }

        public void SetCurrentFoldLine(Vertex2D _ver1, Vertex2D _ver2)
        {
            this.SetCurrentFoldLine(_ver1, _ver2, 90f);
        }
        /// <summary>
        /// 设置基准面
        /// </summary>
        /// <param name="basePlaneName">基准面的名称</param>
        /// <param name="planes">已经存在的面的名称、表达式数组</param>
        public void SetBasePlane(string basePlaneName,Plane[] planes)
        {
            try
            {
                // An empty name leaves the base fold lines unchanged.
                if (basePlaneName == "") return;
                // This is only a placeholder; the default struct has null lists and is used only
                // if a match is found.
                Plane basePlane = new Plane();
                bool hasThisPlane = false;
                foreach (Plane p in planes)
                {
                    if (p.PlaneName.Equals(basePlaneName))
                    {
                        basePlane = p;
                        hasThisPlane = true;
                        break;
                    }
                }
                // An unknown name returns silently, keeping the previous base fold lines.
                if (!hasThisPlane) return;
                // The setter triggers SetAllFoldLines. When several planes share the name, the
                // first match is used.
                BaseFoldLines = basePlane.GetAllFoldLines;
            }
            catch
            {
                // Failures inside the search, such as a null planes array, are reported as this
                // ArgumentException.
                throw new ArgumentException("面{" + PlaneName + "}的基准面{" + basePlaneName + "}必须先存在！");
            }
        }

        public void SetBasePlane(string basePlaneName, Plane[] planes,out bool hasContain)
        {
            try
            {
                // The flag is set before the first return, so callers get false for an empty name
                // too.
                hasContain = false;
                if (basePlaneName == "") return;
                Plane basePlane = new Plane();

                foreach (Plane p in planes)
                {
                    if (p.PlaneName.Equals(basePlaneName))
                    {
                        basePlane = p;
                        hasContain = true;
                        break;
                    }
                }
                if (!hasContain) return;
                BaseFoldLines = basePlane.GetAllFoldLines;
            }
            catch
            {
                throw new ArgumentException("面{" + PlaneName + "}的基准面{" + basePlaneName + "}必须先存在！");
            }
        }
        
        /// <summary>
        /// 设置当前可操作折叠线
        /// </summary>
        /// <param name="_ver1">线段两点中的一点</param>
        /// <param name="_ver2">线段两点中的另一点</param>
        /// <param name="_angle">最大折叠角</param>
        public void SetCurrentFoldLine(Vertex2D _ver1, Vertex2D _ver2, float _angle)
        {
            // PhaseAngle is left null here. SetFoldAngle must be called on this fold line before
            // GetCurrentAngle can run.
            FoldLine f = new FoldLine();
            f.Line = new Vertex2D[] { _ver1, _ver2 };
            f.MaxAngle = _angle;
            this._currentFoldLine = new List<FoldLine>();
            this._currentFoldLine.Add(f);
            this.SetAllFoldLines();
        }

        /// <summary>
        /// With no angle given, the maximum angle defaults to 90 through the two-vertex overload.
        /// </summary>
        public void SetCurrentFoldLine(float _x1, float _y1, float _x2, float _y2)
        {
            Vertex2D _ver1 = new Vertex2D(_x1, _y1);
            Vertex2D _ver2 = new Vertex2D(_x2, _y2);
            this.SetCurrentFoldLine(_ver1, _ver2);
        }

        public void SetCurrentFoldLine(float _x1, float _y1, float _x2, float _y2, float _angle)
        {
            this.SetCurrentFoldLine(new Vertex2D(_x1, _y1), new Vertex2D(_x2, _y2), _angle);
        }

    }
}
