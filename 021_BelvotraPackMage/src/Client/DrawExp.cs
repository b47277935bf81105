/*
 * Turns a shape expression into point arrays and draws them with GDI+. The expression holds
 * ';'-separated entries (line, polyline, curve, arc, acdbcircle, acdbellipse) and an optional '|'
 * section of per-entry style tags. Each constructor picks one parser: FillLines keeps curves as
 * four control points and arcs as DrawArc rectangles, while FillLinesB, FillLinesForCatch and
 * FillLinesIndex flatten every shape into polylines. Every point builder also widens the shared
 * minPoint/maxPoint box, which the first recorded point seeds through _isInitDot. Move and BuildRe
 * rewrite the stored points, and the Draw methods map them to the screen on each paint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Resolution;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.Client
{
    public class DrawExp
    {
        /// <summary>
        /// These static colours are shared by all instances. The instance pen fields copy them when
        /// an instance is constructed, and Draw makes new pens from them on every call. A change
        /// here therefore reaches later instances and later Draw calls, but not pens that already
        /// exist.
        /// </summary>
        public static Color ColorSolid = Color.Blue;
        public static Color ColorDash = Color.Red;
        public static Color ColorA = Color.Gray;
        public static Color ColorB = Color.Orange;
        public static Color ColorC = Color.OrangeRed;
        /// <summary>
        /// Bounding box of every point the builders have produced, in model units. BuildLinePoints,
        /// GetPolyFromCurve, ArcxDot and the other point builders widen it. Both Move overloads
        /// shift it by the same delta as the geometry. BuildRe does not rescale it.
        /// </summary>
        public PointF minPoint;
        public PointF maxPoint;
        /// <summary>
        /// Model-space delta last applied by Move, that is, the screen drag already divided by
        /// zoom.
        /// </summary>
        public PointF ForChange;
        /// <summary>
        /// 移動時呼叫的委派
        /// </summary>
        public Action<PointF> MoveOthers = null;
        /// <summary>
        /// Polyline records paired with the normalized entry text. FillLinesForCatch adds one for
        /// each solid entry, and FillLinesIndex adds one for each dictionary entry together with
        /// its key. Move shifts their Line arrays along with the other lists.
        /// </summary>
        public List<PointsExp> listPointsExp = new List<PointsExp>();
        /// <summary>
        /// Supplies Arc2AcdbEllipse, which rewrites arc entries before they are normalized and
        /// flattened, and ConvertToAngle, which BuildEllipseCurvePoints uses for its start and end
        /// values.
        /// </summary>
        ConvertCenter cc = new Resolution.ConvertCenter();
        /// <summary>
        /// Stays true until the first point is recorded. That point sets both minPoint and
        /// maxPoint, and every later point can only widen them. Because the flag belongs to the
        /// instance, all builders run by one constructor share one box, whatever shape kinds they
        /// handle.
        /// </summary>
        bool _isInitDot = true;
        /// <summary>
        /// Default segment count passed to the sampling methods. GetPolyFromCurve,
        /// GetPolyFromCurveB, GetPolyFromArc and GetPolyFromArcB each replace it with a count
        /// chosen from the shape's size, so this value never decides the sampling.
        /// </summary>
        int _splitN = 64;

        #region 顏色
        /// <summary>
        /// Instance pens used by DrawMove, DrawRe, DrawB and DrawMoveB. The three constructors that
        /// parse text set penDash to a dashed style after parsing. Draw and
        /// Draw2PicTestTranslateTransform build their own pens and do not use these fields.
        /// </summary>
        public Pen penSolid = new Pen(ColorSolid, 0.001f);
        public Pen penDash = new Pen(ColorDash, 0.001f);
        public Pen penA = new Pen(ColorA, 0.001f);
        public Pen penB = new Pen(ColorB, 0.001f);
        public Pen penC = new Pen(ColorC, 0.001f);
        #endregion 顏色

        /// <summary>
        /// With FillLines, the line lists hold polylines and the curve lists hold exactly four
        /// absolute Bezier control points. Each arc array holds three entries: the DrawArc top-left
        /// corner, then width and height, then start angle and sweep. Ellipse arrays hold points
        /// that the draw methods read in groups of four as Bezier control points. The other parsers
        /// put every shape, flattened, into the two line lists only.
        /// </summary>
        List<PointF[]> listSolidLines = new List<PointF[]>();
        List<PointF[]> listDashLines = new List<PointF[]>();
        List<PointF[]> listSolidCurve = new List<PointF[]>();
        List<PointF[]> listDashCurve = new List<PointF[]>();
        List<PointF[]> listSolidArc = new List<PointF[]>();
        List<PointF[]> listDashArc = new List<PointF[]>();
        List<PointF[]> listSolidEllipse = new List<PointF[]>();
        List<PointF[]> listDashEllipse = new List<PointF[]>();

        /// <summary>
        /// Holds entries whose style tag is neither dash nor solid. Kind records the shape and
        /// LinePlaneType the upper-cased tag. The draw methods switch on that tag (A, AA, B, C,
        /// anything else) to choose a pen or a special line renderer.
        /// </summary>
        List<ExLine> listExLine = new List<ExLine>();//特殊繪線

        /// <summary>
        /// Parses with FillLines, the only parser that keeps curves, arcs and ellipses as drawable
        /// primitives and fills listExLine. Null or empty text returns before anything runs, which
        /// leaves every list empty and penDash solid.
        /// </summary>
        public DrawExp(string exp)
        {
            if (exp == "" || exp == null) return;
            FillLines(exp);
            penDash.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// Parses with FillLinesB, which flattens every shape into the two line lists for DrawB and
        /// DrawMoveB. The box corners are reset to empty before parsing.
        /// </summary>
        public DrawExp(string exp, string oldTest)
        {
            if (exp == "" || exp == null) return;
            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            FillLinesB(exp);
            penDash.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// 傳入設計圖轉換而出的Exp
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="forCatch"></param>
        public DrawExp(string exp, bool forCatch)
        {
            // FillLinesForCatch keeps the text's capitalization, so its tags are compared against
            // both 'dash' and 'Dash'. Solid results are also recorded in listPointsExp.
            if (exp == "" || exp == null) return;
            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            FillLinesForCatch(exp);
            penDash.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// Parses each dictionary value with FillLinesIndex, and the keys travel into
        /// listPointsExp. A null or empty dictionary leaves everything empty. penDash keeps its
        /// default style here, since this path fills only the solid line list.
        /// </summary>
        public DrawExp(Dictionary<int, string> lineList)
        {
            if (lineList == null || lineList.Count == 0) return;
            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            FillLinesIndex(lineList);
        }

        /// <summary>
        /// Returns new List objects, so a caller can add or remove entries without touching this
        /// instance, but the PointF arrays inside are the same objects. Move replaces most arrays
        /// with shifted copies, yet shifts the arrays in listSolidArc and listDashArc in place, so
        /// arc arrays already handed out here move too.
        /// </summary>
        public AllLines OutputLines()
        {
            return new AllLines
            {
                listDashCurve = listDashCurve.ToList(),
                listDashArc = listDashArc.ToList(),
                listDashLines = listDashLines.ToList(),
                listDashEllipse = listDashEllipse.ToList(),
                listSolidCurve = listSolidCurve.ToList(),
                listSolidArc = listSolidArc.ToList(),
                listSolidLines = listSolidLines.ToList(),
                listSolidEllipse = listSolidEllipse.ToList(),
                listExLine = listExLine.ToList(),
            };
        }

        /// <summary>
        /// Parser for the first constructor. The part before the first '|' is split on ';' into
        /// shape entries, and the part after it into style tags matched by index. Tag 'dash' sends
        /// an entry to the dash list of its kind, a missing tag or 'solid' sends it to the solid
        /// list, and any other tag sends it to listExLine. Entries with unknown prefixes add
        /// nothing.
        /// </summary>
        private void FillLines(string exp)
        {
            // Lowercasing the whole text makes prefixes and tags case-insensitive. Line breaks are
            // removed rather than treated as separators, so one entry may span several lines of
            // the source text.
            exp = exp.ToLower().Replace("\n", "").Replace("\r", "");
            // Only the first two '|' sections are read; anything after a second '|' is ignored.
            string[] splitExp = exp.Split('|');
            string[] dashSolidList = new string[0];
            if (splitExp.Length >= 1) dashSolidList = splitExp[0].Split(';');
            string[] singleExpList = new string[0];
            // Example: 'line:0,0,5,5;line:1,1,2,2|dash' gives two entries and one tag. The first
            // line is dashed, and the second has no tag at its index, so it counts as solid.
            if (splitExp.Length >= 2) singleExpList = splitExp[1].Split(';');
            for (int i = 0; i < dashSolidList.Length; i++)
            {
                string singleExp = dashSolidList[i];
                // Blank entries, such as the empty piece after a trailing ';', are skipped but
                // still use up an index, so the tags stay aligned with their shapes.
                if (string.IsNullOrWhiteSpace(singleExp)) continue;

                // Any exception from a builder is rethrown as a new Exception that carries the
                // entry's index and raw text after the original message. The original exception is
                // not attached, so its type and stack are lost.
                try
                {
                    if (singleExp.StartsWith("line:") || singleExp.StartsWith("polyline:"))
                    {
                        try
                        {
                            // Drops 'line:' entries with fewer than four coordinates, and entries
                            // whose first two points are textually equal. The check compares
                            // strings, so '1' and '1.0' count as different. Any error inside the
                            // check is swallowed and the entry continues to BuildLinePoints.
                            // Polylines skip this check entirely.
                            string[] splitSingle = singleExp.Split(':');
                            if (splitSingle[0].Equals("line", StringComparison.CurrentCultureIgnoreCase))
                            {
                                string[] splitPoints = splitSingle[1].Split(',');
                                if (splitPoints.Length < 4) continue;
                                if (splitPoints[0] == splitPoints[2] && splitPoints[1] == splitPoints[3])
                                    continue;
                            }
                        }
                        catch { }
                        // The same tag lookup repeats for every kind. An index past the end of the
                        // tag list means untagged, which is treated like 'solid'.
                        if (singleExpList.Length > i && singleExpList[i] == "dash")
                            listDashLines.Add(BuildLinePoints(singleExp));
                        else if (singleExpList.Length <= i || singleExpList[i] == "solid")
                            listSolidLines.Add(BuildLinePoints(singleExp));
                        else
                        {
                            // Tags arrive lowercased, so ToUpper turns 'a' into 'A' and 'aa' into
                            // 'AA', the values the draw methods switch on. Kind is the fixed name
                            // each draw method uses to choose the geometry layout.
                            listExLine.Add(new ExLine()
                            {
                                Kind = "line",
                                LinePlaneType = singleExpList[i].ToUpper(),
                                Lines = BuildLinePoints(singleExp)
                            });
                        }
                    }
                    else if (singleExp.StartsWith("curve:"))
                    {
                        // Curves are stored as the four absolute control points from
                        // BuildCurvePointsB and are drawn later with one DrawBezier call each.
                        if (singleExpList.Length > i && singleExpList[i] == "dash")
                            listDashCurve.Add(BuildCurvePointsB(singleExp));
                        else if (singleExpList.Length <= i || singleExpList[i] == "solid")
                            listSolidCurve.Add(BuildCurvePointsB(singleExp));
                        else
                        {
                            listExLine.Add(new ExLine()
                            {
                                Kind = "curve",
                                LinePlaneType = singleExpList[i].ToUpper(),
                                Lines = BuildCurvePointsB(singleExp)
                            });
                        }
                    }
                    else if (singleExp.StartsWith("acdbellipse:"))
                    {
                        // BuildEllipseBezierPoints returns an empty array when the start and end
                        // parameters are equal. Such entries are dropped before they are filed.
                        PointF[] lines = BuildEllipseBezierPoints(singleExp);
                        if (lines.Length == 0) continue;
                        if (singleExpList.Length > i && singleExpList[i] == "dash")
                            listDashEllipse.Add(lines);
                        else if (singleExpList.Length <= i || singleExpList[i] == "solid")
                            listSolidEllipse.Add(lines);
                        else
                        {
                            listExLine.Add(new ExLine()
                            {
                                Kind = "acdbellipse",
                                LinePlaneType = singleExpList[i].ToUpper(),
                                Lines = lines
                            });
                        }
                    }
                    else if (singleExp.StartsWith("arc:") || singleExp.StartsWith("acdbcircle:"))
                    {
                        try
                        {
                            // For circles, a radius of zero or less skips the entry. A radius that
                            // fails to parse is swallowed here, and BuildArcPoints parses the same
                            // field again.
                            string[] splitSingle = singleExp.Split(':');
                            if (splitSingle[0].Equals("acdbcircle", StringComparison.CurrentCultureIgnoreCase))
                            {
                                string[] splitPoints = splitSingle[1].Split(',');
                                if (float.Parse(splitPoints[2]) <= 0) continue;
                            }
                        }
                        catch { }
                        // Arcs and circles both go through BuildArcPoints, which gives a DrawArc
                        // rectangle and angle pair rather than sampled points.
                        if (singleExpList.Length > i && singleExpList[i] == "dash")
                            listDashArc.Add(BuildArcPoints(singleExp));
                        else if (singleExpList.Length <= i || singleExpList[i] == "solid")
                            listSolidArc.Add(BuildArcPoints(singleExp));
                        else
                        {
                            listExLine.Add(new ExLine()
                            {
                                Kind = "arc",
                                LinePlaneType = singleExpList[i].ToUpper(),
                                Lines = BuildArcPoints(singleExp)
                            });
                        }
                    }
                }
                catch (Exception err)
                {
                    throw new Exception($"{err.Message} | [{i}] {dashSolidList[i]}");
                }
            }
        }

        /// <summary>
        /// Shifts all stored geometry by a screen-space drag. The delta is divided by zoom first,
        /// so a drag of (20, -10) pixels at zoom 2 moves the model by (10, -5). MoveOthers, when
        /// set, receives that model delta before this instance's own data changes.
        /// </summary>
        public void Move(PointF forChange, float zoom)
        {
            forChange.X = forChange.X / zoom;
            forChange.Y = forChange.Y / zoom;
            this.ForChange = forChange;
            if (MoveOthers != null) MoveOthers(forChange);
            minPoint.X = minPoint.X + forChange.X;
            minPoint.Y = minPoint.Y + forChange.Y;
            maxPoint.X = maxPoint.X + forChange.X;
            maxPoint.Y = maxPoint.Y + forChange.Y;
            // Each ExLine array is replaced by a shifted copy, so arrays handed out earlier
            // through OutputLines keep their old coordinates. The updated entry is then written
            // back into the list.
            for (int i = 0; i < listExLine.Count; i++)
            {
                ExLine line = listExLine[i];
                PointF[] p = line.Lines;
                // Empty ExLine arrays are left untouched.
                if (p.Length == 0) continue;
                PointF[] newP = new PointF[p.Length];
                for (int j = 0; j < newP.Length; j++)
                {
                    newP[j].X = p[j].X + forChange.X;
                    newP[j].Y = p[j].Y + forChange.Y;
                }
                line.Lines = newP;
                listExLine[i] = line;
            }

            // Line, curve and ellipse arrays are shifted point by point into new arrays of the
            // same length.
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listSolidLines[i][j].X + forChange.X;
                    p[j].Y = listSolidLines[i][j].Y + forChange.Y;
                }
                listSolidLines[i] = p;
            }

            for (int i = 0; i < listDashLines.Count; i++)
            {
                PointF[] p = new PointF[listDashLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listDashLines[i][j].X + forChange.X;
                    p[j].Y = listDashLines[i][j].Y + forChange.Y;
                }
                listDashLines[i] = p;
            }

            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                PointF[] p = new PointF[listSolidCurve[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listSolidCurve[i][j].X + forChange.X;
                    p[j].Y = listSolidCurve[i][j].Y + forChange.Y;
                }
                listSolidCurve[i] = p;
            }

            for (int i = 0; i < listDashCurve.Count; i++)
            {
                PointF[] p = new PointF[listDashCurve[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listDashCurve[i][j].X + forChange.X;
                    p[j].Y = listDashCurve[i][j].Y + forChange.Y;
                }
                listDashCurve[i] = p;
            }

            // An arc array holds a corner, a size and an angle pair, so only index 0 is shifted.
            // The array is changed in place rather than copied, and assigning it back to the same
            // slot has no further effect.
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                PointF[] p = listSolidArc[i];
                p[0].X = listSolidArc[i][0].X + forChange.X;
                p[0].Y = listSolidArc[i][0].Y + forChange.Y;
                listSolidArc[i] = p;
            }

            for (int i = 0; i < listDashArc.Count; i++)
            {
                PointF[] p = listDashArc[i];
                p[0].X = listDashArc[i][0].X + forChange.X;
                p[0].Y = listDashArc[i][0].Y + forChange.Y;
                listDashArc[i] = p;
            }

            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                PointF[] p = new PointF[listSolidEllipse[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listSolidEllipse[i][j].X + forChange.X;
                    p[j].Y = listSolidEllipse[i][j].Y + forChange.Y;
                }
                listSolidEllipse[i] = p;
            }

            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                PointF[] p = new PointF[listDashEllipse[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listDashEllipse[i][j].X + forChange.X;
                    p[j].Y = listDashEllipse[i][j].Y + forChange.Y;
                }
                listDashEllipse[i] = p;
            }
            // PointsExp lines get the same shift as the line lists they were built alongside, so
            // both stay in the same model position. Each record is written back into the list
            // after its Line changes.
            for (int i = 0; i < listPointsExp.Count; i++)
            {
                PointsExp pe = listPointsExp[i];
                PointF[] p = new PointF[pe.Line.Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = pe.Line[j].X + forChange.X;
                    p[j].Y = pe.Line[j].Y + forChange.Y;
                }
                pe.Line = p;
                listPointsExp[i] = pe;
            }
        }
        //This function is added to optimze performance
        //主要是取消每次移動時新增暫存位移的臨時變數
        public void Move(PointF startPos, PointF endPos, float zoom)
        {
            // The delta is the drag from startPos to endPos divided by zoom. For example, start
            // (100, 100), end (130, 90) and zoom 3 give (10, -3.33). Every step after this matches
            // the single-delta overload.
            PointF forChange = PointF.Empty;
            forChange.X = (endPos.X - startPos.X) / zoom;
            forChange.Y = (endPos.Y - startPos.Y) / zoom;
            this.ForChange = forChange;
            if (MoveOthers != null) MoveOthers(forChange);
            minPoint.X = minPoint.X + forChange.X;
            minPoint.Y = minPoint.Y + forChange.Y;
            maxPoint.X = maxPoint.X + forChange.X;
            maxPoint.Y = maxPoint.Y + forChange.Y;
            for (int i = 0; i < listExLine.Count; i++)
            {
                ExLine line = listExLine[i];
                PointF[] p = line.Lines;
                if (p.Length == 0) continue;
                PointF[] newP = new PointF[p.Length];
                for (int j = 0; j < newP.Length; j++)
                {
                    newP[j].X = p[j].X + forChange.X;
                    newP[j].Y = p[j].Y + forChange.Y;
                }
                line.Lines = newP;
                listExLine[i] = line;
            }

            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listSolidLines[i][j].X + forChange.X;
                    p[j].Y = listSolidLines[i][j].Y + forChange.Y;
                }
                listSolidLines[i] = p;
            }

            for (int i = 0; i < listDashLines.Count; i++)
            {
                PointF[] p = new PointF[listDashLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listDashLines[i][j].X + forChange.X;
                    p[j].Y = listDashLines[i][j].Y + forChange.Y;
                }
                listDashLines[i] = p;
            }

            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                PointF[] p = new PointF[listSolidCurve[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listSolidCurve[i][j].X + forChange.X;
                    p[j].Y = listSolidCurve[i][j].Y + forChange.Y;
                }
                listSolidCurve[i] = p;
            }

            for (int i = 0; i < listDashCurve.Count; i++)
            {
                PointF[] p = new PointF[listDashCurve[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listDashCurve[i][j].X + forChange.X;
                    p[j].Y = listDashCurve[i][j].Y + forChange.Y;
                }
                listDashCurve[i] = p;
            }

            for (int i = 0; i < listSolidArc.Count; i++)
            {
                PointF[] p = listSolidArc[i];
                p[0].X = listSolidArc[i][0].X + forChange.X;
                p[0].Y = listSolidArc[i][0].Y + forChange.Y;
                listSolidArc[i] = p;
            }

            for (int i = 0; i < listDashArc.Count; i++)
            {
                PointF[] p = listDashArc[i];
                p[0].X = listDashArc[i][0].X + forChange.X;
                p[0].Y = listDashArc[i][0].Y + forChange.Y;
                listDashArc[i] = p;
            }

            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                PointF[] p = new PointF[listSolidEllipse[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listSolidEllipse[i][j].X + forChange.X;
                    p[j].Y = listSolidEllipse[i][j].Y + forChange.Y;
                }
                listSolidEllipse[i] = p;
            }

            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                PointF[] p = new PointF[listDashEllipse[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = listDashEllipse[i][j].X + forChange.X;
                    p[j].Y = listDashEllipse[i][j].Y + forChange.Y;
                }
                listDashEllipse[i] = p;
            }
            for (int i = 0; i < listPointsExp.Count; i++)
            {
                PointsExp pe = listPointsExp[i];
                PointF[] p = new PointF[pe.Line.Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = pe.Line[j].X + forChange.X;
                    p[j].Y = pe.Line[j].Y + forChange.Y;
                }
                pe.Line = p;
                listPointsExp[i] = pe;
            }
        }
        //显示虚线
        public void Draw(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, bool drawDash, float penW = 0.001f)
        {
            // Forwards to the penWidth overload with the arguments reordered. The default width of
            // 0.001 matches the instance pens.
            Draw(graphics, penW, zoom, mMouseMove, centerP, drawDash);
        }
        //显示虚线
        public void Draw(Graphics graphics, float penWidth, float zoom, PointF mMouseMove, PointF centerP, bool drawDash)
        {
            // New pens are made on every call from the static colours and the requested width; the
            // instance pen fields are not used. This dash pen gets no dash style, so here dash
            // entries differ from solid ones only by colour.
            Pen penS, penD, pena, penb, penc;
            penS = new Pen(ColorSolid, penWidth);
            penD = new Pen(ColorDash, penWidth);
            pena = new Pen(ColorA, penWidth);
            penb = new Pen(ColorB, penWidth);
            penc = new Pen(ColorC, penWidth);
            // Tagged ExLines and every dash list are drawn only when drawDash is true. Solid lists
            // are always drawn, after them, so solid strokes land on top.
            if (drawDash)
            {
                // Kind decides how the points are read and LinePlaneType decides the pen. Unknown
                // kinds fall to the empty default case and are skipped.
                for (int n = 0; n < listExLine.Count; n++)//畫異常條目 exline，20240226 為了 EXA EXB EXC畫出特殊線條線型
                {
                    PointF[] l = listExLine[n].Lines;
                    switch (listExLine[n].Kind)
                    {
                        case "line":
                            if (l.Length == 0) continue;
                            // This screen mapping is used everywhere in this method: shift by
                            // mMouseMove, then scale by zoom about centerP. With point (10, 0),
                            // mMouseMove (5, 0), centerP (100, 100) and zoom 2, x becomes 2 * (10
                            // + 5 - 100) + 100 = -70.
                            Func<PointF, PointF> exTransform = p =>
                                    new PointF(zoom * (p.X + mMouseMove.X - centerP.X) + centerP.X,
                                               zoom * (p.Y + mMouseMove.Y - centerP.Y) + centerP.Y);

                            // A and AA lines are drawn by DrawExLineType, which receives the
                            // mapping as a function. For B, C and other tags, each point is mapped
                            // here and drawn as a plain polyline with the matching pen.
                            switch (listExLine[n].LinePlaneType)
                            {
                                case "A":
                                    Resolution.DrawExLineType.DrawATypeLine(graphics, pena, l, exTransform);
                                    break;
                                case "AA":
                                    Resolution.DrawExLineType.DrawAaTypeLine(graphics, pena, l, exTransform);
                                    break;
                                case "B":
                                    {
                                        PointF[] p = new PointF[l.Length];
                                        for (int i = 0; i < p.Length; i++)
                                        {
                                            p[i].X = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X;
                                            p[i].Y = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                        }
                                        graphics.DrawLines(penb, p);
                                    }
                                    break;
                                case "C":
                                    {
                                        PointF[] p = new PointF[l.Length];
                                        for (int i = 0; i < p.Length; i++)
                                        {
                                            p[i].X = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X;
                                            p[i].Y = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                        }
                                        graphics.DrawLines(penc, p);
                                    }
                                    break;
                                default:
                                    {
                                        PointF[] p = new PointF[l.Length];
                                        for (int i = 0; i < p.Length; i++)
                                        {
                                            p[i].X = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X;
                                            p[i].Y = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                        }
                                        graphics.DrawLines(penS, p);
                                    }
                                    break;
                            }
                            break;
                        case "curve":
                            // Curve ExLines use their first four points as one cubic Bezier.
                            // Unlike the line case, there is no length check before indexing.
                            float curvex0 = zoom * (l[0].X + mMouseMove.X - centerP.X) + centerP.X;
                            float curvey0 = zoom * (l[0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                            float curvex1 = zoom * (l[1].X + mMouseMove.X - centerP.X) + centerP.X;
                            float curvey1 = zoom * (l[1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                            float curvex2 = zoom * (l[2].X + mMouseMove.X - centerP.X) + centerP.X;
                            float curvey2 = zoom * (l[2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                            float curvex3 = zoom * (l[3].X + mMouseMove.X - centerP.X) + centerP.X;
                            float curvey3 = zoom * (l[3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                            switch (listExLine[n].LinePlaneType)
                            {
                                case "A":
                                    // A curves use the grey pen and B and C the two orange pens.
                                    // Any other tag, including AA, uses the solid blue pen.
                                    graphics.DrawBezier(pena, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                                case "B":
                                    graphics.DrawBezier(penb, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                                case "C":
                                    graphics.DrawBezier(penc, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                                default:
                                    graphics.DrawBezier(penS, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                            }
                            break;
                        case "acdbellipse":
                            // Points are read in consecutive, non-overlapping groups of four, and
                            // each group is drawn as its own Bezier. With 8 points the loop runs
                            // at i = 3 and i = 7. Leftover points after the last full group are
                            // not drawn.
                            for (int i = 3; i < l.Length; i = i + 4)//這行控制每次繪畫要跳幾格
                            {
                                float ellipsex0 = zoom * (l[i - 3].X + mMouseMove.X - centerP.X) + centerP.X;
                                float ellipsey0 = zoom * (l[i - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                float ellipsex1 = zoom * (l[i - 2].X + mMouseMove.X - centerP.X) + centerP.X;
                                float ellipsey1 = zoom * (l[i - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                float ellipsex2 = zoom * (l[i - 1].X + mMouseMove.X - centerP.X) + centerP.X;
                                float ellipsey2 = zoom * (l[i - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                float ellipsex3 = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X;
                                float ellipsey3 = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                switch (listExLine[n].LinePlaneType)
                                {
                                    case "A":
                                        graphics.DrawBezier(pena, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                    case "B":
                                        graphics.DrawBezier(penb, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                    case "C":
                                        graphics.DrawBezier(penc, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                    default:
                                        graphics.DrawBezier(penS, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                }
                            }
                            break;
                        case "arc":
                            try
                            {
                                // Arc layout: l[0] is the top-left corner, mapped like any point.
                                // l[1] is width and height, scaled by zoom only because a size is
                                // not shifted. l[2] is start angle and sweep in degrees, passed
                                // through unchanged.
                                float drawArcx = zoom * (l[0].X + mMouseMove.X - centerP.X) + centerP.X;
                                float drawArcy = zoom * (l[0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                                float drawArcRx = zoom * l[1].X;
                                float drawArcRy = zoom * l[1].Y;
                                // Arcs narrower or shorter than one pixel are skipped.
                                if (drawArcRx < 1 || drawArcRy < 1) continue;
                                // checkArc estimates the arc's length in pixels as width * 3.14 *
                                // sweep / 360, treating the width as the diameter. A width of 10
                                // with a 3-degree sweep gives about 0.26, so that arc is skipped,
                                // as is any arc with a negative sweep.
                                float checkArc = drawArcRx * 3.14f * (float)l[2].Y / 360;
                                if (checkArc < 1) continue;
                                switch (listExLine[n].LinePlaneType)
                                {
                                    case "A":
                                        graphics.DrawArc(pena, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                    case "B":
                                        graphics.DrawArc(penb, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                    case "C":
                                        graphics.DrawArc(penc, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                    default:
                                        graphics.DrawArc(penS, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                }
                            }
                            catch (Exception error)
                            {
                                // Drawing errors are rethrown with a 'DrawArc error:' prefix; only
                                // the message is kept.
                                throw new Exception("DrawArc error:" + error.Message);
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Dash polylines skip empty arrays. Each array is mapped into a new buffer, so
                // drawing never changes the stored coordinates.
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    if (listDashLines[i].Length == 0) continue;
                    PointF[] p = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < p.Length; j++)
                    {
                        p[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                        p[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    }
                    graphics.DrawLines(penD, p);
                }
                // Dash curves index four points per entry, which FillLines provides through
                // BuildCurvePointsB.
                for (int i = 0; i < listDashCurve.Count; i++)
                {
                    // Each control point is mapped separately. Because the mapping is only a scale
                    // plus a shift, the Bezier through the mapped control points equals the mapped
                    // Bezier.
                    float x0 = zoom * (listDashCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y0 = zoom * (listDashCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x1 = zoom * (listDashCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y1 = zoom * (listDashCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x2 = zoom * (listDashCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y2 = zoom * (listDashCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x3 = zoom * (listDashCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y3 = zoom * (listDashCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    graphics.DrawBezier(penD, x0, y0, x1, y1, x2, y2, x3, y3);
                }
                for (int i = 0; i < listDashArc.Count; i++)
                {
                    try
                    {
                        float drawArcx = zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                        float drawArcy = zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        float drawArcRx = zoom * listDashArc[i][1].X;
                        float drawArcRy = zoom * listDashArc[i][1].Y;
                        if (drawArcRx < 1 || drawArcRy < 1) continue;
                        float checkArc = drawArcRx * 3.14f * (float)listDashArc[i][2].Y / 360;
                        if (checkArc < 1) continue;
                        graphics.DrawArc(penD, drawArcx, drawArcy, drawArcRx, drawArcRy, listDashArc[i][2].X, listDashArc[i][2].Y);
                    }
                    catch (Exception error)
                    {
                        throw new Exception("DrawArc error:" + error.Message);
                    }
                }
                for (int i = 0; i < listDashEllipse.Count; i++)
                {
                    for (int j = 3; j < listDashEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                    {
                        float x0 = zoom * (listDashEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X;
                        float y0 = zoom * (listDashEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        float x1 = zoom * (listDashEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X;
                        float y1 = zoom * (listDashEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        float x2 = zoom * (listDashEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X;
                        float y2 = zoom * (listDashEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        float x3 = zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                        float y3 = zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        graphics.DrawBezier(penD, x0, y0, x1, y1, x2, y2, x3, y3);
                    }
                }
            }
            // Solid shapes follow the same per-kind rules as the dash pass, but use penS and do
            // not depend on drawDash.
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                if (listSolidLines[i].Length == 0) continue;

                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                    p[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                }
                graphics.DrawLines(penS, p);
            }
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                float x0 = zoom * (listSolidCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                float y0 = zoom * (listSolidCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                float x1 = zoom * (listSolidCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X;
                float y1 = zoom * (listSolidCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                float x2 = zoom * (listSolidCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X;
                float y2 = zoom * (listSolidCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                float x3 = zoom * (listSolidCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X;
                float y3 = zoom * (listSolidCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                graphics.DrawBezier(penS, x0, y0, x1, y1, x2, y2, x3, y3);
            }
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                try
                {
                    float drawArcx = zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                    float drawArcy = zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float drawArcRx = zoom * listSolidArc[i][1].X;
                    float drawArcRy = zoom * listSolidArc[i][1].Y;
                    if (drawArcRx < 1 || drawArcRy < 1) continue;
                    float checkArc = drawArcRx * 3.14f * (float)listSolidArc[i][2].Y / 360;
                    if (checkArc < 1) continue;
                    graphics.DrawArc(penS, drawArcx, drawArcy, drawArcRx, drawArcRy, listSolidArc[i][2].X, listSolidArc[i][2].Y);
                }
                catch (Exception error)
                {
                    throw new Exception("DrawArc error:" + error.Message);
                }
            }
            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                for (int j = 3; j < listSolidEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                {
                    float x0 = zoom * (listSolidEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y0 = zoom * (listSolidEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x1 = zoom * (listSolidEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y1 = zoom * (listSolidEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x2 = zoom * (listSolidEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y2 = zoom * (listSolidEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x3 = zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y3 = zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    graphics.DrawBezier(penS, x0, y0, x1, y1, x2, y2, x3, y3);
                }
            }
        }

        /// <summary>
        /// Variant of Draw that positions each shape with Graphics.TranslateTransform. The first
        /// mapped point becomes the origin, the other points are drawn relative to it, and the
        /// opposite translation is applied afterwards. Adding and then removing the same offset
        /// leaves the graphics transform as it was. Tagged ExLines are not drawn here.
        /// </summary>
        public void Draw2PicTestTranslateTransform(Graphics graphics, float penWidth, float zoom, PointF mMouseMove, PointF centerP, bool drawDash)
        {
            Pen penS, penD;
            penS = new Pen(ColorSolid, penWidth);
            penD = new Pen(ColorDash, penWidth);
            if (drawDash)
            {
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    if (listDashLines[i].Length == 0) continue;
                    PointF[] p = new PointF[listDashLines[i].Length];

                    PointF ptf = PointF.Empty;
                    // On j = 0, ptf is still empty, so p[0] is the absolute mapped point. It is
                    // saved as the translation and replaced by the origin, and later points
                    // subtract it. For example, mapped points (50, 60) and (80, 60) become (0, 0)
                    // and (30, 0) with a translation of (50, 60).
                    for (int j = 0; j < p.Length; j++)
                    {
                        p[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X - ptf.X;
                        p[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - ptf.Y;
                        if (j == 0)
                        {
                            ptf = p[0];
                            p[0] = PointF.Empty;
                        }
                    }
                    graphics.TranslateTransform(ptf.X, ptf.Y);
                    graphics.DrawLines(penD, p);
                    graphics.TranslateTransform(-ptf.X, -ptf.Y);
                }
                for (int i = 0; i < listDashCurve.Count; i++)
                {
                    // Curves translate to their first mapped control point and draw from (0, 0),
                    // with the other three control points relative to it.
                    float x0 = zoom * (listDashCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y0 = zoom * (listDashCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x1 = zoom * (listDashCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X - x0;
                    float y1 = zoom * (listDashCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - y0;
                    float x2 = zoom * (listDashCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X - x0;
                    float y2 = zoom * (listDashCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - y0;
                    float x3 = zoom * (listDashCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X - x0;
                    float y3 = zoom * (listDashCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - y0;
                    graphics.TranslateTransform(x0, y0);
                    graphics.DrawBezier(penD, 0, 0, x1, y1, x2, y2, x3, y3);
                    graphics.TranslateTransform(-x0, -y0);
                }
                for (int i = 0; i < listDashArc.Count; i++)
                {
                    // Arc thresholds here differ from Draw: sweeps below 0.1 degree and
                    // non-positive sizes are skipped, with no one-pixel or length check.
                    if (listDashArc[i][2].Y < 0.1f) continue;
                    float drawArcx = zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                    float drawArcy = zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float drawArcRx = zoom * listDashArc[i][1].X;
                    float drawArcRy = zoom * listDashArc[i][1].Y;
                    if (drawArcRx <= 0 || drawArcRy <= 0) continue;
                    // Arcs translate to the mapped rectangle corner and draw the rectangle at (0,
                    // 0).
                    graphics.TranslateTransform(drawArcx, drawArcy);
                    graphics.DrawArc(penD, 0, 0, drawArcRx, drawArcRy, listDashArc[i][2].X, listDashArc[i][2].Y);
                    graphics.TranslateTransform(-drawArcx, -drawArcy);
                }
                for (int i = 0; i < listDashEllipse.Count; i++)
                {
                    // The first group's start point becomes the translation for every group of
                    // this ellipse, so all of its Beziers share one origin.
                    float tempPreX = 0;
                    float tempPreY = 0;
                    for (int j = 3; j < listDashEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                    {
                        float x0 = zoom * (listDashEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X;
                        float y0 = zoom * (listDashEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        if (j == 3)
                        {
                            tempPreX = x0;
                            tempPreY = y0;
                        }
                        float x1 = zoom * (listDashEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X - tempPreX;
                        float y1 = zoom * (listDashEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - tempPreY;
                        float x2 = zoom * (listDashEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X - tempPreX;
                        float y2 = zoom * (listDashEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - tempPreY;
                        float x3 = zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X - tempPreX;
                        float y3 = zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - tempPreY;
                        graphics.TranslateTransform(tempPreX, tempPreY);
                        // x0 - tempPreX is 0 only for the first group. Later groups start at their
                        // own offset from the shared origin.
                        graphics.DrawBezier(penD, x0 - tempPreX, y0 - tempPreY, x1, y1, x2, y2, x3, y3);
                        graphics.TranslateTransform(-tempPreX, -tempPreY);
                    }
                }
            }
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                if (listSolidLines[i].Length == 0) continue;

                PointF[] p = new PointF[listSolidLines[i].Length];
                PointF ptf = PointF.Empty;
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X - ptf.X;
                    p[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - ptf.Y;
                    if (j == 0)
                    {
                        ptf = p[0];
                        p[0] = PointF.Empty;
                    }
                }
                graphics.TranslateTransform(ptf.X, ptf.Y);
                graphics.DrawLines(penS, p);
                graphics.TranslateTransform(-ptf.X, -ptf.Y);
            }
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                float x0 = zoom * (listSolidCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                float y0 = zoom * (listSolidCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                float x1 = zoom * (listSolidCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X - x0;
                float y1 = zoom * (listSolidCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - y0;
                float x2 = zoom * (listSolidCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X - x0;
                float y2 = zoom * (listSolidCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - y0;
                float x3 = zoom * (listSolidCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X - x0;
                float y3 = zoom * (listSolidCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - y0;
                graphics.TranslateTransform(x0, y0);
                graphics.DrawBezier(penS, 0, 0, x1, y1, x2, y2, x3, y3);
                graphics.TranslateTransform(-x0, -y0);
            }
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                if (listSolidArc[i][2].Y < 0.1f) continue;
                float drawArcx = zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                float drawArcy = zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                float drawArcRx = zoom * listSolidArc[i][1].X;
                float drawArcRy = zoom * listSolidArc[i][1].Y;
                if (drawArcRx <= 0 || drawArcRy <= 0) continue;
                graphics.TranslateTransform(drawArcx, drawArcy);
                graphics.DrawArc(penS, 0, 0, drawArcRx, drawArcRy, listSolidArc[i][2].X, listSolidArc[i][2].Y);
                graphics.TranslateTransform(-drawArcx, -drawArcy);
            }
            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                float tempPreX = 0;
                float tempPreY = 0;
                for (int j = 3; j < listSolidEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                {
                    float x0 = zoom * (listSolidEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y0 = zoom * (listSolidEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    if (j == 3)
                    {
                        tempPreX = x0;
                        tempPreY = y0;
                    }
                    float x1 = zoom * (listSolidEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X - tempPreX;
                    float y1 = zoom * (listSolidEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - tempPreY;
                    float x2 = zoom * (listSolidEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X - tempPreX;
                    float y2 = zoom * (listSolidEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - tempPreY;
                    float x3 = zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X - tempPreX;
                    float y3 = zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - tempPreY;
                    graphics.TranslateTransform(tempPreX, tempPreY);
                    graphics.DrawBezier(penS, x0 - tempPreX, y0 - tempPreY, x1, y1, x2, y2, x3, y3);
                    graphics.TranslateTransform(-tempPreX, -tempPreY);
                }
            }
        }

        /// <summary>
        /// Previews a drag in progress. It uses the same mapping as Draw, plus the raw screen
        /// offset endPos - startPos added after scaling, so the shapes follow the pointer pixel for
        /// pixel at any zoom. Stored data is not changed; the Move overload taking startPos and
        /// endPos applies the same drag to the data, divided by zoom. Drawing uses the instance
        /// pens, whose dash pen is dashed.
        /// </summary>
        public void DrawMove(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, PointF startPos, PointF endPos, bool drawDash)
        {
            if (drawDash)
            {
                for (int n = 0; n < listExLine.Count; n++)
                {
                    PointF[] l = listExLine[n].Lines;
                    switch (listExLine[n].Kind)
                    {
                        case "line":
                            if (l.Length == 0) continue;
                            // The drag offset is added outside the zoom term. At zoom 2, a drag of
                            // 10 pixels moves the drawing 10 pixels, not 20.
                            Func<PointF, PointF> exTransform = p =>
                                    new PointF(zoom * (p.X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X),
                                               zoom * (p.Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y));

                            // penA serves both A and AA lines. B, C and other tags use penB, penC
                            // and penSolid as plain polylines.
                            switch (listExLine[n].LinePlaneType)
                            {
                                case "A":
                                    Resolution.DrawExLineType.DrawATypeLine(graphics, penA, l, exTransform);
                                    break;
                                case "AA":
                                    Resolution.DrawExLineType.DrawAaTypeLine(graphics, penA, l, exTransform);
                                    break;
                                case "B":
                                    {
                                        PointF[] p = new PointF[l.Length];
                                        for (int i = 0; i < p.Length; i++)
                                        {
                                            p[i].X = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                            p[i].Y = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                        }
                                        graphics.DrawLines(penB, p);
                                    }
                                    break;
                                case "C":
                                    {
                                        PointF[] p = new PointF[l.Length];
                                        for (int i = 0; i < p.Length; i++)
                                        {
                                            p[i].X = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                            p[i].Y = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                        }
                                        graphics.DrawLines(penC, p);
                                    }
                                    break;
                                default:
                                    {
                                        PointF[] p = new PointF[l.Length];
                                        for (int i = 0; i < p.Length; i++)
                                        {
                                            p[i].X = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                            p[i].Y = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                        }
                                        graphics.DrawLines(penSolid, p);
                                    }
                                    break;
                            }
                            break;
                        case "curve":
                            float curvex0 = zoom * (l[0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                            float curvey0 = zoom * (l[0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                            float curvex1 = zoom * (l[1].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                            float curvey1 = zoom * (l[1].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                            float curvex2 = zoom * (l[2].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                            float curvey2 = zoom * (l[2].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                            float curvex3 = zoom * (l[3].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                            float curvey3 = zoom * (l[3].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                            switch (listExLine[n].LinePlaneType)
                            {
                                case "A":
                                    graphics.DrawBezier(penA, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                                case "B":
                                    graphics.DrawBezier(penB, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                                case "C":
                                    graphics.DrawBezier(penC, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                                default:
                                    graphics.DrawBezier(penSolid, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                            }
                            break;
                        case "acdbellipse":
                            for (int i = 3; i < l.Length; i = i + 4)//這行控制每次繪畫要跳幾格
                            {
                                float ellipsex0 = zoom * (l[i - 3].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                float ellipsey0 = zoom * (l[i - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                float ellipsex1 = zoom * (l[i - 2].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                float ellipsey1 = zoom * (l[i - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                float ellipsex2 = zoom * (l[i - 1].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                float ellipsey2 = zoom * (l[i - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                float ellipsex3 = zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                float ellipsey3 = zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                switch (listExLine[n].LinePlaneType)
                                {
                                    case "A":
                                        graphics.DrawBezier(penA, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                    case "B":
                                        graphics.DrawBezier(penB, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                    case "C":
                                        graphics.DrawBezier(penC, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                    default:
                                        graphics.DrawBezier(penSolid, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                }
                            }
                            break;
                        case "arc":
                            try
                            {
                                // Arc size is scaled by zoom only. The drag offset moves the
                                // corner, not the size.
                                float drawArcx = zoom * (l[0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                                float drawArcy = zoom * (l[0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                                float drawArcRx = zoom * l[1].X;
                                float drawArcRy = zoom * l[1].Y;
                                if (drawArcRx < 1 || drawArcRy < 1) continue;
                                float checkArc = drawArcRx * 3.14f * (float)l[2].Y / 360;
                                if (checkArc < 1) continue;
                                switch (listExLine[n].LinePlaneType)
                                {
                                    case "A":
                                        graphics.DrawArc(penA, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                    case "B":
                                        graphics.DrawArc(penB, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                    case "C":
                                        graphics.DrawArc(penC, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                    default:
                                        graphics.DrawArc(penSolid, drawArcx, drawArcy, drawArcRx,
                                        drawArcRy, l[2].X, l[2].Y); break;
                                }
                            }
                            catch (Exception error)
                            {
                                throw new Exception("DrawArc error:" + error.Message);
                            }
                            break;
                        default:
                            break;
                    }
                }
                // As in Draw, empty line arrays are skipped here.
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    if (listDashLines[i].Length == 0) continue;
                    PointF[] p = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < p.Length; j++)
                    {
                        p[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        p[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    }
                    graphics.DrawLines(penDash, p);
                }
                for (int i = 0; i < listDashCurve.Count; i++)
                {
                    float x0 = zoom * (listDashCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y0 = zoom * (listDashCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float x1 = zoom * (listDashCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y1 = zoom * (listDashCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float x2 = zoom * (listDashCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y2 = zoom * (listDashCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float x3 = zoom * (listDashCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y3 = zoom * (listDashCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    graphics.DrawBezier(penDash, x0, y0, x1, y1, x2, y2, x3, y3);
                }
                // Unlike Draw, the dash and solid arcs here are not inside the rethrowing try
                // block, so drawing errors propagate unchanged.
                for (int i = 0; i < listDashArc.Count; i++)
                {
                    float drawArcx = zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float drawArcy = zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float drawArcRx = zoom * listDashArc[i][1].X;
                    float drawArcRy = zoom * listDashArc[i][1].Y;
                    if (drawArcRx < 1 || drawArcRy < 1) continue;
                    float checkArc = drawArcRx * 3.14f * (float)listDashArc[i][2].Y / 360;
                    if (checkArc < 1) continue;
                    graphics.DrawArc(penDash, drawArcx, drawArcy, drawArcRx, drawArcRy, listDashArc[i][2].X, listDashArc[i][2].Y);
                }
                for (int i = 0; i < listDashEllipse.Count; i++)
                {
                    for (int j = 3; j < listDashEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                    {
                        float x0 = zoom * (listDashEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        float y0 = zoom * (listDashEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                        float x1 = zoom * (listDashEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        float y1 = zoom * (listDashEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                        float x2 = zoom * (listDashEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        float y2 = zoom * (listDashEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                        float x3 = zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        float y3 = zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                        graphics.DrawBezier(penDash, x0, y0, x1, y1, x2, y2, x3, y3);
                    }
                }
            }
            // Solid shapes are always drawn, with the drag offset applied the same way as for dash
            // shapes.
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                if (listSolidLines[i].Length == 0) continue;
                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    p[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                }
                graphics.DrawLines(penSolid, p);
            }
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                float x0 = zoom * (listSolidCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                float y0 = zoom * (listSolidCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                float x1 = zoom * (listSolidCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                float y1 = zoom * (listSolidCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                float x2 = zoom * (listSolidCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                float y2 = zoom * (listSolidCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                float x3 = zoom * (listSolidCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                float y3 = zoom * (listSolidCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                graphics.DrawBezier(penSolid, x0, y0, x1, y1, x2, y2, x3, y3);
            }
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                float drawArcx = zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                float drawArcy = zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                float drawArcRx = zoom * listSolidArc[i][1].X;
                float drawArcRy = zoom * listSolidArc[i][1].Y;
                if (drawArcRx < 1 || drawArcRy < 1) continue;
                float checkArc = drawArcRx * 3.14f * (float)listSolidArc[i][2].Y / 360;
                if (checkArc < 1) continue;
                graphics.DrawArc(penSolid, drawArcx, drawArcy, drawArcRx, drawArcRy, listSolidArc[i][2].X, listSolidArc[i][2].Y);
            }
            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                for (int j = 3; j < listSolidEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                {
                    float x0 = zoom * (listSolidEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y0 = zoom * (listSolidEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float x1 = zoom * (listSolidEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y1 = zoom * (listSolidEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float x2 = zoom * (listSolidEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y2 = zoom * (listSolidEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float x3 = zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float y3 = zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    graphics.DrawBezier(penSolid, x0, y0, x1, y1, x2, y2, x3, y3);
                }
            }
        }

        //直接畫到RE中
        public void DrawRe(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, float reZoom, PointF reCP)
        {
            // Two-stage mapping: first the normal screen mapping, then a second scale by reZoom
            // about reCP. With a first-stage x of 140, reCP.X of 100 and reZoom of 0.5, the result
            // is 0.5 * (140 - 100) + 100 = 120. Everything, dash entries included, is drawn; there
            // is no drawDash switch.
            Func<PointF, PointF> reTransform = p =>
                    new PointF(reZoom * (zoom * (p.X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X,
                               reZoom * (zoom * (p.Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y);

            for (int n = 0; n < listExLine.Count; n++)//畫線
            {
                PointF[] l = listExLine[n].Lines;
                switch (listExLine[n].Kind)
                {
                    case "line":
                        if (l.Length == 0) continue;
                        switch (listExLine[n].LinePlaneType)
                        {
                            case "A":
                                Resolution.DrawExLineType.DrawATypeLine(graphics, penA, l, reTransform);
                                break;
                            case "AA":
                                Resolution.DrawExLineType.DrawAaTypeLine(graphics, penA, l, reTransform);
                                break;
                            case "B":
                                {
                                    PointF[] p = new PointF[l.Length];
                                    for (int i = 0; i < p.Length; i++)
                                    {
                                        // The inner term is Draw's screen mapping, and the outer
                                        // term scales that result again about reCP.
                                        p[i].X = reZoom * (zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                                        p[i].Y = reZoom * (zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                                    }
                                    graphics.DrawLines(penB, p);
                                }
                                break;
                            case "C":
                                {
                                    PointF[] p = new PointF[l.Length];
                                    for (int i = 0; i < p.Length; i++)
                                    {
                                        p[i].X = reZoom * (zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                                        p[i].Y = reZoom * (zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                                    }
                                    graphics.DrawLines(penC, p);
                                }
                                break;
                            default:
                                {
                                    PointF[] p = new PointF[l.Length];
                                    for (int i = 0; i < p.Length; i++)
                                    {
                                        p[i].X = reZoom * (zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                                        p[i].Y = reZoom * (zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                                    }
                                    graphics.DrawLines(penSolid, p);
                                }
                                break;
                        }
                        break;
                    case "curve":   // 畫曲線
                        float curvex0 = reZoom * (zoom * (l[0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        float curvey0 = reZoom * (zoom * (l[0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                        float curvex1 = reZoom * (zoom * (l[1].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        float curvey1 = reZoom * (zoom * (l[1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                        float curvex2 = reZoom * (zoom * (l[2].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        float curvey2 = reZoom * (zoom * (l[2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                        float curvex3 = reZoom * (zoom * (l[3].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        float curvey3 = reZoom * (zoom * (l[3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                        switch (listExLine[n].LinePlaneType)
                        {
                            case "A":
                                graphics.DrawBezier(penA, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                            case "B":
                                graphics.DrawBezier(penB, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                            case "C":
                                graphics.DrawBezier(penC, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                            default:
                                graphics.DrawBezier(penSolid, curvex0, curvey0, curvex1, curvey1, curvex2, curvey2, curvex3, curvey3); break;
                        }
                        break;
                    case "acdbellipse":
                        for (int i = 3; i < l.Length; i = i + 4)//這行控制每次繪畫要跳幾格  // 畫橢圓形
                        {
                            float ellipsex0 = reZoom * (zoom * (l[i - 3].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                            float ellipsey0 = reZoom * (zoom * (l[i - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                            float ellipsex1 = reZoom * (zoom * (l[i - 2].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                            float ellipsey1 = reZoom * (zoom * (l[i - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                            float ellipsex2 = reZoom * (zoom * (l[i - 1].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                            float ellipsey2 = reZoom * (zoom * (l[i - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                            float ellipsex3 = reZoom * (zoom * (l[i].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                            float ellipsey3 = reZoom * (zoom * (l[i].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                            switch (listExLine[n].LinePlaneType)
                            {
                                case "A":
                                    graphics.DrawBezier(penA, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                case "B":
                                    graphics.DrawBezier(penB, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                case "C":
                                    graphics.DrawBezier(penC, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                                default:
                                    graphics.DrawBezier(penSolid, ellipsex0, ellipsey0, ellipsex1, ellipsey1, ellipsex2, ellipsey2, ellipsex3, ellipsey3); break;
                            }
                        }
                        break;
                    case "arc":
                        try         // 畫圓弧形
                        {
                            float drawArcx = reZoom * (zoom * (l[0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                            float drawArcy = reZoom * (zoom * (l[0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                            // The size of an ExLine arc is scaled by both zoom and reZoom, like
                            // its position.
                            float drawArcRx = reZoom * zoom * l[1].X;
                            float drawArcRy = reZoom * zoom * l[1].Y;
                            if (drawArcRx < 1 || drawArcRy < 1) continue;
                            float checkArc = drawArcRx * 3.14f * (float)l[2].Y / 360;
                            if (checkArc < 1) continue;
                            switch (listExLine[n].LinePlaneType)
                            {
                                case "A":
                                    graphics.DrawArc(penA, drawArcx, drawArcy, drawArcRx,
                                    drawArcRy, l[2].X, l[2].Y); break;
                                case "B":
                                    graphics.DrawArc(penB, drawArcx, drawArcy, drawArcRx,
                                    drawArcRy, l[2].X, l[2].Y); break;
                                case "C":
                                    graphics.DrawArc(penC, drawArcx, drawArcy, drawArcRx,
                                    drawArcRy, l[2].X, l[2].Y); break;
                                default:
                                    graphics.DrawArc(penSolid, drawArcx, drawArcy, drawArcRx,
                                    drawArcRy, l[2].X, l[2].Y); break;
                            }
                        }
                        catch (Exception error)
                        {
                            throw new Exception("DrawArc error:" + error.Message);
                        }
                        break;
                    default:
                        break;
                }
            }
            // Dash lists are always drawn here, with the instance pen that the text constructors
            // made dashed.
            for (int i = 0; i < listDashLines.Count; i++)
            {
                if (listDashLines[i].Length == 0) continue;

                PointF[] p = new PointF[listDashLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = reZoom * (zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    p[j].Y = reZoom * (zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                }
                graphics.DrawLines(penDash, p);
            }

            for (int i = 0; i < listDashCurve.Count; i++)
            {
                float x0 = reZoom * (zoom * (listDashCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y0 = reZoom * (zoom * (listDashCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float x1 = reZoom * (zoom * (listDashCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y1 = reZoom * (zoom * (listDashCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float x2 = reZoom * (zoom * (listDashCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y2 = reZoom * (zoom * (listDashCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float x3 = reZoom * (zoom * (listDashCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y3 = reZoom * (zoom * (listDashCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                graphics.DrawBezier(penDash, x0, y0, x1, y1, x2, y2, x3, y3);
            }
            for (int i = 0; i < listDashArc.Count; i++)
            {
                // Dash and solid arcs scale their size by both zooms and are skipped only when a
                // size is zero or negative. The one-pixel and length checks used for tagged arcs
                // are not applied.
                float drawArcx = reZoom * (zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float drawArcy = reZoom * (zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float drawArcRx = reZoom * zoom * listDashArc[i][1].X;
                float drawArcRy = reZoom * zoom * listDashArc[i][1].Y;
                if (drawArcRx <= 0 || drawArcRy <= 0) continue;
                graphics.DrawArc(penDash, drawArcx, drawArcy, drawArcRx, drawArcRy, listDashArc[i][2].X, listDashArc[i][2].Y);
            }
            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                for (int j = 3; j < listDashEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                {
                    float x0 = reZoom * (zoom * (listDashEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y0 = reZoom * (zoom * (listDashEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    float x1 = reZoom * (zoom * (listDashEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y1 = reZoom * (zoom * (listDashEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    float x2 = reZoom * (zoom * (listDashEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y2 = reZoom * (zoom * (listDashEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    float x3 = reZoom * (zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y3 = reZoom * (zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    graphics.DrawBezier(penDash, x0, y0, x1, y1, x2, y2, x3, y3);
                }
            }
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                if (listSolidLines[i].Length == 0) continue;

                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = reZoom * (zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    p[j].Y = reZoom * (zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                }
                graphics.DrawLines(penSolid, p);
            }
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                float x0 = reZoom * (zoom * (listSolidCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y0 = reZoom * (zoom * (listSolidCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float x1 = reZoom * (zoom * (listSolidCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y1 = reZoom * (zoom * (listSolidCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float x2 = reZoom * (zoom * (listSolidCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y2 = reZoom * (zoom * (listSolidCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float x3 = reZoom * (zoom * (listSolidCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float y3 = reZoom * (zoom * (listSolidCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                graphics.DrawBezier(penSolid, x0, y0, x1, y1, x2, y2, x3, y3);
            }
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                float drawArcx = reZoom * (zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float drawArcy = reZoom * (zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float drawArcRx = reZoom * zoom * listSolidArc[i][1].X;
                float drawArcRy = reZoom * zoom * listSolidArc[i][1].Y;
                if (drawArcRx <= 0 || drawArcRy <= 0) continue;
                graphics.DrawArc(penSolid, drawArcx, drawArcy, drawArcRx, drawArcRy, listSolidArc[i][2].X, listSolidArc[i][2].Y);
            }
            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                for (int j = 3; j < listSolidEllipse[i].Length; j = j + 4)//這行控制每次繪畫要跳幾格
                {
                    float x0 = reZoom * (zoom * (listSolidEllipse[i][j - 3].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y0 = reZoom * (zoom * (listSolidEllipse[i][j - 3].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    float x1 = reZoom * (zoom * (listSolidEllipse[i][j - 2].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y1 = reZoom * (zoom * (listSolidEllipse[i][j - 2].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    float x2 = reZoom * (zoom * (listSolidEllipse[i][j - 1].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y2 = reZoom * (zoom * (listSolidEllipse[i][j - 1].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    float x3 = reZoom * (zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                    float y3 = reZoom * (zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    graphics.DrawBezier(penSolid, x0, y0, x1, y1, x2, y2, x3, y3);
                }
            }
        }

        //直接將圖線縮放效果畫到RE中
        public void BuildRe(float reZoom, PointF reCP, bool blueprint = false)
        {
            // Bakes a scale about reCP into the stored model points, with no view zoom or mouse
            // offset involved. For example, reZoom 2 with reCP (0, 0) sends (3, 4) to (6, 8).
            // minPoint and maxPoint are not changed.
            Func<PointF, PointF> reTransform = pt =>
                    new PointF(reZoom * (pt.X - reCP.X) + reCP.X,
                               reZoom * (pt.Y - reCP.Y) + reCP.Y);

            // In blueprint mode, ExLines are rebuilt rather than scaled. Line entries tagged A or
            // AA are replaced, segment by segment, by curve pieces from ExLineType, and those
            // pieces are scaled with reTransform.
            if (blueprint)
            {
                // Walking from the end means RemoveAt(n) does not disturb the indices still to
                // visit. Curve entries appended at the end are never revisited, because n only
                // decreases.
                for (int n = listExLine.Count - 1; n > -1; n--)//畫線  調整電纜屈張比  Tearing Cable Ratio
                {
                    ExLine exline = listExLine[n];
                    // Each entry is removed before it is inspected. Empty entries, and entries
                    // that are not A or AA lines, are therefore gone from the list after blueprint
                    // mode.
                    listExLine.RemoveAt(n);
                    PointF[] l = exline.Lines;
                    if (l.Length == 0) continue;
                    // Each consecutive pair of points is one segment, so a line of n points makes
                    // n - 1 calls to ArcTearingCable.
                    if (exline.Kind == "line" && exline.LinePlaneType == "A")
                    {
                        for (int i = 1; i < l.Length; i++)
                        {
                            List<PointF> newLine = Resolution.ExLineType.ArcTearingCable(l[i - 1], l[i]);
                            // The returned points are taken in groups of four. Each group becomes
                            // one curve ExLine whose four points are Bezier control points, which
                            // matches how the draw methods read the curve kind.
                            for (int j = 3; j < newLine.Count; j = j + 4)
                                listExLine.Add(new ExLine()
                                {
                                    Kind = "curve",
                                    LinePlaneType = "A",
                                    Lines = new PointF[] { reTransform(newLine[j - 3]), reTransform(newLine[j - 2]), reTransform(newLine[j - 1]), reTransform(newLine[j]) }
                                });
                        }
                    }
                    else if (exline.Kind == "line" && exline.LinePlaneType == "AA")
                    {
                        for (int i = 1; i < l.Length; i++)
                        {
                            // AA lines go through AaTearingCable instead and keep the tag AA. The
                            // curve case in the draw methods has no AA branch, so these curves use
                            // the default solid-colour pen.
                            List<PointF> newLine = Resolution.ExLineType.AaTearingCable(l[i - 1], l[i]);
                            for (int j = 3; j < newLine.Count; j = j + 4)
                                listExLine.Add(new ExLine()
                                {
                                    Kind = "curve",
                                    LinePlaneType = "AA",
                                    Lines = new PointF[] { reTransform(newLine[j - 3]), reTransform(newLine[j - 2]), reTransform(newLine[j - 1]), reTransform(newLine[j]) }
                                });
                        }
                    }
                }
            }
            else
            {
                // Without blueprint mode, every point of every ExLine is mapped about reCP and the
                // entry is written back.
                for (int n = 0; n < listExLine.Count; n++)
                {
                    ExLine exline = listExLine[n];
                    PointF[] l = exline.Lines;
                    if (l.Length == 0) continue;
                    PointF[] p = new PointF[l.Length];
                    for (int j = 0; j < p.Length; j++)
                    {
                        p[j].X = reZoom * (l[j].X - reCP.X) + reCP.X;
                        p[j].Y = reZoom * (l[j].Y - reCP.Y) + reCP.Y;
                    }
                    exline.Lines = p;
                    listExLine[n] = exline;
                }
            }

            // Empty line arrays are left as they are; all others are replaced by scaled copies.
            for (int i = 0; i < listDashLines.Count; i++)
            {
                if (listDashLines[i].Length == 0) continue;
                PointF[] p = new PointF[listDashLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = reZoom * (listDashLines[i][j].X - reCP.X) + reCP.X;
                    p[j].Y = reZoom * (listDashLines[i][j].Y - reCP.Y) + reCP.Y;
                }
                listDashLines[i] = p;
            }
            // Curves transform exactly indices 0 to 3. The dash branch copies the array first,
            // while the solid branch allocates a new array of the same length.
            for (int i = 0; i < listDashCurve.Count; i++)
            {
                PointF[] p = listDashCurve[i].ToArray();
                p[0].X = reZoom * (listDashCurve[i][0].X - reCP.X) + reCP.X;
                p[0].Y = reZoom * (listDashCurve[i][0].Y - reCP.Y) + reCP.Y;
                p[1].X = reZoom * (listDashCurve[i][1].X - reCP.X) + reCP.X;
                p[1].Y = reZoom * (listDashCurve[i][1].Y - reCP.Y) + reCP.Y;
                p[2].X = reZoom * (listDashCurve[i][2].X - reCP.X) + reCP.X;
                p[2].Y = reZoom * (listDashCurve[i][2].Y - reCP.Y) + reCP.Y;
                p[3].X = reZoom * (listDashCurve[i][3].X - reCP.X) + reCP.X;
                p[3].Y = reZoom * (listDashCurve[i][3].Y - reCP.Y) + reCP.Y;
                listDashCurve[i] = p;
            }
            // Arcs scale their corner about reCP and their size by reZoom alone; start angle and
            // sweep keep their values. ToArray makes a copy, so arc arrays handed out earlier stay
            // unchanged.
            for (int i = 0; i < listDashArc.Count; i++)
            {
                PointF[] p = listDashArc[i].ToArray();
                p[0].X = reZoom * (listDashArc[i][0].X - reCP.X) + reCP.X;
                p[0].Y = reZoom * (listDashArc[i][0].Y - reCP.Y) + reCP.Y;
                p[1].X = reZoom * listDashArc[i][1].X;
                p[1].Y = reZoom * listDashArc[i][1].Y;
                listDashArc[i] = p;
            }
            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                if (listDashEllipse[i].Length == 0) continue;
                PointF[] p = new PointF[listDashEllipse[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = reZoom * (listDashEllipse[i][j].X - reCP.X) + reCP.X;
                    p[j].Y = reZoom * (listDashEllipse[i][j].Y - reCP.Y) + reCP.Y;
                }
                listDashEllipse[i] = p;
            }
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                if (listSolidLines[i].Length == 0) continue;
                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = reZoom * (listSolidLines[i][j].X - reCP.X) + reCP.X;
                    p[j].Y = reZoom * (listSolidLines[i][j].Y - reCP.Y) + reCP.Y;
                }
                listSolidLines[i] = p;
            }
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                PointF[] p = new PointF[listSolidCurve[i].Length];
                p[0].X = reZoom * (listSolidCurve[i][0].X - reCP.X) + reCP.X;
                p[0].Y = reZoom * (listSolidCurve[i][0].Y - reCP.Y) + reCP.Y;
                p[1].X = reZoom * (listSolidCurve[i][1].X - reCP.X) + reCP.X;
                p[1].Y = reZoom * (listSolidCurve[i][1].Y - reCP.Y) + reCP.Y;
                p[2].X = reZoom * (listSolidCurve[i][2].X - reCP.X) + reCP.X;
                p[2].Y = reZoom * (listSolidCurve[i][2].Y - reCP.Y) + reCP.Y;
                p[3].X = reZoom * (listSolidCurve[i][3].X - reCP.X) + reCP.X;
                p[3].Y = reZoom * (listSolidCurve[i][3].Y - reCP.Y) + reCP.Y;
                listSolidCurve[i] = p;
            }
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                PointF[] p = listSolidArc[i].ToArray();
                p[0].X = reZoom * (listSolidArc[i][0].X - reCP.X) + reCP.X;
                p[0].Y = reZoom * (listSolidArc[i][0].Y - reCP.Y) + reCP.Y;
                p[1].X = reZoom * listSolidArc[i][1].X;
                p[1].Y = reZoom * listSolidArc[i][1].Y;
                listSolidArc[i] = p;
            }
            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                if (listSolidEllipse[i].Length == 0) continue;
                PointF[] p = new PointF[listSolidEllipse[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = reZoom * (listSolidEllipse[i][j].X - reCP.X) + reCP.X;
                    p[j].Y = reZoom * (listSolidEllipse[i][j].Y - reCP.Y) + reCP.Y;
                }
                listSolidEllipse[i] = p;
            }
        }

        /// <summary>
        /// Parser for the forCatch constructor. Arc entries are rewritten by cc.Arc2AcdbEllipse,
        /// and every entry is normalized by GetFormExpress. Lines, curves, ellipses and circles are
        /// all flattened into polylines in the two line lists. Solid results also become PointsExp
        /// records holding the normalized text; dash results do not.
        /// </summary>
        private void FillLinesForCatch(string exp)
        {
            exp = exp.Replace("\n", "").Replace("\r", "");
            string[] splitExp = exp.Split('|');
            string[] dashSolidList = new string[0];
            if (splitExp.Length >= 1) dashSolidList = splitExp[0].Split(';');
            string[] singleExpList = new string[0];
            if (splitExp.Length >= 2) singleExpList = splitExp[1].Split(';');
            PointF[] p = new PointF[0];
            for (int i = 0; i < dashSolidList.Length; i++)
            {
                p = new PointF[0];
                string singleExp = dashSolidList[i];
                // Arc rewriting happens before GetFormExpress, whose patterns cover only line,
                // polyline, curve, acdbellipse and acdbcircle. An entry that normalizes to an
                // empty string matches none of the branches below and is dropped.
                if (singleExp.StartsWith("Arc:") || singleExp.StartsWith("arc:")) singleExp = cc.Arc2AcdbEllipse(singleExp);
                singleExp = GetFormExpress(singleExp);
                // GetFormExpress returns lowercase text, so from here on only the lowercase
                // prefixes can match.
                if (singleExp.StartsWith("Line:") || singleExp.StartsWith("PolyLine:") || singleExp.StartsWith("line:") || singleExp.StartsWith("polyline:"))
                {
                    p = BuildLinePoints(singleExp);
                    if (singleExpList.Length > i && (singleExpList[i] == "dash" || singleExpList[i] == "Dash")) listDashLines.Add(p);
                    else
                    {
                        listSolidLines.Add(p);
                        listPointsExp.Add(new PointsExp(p, singleExp, true));
                    }
                }
                else if (singleExp.StartsWith("Curve:") || singleExp.StartsWith("curve:"))
                {
                    p = BuildCurvePoints(singleExp);
                    if (singleExpList.Length > i && (singleExpList[i] == "dash" || singleExpList[i] == "Dash")) listDashLines.Add(p);
                    else
                    {
                        // Curves are flattened by BuildCurvePoints. When dashed, they go into
                        // listDashLines like every other shape in this parser.
                        listSolidLines.Add(p);
                        listPointsExp.Add(new PointsExp(p, singleExp, true));
                    }
                }
                else if (singleExp.StartsWith("AcDbEllipse:") || singleExp.StartsWith("AcDbCircle:") || singleExp.StartsWith("acdbellipse:") || singleExp.StartsWith("acdbcircle:"))
                {
                    p = BuildEllipsePoints(singleExp);
                    if (singleExpList.Length > i && (singleExpList[i] == "dash" || singleExpList[i] == "Dash")) listDashLines.Add(p);
                    else
                    {
                        listSolidLines.Add(p);
                        listPointsExp.Add(new PointsExp(p, singleExp, true));
                    }
                }
            }
        }

        /// <summary>
        /// Parser for the dictionary constructor. Each value is normalized and flattened as in
        /// FillLinesForCatch, always into the solid list, and its key is kept in the PointsExp
        /// record. Entries are handled in the order the dictionary enumerates them. Values with
        /// unknown prefixes, or that fail normalization, add nothing.
        /// </summary>
        private void FillLinesIndex(Dictionary<int, string> lineList)
        {
            PointF[] p = new PointF[0];
            foreach (KeyValuePair<int, string> kp in lineList)
            {
                p = new PointF[0];
                string singleExp = kp.Value;
                // Only the lowercase 'arc:' prefix is rewritten here. Any other arc spelling
                // reaches GetFormExpress, which has no arc pattern, and is dropped.
                if (singleExp.StartsWith("arc:")) singleExp = cc.Arc2AcdbEllipse(singleExp);
                singleExp = GetFormExpress(singleExp);
                if (singleExp.StartsWith("Line:") || singleExp.StartsWith("PolyLine:") || singleExp.StartsWith("line:") || singleExp.StartsWith("polyline:"))
                {
                    p = BuildLinePoints(singleExp);
                    listSolidLines.Add(p);
                    listPointsExp.Add(new PointsExp(kp.Key, p, singleExp, false));
                }
                else if (singleExp.StartsWith("Curve:") || singleExp.StartsWith("curve:"))
                {
                    p = BuildCurvePoints(singleExp);
                    listSolidLines.Add(p);
                    listPointsExp.Add(new PointsExp(kp.Key, p, singleExp, false));
                }
                else if (singleExp.StartsWith("AcDbEllipse:") || singleExp.StartsWith("AcDbCircle:") || singleExp.StartsWith("acdbellipse:") || singleExp.StartsWith("acdbcircle:"))
                {
                    p = BuildEllipsePoints(singleExp);
                    listSolidLines.Add(p);
                    listPointsExp.Add(new PointsExp(kp.Key, p, singleExp, false));
                }
            }
        }

        /// <summary>
        /// Parser for the oldTest constructor. The whole text is lowercased, arc entries are
        /// rewritten and normalized, and every shape is flattened into listDashLines or
        /// listSolidLines according to its tag. Untagged entries and any tag other than 'dash' are
        /// solid. No ExLines or PointsExp records are produced.
        /// </summary>
        private void FillLinesB(string exp)
        {
            exp = exp.ToLower().Replace("\n", "").Replace("\r", "");
            string[] splitExp = exp.Split('|');
            string[] dashSolidList = new string[0];
            if (splitExp.Length >= 1) dashSolidList = splitExp[0].Split(';');
            string[] singleExpList = new string[0];
            if (splitExp.Length >= 2) singleExpList = splitExp[1].Split(';');
            for (int i = 0; i < dashSolidList.Length; i++)
            {
                string singleExp = dashSolidList[i];
                if (singleExp.StartsWith("arc:")) singleExp = cc.Arc2AcdbEllipse(singleExp);
                singleExp = GetFormExpress(singleExp);
                if (singleExp.StartsWith("line:") || singleExp.StartsWith("polyline:"))
                {
                    // Only flattened results are stored: curves come from BuildCurvePoints and
                    // circles or ellipses from BuildEllipsePoints, and all are drawn later with
                    // DrawLines.
                    if (singleExpList.Length > i && singleExpList[i] == "dash") listDashLines.Add(BuildLinePoints(singleExp));
                    else listSolidLines.Add(BuildLinePoints(singleExp));
                }
                else if (singleExp.StartsWith("curve:"))
                {
                    if (singleExpList.Length > i && singleExpList[i] == "dash") listDashLines.Add(BuildCurvePoints(singleExp));
                    else listSolidLines.Add(BuildCurvePoints(singleExp));
                }
                else if (singleExp.StartsWith("acdbellipse:") || singleExp.StartsWith("acdbcircle:"))
                {
                    if (singleExpList.Length > i && singleExpList[i] == "dash") listDashLines.Add(BuildEllipsePoints(singleExp));
                    else listSolidLines.Add(BuildEllipsePoints(singleExp));
                }
            }
        }

        /// <summary>
        /// Draws the flattened line lists that the B, catch and index parsers fill, using the
        /// instance pens and the same screen mapping as Draw. Curves and arcs are already
        /// polylines, so DrawLines is the only call needed.
        /// </summary>
        public void DrawB(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, bool drawDash)
        {
            if (drawDash)
            {
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    PointF[] p = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < p.Length; j++)
                    {
                        p[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                        p[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    }
                    graphics.DrawLines(penDash, p);
                }
            }
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                    p[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                }
                graphics.DrawLines(penSolid, p);
            }
        }

        /// <summary>
        /// Drag preview for the same flattened data. The raw screen offset endPos - startPos is
        /// added after scaling, as in DrawMove.
        /// </summary>
        public void DrawMoveB(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, PointF startPos, PointF endPos, bool drawDash)
        {
            if (drawDash)
            {
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    PointF[] p = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < p.Length; j++)
                    {
                        p[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        p[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    }
                    graphics.DrawLines(penDash, p);
                }
            }
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] p = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < p.Length; j++)
                {
                    p[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    p[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                }
                graphics.DrawLines(penSolid, p);
            }
        }
        //處理表達式字串
        private string GetFormExpress(string sSingleExpress)
        {
            // Returns the first matching shape expression in the entry, lowercased and with spaces
            // removed. It returns an empty string when there is no ':', the prefix is unknown, or
            // nothing matches. Trailing extra fields are cut off: the curve pattern takes exactly
            // ten numbers, acdbellipse eight and acdbcircle five, while line and polyline take two
            // or more pairs.
            if (sSingleExpress.IndexOf(":") == -1)
                return "";
            // Spaces are removed before matching, so '1, 2' and '1,2' normalize to the same text.
            string strSingleExpress = sSingleExpress.Replace(" ", "").ToLower();
            string reg = "";
            // Number tokens allow only digits, '-', '.' and 'e', so a value written with '+', such
            // as 1e+5, cannot be matched as a whole number.
            if (strSingleExpress.StartsWith("curve:"))
                reg = @"(curve)?:[\-\d\.e]+\,[\-\d\.e]+(\,[\-\d\.e]+\,[\-\d\.e]+){4}";
            if (strSingleExpress.StartsWith("line:") || strSingleExpress.StartsWith("polyline:"))
                reg = @"(poly)?line:[\-\d\.e]+\,[\-\d\.e]+(\,[\-\d\.e]+\,[\-\d\.e]+)+";
            if (strSingleExpress.StartsWith("acdbellipse:"))
                reg = @"acdbellipse:[\-\d\.e]+(\,[\-\d\.e]+){7}";
            if (strSingleExpress.StartsWith("acdbcircle:"))
                reg = @"acdbcircle:[\-\d\.e]+(\,[\-\d\.e]+){4}";
            if (reg == "")
                return "";
            // The match begins at the prefix and ends after the last field the pattern allows. The
            // returned value replaces the entry for all later prefix checks and parsing.
            Match m = Regex.Match(strSingleExpress, reg, RegexOptions.IgnoreCase);
            if (m.Success)
                return m.Value;
            else return "";
        }

        //轉換Line
        private PointF[] BuildLinePoints(string strExp)
        {
            // Parses the comma list after the first ':' as x,y pairs. An odd count of numbers
            // returns an empty array. A pair that fails to convert is logged through
            // FileWriteClass.AddError; that point keeps zero in any part that was not converted
            // and does not widen the box. For example, 'line:0,0,10,5' gives (0, 0) and (10, 5).
            PointF[] pStrokes = new PointF[0];
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            if (oSplit.Length % 2 == 0)
            {
                // For example, 'polyline:0,0,1,1,2,0' has six numbers and gives three points,
                // while five numbers would give an empty array.
                pStrokes = new PointF[oSplit.Length / 2];
                for (int i = 0; i <= pStrokes.Length - 1; i++)
                {
                    try
                    {
                        pStrokes[i].X = Convert.ToSingle(oSplit[2 * i]);
                        pStrokes[i].Y = Convert.ToSingle(oSplit[2 * i + 1]);
                    }
                    catch (Exception err)
                    {
                        FileWriteClass.AddError(err, "BuildLinePoints: " + strExp);
                        continue;
                    }
                    // Every parsed point widens minPoint/maxPoint, and the first point across the
                    // whole instance seeds both corners.
                    if (_isInitDot)
                    {
                        minPoint.X = pStrokes[i].X;
                        minPoint.Y = pStrokes[i].Y;
                        maxPoint.X = pStrokes[i].X;
                        maxPoint.Y = pStrokes[i].Y;
                        _isInitDot = false;
                    }
                    else
                    {
                        minPoint.X = pStrokes[i].X < minPoint.X ? pStrokes[i].X : minPoint.X;
                        minPoint.Y = pStrokes[i].Y < minPoint.Y ? pStrokes[i].Y : minPoint.Y;
                        maxPoint.X = pStrokes[i].X > maxPoint.X ? pStrokes[i].X : maxPoint.X;
                        maxPoint.Y = pStrokes[i].Y > maxPoint.Y ? pStrokes[i].Y : maxPoint.Y;
                    }
                }
            }
            return pStrokes;
        }
        //转换Curve
        private PointF[] BuildCurvePointsB(string strExp)
        {
            //Curve:第二控制点-第一控制点, 第三控制点-第一控制点, 第四控制点-第一控制点
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            // Field layout: fields 0-1 are the start point, fields 2-3 a reference point, and the
            // remaining three pairs are shifted by start minus reference.
            // 'curve:10,10,0,0,5,0,8,3,10,5' gives a shift of (10, 10) and control points (10,10),
            // (15,10), (18,13), (20,15). Fewer than ten fields throws an index exception.
            PointF[] p = new PointF[4];
            p[0] = new PointF(Convert.ToSingle(oSplit[0]), Convert.ToSingle(oSplit[1]));
            float diffX = p[0].X - Convert.ToSingle(oSplit[2]);
            float diffY = p[0].Y - Convert.ToSingle(oSplit[3]);
            p[1] = new PointF(Convert.ToSingle(oSplit[4]) + diffX, Convert.ToSingle(oSplit[5]) + diffY);
            p[2] = new PointF(Convert.ToSingle(oSplit[6]) + diffX, Convert.ToSingle(oSplit[7]) + diffY);
            p[3] = new PointF(Convert.ToSingle(oSplit[8]) + diffX, Convert.ToSingle(oSplit[9]) + diffY);
            // The curve is sampled only to widen the bounding box. The returned array is just the
            // four control points.
            GetPolyFromCurveB(_splitN, p[0], p[1], p[2], p[3]);
            return p;
        }

        /// <summary>
        /// Samples the Bezier only for the bounding box. The segment count comes from the control
        /// polygon's length: up to 16 gives 4, up to 32 gives 8, up to 64 gives 16, up to 128 gives
        /// 32, and anything longer gives 64. Each of the splitN + 1 sampled points updates
        /// minPoint/maxPoint, so control points off the curve do not widen the box.
        /// </summary>
        private void GetPolyFromCurveB(int splitN, PointF p0, PointF p1, PointF p2, PointF p3)
        {
            double tempLength = Math.Sqrt((double)((p0.X - p1.X) * (p0.X - p1.X) + (p0.Y - p1.Y) * (p0.Y - p1.Y)))
                           + Math.Sqrt((double)((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)))
                           + Math.Sqrt((double)((p2.X - p3.X) * (p2.X - p3.X) + (p2.Y - p3.Y) * (p2.Y - p3.Y)));
            if (tempLength <= 16) splitN = 4;
            else if (tempLength > 16 && tempLength <= 32) splitN = 8;
            else if (tempLength > 32 && tempLength <= 64) splitN = 16;
            else if (tempLength > 64 && tempLength <= 128) splitN = 32;
            else splitN = 64;
            for (int i = 0; i <= splitN; i++)
            {
                double i1 = Convert.ToDouble(i) / splitN;
                // Cubic Bernstein form at t = i / splitN: (1-t)^3 p0 + 3t(1-t)^2 p1 + 3t^2(1-t) p2
                // + t^3 p3. So t = 0 gives p0 and t = 1 gives p3.
                double x = Math.Pow(1 - i1, 3) * p0.X + 3 * i1 * Math.Pow(1 - i1, 2) * p1.X + 3 * Math.Pow(i1, 2) * (1 - i1) * p2.X + Math.Pow(i1, 3) * p3.X;
                double y = Math.Pow(1 - i1, 3) * p0.Y + 3 * i1 * Math.Pow(1 - i1, 2) * p1.Y + 3 * Math.Pow(i1, 2) * (1 - i1) * p2.Y + Math.Pow(i1, 3) * p3.Y;
                PointF pt = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
                if (_isInitDot)
                {
                    minPoint.X = pt.X;
                    minPoint.Y = pt.Y;
                    maxPoint.X = pt.X;
                    maxPoint.Y = pt.Y;
                    _isInitDot = false;
                }
                else
                {
                    minPoint.X = pt.X < minPoint.X ? pt.X : minPoint.X;
                    minPoint.Y = pt.Y < minPoint.Y ? pt.Y : minPoint.Y;
                    maxPoint.X = pt.X > maxPoint.X ? pt.X : maxPoint.X;
                    maxPoint.Y = pt.Y > maxPoint.Y ? pt.Y : maxPoint.Y;
                }
            }
        }

        private PointF[] BuildArcPoints(string strExp)
        {
            //Arc:圆心X, 圆心Y, 半径X, 半径Y, 起始角度, 结束角度
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            // Returns the DrawArc triple: index 0 the rectangle's top-left corner, index 1 its
            // width and height, and index 2 the start angle and sweep. The entry is then also
            // passed through BuildEllipsePointsB, which only widens the bounding box.
            PointF[] p = new PointF[3];
            // Prefix checks here are case-sensitive. FillLines lowercases the text before calling
            // this method.
            if (strExp.StartsWith("acdbcircle:"))
            {
                //AcDbCircle:中心X, 中心Y, 半径
                float a = Convert.ToSingle(oSplit[2]);
                // Circle fields are the centre, the radius, then two angles. The square around the
                // circle is built from the radius, and the angles are read only when the radius is
                // positive. For example, fields 3 and 4 of 30 and 10 give a sweep of 10 - 30 =
                // -20, lifted to 370 - 30 = 340 because 10 < 30, and a start of 360 - 10 = 350.
                // With radius 5 at (20, 20), the corner is (15, 15) and the size (10, 10).
                float startAngle = 0;
                float endAngle = 0;
                if (a > 0)
                {
                    startAngle = Convert.ToSingle(oSplit[4]);
                    float ea = Convert.ToSingle(oSplit[3]);
                    if (startAngle > 360) startAngle = startAngle - 360;
                    if (ea < 0) ea = ea + 360;
                    endAngle = startAngle - ea;
                    if (startAngle < ea)
                    {
                        startAngle = startAngle + 360;
                        endAngle = startAngle - ea;
                    }
                    startAngle = 360 - Convert.ToSingle(oSplit[4]);
                    if (startAngle > 360) startAngle = startAngle - 360;
                }
                p[0] = new PointF(Convert.ToSingle(oSplit[0]) - a, Convert.ToSingle(oSplit[1]) - a);
                p[1] = new PointF(a * 2, a * 2);
                p[2] = new PointF(startAngle, endAngle);
            }
            else if (strExp.StartsWith("arc:"))
            {
                // Arc fields 0-3 are used directly as DrawArc's corner and size. Angles are
                // computed only when the size is non-zero in at least one direction. The sweep is
                // field 5 minus field 4, with 360 added when field 5 is smaller, and the start
                // becomes field 4 minus 90. For example, field 4 = 30 and field 5 = 120 give a
                // start of -60 and a sweep of 90.
                p[0] = new PointF(Convert.ToSingle(oSplit[0]), Convert.ToSingle(oSplit[1]));
                p[1] = new PointF(Convert.ToSingle(oSplit[2]), Convert.ToSingle(oSplit[3]));
                float startAngle = 0;
                float endAngle = 0;
                if (Math.Abs(p[1].X) >= 0 && Math.Abs(p[1].Y) >= 0 && (Math.Abs(p[1].X) > 0 || Math.Abs(p[1].Y) > 0))
                {
                    startAngle = Convert.ToSingle(oSplit[5]);
                    float ea = Convert.ToSingle(oSplit[4]);
                    if (startAngle > 360) startAngle = startAngle - 360;
                    if (ea < 0) ea = ea + 360;
                    endAngle = startAngle - ea;
                    if (startAngle < ea)
                    {
                        startAngle = startAngle + 360;
                        endAngle = startAngle - ea;
                    }
                    startAngle = Convert.ToSingle(oSplit[4]) - 90;
                    if (startAngle > 360) startAngle = startAngle - 360;
                }
                p[2] = new PointF(startAngle, endAngle);
                // The rewritten text, not the original, feeds the bounding-box pass below.
                strExp = cc.Arc2AcdbEllipse(strExp);
            }
            BuildEllipsePointsB(strExp);
            return p;
        }
        //AcDbEllipse:第4控制点-第1控制点, 第6控制点-第1控制点, 起始角度，结束角度, 第1控制点, 顺逆
        private PointF[] BuildEllipseBezierPoints(string strExp)
        {
            // Reads eight fields: four axis values with the fourth negated, a ratio, start and end
            // parameters, and a direction. These go to SLDrawExp.GetPolyFromEllipse with a count
            // of 32. The points it returns only widen the bounding box; the control points from
            // its out parameter are what is stored and later drawn four at a time. Equal start and
            // end return an empty array.
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            float a1 = Convert.ToSingle(oSplit[0]);
            float b1 = Convert.ToSingle(oSplit[1]);
            float a2 = Convert.ToSingle(oSplit[2]);
            float b2 = -Convert.ToSingle(oSplit[3]);
            float a = Convert.ToSingle(oSplit[4]);
            float s = Convert.ToSingle(oSplit[5]);
            float e = Convert.ToSingle(oSplit[6]);
            if (s == e) return new PointF[0];
            float direction = Convert.ToSingle(oSplit[7]);
            PointF[] originCtrlPt;
            PointF[] result = SLDrawExp.GetPolyFromEllipse(32, a1, b1, a2, b2, a, s, e, direction, out originCtrlPt);
            foreach (PointF pt in result)
            {
                // Each returned point widens the box in the same way as in the other builders.
                if (_isInitDot)
                {
                    minPoint.X = pt.X;
                    minPoint.Y = pt.Y;
                    maxPoint.X = pt.X;
                    maxPoint.Y = pt.Y;
                    _isInitDot = false;
                }
                else
                {
                    minPoint.X = pt.X < minPoint.X ? pt.X : minPoint.X;
                    minPoint.Y = pt.Y < minPoint.Y ? pt.Y : minPoint.Y;
                    maxPoint.X = pt.X > maxPoint.X ? pt.X : maxPoint.X;
                    maxPoint.Y = pt.Y > maxPoint.Y ? pt.Y : maxPoint.Y;
                }
            }
            return originCtrlPt;
        }

        /// <summary>
        /// Builds a sampled ellipse from an acdbellipse-style entry. Fields 0-1 are the centre,
        /// fields 2-3 an axis vector whose length is the semi-axis a, and field 4 a ratio that
        /// gives b = a * ratio. Start and end come from fields 5 and 6 through cc.ConvertToAngle,
        /// ordered by the sign of field 7. The result is GetEllipseCurve's 10-degree sampling,
        /// rotated by the axis angle.
        /// </summary>
        private PointF[] BuildEllipseCurvePoints(string strExp)
        {
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            float x = Convert.ToSingle(oSplit[0]);
            float y = Convert.ToSingle(oSplit[1]);
            float rs = Convert.ToSingle(oSplit[2]);
            float e = Convert.ToSingle(oSplit[3]);
            float r = Convert.ToSingle(oSplit[4]);
            // For example, an axis vector of (3, 4) gives a = 5, and a ratio of 0.5 then gives b =
            // 2.5.
            double a = Math.Sqrt(Math.Pow((double)rs, 2) + Math.Pow((double)e, 2));
            double b = a * r;
            float startangle = 0;
            float endangle = 0;
            float start = 0;
            float end = 0;
            // With a zero axis vector, both angles stay 0, and GetEllipseCurve returns a single
            // point at the centre.
            if (Math.Abs(rs) >= 0 && Math.Abs(e) >= 0 && (Math.Abs(rs) > 0 || Math.Abs(e) > 0))
            {
                // When field 7 is negative, the sweep runs from converted field 5 to converted
                // field 6, adding 360 when the end is not past the start; converted values 30 and
                // 100 give start 30 and end 100. Otherwise the fields swap roles and the start is
                // mirrored to 360 minus itself: converted 100 (field 6) and 30 (field 5) give a
                // sweep of 70, start 260 and end 330.
                if (Convert.ToSingle(oSplit[7]) < 0)//顺时针
                {
                    start = cc.ConvertToAngle(Convert.ToSingle(oSplit[5]));
                    end = cc.ConvertToAngle(Convert.ToSingle(oSplit[6]));
                    if (end > 360) end = end - 360;
                    if (start < 0) start = start + 360;
                    if (end > start) endangle = end - start;
                    else
                    {
                        end = end + 360;
                        endangle = end - start;
                    }
                    start = cc.ConvertToAngle(Convert.ToSingle(oSplit[5]));
                    if (start < 0) start = start + 360;
                    if (start > 360) start = start - 360;
                    end = start + endangle;
                }
                else
                {
                    start = cc.ConvertToAngle(Convert.ToSingle(oSplit[6]));
                    end = cc.ConvertToAngle(Convert.ToSingle(oSplit[5]));
                    if (start > 360) start = start - 360;
                    if (end < 0) end = end + 360;
                    if (start > end) endangle = start - end;
                    else
                    {
                        start = start + 360;
                        endangle = start - end;
                    }
                    start = 360 - cc.ConvertToAngle(Convert.ToSingle(oSplit[6]));
                    if (start < 0) start = start + 360;
                    if (start > 360) start = start - 360;
                    end = start + endangle;
                }
            }
            // Called only for its effect on minPoint/maxPoint.
            BuildEllipsePointsB(strExp);
            // GetRotationAngle overwrites r with the axis length through its out parameter. b was
            // already computed from the ratio, so b is unaffected.
            return GetEllipseCurve(x, y, a, b, GetRotationAngle(rs, e, out r), start, end);
        }

        //旋转椭圆曲线
        public static PointF[] GetEllipseCurve(float x, float y, double a, double b, double angle, float sa, float ea)
        {
            // Samples the rotated ellipse every 10 degrees, starting at sa, while beta <= ea.
            // Whenever the next step would pass ea, the exact ea point is added as well. For
            // example, sa = 0 and ea = 25 give angles 0, 10, 20 and 25. An sa greater than ea
            // returns an empty array. Being static, this method does not touch the bounding box.
            List<PointF> ellipsePoints = new List<PointF>();
            // The angle is negated before conversion to radians, so the rotation runs opposite to
            // the counterclockwise form of the formulas below.
            double theta = -angle * (Math.PI / 180);//角度转弧度
            double sinTheta = Math.Sin(theta);
            double cosTheta = Math.Cos(theta);
            for (double beta = sa; beta <= ea; beta += 10)
            {
                double metaBeta = beta * (Math.PI / 180);//角度转弧度
                double sinMetaBeta = Math.Sin(metaBeta);
                double cosMetaBeta = Math.Cos(metaBeta);
                double pointx = x + (a * cosMetaBeta * cosTheta - b * sinMetaBeta * sinTheta);
                double pointy = y + (a * cosMetaBeta * sinTheta + b * sinMetaBeta * cosTheta);
                ellipsePoints.Add(new PointF((float)pointx, (float)pointy));
                if (beta != ea && beta + 10 > ea)
                {
                    metaBeta = ea * (Math.PI / 180);//角度转弧度
                    sinMetaBeta = Math.Sin(metaBeta);
                    cosMetaBeta = Math.Cos(metaBeta);
                    pointx = x + (a * cosMetaBeta * cosTheta - b * sinMetaBeta * sinTheta);
                    pointy = y + (a * cosMetaBeta * sinTheta + b * sinMetaBeta * cosTheta);
                    ellipsePoints.Add(new PointF((float)pointx, (float)pointy));
                }
            }
            return ellipsePoints.ToArray();
        }
        //转换椭圆放射线
        private void BuildEllipsePointsB(string strExp)
        {
            // Bounding-box-only twin of BuildEllipsePoints. It parses the same acdbellipse or
            // acdbcircle fields into radius, ratio, angles, offset and rotation, then lets
            // GetPolyFromArcB visit the sampled points without returning them. Here r starts at 0,
            // and the angles are read only for a non-zero axis or a positive circle radius.
            // Otherwise every visited point sits at the offset.
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            float r = 0;
            float rate = 1.0f;
            float startAngle, endAngle, outerDiffX, outerDiffY, outerRotation;
            startAngle = 0;
            endAngle = 0;
            outerDiffX = 0;
            outerDiffY = 0;
            outerRotation = 0;
            int splitN = _splitN;
            if (strExp.ToLower().StartsWith("acdbellipse"))
            {
                // Ellipse fields follow BuildEllipsePoints: 0-1 offset, 2-3 axis vector, 4 ratio,
                // 5-6 angles in radians, 7 direction.
                rate = Convert.ToSingle(oSplit[4]);
                outerDiffX = Convert.ToSingle(oSplit[0]);
                outerDiffY = Convert.ToSingle(oSplit[1]);
                float direction = Convert.ToSingle(oSplit[7]);
                float l = Convert.ToSingle(oSplit[2]);
                float s = Convert.ToSingle(oSplit[3]);
                if (Math.Abs(l) >= 0 && Math.Abs(s) >= 0 && (Math.Abs(l) > 0 || Math.Abs(s) > 0))
                {
                    startAngle = Convert.ToSingle(oSplit[5]);
                    endAngle = Convert.ToSingle(oSplit[6]);
                    outerRotation = GetRotationAngle(l, s, out r);
                    // Ellipse angles arrive in radians and are converted to degrees, so pi/2
                    // becomes 90.
                    startAngle = startAngle * 180 / Convert.ToSingle(Math.PI);
                    endAngle = endAngle * 180 / Convert.ToSingle(Math.PI);
                }
            }
            else if (strExp.ToLower().StartsWith("acdbcircle"))
            {
                rate = 1.0f;
                outerDiffX = Convert.ToSingle(oSplit[0]);
                outerDiffY = Convert.ToSingle(oSplit[1]);
                r = Convert.ToSingle(oSplit[2]);
                if (r > 0)
                {
                    startAngle = Convert.ToSingle(oSplit[3]);
                    endAngle = Convert.ToSingle(oSplit[4]);
                }
            }
            if (endAngle > 360) endAngle = endAngle - 360;//2019/10/30
            if (strExp.ToLower().StartsWith("acdbellipse"))
            {
                //逆時針特徵
                float direction = Convert.ToSingle(oSplit[7]);
                // Direction handling matches BuildEllipsePoints, so the bounding-box pass covers
                // the same angular range as the flattened shape.
                if (direction < 0)
                {
                    startAngle = startAngle + endAngle;
                    endAngle = startAngle - endAngle;
                    startAngle = startAngle - endAngle;
                    startAngle = 360 - startAngle;
                    endAngle = 360 - endAngle;
                }
            }
            GetPolyFromArcB(splitN, r, rate, startAngle, endAngle, outerDiffX, outerDiffY, outerRotation);
        }
        //計算mostInDot
        private void ArcxDotB(float r, float e, float angle, float offX, float offY, float _outerRotation)
        {
            // Computes one point of an origin-centred ellipse with radius r and ratio e at the
            // given angle in degrees, with y negated. The point is rotated by -_outerRotation
            // degrees about the origin and the offset is added. The result is used only to widen
            // the bounding box.
            PointF p;
            p = new PointF();
            p.X = Convert.ToSingle(Math.Cos(Math.PI * angle / 180) * r);
            p.Y = -Convert.ToSingle(Math.Sin(Math.PI * angle / 180) * r) * e;
            // Translate uses prepend order, so the combined matrix translates by p before
            // rotating. Its offset components are therefore p rotated about the origin, and those
            // components are what is read back.
            Matrix shear = new Matrix();
            shear.RotateAt(-_outerRotation, new PointF(0, 0));
            shear.Translate(p.X, p.Y);
            p.X = shear.OffsetX + offX;
            p.Y = shear.OffsetY + offY;
            if (_isInitDot)
            {
                minPoint.X = p.X;
                minPoint.Y = p.Y;
                maxPoint.X = p.X;
                maxPoint.Y = p.Y;
                _isInitDot = false;
            }
            else
            {
                minPoint.X = p.X < minPoint.X ? p.X : minPoint.X;
                minPoint.Y = p.Y < minPoint.Y ? p.Y : minPoint.Y;
                maxPoint.X = p.X > maxPoint.X ? p.X : maxPoint.X;
                maxPoint.Y = p.Y > maxPoint.Y ? p.Y : maxPoint.Y;
            }
        }

        /// <summary>
        /// Same angle walk as GetPolyFromArc, but each point only widens the bounding box and
        /// nothing is returned.
        /// </summary>
        private void GetPolyFromArcB(int splitN, float r, float e, float startAngle, float endAngle, float outerDiffX, float outerDiffY, float outerRotation)
        {
            // Same step thresholds as GetPolyFromArc, based on the circumference 2 * 3.14 * r. For
            // example, r = 5 gives about 31.4 and therefore 16 steps.
            float arcLength = 2 * 3.14f * r;
            if (arcLength <= 32) splitN = 16;
            else if (arcLength > 32 && arcLength <= 64) splitN = 32;
            else splitN = 64;
            if (startAngle > 360) startAngle -= 360;
            if (endAngle > 360) endAngle -= 360;
            if (startAngle < 0) startAngle += 360;
            if (endAngle < 0) endAngle += 360;
            if (endAngle > startAngle)
            {
                ArcxDotB(r, e, startAngle, outerDiffX, outerDiffY, outerRotation);
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float a = 360f * i / splitN;
                    if (a > startAngle && a < endAngle)
                        ArcxDotB(r, e, a, outerDiffX, outerDiffY, outerRotation);
                }
                ArcxDotB(r, e, endAngle, outerDiffX, outerDiffY, outerRotation);
            }
            else
            {
                ArcxDotB(r, e, startAngle, outerDiffX, outerDiffY, outerRotation);
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float a = 360f * i / splitN;
                    if (a > startAngle && a < 360.0f)
                        ArcxDotB(r, e, a, outerDiffX, outerDiffY, outerRotation);
                }
                ArcxDotB(r, e, 360.0f, outerDiffX, outerDiffY, outerRotation);
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float a = 360f * i / splitN;
                    if (a > 0.0f && a < endAngle)
                        ArcxDotB(r, e, a, outerDiffX, outerDiffY, outerRotation);
                }
                ArcxDotB(r, e, endAngle, outerDiffX, outerDiffY, outerRotation);
            }
        }
        /// <summary>
        /// 计算角度
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        public float GetRotationAngle(float x, float y, out float r)
        {
            // A zero vector returns angle 0 and length 0. Otherwise r is the vector length, and
            // the angle is |asin(y / r)| in degrees adjusted by quadrant. For example, (1, 1)
            // gives 45, (-1, 1) gives 135, (-1, -1) gives 225 and (1, -1) gives -45, so results
            // lie between -90 and 270.
            if (Math.Abs(x) == 0 && Math.Abs(y) == 0)
            {
                r = 0;
                return 0;
            }
            r = Convert.ToSingle(Math.Pow(Math.Pow((double)x, 2) + Math.Pow((double)y, 2), 0.5));
            float angle = 0;
            // Points on an axis fall into the earlier matching branch: (0, 5) stays 90 in the
            // first test, and (-5, 0) becomes 180 in the second.
            angle = Convert.ToSingle(Math.Abs((Math.Asin((double)(y / r)) / Math.PI) * 180));
            //第一象限angle不變
            if (x >= 0 && y >= 0) { }
            //第二象限angle 180-angle
            else if (x <= 0 && y >= 0) angle = 180 - angle;
            //第三象限angle 180+angle
            else if (x <= 0 && y <= 0) angle = 180 + angle;
            //第四象限angle -angle
            else if (x >= 0 && y <= 0) angle = -angle;
            return angle;
        }
        //转换曲线点集
        //碰到Curve:的csg繪圖
        private PointF[] BuildCurvePoints(string strExp)
        {
            //Curve:第二控制点-第一控制点, 第三控制点-第一控制点, 第四控制点-第一控制点
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            // Same field layout and shifting as BuildCurvePointsB, but it returns the sampled
            // polyline from GetPolyFromCurve instead of the control points. This is the form the
            // flattening parsers store.
            PointF p0 = new PointF(Convert.ToSingle(oSplit[0]), Convert.ToSingle(oSplit[1]));
            float diffX = p0.X - Convert.ToSingle(oSplit[2]);
            float diffY = p0.Y - Convert.ToSingle(oSplit[3]);
            PointF p1 = new PointF(Convert.ToSingle(oSplit[4]) + diffX, Convert.ToSingle(oSplit[5]) + diffY);
            PointF p2 = new PointF(Convert.ToSingle(oSplit[6]) + diffX, Convert.ToSingle(oSplit[7]) + diffY);
            PointF p3 = new PointF(Convert.ToSingle(oSplit[8]) + diffX, Convert.ToSingle(oSplit[9]) + diffY);
            return GetPolyFromCurve(_splitN, p0, p1, p2, p3);
        }

        /// <summary>
        /// Flattens a cubic Bezier into splitN + 1 points and widens the bounding box with each.
        /// The incoming splitN is always replaced: the control polygon's length decides it, and a
        /// polygon of length 16 or less uses UiMath.SharpnessAngle4Bezier to pick 1 to 4 segments.
        /// For example, a polygon of length 50 gives 16 segments and 17 points.
        /// </summary>
        public PointF[] GetPolyFromCurve(int splitN, PointF p0, PointF c1, PointF c2, PointF p3)
        {
            double tempLength = Math.Sqrt((double)((p0.X - c1.X) * (p0.X - c1.X) + (p0.Y - c1.Y) * (p0.Y - c1.Y)))
                           + Math.Sqrt((double)((c1.X - c2.X) * (c1.X - c2.X) + (c1.Y - c2.Y) * (c1.Y - c2.Y)))
                           + Math.Sqrt((double)((c2.X - p3.X) * (c2.X - p3.X) + (c2.Y - p3.Y) * (c2.Y - p3.Y)));
            if (tempLength <= 16)
            {
                double sharpness = UiMath.SharpnessAngle4Bezier(p0, c1, c2, p3);
                // Sharpness below 45 gives 1 segment, below 67.5 gives 2, below 90 gives 3, and
                // anything else gives 4. One segment keeps only the two end points.
                if (sharpness < 45) splitN = 1;
                else if (sharpness >= 45 && sharpness < 22.5 * 3) splitN = 2;
                else if (sharpness >= 22.5 * 3 && sharpness < 22.5 * 4) splitN = 3;
                else splitN = 4;
            }
            else if (tempLength > 16 && tempLength <= 32) splitN = 8;
            else if (tempLength > 32 && tempLength <= 64) splitN = 16;
            else if (tempLength > 64 && tempLength <= 128) splitN = 32;
            else splitN = 64;
            List<PointF> curvePoints = new List<PointF>();
            // t runs from 0 to 1 inclusive, in splitN equal steps.
            for (int i = 0; i <= splitN; i++)
            {
                double i1 = Convert.ToDouble(i) / splitN;
                double x = Math.Pow(1 - i1, 3) * p0.X + 3 * i1 * Math.Pow(1 - i1, 2) * c1.X + 3 * Math.Pow(i1, 2) * (1 - i1) * c2.X + Math.Pow(i1, 3) * p3.X;
                double y = Math.Pow(1 - i1, 3) * p0.Y + 3 * i1 * Math.Pow(1 - i1, 2) * c1.Y + 3 * Math.Pow(i1, 2) * (1 - i1) * c2.Y + Math.Pow(i1, 3) * p3.Y;
                PointF pt = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
                curvePoints.Add(pt);
                if (_isInitDot)
                {
                    minPoint.X = pt.X;
                    minPoint.Y = pt.Y;
                    maxPoint.X = pt.X;
                    maxPoint.Y = pt.Y;
                    _isInitDot = false;
                }
                else
                {
                    minPoint.X = pt.X < minPoint.X ? pt.X : minPoint.X;
                    minPoint.Y = pt.Y < minPoint.Y ? pt.Y : minPoint.Y;
                    maxPoint.X = pt.X > maxPoint.X ? pt.X : maxPoint.X;
                    maxPoint.Y = pt.Y > maxPoint.Y ? pt.Y : maxPoint.Y;
                }
            }
            // Copies the list into a new array in order, so the first point is p0 and the last is
            // p3.
            PointF[] pStrokes = new PointF[curvePoints.Count];
            for (int i = 0; i < curvePoints.Count; i++)
            {
                pStrokes[i] = curvePoints[i];
            }
            return pStrokes;
        }
        //碰到AcDbEllipse:的csg繪圖
        public PointF[] BuildEllipsePoints(string strExp)
        {
            // Flattens an acdbellipse or acdbcircle entry into a polyline. Ellipse fields: 0-1
            // offset of the centre, 2-3 major-axis vector giving radius and rotation, 4 ratio, 5-6
            // start and end in radians, 7 direction. Circle fields: 0-1 centre, 2 radius, 3-4
            // start and end in degrees. Any other prefix keeps radius 1, ratio 1 and angles 0,
            // which gives a full turn of radius 1 around (0, 0).
            string[] oSplit = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            float r = 1;
            float rate = 1.0f;
            float startAngle = 0;
            float endAngle = 0;
            float outerDiffX = 0;
            float outerDiffY = 0;
            float outerRotation = 0;
            // splitN is passed on, but GetPolyFromArc replaces it with a count based on the
            // radius.
            int splitN = _splitN;
            if (strExp.ToLower().StartsWith("acdbellipse"))
            {
                rate = Convert.ToSingle(oSplit[4]);
                startAngle = Convert.ToSingle(oSplit[5]);
                endAngle = Convert.ToSingle(oSplit[6]);
                outerDiffX = Convert.ToSingle(oSplit[0]);
                outerDiffY = Convert.ToSingle(oSplit[1]);
                float direction = Convert.ToSingle(oSplit[7]);
                // The axis vector's length becomes r and its angle the rotation. For example, (3,
                // 4) gives r = 5 and about 53.13 degrees.
                outerRotation = GetRotationAngle(Convert.ToSingle(oSplit[2]), Convert.ToSingle(oSplit[3]), out r);
                startAngle = startAngle * 180 / Convert.ToSingle(Math.PI);
                endAngle = endAngle * 180 / Convert.ToSingle(Math.PI);
            }
            else if (strExp.ToLower().StartsWith("acdbcircle"))
            {
                rate = 1.0f;
                startAngle = Convert.ToSingle(oSplit[3]);
                endAngle = Convert.ToSingle(oSplit[4]);
                outerDiffX = Convert.ToSingle(oSplit[0]);
                outerDiffY = Convert.ToSingle(oSplit[1]);
                r = Convert.ToSingle(oSplit[2]);
            }
            // An end angle above 360 is reduced once, before the direction swap.
            if (endAngle > 360) endAngle = endAngle - 360;//2019/10/30
            if (strExp.ToLower().StartsWith("acdbellipse"))
            {
                //逆時針特徵add 2019/8/14
                float direction = Convert.ToSingle(oSplit[7]);
                // A negative direction swaps start and end using sums and differences, then
                // mirrors each to 360 minus itself. For example, start 30 and end 120 become 240
                // and 330.
                if (direction < 0)
                {
                    startAngle = startAngle + endAngle;
                    endAngle = startAngle - endAngle;
                    startAngle = startAngle - endAngle;
                    startAngle = 360 - startAngle;
                    endAngle = 360 - endAngle;
                }
            }
            return GetPolyFromArc(splitN, r, rate, startAngle, endAngle, outerDiffX, outerDiffY, outerRotation);
        }

        /// <summary>
        /// Public version of ArcxDotB that also returns the point. With r = 10, e = 0.5 and no
        /// rotation, angle 0 gives (10, 0) plus the offset, and angle 90 gives (0, -5) plus the
        /// offset, because y is scaled by e and negated.
        /// </summary>
        public PointF ArcxDot(float r, float e, float angle, float offX, float offY, float _outerRotation)
        {
            PointF p;
            p = new PointF();
            p.X = Convert.ToSingle(Math.Cos(Math.PI * angle / 180) * r);
            p.Y = -Convert.ToSingle(Math.Sin(Math.PI * angle / 180) * r) * e;
            //橢圓畫出歪扭;20160901for 線材橢圓
            Matrix shear = new Matrix();
            shear.RotateAt(-_outerRotation, new PointF(0, 0));
            shear.Translate(p.X, p.Y);
            p.X = shear.OffsetX + offX;
            p.Y = shear.OffsetY + offY;
            if (_isInitDot)
            {
                minPoint.X = p.X;
                minPoint.Y = p.Y;
                maxPoint.X = p.X;
                maxPoint.Y = p.Y;
                _isInitDot = false;
            }
            else
            {
                minPoint.X = p.X < minPoint.X ? p.X : minPoint.X;
                minPoint.Y = p.Y < minPoint.Y ? p.Y : minPoint.Y;
                maxPoint.X = p.X > maxPoint.X ? p.X : maxPoint.X;
                maxPoint.Y = p.Y > maxPoint.Y ? p.Y : maxPoint.Y;
            }
            return p;
        }

        /// <summary>
        /// Samples an elliptical arc from startAngle to endAngle in degrees. The step count ignores
        /// splitN and follows the circumference 2 * 3.14 * r: up to 32 gives 16 steps, up to 64
        /// gives 32, and anything longer gives 64.
        /// </summary>
        public PointF[] GetPolyFromArc(int splitN, float r, float e, float startAngle, float endAngle, float outerDiffX, float outerDiffY, float outerRotation)
        {
            float arcLength = 2 * 3.14f * r;
            if (arcLength <= 32) splitN = 16;
            else if (arcLength > 32 && arcLength <= 64) splitN = 32;
            else splitN = 64;
            // Each angle is wrapped once: -30 becomes 330 and 370 becomes 10, but 730 only drops
            // to 370.
            if (startAngle > 360) startAngle -= 360;
            if (endAngle > 360) endAngle -= 360;
            if (startAngle < 0) startAngle += 360;
            if (endAngle < 0) endAngle += 360;
            List<PointF> arcPoints = new List<PointF>();
            // When end is past start, the result is the start point, every grid angle strictly
            // between, and the end point. Otherwise the arc crosses 0: start, grid angles up to
            // 360, the 360 point, grid angles from above 0 up to end, then the end. With 16 steps
            // of 22.5 degrees, 300 to 30 gives 300, 315, 337.5, 360, 22.5, 30. Equal angles take
            // this second path and give a full turn.
            if (endAngle > startAngle)
            {
                arcPoints.Add(ArcxDot(r, e, startAngle, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float a = 360f * i / splitN;
                    if (a > startAngle && a < endAngle)
                        arcPoints.Add(ArcxDot(r, e, a, outerDiffX, outerDiffY, outerRotation));
                }
                arcPoints.Add(ArcxDot(r, e, endAngle, outerDiffX, outerDiffY, outerRotation));
            }
            else
            {
                arcPoints.Add(ArcxDot(r, e, startAngle, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float a = 360f * i / splitN;
                    if (a > startAngle && a < 360.0f)
                        arcPoints.Add(ArcxDot(r, e, a, outerDiffX, outerDiffY, outerRotation));
                }
                arcPoints.Add(ArcxDot(r, e, 360.0f, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float a = 360f * i / splitN;
                    if (a > 0.0f && a < endAngle)
                        arcPoints.Add(ArcxDot(r, e, a, outerDiffX, outerDiffY, outerRotation));
                }
                arcPoints.Add(ArcxDot(r, e, endAngle, outerDiffX, outerDiffY, outerRotation));
            }
            // The list is copied into the returned array in the order the points were visited.
            PointF[] pStrokes = new PointF[arcPoints.Count];
            for (int i = 0; i < arcPoints.Count; i++)
            {
                pStrokes[i] = arcPoints[i];
            }
            return pStrokes;
        }
    }
}
