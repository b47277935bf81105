/*
 * Parses a text drawing expression into point arrays, sorted by shape kind and by solid or dashed
 * style, and keeps a running bounding box of every point it builds; it then moves, rescales and
 * paints those shapes with GDI+. Shape items are separated by ';' before the first '|', and the
 * ';'-separated list after that '|' marks item i as dashed when its entry is "dash". Each
 * constructor picks one parsing path: FillLines keeps lines, Bezier control points, DrawArc
 * rectangles and ellipse samples in separate lists for Draw, DrawMove and DrawRe, while
 * FillLinesB, FillLinesForCatch and FillLinesIndex turn every shape into a polyline in the two
 * line lists that DrawB and DrawMoveB paint. Every parsing path widens minPoint and maxPoint,
 * seeded through the _isInitDot flag, so the box covers every shape the instance has parsed. Move
 * and BuildRe change the stored model coordinates, while the Draw methods only map them to screen
 * coordinates in temporary arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// One instance holds the geometry of one parsed expression. The parsing path chosen at
    /// construction fixes which lists are filled and how their arrays are laid out, so the matching
    /// Draw method must be used with it.
    /// </summary>
    public class DrawExp
    {
        /// <summary>
        /// minPoint and maxPoint are the corners of the box around every point sampled so far, in
        /// model units. Three constructors set them to PointF.Empty, but the first sampled point
        /// overwrites both corners outright, so that (0,0) never becomes part of the box. Both Move
        /// overloads shift the box together with the shapes.
        /// </summary>
        public PointF minPoint;
        public PointF maxPoint;

        /// <summary>
        /// Both Move overloads invoke this with the offset already divided by zoom, before this
        /// object's own geometry is shifted, so subscribers move by the same model-space amount.
        /// </summary>
        public Action<PointF> MoveOthers = null;//跟随点移动
        /// <summary>
        /// Only FillLinesForCatch (solid shapes only) and FillLinesIndex add to this list. Each
        /// entry pairs a sampled polyline with its normalized expression, and the Move overloads
        /// keep that polyline in step with the line lists.
        /// </summary>
        public List<PointsExp> listPointsExp = new List<PointsExp>();

        /// <summary>
        /// The parsers use this for Arc2AcdbEllipse, which rewrites arc expressions before they are
        /// normalized, and for ConvertToAngle in BuildEllipseCurvePoints.
        /// </summary>
        private ConvertCenter cc = new ConvertCenter();
        /// <summary>
        /// The flag stays true until the first point is recorded. Each sampler tests it, so that
        /// first point seeds minPoint and maxPoint and every later point is compared against them.
        /// Nothing sets it back to true, so the box never shrinks during the instance's life.
        /// </summary>
        private bool _isInitDot = true;
        /// <summary>
        /// This is the sample count shared by the curve and arc samplers. A Bezier gets _splitN + 1
        /// points (t = 0, 1/64, ..., 1). The arc sampler tests grid angles 360/64 = 5.625 degrees
        /// apart.
        /// </summary>
        private int _splitN = 64;
        
        /// <summary>
        /// Only the three string constructors give penDash its Dash style, and only after a
        /// non-empty expression. An instance built from a dictionary, or from an empty string,
        /// keeps the default style on the red pen.
        /// </summary>
        public Pen penSolid = new Pen(Color.Blue, 0.001f);
        public Pen penDash = new Pen(Color.Red, 0.001f);

        /// <summary>
        /// The array layout depends on the list. Line lists hold polyline vertices. In the
        /// FillLines path, curve lists hold the four absolute Bezier points, arc lists hold [0] the
        /// top-left corner of the DrawArc rectangle, [1] its width and height, and [2] the start
        /// angle and the sweep, and ellipse lists hold 10-degree samples. The other parsing paths
        /// put every shape into the two line lists.
        /// </summary>
        private List<PointF[]> listSolidLines = new List<PointF[]>();
        private List<PointF[]> listDashLines = new List<PointF[]>();
        private List<PointF[]> listSolidCurve = new List<PointF[]>();
        private List<PointF[]> listDashCurve = new List<PointF[]>();
        private List<PointF[]> listSolidArc = new List<PointF[]>();
        private List<PointF[]> listDashArc = new List<PointF[]>();
        private List<PointF[]> listSolidEllipse = new List<PointF[]>();
        private List<PointF[]> listDashEllipse = new List<PointF[]>();

        #region 初始化

        /// <summary>
        /// Builds the separate per-kind lists through FillLines. A null or empty expression returns
        /// at once, which leaves every list empty and penDash without its dash style.
        /// </summary>
        public DrawExp(string exp)
        {
            if (exp == "" || exp == null) return;

            FillLines(exp);

            penDash.DashStyle = DashStyle.Dash;
        }
        /// <summary>
        /// Only the type of the second argument matters: it selects the FillLinesB path, and its
        /// value is never read.
        /// </summary>
        public DrawExp(string exp, string oldTest)//精确控制
        {
            if (exp == "" || exp == null) return;

            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            FillLinesB(exp);

            penDash.DashStyle = DashStyle.Dash;
        }
        /// <summary>
        /// The bool argument only selects the FillLinesForCatch path; its value is not read. That
        /// path also records each solid shape in listPointsExp.
        /// </summary>
        public DrawExp(string exp, bool forCatch)//分析公式后绘制
        {
            if (exp == "" || exp == null) return;

            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            FillLinesForCatch(exp);

            penDash.DashStyle = DashStyle.Dash;
        }
        /// <summary>
        /// Each dictionary entry is parsed as one solid shape, and its key is kept in the PointsExp
        /// entry. A null or empty dictionary leaves every list empty.
        /// </summary>
        public DrawExp(Dictionary<int, string> lineList)
        {
            if (lineList == null || lineList.Count == 0) return;

            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            FillLinesIndex(lineList);
        }

        #endregion
        #region 输出结果
        /// <summary>
        /// ToList builds new List objects, so adding or removing items in the result does not touch
        /// this instance. The PointF[] arrays inside are the same references, however. Move swaps
        /// in new arrays for every kind except arcs, whose stored arrays it updates in place, so an
        /// arc array taken earlier shows later moves.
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
                };
        }
        #endregion
        #region 处理公式  NEW
        /// <summary>
        /// The expression is lowercased and split into shape items and dash markers by position. A
        /// line with coordinates 0,0 and 10,0, followed by an arc, with "|;dash" after them, gives
        /// a solid line and a dashed arc. Empty items, such as one left by a trailing ';', and
        /// unknown prefixes are skipped. No regex normalization runs on this path, so each item is
        /// parsed as written.
        /// </summary>
        private void FillLines(string exp)
        {
            // Lowercasing makes the shape prefixes and the "dash" marker case-insensitive.
            // Removing CR and LF lets an expression span several lines. Any text after a second
            // '|' is ignored.
            exp = exp.ToLower().Replace("\n", "").Replace("\r", "");
            string[] expression = exp.Split('|');
            string[] expressions = new string[0];
            if (expression.Length >= 1) expressions = expression[0].Split(';');
            string[] expressionPanmong = new string[0];
            if (expression.Length >= 2) expressionPanmong = expression[1].Split(';');

            for (int i = 0; i < expressions.Length; i++)
            {
                string sSingleExpress = expressions[i];
                // An odd number of coordinates makes BuildLinePoints return an empty array. It is
                // still stored, and Draw skips it through its Length == 0 check.
                if (sSingleExpress.StartsWith("line:") || sSingleExpress.StartsWith("polyline:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                    {
                        listDashLines.Add(BuildLinePoints(sSingleExpress));
                    }
                    else
                    {
                        listSolidLines.Add(BuildLinePoints(sSingleExpress));
                    }
                }
                else if (sSingleExpress.StartsWith("curve:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                    {
                        listDashCurve.Add(BuildCurvePointsB(sSingleExpress));
                    }
                    else
                    {
                        listSolidCurve.Add(BuildCurvePointsB(sSingleExpress));
                    }
                }
                else if (sSingleExpress.StartsWith("acdbellipse:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                    {
                        listDashEllipse.Add(BuildEllipseCurvePoints(sSingleExpress));
                    }
                    else
                    {
                        listSolidEllipse.Add(BuildEllipseCurvePoints(sSingleExpress));
                    }
                }
                else if (sSingleExpress.StartsWith("arc:") || sSingleExpress.StartsWith("acdbcircle:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                    {
                        listDashArc.Add(BuildArcPoints(sSingleExpress));
                    }
                    else
                    {
                        listSolidArc.Add(BuildArcPoints(sSingleExpress));
                    }
                }
            }
        }
        #endregion
        #region 移动
        /// <summary>
        /// The screen-space drag is divided by zoom to get a model-space offset: 30 pixels at zoom
        /// 2 moves the shapes 15 units. A zoom of 0 gives infinite offsets rather than an
        /// exception, because this is float division.
        /// </summary>
        public void Move(PointF forChange, float zoom)
        {
            // forChange is a struct parameter, so this division changes only the local copy and
            // never the caller's point.
            forChange.X = forChange.X / zoom;
            forChange.Y = forChange.Y / zoom;
            
            if(MoveOthers != null)
                MoveOthers(forChange);

            minPoint.X += forChange.X;
            minPoint.Y += forChange.Y;
            maxPoint.X += forChange.X;
            maxPoint.Y += forChange.Y;
            
            // Lines, curves and ellipses each get a newly allocated shifted array in their slot.
            // Arrays handed out earlier keep their old coordinates.
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] temp = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = listSolidLines[i][j].X + forChange.X;
                    temp[j].Y = listSolidLines[i][j].Y + forChange.Y;
                }
                listSolidLines[i] = temp;
            }
            for (int i = 0; i < listDashLines.Count; i++)
            {
                PointF[] temp = new PointF[listDashLines[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = listDashLines[i][j].X + forChange.X;
                    temp[j].Y = listDashLines[i][j].Y + forChange.Y;
                }
                listDashLines[i] = temp;
            }
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                PointF[] temp = new PointF[listSolidCurve[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = listSolidCurve[i][j].X + forChange.X;
                    temp[j].Y = listSolidCurve[i][j].Y + forChange.Y;
                }
                listSolidCurve[i] = temp;
            }
            for (int i = 0; i < listDashCurve.Count; i++)
            {
                PointF[] temp = new PointF[listDashCurve[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = listDashCurve[i][j].X + forChange.X;
                    temp[j].Y = listDashCurve[i][j].Y + forChange.Y;
                }
                listDashCurve[i] = temp;
            }
            // Only element 0, the rectangle corner, depends on position. The size in element 1 and
            // the angles in element 2 stay as they are. The array is changed in place, and
            // assigning it back stores the same reference.
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                PointF[] temp = listSolidArc[i];
                temp[0].X = listSolidArc[i][0].X + forChange.X;
                temp[0].Y = listSolidArc[i][0].Y + forChange.Y;

                listSolidArc[i] = temp;
            }
            for (int i = 0; i < listDashArc.Count; i++)
            {
                PointF[] temp = listDashArc[i];
                temp[0].X = listDashArc[i][0].X + forChange.X;
                temp[0].Y = listDashArc[i][0].Y + forChange.Y;

                listDashArc[i] = temp;
            }
            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                PointF[] temp = new PointF[listSolidEllipse[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = listSolidEllipse[i][j].X + forChange.X;
                    temp[j].Y = listSolidEllipse[i][j].Y + forChange.Y;
                }
                listSolidEllipse[i] = temp;
            }
            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                PointF[] temp = new PointF[listDashEllipse[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = listDashEllipse[i][j].X + forChange.X;
                    temp[j].Y = listDashEllipse[i][j].Y + forChange.Y;
                }
                listDashEllipse[i] = temp;
            }
            // The PointsExp polylines get the same offset, so they stay aligned with the line
            // lists. Writing the entry back keeps the change whether PointsExp is a class or a
            // struct.
            for (int i = 0; i < listPointsExp.Count; i++)
            {
                PointsExp px = listPointsExp[i];
                PointF[] temp = new PointF[px.Line.Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = px.Line[j].X + forChange.X;
                    temp[j].Y = px.Line[j].Y + forChange.Y;
                }
                px.Line = temp;
                listPointsExp[i] = px;
            }
        }
        /// <summary>
        /// The offset is (endPos - startPos) / zoom. Start (100,100), end (140,90) and zoom 4 give
        /// (10, -2.5). After that the steps match the other overload: notify MoveOthers, shift the
        /// box, then shift every list.
        /// </summary>
        public void Move(PointF startPos, PointF endPos, float zoom)
        {
            PointF temp = PointF.Empty;
            temp.X = (endPos.X - startPos.X) / zoom;
            temp.Y = (endPos.Y - startPos.Y) / zoom;

            if (MoveOthers != null)
                MoveOthers(temp);
            
            minPoint.X += temp.X;
            minPoint.Y += temp.Y;
            maxPoint.X += temp.X;
            maxPoint.Y += temp.Y;

            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] arr = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j].X = listSolidLines[i][j].X + temp.X;
                    arr[j].Y = listSolidLines[i][j].Y + temp.Y;
                }
                listSolidLines[i] = arr;
            }

            for (int i = 0; i < listDashLines.Count; i++)
            {
                PointF[] arr = new PointF[listDashLines[i].Length];
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j].X = listDashLines[i][j].X + temp.X;
                    arr[j].Y = listDashLines[i][j].Y + temp.Y;
                }
                listDashLines[i] = arr;
            }

            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                PointF[] arr = new PointF[listSolidCurve[i].Length];
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j].X = listSolidCurve[i][j].X + temp.X;
                    arr[j].Y = listSolidCurve[i][j].Y + temp.Y;
                }
                listSolidCurve[i] = arr;
            }

            for (int i = 0; i < listDashCurve.Count; i++)
            {
                PointF[] arr = new PointF[listDashCurve[i].Length];
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j].X = listDashCurve[i][j].X + temp.X;
                    arr[j].Y = listDashCurve[i][j].Y + temp.Y;
                }
                listDashCurve[i] = arr;
            }

            for (int i = 0; i < listSolidArc.Count; i++)
            {
                PointF[] arr = listSolidArc[i];
                arr[0].X = listSolidArc[i][0].X + temp.X;
                arr[0].Y = listSolidArc[i][0].Y + temp.Y;

                listSolidArc[i] = arr;
            }

            for (int i = 0; i < listDashArc.Count; i++)
            {
                PointF[] arr = listDashArc[i];
                arr[0].X = listDashArc[i][0].X + temp.X;
                arr[0].Y = listDashArc[i][0].Y + temp.Y;

                listDashArc[i] = arr;
            }

            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                PointF[] arr = new PointF[listSolidEllipse[i].Length];
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j].X = listSolidEllipse[i][j].X + temp.X;
                    arr[j].Y = listSolidEllipse[i][j].Y + temp.Y;
                }
                listSolidEllipse[i] = arr;
            }

            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                PointF[] arr = new PointF[listDashEllipse[i].Length];
                for (int j = 0; j < arr.Length; j++)
                {
                    arr[j].X = listDashEllipse[i][j].X + temp.X;
                    arr[j].Y = listDashEllipse[i][j].Y + temp.Y;
                }
                listDashEllipse[i] = arr;
            }

            for (int i = 0; i < listPointsExp.Count; i++)
            {
                PointsExp arr = listPointsExp[i];
                PointF[] item = new PointF[arr.Line.Length];
                for (int j = 0; j < arr.Line.Length; j++)
                {
                    item[j].X = arr.Line[j].X + temp.X;
                    item[j].Y = arr.Line[j].Y + temp.Y;
                }
                arr.Line = item;
                listPointsExp[i] = arr;
            }

        }        
        #endregion
        #region 绘制元素
        /// <summary>
        /// Each point maps to screen as zoom * (p + mMouseMove - centerP) + centerP, which pans
        /// first and then scales about centerP. With p.X = 10, a pan of 5, a center of 100 and zoom
        /// 2, this gives 2 * (10 + 5 - 100) + 100 = -70. The stored geometry is never changed, and
        /// dashed lists are painted only when drawDash is true.
        /// </summary>
        public void Draw(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, bool drawDash)
        {
            for (int i = 0; i < listSolidLines.Count; )
            {
                // An empty array, which BuildLinePoints returns for an odd coordinate count, is
                // passed over without drawing.
                if (listSolidLines[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listSolidLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                        temp[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    }
                    graphics.DrawLines(penSolid, temp);
                }
                i++;
            }

            // Each curve entry must hold at least four points. FillLines guarantees this through
            // BuildCurvePointsB, which always returns four.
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
                graphics.DrawBezier(penSolid, x0, y0, x1, y1, x2, y2, x3, y3);
            }

            // The corner is mapped like any other point. The width and height are sizes, so they
            // are only multiplied by zoom. Arcs whose scaled size is zero or negative are skipped.
            // The angle pair in element 2 is passed to DrawArc unchanged, because zoom does not
            // affect angles.
            for (int i = 0; i < listSolidArc.Count; )
            {
                float startX = zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                float startY = zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                float rX = zoom * (listSolidArc[i][1].X);
                float rY = zoom * (listSolidArc[i][1].Y);
                if (rX <= 0 || rY <= 0) { }
                else
                    graphics.DrawArc(penSolid, startX, startY, rX, rY, listSolidArc[i][2].X, listSolidArc[i][2].Y);
                i++;
            }

            // DrawCurve draws a cardinal spline through the ellipse samples, which smooths the
            // corners between the 10-degree steps.
            for (int i = 0; i < listSolidEllipse.Count; )
            {
                if (listSolidEllipse[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listSolidEllipse[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                        temp[j].Y = zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    }
                    graphics.DrawCurve(penSolid, temp);
                }
                i++;
            }

            if (drawDash)
            {

                for (int i = 0; i < listDashLines.Count; )
                {
                    if (listDashLines[i].Length == 0) { }
                    else
                    {
                        PointF[] temp = new PointF[listDashLines[i].Length];
                        for (int j = 0; j < temp.Length; j++)
                        {
                            temp[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                            temp[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        }
                        graphics.DrawLines(penDash, temp);
                    }
                    i++;
                }

                for (int i = 0; i < listDashCurve.Count; i++)
                {
                    float x0 = zoom * (listDashCurve[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y0 = zoom * (listDashCurve[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x1 = zoom * (listDashCurve[i][1].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y1 = zoom * (listDashCurve[i][1].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x2 = zoom * (listDashCurve[i][2].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y2 = zoom * (listDashCurve[i][2].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float x3 = zoom * (listDashCurve[i][3].X + mMouseMove.X - centerP.X) + centerP.X;
                    float y3 = zoom * (listDashCurve[i][3].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    graphics.DrawBezier(penDash, x0, y0, x1, y1, x2, y2, x3, y3);
                }

                for (int i = 0; i < listDashArc.Count; )
                {
                    float startX = zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X;
                    float startY = zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    float rX = zoom * (listDashArc[i][1].X);
                    float rY = zoom * (listDashArc[i][1].Y);
                    if (rX <= 0 || rY <= 0) { }
                    else
                        graphics.DrawArc(penDash, startX, startY, rX, rY, listDashArc[i][2].X, listDashArc[i][2].Y);
                    i++;
                }

                for (int i = 0; i < listDashEllipse.Count; )
                {
                    if (listDashEllipse[i].Length == 0) { }
                    else
                    {
                        PointF[] temp = new PointF[listDashEllipse[i].Length];
                        for (int j = 0; j < temp.Length; j++)
                        {
                            temp[j].X = zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                            temp[j].Y = zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                        }
                        graphics.DrawCurve(penDash, temp);
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// This draws the same shapes as Draw, plus the raw screen offset (endPos - startPos) added
        /// after scaling, as a live drag preview. That offset is not divided by zoom, so the
        /// preview lands where Move(startPos, endPos, zoom) later stores the shapes: zoom * ((p + d
        /// / zoom) + pan - c) + c equals zoom * (p + pan - c) + c + d. Unlike Draw, the ellipse
        /// samples are joined with DrawLines.
        /// </summary>
        public void DrawMove(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, PointF startPos, PointF endPos, bool drawDash)
        {
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] temp = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    temp[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                }
                graphics.DrawLines(penSolid, temp);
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

            for (int i = 0; i < listSolidArc.Count;)
            {
                float startX = zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                float startY = zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                float rX = zoom * (listSolidArc[i][1].X);
                float rY = zoom * (listSolidArc[i][1].Y);
                if (rX <= 0 || rY <= 0) { }
                else
                    graphics.DrawArc(penSolid, startX, startY, rX, rY, listSolidArc[i][2].X, listSolidArc[i][2].Y);
                i++;
            }

            for (int i = 0; i < listSolidEllipse.Count; i++)
            {
                PointF[] temp = new PointF[listSolidEllipse[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    temp[j].Y = zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                }
                graphics.DrawLines(penSolid, temp);
            }

            if (drawDash)
            {

                for (int i = 0; i < listDashLines.Count; i++)
                {
                    PointF[] temp = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        temp[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    }
                    graphics.DrawLines(penDash, temp);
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

                for (int i = 0; i < listDashArc.Count; )
                {
                    float startX = zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    float startY = zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    float rX = zoom * (listDashArc[i][1].X);
                    float rY = zoom * (listDashArc[i][1].Y);
                    if (rX <= 0 || rY <= 0) { }
                    else
                        graphics.DrawArc(penDash, startX, startY, rX, rY, listDashArc[i][2].X, listDashArc[i][2].Y);
                    i++;
                }

                for (int i = 0; i < listDashEllipse.Count; i++)
                {
                    PointF[] temp = new PointF[listDashEllipse[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        temp[j].Y = zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    }
                    graphics.DrawLines(penDash, temp);
                }
            }
        }
        /// <summary>
        /// The mapping from Draw is applied first, and then a second scaling by reZoom about reCP.
        /// With a Draw result of x = 50, reZoom 2 and reCP.X = 40, this gives 2 * (50 - 40) + 40 =
        /// 60. Arc sizes are multiplied by both factors. Dashed shapes are always painted, because
        /// there is no drawDash argument.
        /// </summary>
        public void DrawRe(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, float reZoom, PointF reCP)
        {
            for (int i = 0; i < listSolidLines.Count; )
            {
                if (listSolidLines[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listSolidLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    }
                    graphics.DrawLines(penSolid, temp);
                }
                i++;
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

            for (int i = 0; i < listSolidArc.Count;)
            {
                float startX = reZoom * (zoom * (listSolidArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float startY = reZoom * (zoom * (listSolidArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float rX = reZoom * zoom * (listSolidArc[i][1].X);
                float rY = reZoom * zoom * (listSolidArc[i][1].Y);
                if (rX <= 0 || rY <= 0) { }
                else
                    graphics.DrawArc(penSolid, startX, startY, rX, rY, listSolidArc[i][2].X, listSolidArc[i][2].Y);
                i++;
            }

            for (int i = 0; i < listSolidEllipse.Count; )
            {
                if (listSolidEllipse[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listSolidEllipse[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (zoom * (listSolidEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (zoom * (listSolidEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    }
                    graphics.DrawCurve(penSolid, temp);
                }
                i++;
            }

            for (int i = 0; i < listDashLines.Count; )
            {
                if (listDashLines[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    }
                    graphics.DrawLines(penDash, temp);
                }
                i++;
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

            for (int i = 0; i < listDashArc.Count; )
            {
                float startX = reZoom * (zoom * (listDashArc[i][0].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                float startY = reZoom * (zoom * (listDashArc[i][0].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                float rX = reZoom * zoom * (listDashArc[i][1].X);
                float rY = reZoom * zoom * (listDashArc[i][1].Y);
                if (rX <= 0 || rY <= 0) { }
                else
                    graphics.DrawArc(penDash, startX, startY, rX, rY, listDashArc[i][2].X, listDashArc[i][2].Y);
                i++;
            }

            for (int i = 0; i < listDashEllipse.Count; i++)
            {
                if (listDashEllipse[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listDashEllipse[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (zoom * (listDashEllipse[i][j].X + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (zoom * (listDashEllipse[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
                    }
                    graphics.DrawCurve(penDash, temp);
                }
            }
        }

        /// <summary>
        /// The reZoom scaling about reCP is stored permanently in every list, so later Draw calls
        /// show the rescaled shapes. A point at 30 with reCP 10 and reZoom 0.5 becomes 0.5 * (30 -
        /// 10) + 10 = 20. minPoint, maxPoint and listPointsExp are left as they were.
        /// </summary>
        public void BuildRe(float reZoom, PointF reCP)
        {
            for (int i = 0; i < listSolidLines.Count; )
            {
                if (listSolidLines[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listSolidLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (listSolidLines[i][j].X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (listSolidLines[i][j].Y - reCP.Y) + reCP.Y;
                    }
                    listSolidLines[i] = temp;
                }
                i++;
            }

            // Only indices 0 to 3 are written into the new array. This matches the four-point
            // curve entries that FillLines stores.
            for (int i = 0; i < listSolidCurve.Count; i++)
            {
                PointF[] temp = new PointF[listSolidCurve[i].Length];
                temp[0].X = reZoom * (listSolidCurve[i][0].X - reCP.X) + reCP.X;
                temp[0].Y = reZoom * (listSolidCurve[i][0].Y - reCP.Y) + reCP.Y;
                temp[1].X = reZoom * (listSolidCurve[i][1].X - reCP.X) + reCP.X;
                temp[1].Y = reZoom * (listSolidCurve[i][1].Y - reCP.Y) + reCP.Y;
                temp[2].X = reZoom * (listSolidCurve[i][2].X - reCP.X) + reCP.X;
                temp[2].Y = reZoom * (listSolidCurve[i][2].Y - reCP.Y) + reCP.Y;
                temp[3].X = reZoom * (listSolidCurve[i][3].X - reCP.X) + reCP.X;
                temp[3].Y = reZoom * (listSolidCurve[i][3].Y - reCP.Y) + reCP.Y;
                listSolidCurve[i] = temp;
            }

            // ToArray copies the arc entry first, so the old array stays unchanged here, unlike
            // the in-place update in Move. The width and height are sizes, so they are scaled by
            // reZoom without reference to reCP.
            for (int i = 0; i < listSolidArc.Count; i++)
            {
                PointF[] temp = listSolidArc[i].ToArray();
                temp[0].X = reZoom * (listSolidArc[i][0].X - reCP.X) + reCP.X;
                temp[0].Y = reZoom * (listSolidArc[i][0].Y - reCP.Y) + reCP.Y;
                temp[1].X = reZoom * (listSolidArc[i][1].X );
                temp[1].Y = reZoom * (listSolidArc[i][1].Y );
                listSolidArc[i] = temp;
            }

            for (int i = 0; i < listSolidEllipse.Count; )
            {
                if (listSolidEllipse[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listSolidEllipse[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (listSolidEllipse[i][j].X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (listSolidEllipse[i][j].Y - reCP.Y) + reCP.Y;
                    }
                    listSolidEllipse[i] = temp;
                }
                i++;
            }

            for (int i = 0; i < listDashLines.Count; )
            {
                if (listDashLines[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (listDashLines[i][j].X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (listDashLines[i][j].Y - reCP.Y) + reCP.Y;
                    }
                    listDashLines[i] = temp;
                }
                i++;
            }

            for (int i = 0; i < listDashCurve.Count; i++)
            {
                PointF[] temp = listDashCurve[i].ToArray();
                temp[0].X = reZoom * (listDashCurve[i][0].X - reCP.X) + reCP.X;
                temp[0].Y = reZoom * (listDashCurve[i][0].Y - reCP.Y) + reCP.Y;
                temp[1].X = reZoom * (listDashCurve[i][1].X - reCP.X) + reCP.X;
                temp[1].Y = reZoom * (listDashCurve[i][1].Y - reCP.Y) + reCP.Y;
                temp[2].X = reZoom * (listDashCurve[i][2].X - reCP.X) + reCP.X;
                temp[2].Y = reZoom * (listDashCurve[i][2].Y - reCP.Y) + reCP.Y;
                temp[3].X = reZoom * (listDashCurve[i][3].X - reCP.X) + reCP.X;
                temp[3].Y = reZoom * (listDashCurve[i][3].Y - reCP.Y) + reCP.Y;
                listDashCurve[i] = temp;
            }

            for (int i = 0; i < listDashArc.Count; i++)
            {
                PointF[] temp = listDashArc[i].ToArray();
                temp[0].X = reZoom * (listDashArc[i][0].X - reCP.X) + reCP.X;
                temp[0].Y = reZoom * (listDashArc[i][0].Y - reCP.Y) + reCP.Y;
                temp[1].X = reZoom * (listDashArc[i][1].X);
                temp[1].Y = reZoom * (listDashArc[i][1].Y);
                listDashArc[i] = temp;
            }

            for (int i = 0; i < listDashEllipse.Count; )
            {
                if (listDashEllipse[i].Length == 0) { }
                else
                {
                    PointF[] temp = new PointF[listDashEllipse[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = reZoom * (listDashEllipse[i][j].X - reCP.X) + reCP.X;
                        temp[j].Y = reZoom * (listDashEllipse[i][j].Y - reCP.Y) + reCP.Y;
                    }
                    listDashEllipse[i] = temp;
                }
                i++;
            }
        }
        #endregion
        #region 加工公式构建图像
        /// <summary>
        /// The item text is not lowercased here. Arcs are first rewritten by Arc2AcdbEllipse, and
        /// then GetFormExpress strips spaces, lowercases and cuts each item to its valid part,
        /// which is why only the lowercase prefix checks can still match afterwards. Every kind is
        /// flattened into a polyline in the line lists. Solid shapes are also recorded in
        /// listPointsExp with flag true, and dashed ones are not.
        /// </summary>
        private void FillLinesForCatch(string exp)
        {
            exp = exp.Replace("\n", "").Replace("\r", "");
            string[] expression = exp.Split('|');
            string[] expressions = new string[0];
            if (expression.Length >= 1) expressions = expression[0].Split(';');
            string[] expressionPanmong = new string[0];
            if (expression.Length >= 2) expressionPanmong = expression[1].Split(';');

            PointF[] dots = new PointF[0];
            for (int i = 0; i < expressions.Length; i++)
            {
                // A fresh empty array is used for each item, so an item that matches no branch
                // leaves nothing behind from the previous item.
                dots = new PointF[0] { };
                string sSingleExpress = expressions[i];

                // Only the "Arc:" and "arc:" spellings are converted. GetFormExpress has no
                // pattern for arcs, so an arc left unconverted comes back as "" and is dropped.
                if (sSingleExpress.StartsWith("Arc:") || sSingleExpress.StartsWith("arc:")) sSingleExpress = cc.Arc2AcdbEllipse(sSingleExpress);

                // If the item is malformed or of an unknown kind, GetFormExpress returns "". No
                // branch below then matches, but the item still uses up its index i in the dash
                // marker list.
                sSingleExpress = GetFormExpress(sSingleExpress);

                if (sSingleExpress.StartsWith("Line:") || sSingleExpress.StartsWith("PolyLine:") || sSingleExpress.StartsWith("line:") || sSingleExpress.StartsWith("polyline:"))
                {
                    dots = BuildLinePoints(sSingleExpress);
                    // The marker is compared as exactly "dash" or "Dash". Because the expression
                    // is not lowercased on this path, any other capitalization counts as solid.
                    if ((expressionPanmong.Length > i) && (expressionPanmong[i] == "dash" || expressionPanmong[i] == "Dash"))
                    {
                        listDashLines.Add(dots);
                    }
                    else
                    {
                        listSolidLines.Add(dots);
                        listPointsExp.Add(new PointsExp(dots, sSingleExpress, true));
                    }
                }
                else if (sSingleExpress.StartsWith("Curve:") || sSingleExpress.StartsWith("curve:"))
                {
                    // BuildCurvePoints returns _splitN + 1 = 65 absolute points, which are stored
                    // as a polyline in the line lists.
                    dots = BuildCurvePoints(sSingleExpress);
                    if ((expressionPanmong.Length > i) && (expressionPanmong[i] == "dash" || expressionPanmong[i] == "Dash"))
                    {
                        listDashLines.Add(dots);
                    }
                    else
                    {
                        listSolidLines.Add(dots);
                        listPointsExp.Add(new PointsExp(dots, sSingleExpress, true));
                    }
                }
                else if (sSingleExpress.StartsWith("AcDbEllipse:") || sSingleExpress.StartsWith("AcDbCircle:") || sSingleExpress.StartsWith("acdbellipse:") || sSingleExpress.StartsWith("acdbcircle:"))
                {
                    // Ellipses and circles become a polyline sampled by GetPolyFromArc, with grid
                    // angles 5.625 degrees apart plus the exact start and end angles.
                    dots = BuildEllipsePoints(sSingleExpress);
                    if ((expressionPanmong.Length > i) && (expressionPanmong[i] == "dash" || expressionPanmong[i] == "Dash"))
                    {
                        listDashLines.Add(dots);
                    }
                    else
                    {
                        listSolidLines.Add(dots);
                        listPointsExp.Add(new PointsExp(dots, sSingleExpress, true));
                    }
                }
            }
        }
        /// <summary>
        /// Entries are handled in the dictionary's enumeration order, and all are stored as solid.
        /// Only the lowercase "arc:" prefix is converted before normalization. Each PointsExp
        /// records the dictionary key with flag false, so its entries can be told apart from those
        /// added by FillLinesForCatch.
        /// </summary>
        private void FillLinesIndex(Dictionary<int, string> lineList)
        {
            PointF[] dots = new PointF[0];
            string eachExpress;
            foreach (KeyValuePair<int, string> item in lineList)
            {
                dots = new PointF[0] { };
                eachExpress = item.Value;
                if (eachExpress.StartsWith("arc:")) eachExpress = cc.Arc2AcdbEllipse(eachExpress);
                eachExpress = GetFormExpress(eachExpress);
                if (eachExpress.StartsWith("Line:") || eachExpress.StartsWith("PolyLine:") || eachExpress.StartsWith("line:") || eachExpress.StartsWith("polyline:"))
                {
                    dots = BuildLinePoints(eachExpress);
                    listSolidLines.Add(dots);
                    listPointsExp.Add(new PointsExp(item.Key,dots, eachExpress,false));
                }
                else if (eachExpress.StartsWith("Curve:") || eachExpress.StartsWith("curve:"))
                {
                    dots = BuildCurvePoints(eachExpress);
                    listSolidLines.Add(dots);
                    listPointsExp.Add(new PointsExp(item.Key, dots, eachExpress,false));

                }
                else if (eachExpress.StartsWith("AcDbEllipse:") || eachExpress.StartsWith("AcDbCircle:") || eachExpress.StartsWith("acdbellipse:") || eachExpress.StartsWith("acdbcircle:"))
                {
                    dots = BuildEllipsePoints(eachExpress);
                    listSolidLines.Add(dots);
                    listPointsExp.Add(new PointsExp(item.Key, dots, eachExpress,false));
                }
            }
        }

        #endregion
        #region 处理公式  精确创建图像
        //线段全是直线，曲线全部用直线模拟
        
        private void FillLinesB(string exp)
        {
            // This path lowercases the expression, converts arcs, normalizes each item through
            // GetFormExpress, and then uses the same sampling helpers as FillLinesForCatch. No
            // listPointsExp entries are made. Dashed items go to listDashLines and all others to
            // listSolidLines.
            exp = exp.ToLower().Replace("\n", "").Replace("\r", "");
            string[] expression = exp.Split('|');
            string[] expressions = new string[0];
            if (expression.Length >= 1) expressions = expression[0].Split(';');
            string[] expressionPanmong = new string[0];
            if (expression.Length >= 2) expressionPanmong = expression[1].Split(';');

            for (int i = 0; i < expressions.Length; i++)
            {
                string sSingleExpress = expressions[i];
                // Arc items are rewritten into the ellipse form first, because GetFormExpress has
                // no pattern for arcs and would return "" for them.
                if (sSingleExpress.StartsWith("arc:")) sSingleExpress = cc.Arc2AcdbEllipse(sSingleExpress);
                sSingleExpress = GetFormExpress(sSingleExpress);
                if (sSingleExpress.StartsWith("line:") || sSingleExpress.StartsWith("polyline:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                        listDashLines.Add(BuildLinePoints(sSingleExpress));
                    else
                        listSolidLines.Add(BuildLinePoints(sSingleExpress));
                }
                else if (sSingleExpress.StartsWith("curve:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                        listDashLines.Add(BuildCurvePoints(sSingleExpress));
                    else
                        listSolidLines.Add(BuildCurvePoints(sSingleExpress));
                }
                else if (sSingleExpress.StartsWith("acdbellipse:") || sSingleExpress.StartsWith("acdbcircle:"))
                {
                    if (expressionPanmong.Length > i && expressionPanmong[i] == "dash")
                        listDashLines.Add(BuildEllipsePoints(sSingleExpress));
                    else
                        listSolidLines.Add(BuildEllipsePoints(sSingleExpress));
                }
            }
        }
        /// <summary>
        /// Only the two line lists are read, because the FillLinesB, FillLinesForCatch and
        /// FillLinesIndex paths store every shape there. The screen mapping is the same as in Draw.
        /// </summary>
        public void DrawB(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, bool drawDash)
        {
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] temp = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                    temp[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                }
                graphics.DrawLines(penSolid, temp);
            }
            if (drawDash)
            {
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    PointF[] temp = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X;
                        temp[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                    }
                    graphics.DrawLines(penDash, temp);
                }
            }
        }
        /// <summary>
        /// This is the same drag preview as DrawMove, limited to the line lists. The screen offset
        /// (endPos - startPos) is added after scaling.
        /// </summary>
        public void DrawMoveB(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, PointF startPos, PointF endPos, bool drawDash)
        {
            for (int i = 0; i < listSolidLines.Count; i++)
            {
                PointF[] temp = new PointF[listSolidLines[i].Length];
                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = zoom * (listSolidLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                    temp[j].Y = zoom * (listSolidLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                }
                graphics.DrawLines(penSolid, temp);
            }

            if (drawDash)
            {
                for (int i = 0; i < listDashLines.Count; i++)
                {
                    PointF[] temp = new PointF[listDashLines[i].Length];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j].X = zoom * (listDashLines[i][j].X + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
                        temp[j].Y = zoom * (listDashLines[i][j].Y + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
                    }
                    graphics.DrawLines(penDash, temp);
                }
            }
        }
        /// <summary>
        /// Spaces are stripped, the item is lowercased, and then only the part matched by the
        /// kind's pattern is returned. A curve needs 10 numbers, a line or polyline two or more
        /// pairs, an ellipse 8 numbers and a circle 5. For a line with the numbers 0,0,10,5,7, the
        /// result keeps only 0,0,10,5, because numbers must come in pairs. A number may use only
        /// digits, '-', '.' and 'e', so "1e+3" stops the match at the '+'.
        /// </summary>
        private string GetFormExpress(string sSingleExpress)
        {
            // An item with no colon cannot carry a shape prefix, so "" is returned and the caller
            // skips the item.
            if (sSingleExpress.IndexOf(":") == -1)
            {
                return "";
            }
            string sExpress = sSingleExpress.Replace(" ", "").ToLower();
            string rexPattern = "";
            if (sExpress.StartsWith("curve:")) rexPattern = @"(curve)?:[\-\d\.e]+\,[\-\d\.e]+(\,[\-\d\.e]+\,[\-\d\.e]+){4}";
            if (sExpress.StartsWith("line:") || sExpress.StartsWith("polyline:")) rexPattern = @"(poly)?line:[\-\d\.e]+\,[\-\d\.e]+(\,[\-\d\.e]+\,[\-\d\.e]+)+";
            if (sExpress.StartsWith("acdbellipse:")) rexPattern = @"acdbellipse:[\-\d\.e]+(\,[\-\d\.e]+){7}";
            if (sExpress.StartsWith("acdbcircle:")) rexPattern = @"acdbcircle:[\-\d\.e]+(\,[\-\d\.e]+){4}";

            // A prefix with no pattern, such as "arc:", gives "", and the caller skips the item.
            if (rexPattern == "") return "";

            Match eachMatch = Regex.Match(sExpress, rexPattern, RegexOptions.IgnoreCase);
            if (eachMatch.Success) return eachMatch.Value;
            else return "";
        }
        /// <summary>
        /// The text after the first colon is split on commas and read in pairs as X and Y.
        /// Convert.ToSingle uses the current culture's number format and throws on a non-numeric
        /// token. An odd token count returns an empty array and leaves the box untouched.
        /// </summary>
        private PointF[] BuildLinePoints(string strExp)
        {
            PointF[] temPF = new PointF[0];
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            if (tempDot.Length % 2 == 0)
            {
                temPF = new PointF[tempDot.Length / 2];
                for (int i = 0; i <= temPF.Length - 1; i++)
                {
                    temPF[i].X = Convert.ToSingle(tempDot[2 * i]);
                    temPF[i].Y = Convert.ToSingle(tempDot[2 * i + 1]);
                    // Every vertex widens the shared box. The first point recorded by any sampler
                    // seeds both corners.
                    if (_isInitDot)
                    {
                        minPoint.X = temPF[i].X; minPoint.Y = temPF[i].Y;
                        maxPoint.X = temPF[i].X; maxPoint.Y = temPF[i].Y;
                        _isInitDot = false;
                    }
                    else
                    {
                        minPoint.X = temPF[i].X < minPoint.X ? temPF[i].X : minPoint.X;
                        minPoint.Y = temPF[i].Y < minPoint.Y ? temPF[i].Y : minPoint.Y;
                        maxPoint.X = temPF[i].X > maxPoint.X ? temPF[i].X : maxPoint.X;
                        maxPoint.Y = temPF[i].Y > maxPoint.Y ? temPF[i].Y : maxPoint.Y;
                    }
                }
            }
            return temPF;
        }
        /// <summary>
        /// The 10 numbers are a start point followed by four control points relative to it. The
        /// four are returned shifted to absolute positions: start (10,10) with controls (0,0),
        /// (5,0), (5,5) and (10,5) gives (10,10), (15,10), (15,15) and (20,15). Fewer than 10
        /// tokens throw IndexOutOfRangeException.
        /// </summary>
        private PointF[] BuildCurvePointsB(string strExp)
        {
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            PointF[] temPF = new PointF[4];
            PointF startP = new PointF(Convert.ToSingle(tempDot[0]), Convert.ToSingle(tempDot[1]));
            temPF[0] = new PointF(Convert.ToSingle(tempDot[2]), Convert.ToSingle(tempDot[3]));
            temPF[1] = new PointF(Convert.ToSingle(tempDot[4]), Convert.ToSingle(tempDot[5]));
            temPF[2] = new PointF(Convert.ToSingle(tempDot[6]), Convert.ToSingle(tempDot[7]));
            temPF[3] = new PointF(Convert.ToSingle(tempDot[8]), Convert.ToSingle(tempDot[9]));
            // The sampled curve only widens minPoint and maxPoint here. The returned array keeps
            // just the four control points for DrawBezier.
            GetPolyFromCurveB(_splitN, startP, temPF[0], temPF[1], temPF[2], temPF[3]);
            for (int i = 0; i < temPF.Length; i++) { temPF[i].X += startP.X; temPF[i].Y += startP.Y; }
            return temPF;
        }
        /// <summary>
        /// The cubic Bezier is evaluated in Bernstein form at t = i / splitN for i from 0 to
        /// splitN, and startPoint is added to each sample. At t = 0 the sample is p0 + startPoint,
        /// and at t = 1 it is p3 + startPoint. The samples only widen the box and are not kept.
        /// </summary>
        private void GetPolyFromCurveB(int splitN, PointF startPoint, PointF p0, PointF p1, PointF p2, PointF p3)
        {
            for (int i = 0; i <= splitN; i++)
            {
                double t = Convert.ToDouble(i) / splitN;
                double x = Math.Pow(1 - t, 3) * p0.X + 3 * t * Math.Pow(1 - t, 2) * p1.X + 3 * Math.Pow(t, 2) * (1 - t) * p2.X + Math.Pow(t, 3) * p3.X;
                double y = Math.Pow(1 - t, 3) * p0.Y + 3 * t * Math.Pow(1 - t, 2) * p1.Y + 3 * Math.Pow(t, 2) * (1 - t) * p2.Y + Math.Pow(t, 3) * p3.Y;

                PointF newOne = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
                newOne.X += startPoint.X;
                newOne.Y += startPoint.Y;
                if (_isInitDot)
                {
                    minPoint.X = newOne.X; 
                    minPoint.Y = newOne.Y;
                    maxPoint.X = newOne.X; 
                    maxPoint.Y = newOne.Y;
                    _isInitDot = false;
                }
                else
                {
                    minPoint.X = newOne.X < minPoint.X ? newOne.X : minPoint.X;
                    minPoint.Y = newOne.Y < minPoint.Y ? newOne.Y : minPoint.Y;
                    maxPoint.X = newOne.X > maxPoint.X ? newOne.X : maxPoint.X;
                    maxPoint.Y = newOne.Y > maxPoint.Y ? newOne.Y : maxPoint.Y;
                }
            }
        }
        /// <summary>
        /// The result is the DrawArc layout: [0] the rectangle corner, [1] its size, and [2] the
        /// start angle and the sweep in degrees. The sweep runs from the first angle value to the
        /// second, and a second value below the first adds one turn: 300 and 60 give 420 - 300 =
        /// 120.
        /// </summary>
        private PointF[] BuildArcPoints(string strExp)
        {
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            PointF[] temPF = new PointF[3];
            float r, x, y, z;
            // For a circle, the first three values are the center and the radius. The corner is
            // (cx - r, cy - r), the size is (2r, 2r), and the fourth and fifth values are the two
            // angles.
            if (strExp.StartsWith("acdbcircle:"))
            {
                r = Convert.ToSingle(tempDot[2]);
                x = Convert.ToSingle(tempDot[4]);
                y = Convert.ToSingle(tempDot[3]);
                if (x > 360) x -= 360;
                if (y < 0) y += 360;
                z = x - y;
                if (x < y)
                {
                    x += 360;
                    z = x - y;
                }
                // The start passed to DrawArc is 360 minus the fifth value, so 90 becomes 270.
                // Only one turn is taken off when the result exceeds 360.
                x = 360 - Convert.ToSingle(tempDot[4]);
                if (x > 360) x -= 360;
                temPF[0] = new PointF(Convert.ToSingle(tempDot[0]) - r, Convert.ToSingle(tempDot[1]) - r);
                temPF[1] = new PointF(r * 2, r * 2);
                temPF[2] = new PointF(x, z);
            }
            else if (strExp.StartsWith("arc:"))
            {
                temPF[0] = new PointF(Convert.ToSingle(tempDot[0]), Convert.ToSingle(tempDot[1]));
                temPF[1] = new PointF(Convert.ToSingle(tempDot[2]), Convert.ToSingle(tempDot[3]));

                x = Convert.ToSingle(tempDot[5]);
                y = Convert.ToSingle(tempDot[4]);
                if (x > 360) x -= 360;
                if (y < 0) y += 360;
                z = x - y;
                if (x < y)
                {
                    x += 360;
                    z = x - y;
                }
                x = Convert.ToSingle(tempDot[4]) - 90;
                if (x > 360) x -= 360;
                temPF[2] = new PointF(x, z);
                // The arc text is rewritten into ellipse form so that BuildEllipsePointsB below
                // can read it. Circle text is passed on unchanged, because that method handles
                // circles itself.
                strExp = cc.Arc2AcdbEllipse(strExp);
            }
            // This call only widens minPoint and maxPoint with a sampled outline. It does not
            // change the three-point result.
            BuildEllipsePointsB(strExp);
            return temPF;
        }
        /// <summary>
        /// The outline of a rotated ellipse is sampled every 10 degrees. The first semi-axis is the
        /// length of the vector in the third and fourth values, and its direction, from
        /// GetRotationAngle, sets the rotation. The second semi-axis is that length times the fifth
        /// value.
        /// </summary>
        private PointF[] BuildEllipseCurvePoints(string strExp)
        {
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            //中心点坐标
            float x = Convert.ToSingle(tempDot[0]);
            float y = Convert.ToSingle(tempDot[1]);
            //短轴和长轴
            float xx = Convert.ToSingle(tempDot[2]);
            float xy = Convert.ToSingle(tempDot[3]);
            float yy = Convert.ToSingle(tempDot[4]);
            // bb is the length of the vector (xx, xy): a vector (3,4) gives 5, and a fifth value
            // of 0.5 then gives aa = 2.5.
            double bb = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(xy, 2));
            double aa = bb * yy;
            float startAngle = 0.0f;
            float endAngle = 0.0f;
            float sweepingAngle = 0.0f;
            float angle = 0.0f;

            // The sign of the eighth value selects the angle order. When it is negative, the sweep
            // runs from the sixth value to the seventh. Otherwise it runs from the seventh to the
            // sixth, and the start is then mirrored as 360 minus the converted seventh value.
            if (Convert.ToSingle(tempDot[7]) < 0)
            {
                startAngle = cc.ConvertToAngle(Convert.ToSingle(tempDot[5]));
                endAngle = cc.ConvertToAngle(Convert.ToSingle(tempDot[6]));
                if (endAngle > 360) endAngle -= 360;
                if (startAngle < 0) startAngle += 360;
                // After conversion, a start of 300 and an end of 60 make the sweep 420 - 300 =
                // 120. This comparison is strict, so equal angles add a full turn and give a sweep
                // of 360.
                if (endAngle > startAngle) sweepingAngle = endAngle - startAngle;
                else
                {
                    endAngle += 360;
                    sweepingAngle = endAngle - startAngle;
                }
                // The start is converted again from the raw value, because the end may have been
                // lifted by a turn above. The end is then rebuilt as start + sweep, so
                // GetEllipseCurve always gets an end that is not below the start.
                startAngle = cc.ConvertToAngle(Convert.ToSingle(tempDot[5]));
                if (startAngle < 0) startAngle += 360;
                if (startAngle > 360) startAngle -= 360;
                endAngle = startAngle + sweepingAngle;
            }
            else
            {
                startAngle = cc.ConvertToAngle(Convert.ToSingle(tempDot[6]));
                endAngle = cc.ConvertToAngle(Convert.ToSingle(tempDot[5]));
                if (startAngle > 360) startAngle -= 360;
                if (endAngle < 0) endAngle += 360;
                if (startAngle > endAngle) sweepingAngle = startAngle - endAngle;
                else
                {
                    startAngle += 360;
                    sweepingAngle = startAngle - endAngle;
                }
                // This branch mirrors the start as 360 minus the converted value and wraps it into
                // the 0 to 360 range once. The end is again start + sweep.
                startAngle = 360 - cc.ConvertToAngle(Convert.ToSingle(tempDot[6]));
                if (startAngle < 0) startAngle += 360;
                if (startAngle > 360) startAngle -= 360;
                endAngle = startAngle + sweepingAngle;
            }
            // This call only widens the shared bounding box, using the 5.625-degree grid sampler.
            BuildEllipsePointsB(strExp);
            // GetRotationAngle also returns the vector length through its out parameter, which is
            // not used here. bb is passed as the semi-axis along the rotated direction and aa as
            // the other.
            return GetEllipseCurve(x, y, bb, aa, GetRotationAngle(xx, xy, out angle), startAngle, endAngle);
        }

        /// <summary>
        /// Each sample is the center plus the point (a cos θ, b sin θ) rotated by -angle degrees. θ
        /// runs from sa in steps of 10, and ea is added when the last step would overshoot it. For
        /// sa 0 and ea 25 the angles are 0, 10, 20 and 25. For 0 to 30 they are 0, 10, 20 and 30,
        /// with no duplicate. An ea below sa gives an empty array.
        /// </summary>
        public static PointF[] GetEllipseCurve(float x, float y, double a, double b, double angle, float sa, float ea)
        {
            List<PointF> vlist = new List<PointF>();

            double d_seta = -angle * (Math.PI / 180);
            // ctheta holds the sine and stheta the cosine of the rotation. Together with the
            // expressions below, they form the standard 2D rotation by d_seta.
            double ctheta = Math.Sin(d_seta);
            double stheta = Math.Cos(d_seta);

            for (double seta = sa; seta <= ea; seta += 10)
            {
                double ang = seta * (Math.PI / 180);
                double sinAng = Math.Sin(ang);
                double cosAng = Math.Cos(ang);
                double x0 = x + (a * cosAng * stheta - b * sinAng * ctheta);
                double y0 = y + (a * cosAng * ctheta + b * sinAng * stheta);
                vlist.Add(new PointF((float)x0, (float)y0));
                // The exact end point is added only when the next 10-degree step would pass ea and
                // the current angle is not already ea. This ends the outline exactly on the end
                // angle.
                if (seta != ea)
                {
                    if ((seta + 10) > ea)
                    {
                        ang = ea * (Math.PI / 180);
                        sinAng = Math.Sin(ang);
                        cosAng = Math.Cos(ang);
                        x0 = x + (a * cosAng * stheta - b * sinAng * ctheta);
                        y0 = y + (a * cosAng * ctheta + b * sinAng * stheta);
                        vlist.Add(new PointF((float)x0, (float)y0));
                    }
                }
            }
            return vlist.ToArray();
        }
        
        /// <summary>
        /// The parameters are read in the same way as in BuildEllipsePoints, but the samples are
        /// produced by GetPolyFromArcB, which only widens minPoint and maxPoint. Because of this,
        /// the box includes the exact outline even for shapes stored as DrawArc parameters or
        /// 10-degree samples.
        /// </summary>
        private void BuildEllipsePointsB(string strExp)
        {
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            float anglePI = 1, rr = 1, Seta = 0, angle0 = 0, cx = 0, cy = 0, angle = 0, angle180_0 = 0;
            int splitN = _splitN;
            // For an ellipse, the fifth value is the axis ratio, the sixth and seventh are angles
            // in radians (converted to degrees below), and the first two are the center. The
            // vector in the third and fourth values gives the rotation, and its length comes back
            // through anglePI as the radius.
            if (strExp.ToLower().StartsWith("acdbellipse"))
            {
                rr = Convert.ToSingle(tempDot[4]);
                Seta = Convert.ToSingle(tempDot[5]);
                angle0 = Convert.ToSingle(tempDot[6]);
                cx = Convert.ToSingle(tempDot[0]);
                cy = Convert.ToSingle(tempDot[1]);
                angle180_0 = Convert.ToSingle(tempDot[7]);
                angle = GetRotationAngle(Convert.ToSingle(tempDot[2]), Convert.ToSingle(tempDot[3]), out anglePI);
                Seta = Seta * (float)180 / Convert.ToSingle(Math.PI);
                angle0 = angle0 * (float)180 / Convert.ToSingle(Math.PI);
            }
            else if (strExp.ToLower().StartsWith("acdbcircle"))
            {
                // A circle has a ratio of 1 and no rotation. Its angles, the fourth and fifth
                // values, are already in degrees and its radius is the third value.
                rr = 1;
                Seta = Convert.ToSingle(tempDot[3]);
                angle0 = Convert.ToSingle(tempDot[4]);
                cx = Convert.ToSingle(tempDot[0]);
                cy = Convert.ToSingle(tempDot[1]);
                anglePI = Convert.ToSingle(tempDot[2]);
            }

            if (angle0 > 360) angle0 -= 360;
            // When an ellipse's eighth value is negative, the start and end are swapped without a
            // temporary and then each is mirrored as 360 minus itself. A start of 30 and an end of
            // 90 become 270 and 330.
            if (strExp.ToLower().StartsWith("acdbellipse") && angle180_0 < 0.0f)
            {
                Seta += angle0;
                angle0 = Seta - angle0;
                Seta -= angle0;
                Seta = 360 - Seta;
                angle0 = 360 - angle0;
            }
            GetPolyFromArcB(splitN, anglePI, rr, Seta, angle0, cx, cy, angle);
        }


        /// <summary>
        /// The point at the given angle on an ellipse centered at the origin is (r cos, -r e sin).
        /// The y term is negated, so increasing angles move toward negative y. The point is then
        /// rotated by -_outerRotation about the origin, moved to (offX, offY), and used to widen
        /// the bounding box.
        /// </summary>
        private void ArcxDotB(float r, float e, float angle, float offX, float offY, float _outerRotation)
        {
            PointF pDest = new PointF();
            pDest.X = Convert.ToSingle(Math.Cos(Math.PI * angle / 180) * r);
            pDest.Y = -Convert.ToSingle(Math.Sin(Math.PI * angle / 180) * r) * e;

            Matrix m = new Matrix();
            // With the default Prepend order, the translation is applied to points before the
            // rotation. The matrix offsets therefore hold the rotated point, which is read out
            // below.
            m.RotateAt(-_outerRotation, new PointF(0, 0));
            m.Translate(pDest.X, pDest.Y);

            pDest.X = m.OffsetX + offX;
            pDest.Y = m.OffsetY + offY;

            if (_isInitDot)
            {
                minPoint.X = pDest.X; minPoint.Y = pDest.Y;
                maxPoint.X = pDest.X; maxPoint.Y = pDest.Y;
                _isInitDot = false;
            }
            else
            {
                minPoint.X = pDest.X < minPoint.X ? pDest.X : minPoint.X;
                minPoint.Y = pDest.Y < minPoint.Y ? pDest.Y : minPoint.Y;
                maxPoint.X = pDest.X > maxPoint.X ? pDest.X : maxPoint.X;
                maxPoint.Y = pDest.Y > maxPoint.Y ? pDest.Y : maxPoint.Y;
            }
        }
        /// <summary>
        /// Both angles are wrapped once into the 0 to 360 range. When end &gt; start, the samples
        /// are the start, the 5.625-degree grid angles strictly between, and the end. Otherwise the
        /// sweep wraps through 360: start 350 and end 10 give 350, 354.375, 360, 5.625 and 10.
        /// Equal angles take the wrapping branch and trace a full turn.
        /// </summary>
        private void GetPolyFromArcB(int splitN, float r, float e, float startAngle, float endAngle, float outerDiffX, float outerDiffY, float outerRotation)
        {
            if (startAngle > 360) startAngle -= 360;
            if (endAngle > 360) endAngle -= 360;
            if (startAngle < 0) startAngle += 360;
            if (endAngle < 0) endAngle += 360;

            if (endAngle > startAngle)
            {
                ArcxDotB(r, e, startAngle, outerDiffX, outerDiffY, outerRotation);
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > startAngle && angle < endAngle)
                        ArcxDotB(r, e, angle, outerDiffX, outerDiffY, outerRotation);
                }
                ArcxDotB(r, e, endAngle, outerDiffX, outerDiffY, outerRotation);
            }
            else
            {
                ArcxDotB(r, e, startAngle, outerDiffX, outerDiffY, outerRotation);
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > startAngle && angle < 360)
                        ArcxDotB(r, e, angle, outerDiffX, outerDiffY, outerRotation);
                }
                ArcxDotB(r, e, 360, outerDiffX, outerDiffY, outerRotation);
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > 0 && angle < endAngle)
                        ArcxDotB(r, e, angle, outerDiffX, outerDiffY, outerRotation);
                }
                ArcxDotB(r, e, endAngle, outerDiffX, outerDiffY, outerRotation);
            }
        }

        
        /// <summary>
        /// The angle of the vector (x, y) is returned in degrees, and its length is returned
        /// through r. The angle starts as |asin(y / r)| and is then placed in its quadrant: (1,1)
        /// gives 45, (-1,1) gives 135, (-1,-1) gives 225 and (1,-1) gives -45. Results therefore
        /// range from above -90 up to 270, and (0,-1) gives 270.
        /// </summary>
        public float GetRotationAngle(float x, float y, out float r)
        {
            r = Convert.ToSingle(Math.Pow(Math.Pow(x, 2) + Math.Pow(y, 2), 0.5));
            float angle = 0;
            angle = Convert.ToSingle(Math.Abs(Math.Asin(y / r) / Math.PI * 180));
            if (x >= 0 && y >= 0) { }
            else if (x <= 0 && y >= 0) angle = 180 - angle;
            else if (x <= 0 && y <= 0) angle = 180 + angle;
            else if (x >= 0 && y <= 0) angle = -angle;
            return angle;
        }
        #endregion
        #region 处理公式  NEW 访问中使用
        /// <summary>
        /// The same 10-number layout is used as in BuildCurvePointsB: a start point and four
        /// control points relative to it. The result is the whole sampled curve, _splitN + 1 = 65
        /// absolute points, for use as a polyline.
        /// </summary>
        private PointF[] BuildCurvePoints(string strExp)
        {
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            PointF p11 = new PointF(Convert.ToSingle(tempDot[0]), Convert.ToSingle(tempDot[1]));
            PointF p22 = new PointF(Convert.ToSingle(tempDot[2]), Convert.ToSingle(tempDot[3]));
            PointF p33 = new PointF(Convert.ToSingle(tempDot[4]), Convert.ToSingle(tempDot[5]));
            PointF p44 = new PointF(Convert.ToSingle(tempDot[6]), Convert.ToSingle(tempDot[7]));
            PointF p55 = new PointF(Convert.ToSingle(tempDot[8]), Convert.ToSingle(tempDot[9]));
            return GetPolyFromCurve(_splitN, p11, p22, p33, p44, p55);
        }
        /// <summary>
        /// The cubic Bezier is evaluated at splitN + 1 evenly spaced values of t, and startPoint is
        /// added to each sample. Each sample is kept and also widens the shared box. The first and
        /// last samples are p0 + startPoint and p3 + startPoint.
        /// </summary>
        public PointF[] GetPolyFromCurve(int splitN, PointF startPoint, PointF p0, PointF p1, PointF p2, PointF p3)
        {
            List<PointF> lP = new List<PointF>();
            for (int i = 0; i <= splitN; i++)
            {
                double t = Convert.ToDouble(i) / splitN;
                double x = Math.Pow(1 - t, 3) * p0.X + 3 * t * Math.Pow(1 - t, 2) * p1.X + 3 * Math.Pow(t, 2) * (1 - t) * p2.X + Math.Pow(t, 3) * p3.X;
                double y = Math.Pow(1 - t, 3) * p0.Y + 3 * t * Math.Pow(1 - t, 2) * p1.Y + 3 * Math.Pow(t, 2) * (1 - t) * p2.Y + Math.Pow(t, 3) * p3.Y;

                PointF newOne = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
                newOne.X += startPoint.X;
                newOne.Y += startPoint.Y;
                lP.Add(newOne);
                if (_isInitDot)
                {
                    minPoint.X = newOne.X;
                    minPoint.Y = newOne.Y;
                    maxPoint.X = newOne.X;
                    maxPoint.Y = newOne.Y;
                    _isInitDot = false;
                }
                else
                {
                    minPoint.X = newOne.X < minPoint.X ? newOne.X : minPoint.X;
                    minPoint.Y = newOne.Y < minPoint.Y ? newOne.Y : minPoint.Y;
                    maxPoint.X = newOne.X > maxPoint.X ? newOne.X : maxPoint.X;
                    maxPoint.Y = newOne.Y > maxPoint.Y ? newOne.Y : maxPoint.Y;
                }
            }
            PointF[] temPF = new PointF[lP.Count];
            for (int i = 0; i < lP.Count; i++)
            {
                temPF[i] = lP[i];
            }
            return temPF;
        }

        
        /// <summary>
        /// The parameters are read as in BuildEllipsePointsB, but the sampled outline is returned
        /// as a polyline. With a prefix that is neither ellipse nor circle, the defaults stay:
        /// radius 1, ratio 1 and both angles 0. The equal angles then trace a full unit circle
        /// around the origin.
        /// </summary>
        public PointF[] BuildEllipsePoints(string strExp)
        {
            string[] tempDot = strExp.Substring(strExp.IndexOf(":") + 1).Split(',');
            float anglePI = 1, rr = 1, Seta = 0, angle0 = 0, cx = 0, cy = 0, angle = 0, angle180_0 = 0;
            int splitN = _splitN;
            if (strExp.ToLower().StartsWith("acdbellipse"))
            {
                rr = Convert.ToSingle(tempDot[4]);
                Seta = Convert.ToSingle(tempDot[5]);
                angle0 = Convert.ToSingle(tempDot[6]);
                cx = Convert.ToSingle(tempDot[0]);
                cy = Convert.ToSingle(tempDot[1]);
                angle180_0 = Convert.ToSingle(tempDot[7]);
                angle = GetRotationAngle(Convert.ToSingle(tempDot[2]), Convert.ToSingle(tempDot[3]), out anglePI);
                Seta = Seta * (float)180 / Convert.ToSingle(Math.PI);
                angle0 = angle0 * (float)180 / Convert.ToSingle(Math.PI);
            }
            else if (strExp.ToLower().StartsWith("acdbcircle"))
            {
                rr = 1;
                Seta = Convert.ToSingle(tempDot[3]);
                angle0 = Convert.ToSingle(tempDot[4]);
                cx = Convert.ToSingle(tempDot[0]);
                cy = Convert.ToSingle(tempDot[1]);
                anglePI = Convert.ToSingle(tempDot[2]);
            }

            if (angle0 > 360) angle0 -= 360;
            if (strExp.ToLower().StartsWith("acdbellipse") && angle180_0 < 0.0f)
            {
                Seta += angle0;
                angle0 = Seta - angle0;
                Seta -= angle0;
                Seta = 360 - Seta;
                angle0 = 360 - angle0;
            }
            return GetPolyFromArc(splitN, anglePI, rr, Seta, angle0, cx, cy, angle);
        }

        
        /// <summary>
        /// The point at the given angle on the rotated, offset ellipse is computed as in ArcxDotB,
        /// but it is returned to the caller as well as widening the bounding box.
        /// </summary>
        public PointF ArcxDot(float r, float e, float angle, float offX, float offY, float _outerRotation)
        {
            PointF pDest = new PointF();
            pDest.X = Convert.ToSingle(Math.Cos(Math.PI * angle / 180) * r);
            pDest.Y = -Convert.ToSingle(Math.Sin(Math.PI * angle / 180) * r) * e;

            Matrix m = new Matrix();
            m.RotateAt(-_outerRotation, new PointF(0, 0));
            m.Translate(pDest.X, pDest.Y);

            pDest.X = m.OffsetX + offX;
            pDest.Y = m.OffsetY + offY;

            if (_isInitDot)
            {
                minPoint.X = pDest.X; minPoint.Y = pDest.Y;
                maxPoint.X = pDest.X; maxPoint.Y = pDest.Y;
                _isInitDot = false;
            }
            else
            {
                minPoint.X = pDest.X < minPoint.X ? pDest.X : minPoint.X;
                minPoint.Y = pDest.Y < minPoint.Y ? pDest.Y : minPoint.Y;
                maxPoint.X = pDest.X > maxPoint.X ? pDest.X : maxPoint.X;
                maxPoint.Y = pDest.Y > maxPoint.Y ? pDest.Y : maxPoint.Y;
            }
            return pDest;
        }
        /// <summary>
        /// The arc is sampled in the same order as in GetPolyFromArcB, and the points are
        /// collected. Equal start and end angles of 0 give 66 points: 0, the 63 grid angles from
        /// 5.625 to 354.375, 360, and 0 again. The closing point repeats the first. Because the
        /// grid tests are strict, no angle is added twice when the start or end falls on the grid.
        /// </summary>
        public PointF[] GetPolyFromArc(int splitN, float r, float e, float startAngle, float endAngle, float outerDiffX, float outerDiffY, float outerRotation)
        {
            if (startAngle > 360) startAngle -= 360;
            if (endAngle > 360) endAngle -= 360;
            if (startAngle < 0) startAngle += 360;
            if (endAngle < 0) endAngle += 360;
            List<PointF> lP = new List<PointF>();
            if (endAngle > startAngle)
            {
                lP.Add(ArcxDot(r, e, startAngle, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > startAngle && angle < endAngle)
                        lP.Add(ArcxDot(r, e, angle, outerDiffX, outerDiffY, outerRotation));
                }
                lP.Add(ArcxDot(r, e, endAngle, outerDiffX, outerDiffY, outerRotation));
            }
            else
            {
                lP.Add(ArcxDot(r, e, startAngle, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > startAngle && angle < 360)
                        lP.Add(ArcxDot(r, e, angle, outerDiffX, outerDiffY, outerRotation));
                }
                lP.Add(ArcxDot(r, e, 360, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > 0 && angle < endAngle)
                        lP.Add(ArcxDot(r, e, angle, outerDiffX, outerDiffY, outerRotation));
                }
                lP.Add(ArcxDot(r, e, endAngle, outerDiffX, outerDiffY, outerRotation));
            }
            PointF[] temPF = new PointF[lP.Count];
            for (int i = 0; i < lP.Count; i++)
            {
                temPF[i] = lP[i];
            }
            return temPF;
        }

        #endregion
    }
}
