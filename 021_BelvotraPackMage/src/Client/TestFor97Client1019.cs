/*
 * Turns a parametric box model into WebGL-ready text, one outline face per outer or base plane.
 * GetFaceDataDic resolves each plane's contour expressions into point arrays and bounding boxes,
 * collecting inner-plane hole cutouts first so every later face can be matched against them.
 * GetWebGLData then serialises each face's triangulated polygon set, closed cut lines, fold line
 * and borders. The two share the _comparer vertex list, which is cleared per face so that cut-line
 * indices and triangle indices point into the same vertex array. The pick helper inside
 * GetFaceDataDic also sets static resolution settings on ResolutionLine, which stay in force after
 * the call.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Show3D;
using TessBed;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{

    /// <summary>
    /// Holds per-instance vertex-deduplication state in _comparer, so a single instance should not
    /// be used from two threads at once.
    /// </summary>
    public class TestFor97Client1019
    {

        #region 构造


        /// <summary>
        /// The value 3 is passed to GetWebGLData as cal, which is written as the fifth entry of the
        /// top-level Border array.
        /// </summary>
        public string CteateWebGLData(BoxLibStruct box, List<string> lstBleedPlaneName = null, float bleedDepth = 0f)
        {
            // The face dictionary is built in full first, because each face's BoxMinMaxPt reads
            // the overall box that only exists once every plane has been processed.
            return GetWebGLData(GetFaceDataDic(box, lstBleedPlaneName, bleedDepth), 3, bleedDepth);
        }

        #endregion

        #region 工具方法

        /// <summary>
        /// Shared vertex table: CutlinesToDrawData adds cut-line endpoints to it, then Web3DData
        /// writes those points out first as the head of the Vertices array and appends triangle
        /// points after them. GetWebGLData clears it before each face.
        /// </summary>
        List<PointF> _comparer = new List<PointF>();
        public TestFor97Client1019()
        {
            _comparer = new List<PointF>();
        }

        /// <summary>
        /// Reads one numeric value from a comma-separated "key=value" list, matching keys without
        /// regard to case; returns 0 when no match is found.
        /// </summary>
        static float FindV(string list, string key, bool isMainParam = false)
        {
            // Wrapping the list in commas lets the single lookbehind/lookahead pattern match the
            // first and last pairs too. For example, with "cx=336.67,cy=10" and key "cx" the match
            // is "336.67".
            list = "," + list + ",";   //cx=336.67
            string reg = null;
            reg = string.Format(@"(?<=\,{0}\=)[^\,]*(?=\,)", key);
            var m_ = Regex.Match(list, reg, RegexOptions.IgnoreCase);
            // float.Parse uses the current culture and throws if the matched text is not a number,
            // such as an empty value in "cx=,".
            if (m_.Success) return float.Parse(m_.Value);

            // For main parameters, a key beginning with "in" is retried without its first two
            // characters. For example, key "inW" finds 5 in "W=5" when "inW" itself is absent.
            if (isMainParam && key.StartsWith("in", StringComparison.CurrentCultureIgnoreCase))
            {
                reg = string.Format(@"(?<=\,{0}\=)[^\,]*(?=\,)", key.Remove(0, 2));
                m_ = Regex.Match(list, reg, RegexOptions.IgnoreCase);
                if (m_.Success) return float.Parse(m_.Value);
            }
            return 0;
        }


        /// <summary>
        /// Builds one FaceData per Outer or Base plane, keyed by plane Id. Inner planes only supply
        /// holes. The local minPt/maxPt are written by the pickF closure on every successful call,
        /// and callers read them straight afterwards as the bounds of the points just returned.
        /// </summary>
        private Dictionary<string, FaceData> GetFaceDataDic(BoxLibStruct boxLib, List<string> lstBleedPlaneName = null, float bleedDepth = 0f)
        {
            #region 声明变量
            PointF minPt, outMinPt;
            Dictionary<string, FaceData> fData = new Dictionary<string, FaceData>();
            NBox nbox = boxLib.NBox;
            // The resolved parameter values. The indices stored in fold lines and shape value
            // lists point into this list.
            List<float> valueList = nbox.ValueList(nbox.CurrentParamList);
            var preV = ResolutionLine.splitN;

            StringBuilder reshole = new StringBuilder();
            List<Tuple<PointF, PointF>> resHLines = new List<Tuple<PointF, PointF>>();
            // Each entry pairs a bounding-box intersection test for one hole with that hole's
            // clockwise outline text. It is filled completely before any outer plane is examined.
            var resSholeIntersectFuncs = new List<Tuple<Func<float, float, float, float, bool>, string>>();

            // Stays true until the first contour or cover of any outer/base plane is resolved,
            // which seeds outMinPt/outMaxPt. Later contours only widen that box-wide bound.
            var flag_outborder = true;
            outMinPt = new PointF();
            PointF outMaxPt = new PointF();
            minPt = new PointF();
            PointF maxPt = new PointF();
            #endregion

            // Cleans a resolved line expression. Only the text before the first '|' is kept; it is
            // split into ';'-separated "kind:coords" entries and the survivors are rejoined with
            // ';'.
            Func<string, string> removeMisPl = (exp) =>
            {
                StringBuilder exSb = new StringBuilder();
                var lineForms = exp.Split('|').First().Split(';');
                for (int i = 0; i < lineForms.Length; i++)
                {
                    if (string.IsNullOrWhiteSpace(lineForms[i])) continue;
                    try
                    {
                        //polyline:cx,cy,ex,ey;
                        var words = lineForms[i].Split(':');


                        if (words[0].Equals("polyline", StringComparison.CurrentCultureIgnoreCase)) //封闭折线
                        {
                            // Point comparisons here are textual, so "1,2" and "1.0,2" count as
                            // different points.
                            var pointsByStr = words[1].Split(',');

                            //线段
                            if (pointsByStr.Length <= 4)
                            {
                                // A polyline of at most two points is rewritten as a "line:"
                                // entry, or dropped when both endpoints read the same. With fewer
                                // than four numbers the index throws, and the catch below drops
                                // the entry.
                                var pt_from_x = pointsByStr[0];
                                var pt_from_y = pointsByStr[1];
                                var pt_to_x = pointsByStr[2];
                                var pt_to_y = pointsByStr[3];
                                if (pt_from_x == pt_to_x && pt_from_y == pt_to_y) continue;
                                exSb.Append("line:");
                                exSb.Append(words[1]);
                                exSb.Append(";");
                                continue;
                            }
                            //多段线，检测如果所有线段都是两点相同则转化为线段
                            else
                            {
                                var firstX = pointsByStr[0];
                                var firstY = pointsByStr[1];
                                int gg = 3;
                                // Compares every later x,y pair (indices 2,3 then 4,5 and so on)
                                // with the first point and stops at the first that differs. For
                                // example, "5,5,5,5,5,5" runs off the end and is dropped, while
                                // "0,0,5,5,0,0" breaks at gg=3 and is kept.
                                for (gg = 3; gg < pointsByStr.Length; gg += 2)
                                {
                                    if (firstX != pointsByStr[gg - 1] || firstY != pointsByStr[gg]) break;
                                }

                                // Reaching the end means every point equals the first, so the
                                // polyline has no length.
                                if (gg >= pointsByStr.Length) continue;
                                exSb.Append(lineForms[i]);
                                exSb.Append(";");
                                continue;
                            }

                        }

                        // Lines with fewer than four coordinates or identical endpoints are
                        // dropped. Any other kind falls through unchanged.
                        if (words[0].Equals("line", StringComparison.CurrentCultureIgnoreCase))
                        {
                            var pointsByStr = words[1].Split(',');
                            if (pointsByStr.Length < 4) continue;
                            var pt_from_x = pointsByStr[0];
                            var pt_from_y = pointsByStr[1];
                            var pt_to_x = pointsByStr[2];
                            var pt_to_y = pointsByStr[3];
                            if (pt_from_x == pt_to_x && pt_from_y == pt_to_y) continue;

                        }
                        // Entries that are not polyline (any line that reaches here) are copied as
                        // they stand.
                        exSb.Append(lineForms[i]);
                        exSb.Append(";");

                    }
                    catch
                    {

                    }
                }

                return exSb.ToString();

            };

            // Resolves one line expression into the point array used for a face or hole, also
            // setting minPt/maxPt to its bounds. It returns null on empty results or on any
            // exception, and callers skip those.
            Func<string, PointF[]> pickF = (input) =>
            {
                try
                {
                    string copyInput = input;
                    // These are static settings, so they also affect any other ResolutionLine use
                    // after this call.
                    ResolutionLine.splitN = 16;
                    ResolutionLine.KeepPrecision = true;
                    // The split text is cleaned by removeMisPl before PlaneResolution parses it,
                    // but copyInput keeps the unsplit text for PickFace4Web.
                    input = Plane.GetSplitLine(input, false, 16);

                    if (string.IsNullOrWhiteSpace(input)) return null;
                    input = removeMisPl(input);
                    PlaneResolution pdata = new PlaneResolution(input);
                    var vertex = pdata.GetVertex();
                    if (vertex.Length == 0) return null;
                    PointF[] pin = new PointF[vertex.Length];
                    for (int i_ve = 0; i_ve < vertex.Length; i_ve++)
                    {
                        // The first vertex seeds the box, and later vertices widen it.
                        if (i_ve == 0)
                        {
                            minPt = vertex[i_ve].ToPointf;
                            maxPt = vertex[i_ve].ToPointf;
                        }
                        else
                        {
                            if (vertex[i_ve].x < minPt.X) minPt.X = vertex[i_ve].x;
                            if (vertex[i_ve].y < minPt.Y) minPt.Y = vertex[i_ve].y;
                            if (vertex[i_ve].x > maxPt.X) maxPt.X = vertex[i_ve].x;
                            if (vertex[i_ve].y > maxPt.Y) maxPt.Y = vertex[i_ve].y;
                        }
                        pin[i_ve] = vertex[i_ve].ToPointf;
                    }

                    PickFaceClass pfc = new PickFaceClass();
                    // A second set of points is taken from the unsplit expression. Of the two
                    // candidates, the one whose bounding box has the larger area wins, and
                    // minPt/maxPt are rewritten to match when the picked points win.
                    var ptps = pfc.PickFace4Web(copyInput);
                    //目前取压限后的点代替原来的点
                    var x_ = 0f;
                    var y_ = 0f;
                    var m_x = 0f;
                    var m_y = 0f;
                    for (int i_ = 0; i_ < ptps.Length; i_++)
                    {
                        if (i_ == 0)
                        {
                            x_ = m_x = ptps[i_].X;
                            y_ = m_y = ptps[i_].Y;
                        }
                        else
                        {
                            if (ptps[i_].X < x_) x_ = ptps[i_].X;
                            if (ptps[i_].Y < y_) y_ = ptps[i_].Y;
                            if (ptps[i_].X > m_x) m_x = ptps[i_].X;
                            if (ptps[i_].Y > m_y) m_y = ptps[i_].Y;
                        }
                    }
                    // Example: vertices spanning 10×10 (area 100) against picked points spanning
                    // 12×10 (area 120) returns the picked points. On a tie the resolved vertices
                    // are kept.
                    if ((m_x - x_) * (m_y - y_) > (maxPt.X - minPt.X) * (maxPt.Y - minPt.Y))
                    {
                        minPt.X = x_;
                        minPt.Y = y_;
                        maxPt.X = m_x;
                        maxPt.Y = m_y;
                        return ptps;
                    }
                    else
                    {
                        return pin;
                    }
                }
                catch
                {
                    return null;
                }
            };

            #region 处理孔洞信息
            // Inner planes are handled first so that resSholeIntersectFuncs is complete before any
            // outer plane tests its holes.
            var plhs = nbox.Planes.Where(x => x.PlaneType == NPlaneType.Inner).Select(x => x.ContantList).ToList();
            if (plhs != null)
                //求整体的Hole特征纸样
                foreach (var ph in plhs)
                    for (int i = 0; i < ph.Count; i++)
                        {
                            string l_str = nbox.GetLineExpress(valueList, ph[i]);
                            var l_ps = pickF(l_str);

                            if (l_ps == null || l_ps.Length == 0) continue;
                            //切刀抽象
                            float outerMinX = minPt.X, outerMinY = minPt.Y, outerMaxX = maxPt.X, outerMaxY = maxPt.Y;

                            // The bounds are copied into locals because minPt/maxPt change on the
                            // next pickF call. The closure must keep this hole's own box.
                            resSholeIntersectFuncs.Add(new Tuple<Func<float, float, float, float, bool>, string>((mix, miy, max, may) =>
                            {
                                return MouseControls.Intersect(outerMinX, outerMinY, outerMaxX, outerMaxY, mix, miy, max, may);
                            }, DataString(l_ps, false)));
                            //切刀物理
                            int j;
                            // Every consecutive pair of hole points becomes a segment in the list
                            // shared by all faces.
                            for (j = 1; j < l_ps.Length; j++)
                                resHLines.Add(new Tuple<PointF, PointF>(l_ps[j - 1], l_ps[j]));
                            // The closing segment is added only for three or more points whose
                            // ends differ, so an already-closed outline is not doubled.
                            if (l_ps.Length > 2 && !StaticMethods.IsEquals(l_ps[0], l_ps[l_ps.Length - 1]))
                                resHLines.Add(new Tuple<PointF, PointF>(l_ps[l_ps.Length - 1], l_ps[0]));


                        }

            #endregion

            #region 处理所有板块的信息

            // Every plane gets a FaceData here, but only Outer and Base planes reach fData.Add
            // below.
            foreach (var item in nbox.Planes)
            {
                NPlane plane = item;

                FaceData face = new FaceData()
                {
                    ID = plane.Id,
                    BaseID = plane.Base,
                    CutLines = new List<Tuple<PointF, PointF>>(),
                    FoldLines = new List<Tuple<PointF, PointF>>(),
                };
                // The angle expressions are stored '|'-joined. GetWebGLData splits them again on
                // '|', dropping empty entries.
                face.AngleExp = string.Join("|", plane.AngleExp(nbox.CurrentParamList));


                // A -1 index means no fold line. FoldFrom and FoldTo then keep their default
                // values, which are equal, so GetWebGLData writes no FoldLine for this face.
                if (plane.FoldLine.CoordinateX1 != -1)
                {
                    face.FoldFrom = new PointF(valueList[plane.FoldLine.CoordinateX1], valueList[plane.FoldLine.CoordinateY1]);
                    face.FoldTo = new PointF(valueList[plane.FoldLine.CoordinateX2], valueList[plane.FoldLine.CoordinateY2]);
                }

                // Shapes marked "S" add their consecutive segments to CutLines and those marked
                // "D" add them to FoldLines. Other markings add nothing.
                foreach (var line in plane.Contant)
                {
                    var poly = GetPolyFrom(nbox.Body[line], valueList);
                    if (nbox.Body[line].ShapeProperty == "S")
                    {
                        for (int i = 1; i < poly.Count; i++) face.CutLines.Add(new Tuple<PointF, PointF>(poly[i - 1], poly[i]));
                    }
                    if (nbox.Body[line].ShapeProperty == "D")
                    {
                        for (int i = 1; i < poly.Count; i++) face.FoldLines.Add(new Tuple<PointF, PointF>(poly[i - 1], poly[i]));
                    }
                }
                List<PointF[]> listFace = new List<PointF[]>();


                StringBuilder instringbuilder = new StringBuilder();

                #region 20200714 调试
                instringbuilder.Append(string.Format("//{0}---ID:{1} -----------------\r\n\r\n", plane.Name, plane.Id));
                #endregion
                StringBuilder instringbuilderBleed = new StringBuilder();

                #region 20200714 调试
                if (lstBleedPlaneName != null && lstBleedPlaneName.Contains(plane.Id))
                    instringbuilderBleed.Append(string.Format("//{0}---ID:{1} -----------------\r\n\r\n", plane.Name, plane.Id));
                #endregion

                //原始数据
                {
                    // Contours are written as counter-clockwise fill and covers as clockwise. Both
                    // add their segments to the closed cut-line list, but only contours set this
                    // face's own MinPt/MaxPt.
                    if (plane.PlaneType == NPlaneType.Outer || plane.PlaneType == NPlaneType.Base)
                    {
                        float oneX = 0f;
                        float oneY = 0f;
                        float twoX = 0f;
                        float twoY = 0f;

                        bool first_pi = true;
                        for (int i = 0; i < plane.ContantList.Count; i++)
                        {
                            string pi_str = nbox.GetLineExpress(valueList, plane.ContantList[i]);
                            var pi_ps = pickF(pi_str);
                            if (pi_ps == null || pi_ps.Length == 0) continue;
                            #region 取最大值
                            // oneX..twoY is the union of this plane's contour boxes. Example:
                            // boxes (0,0)-(10,5) and (8,-2)-(12,4) give (0,-2)-(12,5).
                            if (first_pi)
                            {
                                first_pi = false;
                                oneX = minPt.X;
                                oneY = minPt.Y;
                                twoX = maxPt.X;
                                twoY = maxPt.Y;
                            }
                            else
                            {
                                oneX = oneX < minPt.X ? oneX : minPt.X;
                                oneY = oneY < minPt.Y ? oneY : minPt.Y;
                                twoX = twoX > maxPt.X ? twoX : maxPt.X;
                                twoY = twoY > maxPt.Y ? twoY : maxPt.Y;
                            }

                            // The same bounds also widen the box-wide outMinPt/outMaxPt, which
                            // cover every outer/base plane.
                            if (flag_outborder)
                            {
                                flag_outborder = false;
                                outMinPt = minPt;
                                outMaxPt = maxPt;
                            }
                            else
                            {
                                outMinPt.X = outMinPt.X < minPt.X ? outMinPt.X : minPt.X;
                                outMinPt.Y = outMinPt.Y < minPt.Y ? outMinPt.Y : minPt.Y;
                                outMaxPt.X = outMaxPt.X > maxPt.X ? outMaxPt.X : maxPt.X;
                                outMaxPt.Y = outMaxPt.Y > maxPt.Y ? outMaxPt.Y : maxPt.Y;
                            }
                            #endregion

                            int l;
                            for (l = 1; l < pi_ps.Length; l++) listFace.Add(new PointF[] { pi_ps[l - 1], pi_ps[l] });
                            // The wrap-around segment from the last point back to the first closes
                            // outlines of three or more points, even if they are already closed.
                            if (pi_ps.Length > 2) listFace.Add(new PointF[] { pi_ps[pi_ps.Length - 1], pi_ps[0] });

                            instringbuilder.Append(this.DataString(pi_ps, true));
                        }
                        // A hole is attached when its box intersects this plane's contour box.
                        // Matching holes are concatenated into one string.
                        reshole.Clear();
                        foreach (var item_sh in resSholeIntersectFuncs)
                        {
                            // The union of this plane's resolved contours is tested; a plane
                            // with no resolved contour takes no holes.
                            if (!first_pi && item_sh.Item1(oneX, oneY, twoX, twoY)) reshole.Append(item_sh.Item2);
                        }
                        if (reshole.Length > 0)
                        {
                            // The text is copied to a local first because the builder is cleared
                            // and reused for the next plane, and the lambda must keep this plane's
                            // value.
                            var reshole1 = reshole.ToString();
                            face.OuterHole = () => { return reshole1; };
                            reshole.Clear();
                        }

                        //newBLine
                        for (int i = 0; i < plane.CoverList.Count; i++)
                        {
                            // Cover lines add to the box-wide bounds and the closed cut lines, but
                            // not to oneX..twoY.
                            string pi_str = nbox.GetLineExpress(valueList, plane.CoverList[i]);
                            var pi_ps = pickF(pi_str);
                            if (pi_ps == null || pi_ps.Length == 0) continue;

                            #region 取最大值
                            if (flag_outborder)
                            {
                                flag_outborder = false;
                                outMinPt = minPt;
                                outMaxPt = maxPt;
                            }
                            else
                            {
                                outMinPt.X = outMinPt.X < minPt.X ? outMinPt.X : minPt.X;
                                outMinPt.Y = outMinPt.Y < minPt.Y ? outMinPt.Y : minPt.Y;
                                outMaxPt.X = outMaxPt.X > maxPt.X ? outMaxPt.X : maxPt.X;
                                outMaxPt.Y = outMaxPt.Y > maxPt.Y ? outMaxPt.Y : maxPt.Y;
                            }
                            #endregion

                            int l;
                            for (l = 1; l < pi_ps.Length; l++) listFace.Add(new PointF[] { pi_ps[l - 1], pi_ps[l] });
                            if (pi_ps.Length > 2) listFace.Add(new PointF[] { pi_ps[pi_ps.Length - 1], pi_ps[0] });

                            instringbuilder.Append(this.DataString(pi_ps, false));
                        }
                        // Exp begins with the plane name/Id header, followed by the contour and
                        // cover outlines in the order they were resolved.
                        face.Exp = instringbuilder.ToString();
                        // With no resolved contour these stay at 0,0.
                        face.MinPt = new PointF(oneX, oneY);
                        face.MaxPt = new PointF(twoX, twoY);
                        face.CutLinesClose = listFace.ToArray();


                        // Every face returns the same shared list holding the segments of all
                        // holes, not only those that intersect it.
                        face.OuterHoleCutLines = () => { return resHLines; };
                        // The lambda reads the outMinPt/outMaxPt variables when it is called, not
                        // their values now, so after the loop it gives the union over all
                        // outer/base planes.
                        face.BoxMinMaxPt = () => { return new Tuple<PointF, PointF>(outMinPt, outMaxPt); };
                        // Dictionary.Add throws if two planes share an Id.
                        fData.Add(face.ID, face);
                    }

                }
            }
            #endregion

            // Init runs on every face once all faces exist. GetWebGLData calls Init again before
            // reading each face.
            foreach (var item in fData) item.Value.Init();
            return fData;
        }




        /// <summary>
        /// Formats an outline as a "force ccw" or "force cw" header, one "x y" line per point
        /// rounded to M decimals, and a blank line. Example: {(1.23456, 2)} with isFill gives
        /// "force ccw", "1.2346 2", "". Null or empty input gives "".
        /// </summary>
        private string DataString(PointF[] pls, bool isFill)
        {
            if (pls == null || pls.Length < 1) return "";

            StringBuilder sb = new StringBuilder();
            if (isFill) sb.Append("force ccw\r\n");
            else sb.Append("force cw\r\n");

            for (int k = 0; k < pls.Length; k++)
                sb.Append(string.Format("{0} {1}\r\n", Math.Round(pls[k].X, M), Math.Round(pls[k].Y, M)));
            sb.Append("\r\n");
            return sb.ToString();
        }


        /// <summary>
        /// Number of decimal places used by every Math.Round call in this class.
        /// </summary>
        public static int M = 4;

        /// <summary>
        /// Converts one shape into points using its value indices into valueList. Unknown shape
        /// types give an empty list.
        /// </summary>
        List<PointF> GetPolyFrom(NShape line, List<float> valueList)
        {
            List<PointF> pointFs = new List<PointF>();
            List<int> valueIndexs = line.ValueIndexs;
            switch (line.ShapeType)
            {
                case "L":
                    pointFs.Add(new PointF(valueList[valueIndexs[0]], valueList[valueIndexs[1]]));
                    pointFs.Add(new PointF(valueList[valueIndexs[2]], valueList[valueIndexs[3]]));
                    break;
                // Indices 0,1 give the centre, and indices 2..4 fill the same argument slots that
                // GetRound fills with radius, 0 and 360.
                case "C":
                    pointFs.AddRange(SLDrawExp.GetPolyFromArc(16D, (double)valueList[valueIndexs[2]], (double)valueList[valueIndexs[3]], (double)valueList[valueIndexs[4]], new PointF(valueList[valueIndexs[0]], valueList[valueIndexs[1]]), true));
                    break;
                case "PL":
                    for (int i = 1; i < valueIndexs.Count; i += 2)
                        pointFs.Add(new PointF(valueList[valueIndexs[i - 1]], valueList[valueIndexs[i]]));
                    break;
                // The four control points are stored relative to (cx, cy), so the offset is added
                // before the curve is split into 32 steps.
                case "CUR":
                    {
                        var cx = valueList[valueIndexs[0]];
                        var cy = valueList[valueIndexs[1]];
                        pointFs.AddRange(SLDrawExp.GetPolyFromCurve(32,
                            new PointF(valueList[valueIndexs[2]] + cx, valueList[valueIndexs[3]] + cy),
                            new PointF(valueList[valueIndexs[4]] + cx, valueList[valueIndexs[5]] + cy),
                            new PointF(valueList[valueIndexs[6]] + cx, valueList[valueIndexs[7]] + cy),
                            new PointF(valueList[valueIndexs[8]] + cx, valueList[valueIndexs[9]] + cy)));
                        break;
                    }
                case "EL":

                    //θ椭圆起始角度
                    //φ椭圆终止角度
                    //椭圆方程X=Xo+aCosθCosφ
                    //椭圆方程Y=Yo+bSinθCosφ
                    {
                        float cx = valueList[valueIndexs[0]];
                        float cy = valueList[valueIndexs[1]];
                        float ra = valueList[valueIndexs[2]];
                        // The second axis value is negated before being handed to
                        // GetPolyFromEllipse.
                        float rb = -valueList[valueIndexs[3]];
                        float sa = valueList[valueIndexs[4]];
                        float ea = valueList[valueIndexs[5]];
                        float sb = valueList[valueIndexs[6]];
                        float eb = valueList[valueIndexs[7]];

                        PointF[] pfs;
                        pointFs.AddRange(SLDrawExp.GetPolyFromEllipse(32, cx, cy, ra, rb, sa, ea, sb, eb, out pfs));
                        break;
                    }

            }
            return pointFs;
        }

        /// <summary>
        /// Builds flat position [x,y,...] and index [...] arrays from a polygon set. Points already
        /// in _comparer reuse their index, and new points get the next index and are appended to
        /// both the table and the positions.
        /// </summary>
        private Tuple<string, string> Web3DData(PolygonSet ps)
        {
            StringBuilder posB = new StringBuilder("[");
            // Points already in _comparer (the cut-line endpoints added just before) are written
            // first, so indices from CutlinesToDrawData match slots in this array.
            _comparer.ForEach(t => { posB.Append(Math.Round(t.X, M)); posB.Append(","); posB.Append(Math.Round(t.Y, M)); posB.Append(","); });
            StringBuilder trisB = new StringBuilder("[");
            foreach (var p in ps)
            {
                foreach (var pt in p)
                {
                    int comp = -1;
                    if (TestFor97Client.ExContains(_comparer, pt, out comp))
                    {
                        trisB.Append(comp);
                        trisB.Append(",");
                    }
                    else
                    {
                        trisB.Append(_comparer.Count);
                        trisB.Append(",");
                        _comparer.Add(pt.ToPointF());
                        posB.Append(Math.Round(pt.X, M));
                        posB.Append(",");
                        posB.Append(Math.Round(pt.Y, M));
                        posB.Append(",");
                    }
                }
            }
            // Drops the trailing comma only if something was appended after "[". An empty set
            // gives "[]".
            if (posB.Length > 1)
                posB.Remove(posB.Length - 1, 1);
            if (trisB.Length > 1)
                trisB.Remove(trisB.Length - 1, 1);
            posB.Append("]");
            trisB.Append("]");
            return new Tuple<string, string>(posB.ToString(), trisB.ToString());
        }

        /// <summary>
        /// Same layout as Web3DData, but a fresh local list is used, so indices start at 0 and the
        /// shared _comparer is left untouched.
        /// </summary>
        private Tuple<string, string> Web3DDataBleed(PolygonSet ps)
        {
            List<PointF> comparer = new List<PointF>();

            StringBuilder posB = new StringBuilder("[");
            StringBuilder trisB = new StringBuilder("[");
            foreach (var p in ps)
            {
                foreach (var pt in p)
                {
                    int comp = -1;
                    if (TestFor97Client.ExContains(comparer, pt, out comp))
                    {
                        trisB.Append(comp);
                        trisB.Append(",");
                    }
                    else
                    {
                        trisB.Append(comparer.Count);
                        trisB.Append(",");
                        comparer.Add(pt.ToPointF());
                        posB.Append(Math.Round(pt.X, M));
                        posB.Append(",");
                        posB.Append(Math.Round(pt.Y, M));
                        posB.Append(",");
                    }
                }
            }
            if (posB.Length > 1)
                posB.Remove(posB.Length - 1, 1);
            if (trisB.Length > 1)
                trisB.Remove(trisB.Length - 1, 1);
            posB.Append("]");
            trisB.Append("]");
            return new Tuple<string, string>(posB.ToString(), trisB.ToString());
        }


        /// <summary>
        /// Wraps the bleed vertices and faces with the depth in a "Bleed:{Depth, Vertices, Faces}"
        /// block.
        /// </summary>
        private string DataBleed(PolygonSet ps, float bleedDepth)
        {
            StringBuilder sb = new StringBuilder();
            var tab = Web3DDataBleed(ps);
            sb.Append("Bleed:{");
            sb.Append(string.Format(
@"
            Depth:{0},
            Vertices:{1},
            Faces:{2}",
bleedDepth,
            tab.Item1,
            tab.Item2
            ));
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Returns only an index array for the closed cut-line segments. It adds unseen points to
        /// _comparer without writing coordinates, which Web3DData writes afterwards.
        /// </summary>
        private string CutlinesToDrawData(PointF[][] ps)
        {
            StringBuilder b = new StringBuilder("[");
            foreach (var p in ps)
            {
                foreach (var t in p)
                {
                    int comp = -1;
                    if (TestFor97Client.ExContains(_comparer, t, out comp))
                    {
                        b.Append(comp);
                        b.Append(",");
                    }
                    else
                    {
                        b.Append(_comparer.Count);
                        b.Append(",");
                        _comparer.Add(t);
                    }
                }
            }
            if (b.Length > 1)
                b.Remove(b.Length - 1, 1);
            b.Append("]");
            return b.ToString();


        }

        /// <summary>
        /// 得到两个点组成的矩形的点
        /// </summary>
        /// <param name="stp">点1</param>
        /// <param name="edp">点2</param>
        /// <param name="diff">矩形宽度</param>
        /// <returns></returns>
        private List<PointF> ExcludePointD(PointF stp, PointF edp, float diff)
        {
            // A non-positive width yields no points.
            if (diff <= 0f) return new List<PointF>();
            var lisPt = new List<PointF>();
            PointF[] Recs_0 = GetRectangle(stp, edp, diff);
            lisPt.AddRange(Recs_0);
            // The first corner is repeated to close the rectangle before the circle around stp is
            // appended.
            lisPt.Add(Recs_0[0]);
            Recs_0 = GetRound(stp, diff);
            lisPt.AddRange(Recs_0);
            return lisPt;
        }

        private string ExcludePathD(PointF stp, PointF edp, float diff, bool isFill)
        {
            if (diff <= 0f) return "";
            var sb = new StringBuilder();

            sb.Append(DataString(GetRectangle(stp, edp, diff), isFill));
            sb.Append(DataString(GetRound(stp, diff), isFill));
            return sb.ToString();
        }
        private PointF[] GetRound(PointF pt, float diff)
        {
            return SLDrawExp.GetPolyFromArc(12d, diff, 0D, 360d, pt, true);
        }

        /// <summary>
        /// Offsets the segment dot1→dot2 by diff on both sides along its unit normal. Example:
        /// (0,0)→(10,0) with diff 2 gives (0,-2), (10,-2), (10,2), (0,2). The offset divides by the
        /// segment length, so coincident points give NaN coordinates.
        /// </summary>
        private PointF[] GetRectangle(PointF dot1, PointF dot2, float diff)
        {
            PointF[] pointfs = new PointF[4];
            PointF vector = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };//直线方向向量
            float mod = (float)Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y);//向量模
            PointF direA = new PointF() { X = vector.Y, Y = -vector.X };//垂直于方向向量的一个方向
            PointF direB = new PointF() { X = -vector.Y, Y = vector.X };//垂直于方向向量的另一个方向
            // The normal is scaled by diff/mod, so the corners sit exactly diff away from the
            // line.
            float lenX = dot1.X + diff * direA.X / mod;
            float lenY = dot1.Y + diff * direA.Y / mod;

            pointfs[0] = new PointF(lenX, lenY);//点1
            pointfs[1] = new PointF(lenX + vector.X, lenY + vector.Y);//点2

            lenX = dot1.X + diff * direB.X / mod;
            lenY = dot1.Y + diff * direB.Y / mod;
            pointfs[2] = new PointF(lenX + vector.X, lenY + vector.Y);//点3
            pointfs[3] = new PointF(lenX, lenY);//点4

            return pointfs;
        }

        private void ddd(List<PolygonPoint> tg, float diff)
        {
            var ax = tg[1].X - tg[0].X;
            var ay = tg[1].Y - tg[0].Y;
            var bx = tg[2].X - tg[1].X;
            var by = tg[2].Y - tg[1].Y;
            var res = ax * by - ay * bx; ;
            if (res > 0)
            {
                //顺时针
                for (int i = 1; i < tg.Count; i++)
                {
                    PointF[] pointfs = new PointF[4];
                    PointF vector = new PointF() { X = tg[i].X - tg[i - 1].X, Y = tg[i].Y - tg[i - 1].Y };//直线方向向量
                    float mod = (float)Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y);//向量模 
                    PointF direB = new PointF() { X = vector.Y, Y = -vector.X };//垂直于方向向量的一个方向
                    float lenX = tg[i - 1].X + diff * direB.X / mod;
                    float lenY = tg[i - 1].Y + diff * direB.Y / mod;

                    pointfs[0] = new PointF(lenX, lenY);//点1
                    pointfs[1] = new PointF(lenX + vector.X, lenY + vector.Y);//点2

                }

            }
            else if (res < 0)
            {
                return;
                //逆时针
            }

        }
        #endregion

        #region WebGL测试数据

        /// <summary>
        /// Writes an object literal with unquoted keys. The first face adds the top-level Border
        /// (overall box plus cal) and Rel (each face's "ID" or "ID:BaseID"), then opens Planes.
        /// Each face follows with Vertices, Faces, CutlinesToDraw, an optional FoldLine and its own
        /// Border, in dictionary enumeration order.
        /// </summary>
        private string GetWebGLData(Dictionary<string, FaceData> data, float cal, float bleedDepth = 0f)
        {
            StringBuilder kvp = new StringBuilder("{");


            int i = 0;
            var two = new Tuple<PointF, PointF>(PointF.Empty, PointF.Empty);
            foreach (var item in data)
            {
                // Clearing per face makes each face's vertex indices start at 0.
                _comparer.Clear();
                var key = item.Key;
                var fData = item.Value;
                fData.Init();
                // Any face's BoxMinMaxPt gives the same overall box, so taking it from the first
                // face is enough.
                if (i == 0)
                {
                    two = fData.BoxMinMaxPt();
                    kvp.Append(string.Format(@"
            Border:[{0}, {1}, {2}, {3}, {5}],
            Rel:[{4}],",
            two.Item1.X, two.Item1.Y, two.Item2.X, two.Item2.Y,
            string.Join(",", data.Values.ToList().ConvertAll(
                x =>
                    "\"" + x.ID + (string.IsNullOrWhiteSpace(x.BaseID) ? "" : (":" + x.BaseID)) + "\"")),
            cal));
                    kvp.Append(@"
            Planes:[");
                }
                // Must run before Web3DData so the cut-line endpoints lead the Vertices array.
                var dl = CutlinesToDrawData(fData.CutLinesClose);
                var data3d = Web3DData(fData.PData);
                if (i != 0)
                    kvp.Append(@"
            ,");
                kvp.Append(@"
            {");
                kvp.Append(string.Format(
@"Vertices:{0},
            Faces:{1},
            CutlinesToDraw:{2}",
data3d.Item1,
                        data3d.Item2,
                        dl
                        ));
                // A FoldLine is written only when the fold has two distinct points and angle
                // expressions exist. Its last element lists those angles.
                if (!item.Value.FoldFrom.Equals(item.Value.FoldTo) && !string.IsNullOrWhiteSpace(item.Value.AngleExp))
                    kvp.Append(string.Format(@",
            FoldLine:[{0},{1},{2},{3},[{4}]]",
                item.Value.FoldFrom.X,
                item.Value.FoldFrom.Y,
                item.Value.FoldTo.X,
                                    item.Value.FoldTo.Y,
                                    string.Join(",",
                    item.Value.AngleExp.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                                    )); //展开角度;

                kvp.Append(string.Format(@",
            Border:[{0},{1},{2},{3}]",
item.Value.MinPt.X, item.Value.MinPt.Y,
item.Value.MaxPt.X, item.Value.MaxPt.Y));
                kvp.Append("}");
                i++;
            }



            // With an empty dictionary, only this closing text follows the opening "{".
            kvp.Append("]}");
            return kvp.ToString();
        }

        /// <summary>
        /// Emits the same per-face data as script statements that address planes by loop index,
        /// ending with a single draw call.
        /// </summary>
        private string GetWebGLData0(Dictionary<string, FaceData> data, float cal)
        {
            StringBuilder kvp = new StringBuilder();
            int i = 0;
            var two = new Tuple<PointF, PointF>(PointF.Empty, PointF.Empty);
            foreach (var item in data)
            {
                _comparer.Clear();
                var key = item.Key;
                var fData = item.Value;
                fData.Init();
                if (i == 0)
                {

                    two = fData.BoxMinMaxPt();
                    kvp.Append(string.Format(@"
            Zw.setBoxBorder({0}, {1}, {2}, {3}, {5});
            var planes = Zw.generatePlanes([{4}]);",
            two.Item1.X, two.Item1.Y, two.Item2.X, two.Item2.Y,
            string.Join(",", data.Values.ToList().ConvertAll(
                x =>
                    "\"" + x.ID + (string.IsNullOrWhiteSpace(x.BaseID) ? "" : (":" + x.BaseID)) + "\"")),
            cal));
                }

                var dl = CutlinesToDrawData(fData.CutLinesClose);
                var data3d = Web3DData(fData.PData);
                kvp.Append(string.Format(
@"
        planes[{0}].setVertices({1});
        planes[{0}].setFaces({2});", i,
                        data3d.Item1,
                        data3d.Item2
                        ));
                kvp.Append(string.Format(
      @"
        planes[{0}].setCutlinesToDraw({1})", i, dl));
                if (!item.Value.FoldFrom.Equals(item.Value.FoldTo) && !string.IsNullOrWhiteSpace(item.Value.AngleExp))
                    kvp.Append(string.Format(
                        @"
        planes[{0}].setFoldLine({1},{2},{3},{4},[{5}]);", i,
                item.Value.FoldFrom.X,
                                    item.Value.FoldFrom.Y,
                                    item.Value.FoldTo.X,
                                    item.Value.FoldTo.Y,
                                    string.Join(",",
                    item.Value.AngleExp.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                                    )); //展开角度;
                i++;
            }
            // This draw statement is appended after all planes.
            kvp.Append(@"
        Zw.addMesh(new Zw.Show3D(planes).draw());");
            return kvp.ToString();
        }
        #endregion

        /// <summary>
        /// Builds faces with only plane fn marked for bleed, then either shows a message box or
        /// draws that face's bleed polygons in a dialog.
        /// </summary>
        public void TestGetBleedFaceDataDic(BoxLibStruct boxLib, float bleedDepth, string fn)
        {
            var res = GetFaceDataDic(boxLib, new List<string> { fn }, bleedDepth);
            // The (object) cast makes this a reference null check, bypassing any == overload on
            // the bleed data type.
            if (!res.ContainsKey(fn) || (object)res[fn].PDataBleed == null)
                MessageBox.Show("出血居然还是空");
            else
            {
                List<List<PointF>> lstlst = new List<List<PointF>>();

                if (res.ContainsKey(fn))
                {
                    foreach (var item in res[fn].PDataBleed)
                    {
                        List<PointF> lst = new List<PointF>();
                        foreach (var item1 in item)
                        {
                            lst.Add(new PointF((float)item1.X, (float)item1.Y));
                        }
                        lstlst.Add(lst);
                    }
                }
                // Each bleed polygon becomes one float point list for the dialog, which blocks
                // until closed.
                new TestPic(lstlst).ShowDialog();
            }
        }

    }
}
