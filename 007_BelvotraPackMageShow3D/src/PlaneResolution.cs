/*
 * Parses text made of "line:x1,y1,x2,y2;" segments into a graph of snapped vertices and connecting
 * lines, then traces one closed outline through that graph. Init builds the line and vertex-count
 * dictionaries with SetParams and adds LineFunction connecting lines at dangling segment ends. It
 * then splits segments where they meet, prunes chains that still dangle, and walks from the least
 * (x, y) vertex, picking each next vertex by signed angle against the previous step. The ordered
 * vertices in listRes are then read out as a closed polyline expression, as raw or scaled
 * vertices, or centred inside a 4 by 3 box. The snapping tolerance is one static digit count,
 * shared by every instance and by the static GetGapPts, which reports the odd-count vertices of
 * the same input format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belvotra.PackMage.Resolution;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Globalization;
using LibTessDotNet;
using Belvotra.PackMage.MathFunc;

namespace Belvotra.PackMage.Show3D
{
    /// <summary>
    /// Each instance does all its analysis in the constructor; the public getters only read the
    /// stored results afterwards.
    /// </summary>
    public class PlaneResolution
    {
        /// <summary>
        /// Decimal places of the snapping tolerance: two points closer than 10^-_digit count as
        /// one, so 3 gives 0.001. Because the field is static, the two-argument constructor changes
        /// it for every later instance and for GetGapPts.
        /// </summary>
        private static int _digit = 3;

        /// <summary>
        /// The bounding box of the graph's vertices after splitting and pruning. SetEdge fills it
        /// before the helper vertex is added, and GetVertexAutoZoom uses it.
        /// </summary>
        public float minX;
        public float minY;
        public float maxX;
        public float maxY;

        /// <summary>
        /// Upper limit on DoCircle steps, set to twice the vertex count right after parsing. For
        /// example, a square of four vertices allows 8 steps before the walk gives up.
        /// </summary>
        private int maxLoopCount = 0;
        /// <summary>
        /// Counts DoCircle steps, so it must be reset before each walk.
        /// </summary>
        private int loopIdx = 0;
        /// <summary>
        /// Overwritten by SetEdge with the start vertex of the walk.
        /// </summary>
        private Vertex2D _p0 = new Vertex2D(0, 0);
        private Vector2 _v0 = new Vector2(0, -1);
        /// <summary>
        /// Direction of the walk's previous step. Init replaces it before the walk starts, and
        /// every DoCircle step replaces it again.
        /// </summary>
        private Vector2 _compareVector = new Vector2(0, 1);

        /// <summary>
        /// Ordered walk result. During the walk it starts with the helper vertex; after Init it
        /// begins at P0 and does not repeat P0 at the end.
        /// </summary>
        private List<Vertex2D> listRes = new List<Vertex2D>();
        private string _lineExpression = "";

        //判断两点的距离是否达到要求
        public static Func<Vertex2D, Vertex2D, bool> IsInDistance = (v1, v2) =>
            (Math.Pow((v1.x - v2.x), 2) + Math.Pow((v1.y - v2.y), 2)) <= Math.Pow(Math.Pow(10, -_digit), 2);

        //线条端点在线上，但两个顶点距离较近，认为不需要合并
        private Func<Line, Vertex2D, bool> IsInDiff = (line, p) =>
        {
            // Is true only when p lies within the snapping tolerance of the segment's interior.
            // The foot of the perpendicular must be more than 0.0001 from both endpoints and
            // inside the segment's box widened by 0.0001. Example, with 3 digits and the line
            // (0,0)-(10,0): p (5,0.0005) has foot (5,0) at distance 0.0005 ≤ 0.001, so the result
            // is true. p (0,0.0005) gives false, because its foot is an endpoint.
            Vertex2D fP = line.GetFootOfPerpendicular(p);
            if (Math.Pow((fP.x - line.v1.x), 2) + Math.Pow((fP.y - line.v1.y), 2) > Math.Pow(0.0001f, 2)
                && Math.Pow((fP.x - line.v2.x), 2) + Math.Pow((fP.y - line.v2.y), 2) > Math.Pow(0.0001f, 2)
                && line.MinX - 0.0001f <= fP.x && fP.x <= line.MaxX + 0.0001f
                && line.MinY - 0.0001f <= fP.y && fP.y <= line.MaxY + 0.0001f)
                return IsInDistance(p, fP);
            else
                return false;
        };

        /// <summary>
        /// All the work happens here. When the outline cannot be closed, the getters return empty
        /// results instead of the constructor throwing.
        /// </summary>
        public PlaneResolution(string sInput)
        {
            Init(sInput);
        }

        public PlaneResolution(string sInput, int digit)
        {
            // Sets the shared static tolerance before Init runs, so it also holds for instances
            // created later.
            _digit = digit;
            Init(sInput);
        }

        private void Init(string sInput)
        {
            try
            {
                // Reset first, so the catch block and the trimming below always work on a list
                // that belongs to this run.
                listRes = new List<Vertex2D>();


                Dictionary<Line, int> linesHashtable;
                Dictionary<Vertex2D, int> vertexsHashtable;

                // After this call, each line appears once as a key, and each vertex's value counts
                // how many distinct lines end there.
                SetParams(sInput, out linesHashtable, out vertexsHashtable);

                loopIdx = 0;
                // Any exception from these steps is caught below. listRes is then cleared, so
                // no vertices are kept and the expression is left empty.
                maxLoopCount = vertexsHashtable.Count * 2;

                //先处理悬吊线
                Dictionary<Line, List<Vertex2D>> singleVertexLines = GetSingleVertexLine(ref linesHashtable, ref vertexsHashtable);

                // First pass: for every pair of different dangling lines, and every free end of
                // the first line, LineFunction may return a two-point connecting segment, which is
                // then added to the graph.
                List<Line> toBeAdd = new List<Line>();
                foreach (var lv in singleVertexLines)
                {
                    foreach (var v in lv.Value)
                    {
                        foreach (var ol in singleVertexLines)
                        {
                            // Pairs are visited in both orders; only a line paired with itself is
                            // skipped.
                            if (lv.Key == ol.Key)
                                continue;
                            foreach (var ov in ol.Value)
                            {
                                PointF[] crossPtfs = LineFunction.LineUniteOneOnOne(v.ToPointf, lv.Key.v1.ToPointf, lv.Key.v2.ToPointf
                                    , ov.ToPointf, ol.Key.v1.ToPointf, ol.Key.v2.ToPointf);

                                // Only a result of exactly two points is turned into a Line; null
                                // or any other length is ignored.
                                if (crossPtfs != null && crossPtfs.Length == 2)
                                {
                                    Line l = new Line(crossPtfs[0], crossPtfs[1]);
                                    // toBeAdd stops the same connecting line, produced again by
                                    // the reversed pair, from being added twice within this pass.
                                    if (!toBeAdd.Contains(l) && l.v1 != l.v2)
                                    {
                                        toBeAdd.Add(l);
                                        //重新归类
                                        if (!linesHashtable.ContainsKey(l) && l.v1 != l.v2)
                                        {
                                            // New lines go into the graph at once and raise the
                                            // counts of their endpoints. singleVertexLines was
                                            // computed earlier, so these lines do not start
                                            // further pairings in this pass.
                                            linesHashtable.Add(l, 1);
                                            FillVertexHashtable(ref vertexsHashtable, l.v1);
                                            FillVertexHashtable(ref vertexsHashtable, l.v2);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Cleared so that the second pass's duplicate check only sees its own candidates.
                toBeAdd.Clear();


                //再处理单悬挂顶点线条
                singleVertexLines = GetSingleVertexLine(ref linesHashtable, ref vertexsHashtable);

                // Per free end, only a result shorter than 1 unit and of nonzero length can win,
                // so ends far from every line get no connection.
                double minDis = 1;
                Action innerAction = null;
                foreach (var lv in singleVertexLines)
                {
                    foreach (var v in lv.Value)
                    {
                        minDis = 1;
                        innerAction = null;
                        // Every line in the graph is tried as a target, including the dangling
                        // line itself.
                        foreach (var ol in linesHashtable)
                        {
                            //求点与线的交点
                            PointF[] crossPtfs = LineFunction.LineUniteOneWay(v.ToPointf, lv.Key.v1.ToPointf, lv.Key.v2.ToPointf
                               , ol.Key.v1.ToPointf, ol.Key.v2.ToPointf);

                            if (crossPtfs != null && crossPtfs.Length == 2)
                            {

                                Line newLine = new Line(crossPtfs[0], crossPtfs[1]);

                                double dis = LineFunction.LineLength(crossPtfs[0], crossPtfs[1]);

                                if (dis < minDis && dis != 0)
                                {
                                    minDis = dis;
                                    // The lambda captures this iteration's newLine. A shorter
                                    // candidate found later replaces the action, so only the
                                    // shortest one is added. For example, lengths 0.6 then 0.2
                                    // leave the 0.2 line.
                                    innerAction = () =>
                                    {
                                        if (!toBeAdd.Contains(newLine) && newLine.v1 != newLine.v2)
                                            toBeAdd.Add(newLine);
                                    };

                                }
                            }
                        }

                        if (innerAction != null)
                            innerAction();
                        innerAction = null;
                    }
                }

                singleVertexLines = null;

                //重新归类
                sInput = null;
                // Lines from the second pass enter the graph only after every free end has been
                // handled, so one end's new line is never a target for another end in the same
                // pass.
                for (int i = 0; i < toBeAdd.Count; i++)
                {
                    if (!linesHashtable.ContainsKey(toBeAdd[i]) && toBeAdd[i].v1 != toBeAdd[i].v2)
                    {
                        linesHashtable.Add(toBeAdd[i], 1);
                        FillVertexHashtable(ref vertexsHashtable, toBeAdd[i].v1);
                        FillVertexHashtable(ref vertexsHashtable, toBeAdd[i].v2);
                    }
                }




                toBeAdd = null;
                //处理线条切割相交线
                DevideLine(ref linesHashtable, ref vertexsHashtable);
                // Splitting runs first, so a segment ending on another one meets it at a shared
                // vertex. Pruning then removes lines until no vertex counted once is left touching
                // a line.
                RemoveSingleVertex(ref linesHashtable, ref vertexsHashtable);

                //找一个最小点，需要第二点和最后一点
                SetEdge(vertexsHashtable);

                //设置P0点
                Vertex2D vMax = P0;
                // vMax takes P0's coordinates, each decreased by one. No graph vertex has an x
                // below P0.x, so boundLine is the only line that reaches vMax.
                vMax.x--;
                vMax.y--;
                Line boundLine = new Line(P0, vMax);
                linesHashtable.Add(boundLine, 1);
                FillVertexHashtable(ref vertexsHashtable, P0);
                FillVertexHashtable(ref vertexsHashtable, vMax);

                // listRes[0] is vMax, the marker DoCircle stops at. It can only be reached again
                // through P0 along boundLine.
                listRes.Add(vMax);

                List<Vertex2D> commonVertexs = GetCommonLineVertexs(linesHashtable, vMax);
                // vMax's only neighbour is P0, so nextV is P0 and listRes becomes [vMax, P0].
                Vertex2D nextV = GetNextVertexWithCompare(vMax, commonVertexs);
                listRes.Add(nextV);

                //设置对比向量
                CompareVector = new Vector2(vMax, nextV);


                // CompareVector now runs along boundLine from vMax to P0. The walk starts at P0
                // with vMax excluded, so it cannot turn straight back.
                DoCircle(linesHashtable, nextV, vMax);
            }
            catch
            {
                listRes.Clear();
            }

            // A finished walk looks like [vMax, P0, a, b, P0], because P0 is added again before
            // vMax is chosen. Dropping the first and last items leaves [P0, a, b].
            if (listRes.Count >= 2)
            {
                listRes.RemoveAt(listRes.Count - 1);
                listRes.RemoveAt(0);
            }

            // Runs after a failure too, which is when the cleared list produces an empty
            // expression.
            SetLineExpression(listRes);
        }

        /// <summary>
        /// y值最小，x值最大
        /// </summary>
        public Vertex2D P0
        {
            get { return _p0; }
            set { _p0 = value; }
        }

        public Vector2 V0
        {
            get { return _v0; }
            set { _v0 = value; }
        }

        /// <summary>
        /// "270" and every unknown string, including null, fall through to (0,-1).
        /// </summary>
        public Vector2 GetUnitVector(string sAngle)
        {
            switch (sAngle)
            {
                case "0": return new Vector2(1, 0);
                case "90": return new Vector2(0, 1);
                case "180": return new Vector2(-1, 0);
                case "270":
                default: return new Vector2(0, -1);
            }
        }

        public Vector2 CompareVector
        {
            get { return _compareVector; }
            set { _compareVector = value; }
        }

        /// <summary>
        /// For each candidate, it takes the absolute angle between CompareVector and the step
        /// towards that candidate, and negates it when Vector2.IsConvexity returns false. The
        /// smallest signed value wins. Example: A at 40° with IsConvexity true scores 40, and B at
        /// 120° with false scores -120, so B wins. Any false-side candidate beats every true-side
        /// one; among false ones the widest angle wins, and among true ones the narrowest.
        /// </summary>
        public Vertex2D GetNextVertexWithCompare(Vertex2D startVertex, List<Vertex2D> endVertexs)
        {
            // An empty list means the walk reached a vertex with no onward line. The exception
            // stops DoCircle, and Init's catch clears the result.
            if (endVertexs.Count == 0)
                throw new ArgumentException("端点" + startVertex.ToString() + "处区域不闭合！");
            if (endVertexs.Count == 1)
                return endVertexs[0];

            Vertex2D rV = endVertexs[0];
            Vector2 second = new Vector2(startVertex, rV).Normalize();
            Vector2 first = CompareVector.Normalize();
            float rAngle = Math.Abs(Vector2.GetAngle(first, second));

            if (!Vector2.IsConvexity(new Vector2(0, 0), first, second))//true:Anticlinic
                rAngle *= -1;

            for (int i = 1; i < endVertexs.Count; i++)
            {
                second = new Vector2(startVertex, endVertexs[i]).Normalize();
                float cAngle = Math.Abs(Vector2.GetAngle(first, second));

                if (!Vector2.IsConvexity(new Vector2(0, 0), first, second))//true:Anticlinic
                    cAngle *= -1;
                // A strict comparison, so on equal scores the earlier candidate in the list is
                // kept.
                if (cAngle < rAngle)
                {
                    rAngle = cAngle;
                    rV = endVertexs[i];
                }

            }

            return rV;
        }

        /// <summary>
        /// Starts from the first candidate and replaces it with candidate i whenever
        /// IsConvexity(start, candidate i, current choice) is true on position vectors. It does not
        /// use CompareVector, and the result can depend on the order of the list.
        /// </summary>
        public Vertex2D GetNextVertex(Vertex2D startVertex, List<Vertex2D> endVertexs)
        {
            int i = 0;
            if (endVertexs.Count == 0)
                throw new ArgumentException("端点" + startVertex.ToString() + "处区域不闭合！");
            if (endVertexs.Count == 1)
                return endVertexs[0];

            Vertex2D rV = new Vertex2D();


            Vector2 vN = startVertex.ToVector2;
            if (endVertexs.Count > 1)
            {
                rV = endVertexs[0];
                for (i = 1; i < endVertexs.Count; i++)
                {
                    if (Vector2.IsConvexity(vN, endVertexs[i].ToVector2, rV.ToVector2))
                        rV = endVertexs[i];
                }
            }
            return rV;
        }

        /// <summary>
        /// Reads and writes the static tolerance field, so a change here reaches every instance.
        /// </summary>
        private int Digit
        {
            get { return _digit; }
            set { _digit = value; }
        }

        /// <summary>
        /// Writes the points once, then repeats the first point to close the ring, all with
        /// invariant-culture numbers. Example: (0,0),(1,0),(1,1) gives "polyline:0,0,1,0,1,1,0,0;".
        /// An empty list leaves an empty string.
        /// </summary>
        private void SetLineExpression(List<Vertex2D> listRes)
        {
            this._lineExpression = "";
            StringBuilder sb = new StringBuilder();
            string s0 = "";
            for (int i = 0; i < listRes.Count; i++)
            {
                if (i == 0)
                    s0 = "," + listRes[i].x.ToString(CultureInfo.InvariantCulture) + "," + listRes[i].y.ToString(CultureInfo.InvariantCulture);
                sb.AppendFormat(",{0},{1}", listRes[i].x.ToString(CultureInfo.InvariantCulture), listRes[i].y.ToString(CultureInfo.InvariantCulture));

            }
            _lineExpression = sb.ToString();
            if (_lineExpression != "")
                _lineExpression = "polyline:" + _lineExpression.Remove(0, 1) + s0 + ";";
        }

        public string GetLineExpression()
        {
            return this._lineExpression;
        }

        /// <summary>
        /// Goes over every vertex key once: the first seeds the box and P0, and each later vertex
        /// widens the box and may replace P0.
        /// </summary>
        private void SetEdge(Dictionary<Vertex2D, int> vertexsHashtable)
        {
            bool isFirstCircle = true;
            foreach (var p in vertexsHashtable)
            {
                Vertex2D v = p.Key;
                if (isFirstCircle)
                {
                    minX = v.x;
                    maxX = v.x;
                    minY = v.y;
                    maxY = v.y;

                    P0 = v;
                }
                else
                {
                    minX = minX > v.x ? v.x : minX;
                    maxX = maxX < v.x ? v.x : maxX;
                    minY = minY > v.y ? v.y : minY;
                    maxY = maxY < v.y ? v.y : maxY;

                    // LessThan is strict, so a vertex equal to P0 also replaces it. For
                    // coordinates, this keeps the least x, then the least y.
                    if (!LessThan(P0, v))
                        P0 = v;
                }
                isFirstCircle = false;
            }
        }

        public Vertex2D[] GetVertex()
        {
            // Returns a new array, so callers cannot reorder listRes through it.
            Vertex2D[] v = new Vertex2D[listRes.Count];
            for (int i = 0; i < listRes.Count; i++)
                v[i] = listRes[i];
            return v;
        }

        public Vertex2D[] GetVertex(float zoom)
        {
            // Scales about the origin, not about the outline's centre.
            Vertex2D[] v = new Vertex2D[listRes.Count];
            for (int i = 0; i < listRes.Count; i++)
                v[i] = new Vertex2D(listRes[i].x * zoom, listRes[i].y * zoom);
            return v;
        }

        /// <summary>
        /// Uses current-culture number formatting and leaves a trailing space, unlike the invariant
        /// format of the line expression.
        /// </summary>
        public string ForTest(float zoom)
        {
            string s = "";
            for (int i = 0; i < listRes.Count; i++)
                s += (listRes[i].x * zoom).ToString() + "," + (listRes[i].y * zoom).ToString() + " ";
            return s;
        }

        /// <summary>
        /// Moves the bounding box centre to the origin, then scales. Example: a box from 0 to 8 in
        /// x and 0 to 3 in y gives a zoom of min(4/8, 3/3) = 0.5, so (8,3) becomes ((8-4)*0.5,
        /// (3-1.5)*0.5) = (2, 0.75).
        /// </summary>
        public Vertex2D[] GetVertexAutoZoom()
        {
            Vertex2D center = new Vertex2D(
                         (minX + maxX) * -0.5f,
                         (minY + maxY) * -0.5f);
            Vertex2D wide = new Vertex2D(maxX - minX,
                maxY - minY);

            float autoZoom = AutoZoom(wide);

            Vertex2D[] v = new Vertex2D[listRes.Count];
            for (int i = 0; i < listRes.Count; i++)
            {
                v[i] = new Vertex2D((listRes[i].x + center.x) * autoZoom, (listRes[i].y + center.y) * autoZoom);

            }
            return v;
        }

        /// <summary>
        /// Fits a width by height box inside 4 by 3. A zero width gives float infinity, and
        /// Math.Min then picks the other axis; if both are zero, the result is infinity.
        /// </summary>
        public static float AutoZoom(Vertex2D wide)
        {
            float zoomX = 4f / wide.x;
            float zoomY = 3f / wide.y;

            return (float)Math.Min(zoomX, zoomY);
        }

        //遍历找到器材板
        private void DoCircle(Dictionary<Line, int> linesHashtable, Vertex2D currentVertex, Vertex2D exceptVertex)
        {
            // Each step counts against maxLoopCount; passing it throws, and Init turns that into
            // an empty result. Recursion depth is bounded by the same limit.
            loopIdx++;
            if (loopIdx >= maxLoopCount)
                throw new ArgumentException("闭合分析出错!");

            if (currentVertex == listRes[0])
                return;


            // The vertex the walk came from is excluded, so it only turns back when no other line
            // exists. In that case the empty list makes GetNextVertexWithCompare throw.
            List<Vertex2D> commonVertexs = GetCommonLineVertexs(linesHashtable
                , currentVertex, exceptVertex);

            Vertex2D realV = GetNextVertexWithCompare(currentVertex, commonVertexs);
            if (realV == listRes[0])
                return;
            // P0 itself is added when the walk returns to it. Only the choice of vMax after that
            // ends the walk.
            listRes.Add(realV);

            //设置对比向量
            CompareVector = new Vector2(currentVertex, realV);

            DoCircle(linesHashtable, realV, currentVertex);
        }

        /// <summary>
        /// Drops items from the front until list[0] equals vCheck. If vCheck is absent, the list
        /// empties and the next list[0] throws ArgumentOutOfRangeException.
        /// </summary>
        private void RemoveToRegress(ref List<Vertex2D> list, Vertex2D vCheck)
        {
            if (list[0] != vCheck)
            {
                list.RemoveAt(0);
                RemoveToRegress(ref list, vCheck);
            }
        }

        //已知一个点,找直接连接另一个点的哈希表
        //即与已知点在同一线段上的线条集！
        public List<Vertex2D> GetCommonLineVertexs(Dictionary<Line, int> linesHashtable, Vertex2D commonVertex)
        {
            // Lists every vertex joined to commonVertex by a line, skipping lines whose two ends
            // are equal. Unlike the three-argument overload, it throws when nothing is found.
            List<Vertex2D> rL = new List<Vertex2D>();

            foreach (var item in linesHashtable)
            {
                Line line = item.Key;
                if (line.v1 == line.v2)
                    continue;

                if (line.v1 == commonVertex)
                    rL.Add(line.v2);
                if (line.v2 == commonVertex)
                    rL.Add(line.v1);

            }

            if (rL.Count == 0)
                throw new ArgumentException("图形不闭合，找不到下一个顶点！");

            return rL;
        }

        //尽量判断循序，确定下一点
        public List<Vertex2D> GetCommonLineVertexs(Dictionary<Line, int> linesHashtable, Vertex2D commonVertex, Vertex2D exceptVertex)
        {

            // Same as the overload above, but drops exceptVertex and returns an empty list instead
            // of throwing, leaving that case to the caller.
            List<Vertex2D> rL = new List<Vertex2D>();

            foreach (var item in linesHashtable)
            {
                Line line = item.Key;
                if (line.v1 == line.v2)
                    continue;

                if (line.v1 == commonVertex && exceptVertex != line.v2)
                    rL.Add(line.v2);
                if (line.v2 == commonVertex && exceptVertex != line.v1)
                    rL.Add(line.v1);

            }

            return rL;
        }

        /// <summary>
        /// Each match becomes a line between snapped endpoints. Lines shorter than the tolerance
        /// and repeated lines are dropped, and each kept line adds one to the count of both of its
        /// endpoints.
        /// </summary>
        public void SetParams(string sInput
            , out Dictionary<Line, int> linesHashtable
            , out Dictionary<Vertex2D, int> vertexsHashtable)
        {
            linesHashtable = new Dictionary<Line, int>();
            vertexsHashtable = new Dictionary<Vertex2D, int>();

            //因为精度问题,一些略微偏移的点设置为一个点
            Func<List<Vertex2D>, Vertex2D, Vertex2D> getNearVertex = (vs, v) =>
                {
                    // Returns the first stored vertex within tolerance, so nearby points all
                    // collapse onto whichever point came first. Otherwise it stores and returns
                    // the new point.
                    foreach (var v0 in vs)
                    {
                        if (IsInDistance(v0, v))
                            return v0;
                    }
                    vs.Add(v);
                    return v;

                };
            List<Vertex2D> getListVertex = new List<Vertex2D>();

            //回归得到单元数据
            string regParen = @"\bline\:([\-\d\.e]+),([\-\d\.e]+),([\-\d\.e]+),([\-\d\.e]+)\;?";

            // The number pattern accepts digits, '-', '.' and 'e' (any case, because of
            // IgnoreCase), but no '+', so "1e+5" does not match. The closing ';' is optional.
            MatchCollection lineCollection = Regex.Matches(sInput, regParen, RegexOptions.IgnoreCase);

            if (lineCollection == null)
                throw new ArgumentException("取不到任何线条！请检查线条表达式是否标准格式［line:x1,y1,x2,y2;］");

            for (int i = 0; i < lineCollection.Count; i++)
            {
                // Convert.ToSingle parses with the current culture, so the '.' decimal separator
                // depends on the culture in use.
                Vertex2D v1 = new Vertex2D(
                            Convert.ToSingle(lineCollection[i].Groups[1].Value),
                            Convert.ToSingle(lineCollection[i].Groups[2].Value));

                Vertex2D v2 = new Vertex2D(
                    Convert.ToSingle(lineCollection[i].Groups[3].Value),
                    Convert.ToSingle(lineCollection[i].Groups[4].Value));

                // A segment shorter than the tolerance would become a self-loop vertex, so it is
                // dropped before snapping.
                if (IsInDistance(v1, v2))
                    continue;


                // The first kept line seeds the snapping list directly; its ends are already known
                // to be apart.
                if (getListVertex.Count == 0)
                {
                    getListVertex.Add(v1);
                    getListVertex.Add(v2);
                }
                else
                {
                    v1 = getNearVertex(getListVertex, v1);
                    v2 = getNearVertex(getListVertex, v2);
                }


                Line line = new Line(v1, v2);

                // Line's own equality decides what counts as a duplicate, and only new lines raise
                // the vertex counts.
                if (!linesHashtable.ContainsKey(line))
                {
                    linesHashtable.Add(line, 1);
                    FillVertexHashtable(ref vertexsHashtable, line.v1);
                    FillVertexHashtable(ref vertexsHashtable, line.v2);
                }

            }
        }

        /// <summary>
        /// A strict lexicographic order, x first and then y. (1,5) vs (1,6) is true, (1,5) vs (1,5)
        /// is false, and (0,9) vs (1,0) is true.
        /// </summary>
        public bool LessThan(Vertex2D v1, Vertex2D v2)
        {
            if (v1.x > v2.x || (v1.x == v2.x && v1.y >= v2.y))
                return false;

            return true;
        }

        /// <summary>
        /// 顶点哈希表的项增1
        /// </summary>
        /// <param name="hashtableVertex"></param>
        /// <param name="vertex"></param>
        public void FillVertexHashtable(
            ref Dictionary<Vertex2D, int> hashtableVertex, Vertex2D vertex)
        {
            // Finds the existing key with the == operator by a linear scan, not by dictionary
            // lookup, and increments that stored key. Only a vertex that no key matches is added
            // with count 1.
            Func<Vertex2D, bool> fundFunc = (P) => { return P == vertex; };
            bool isExist = false;
            Vertex2D v = new Vertex2D();
            foreach (var item in hashtableVertex)
            {
                if (fundFunc(item.Key))
                {
                    isExist = true;
                    v = item.Key;
                    break;
                }

            }
            if (isExist)
                hashtableVertex[v]++;
            else
                hashtableVertex.Add(vertex, 1);
        }

        /// <summary>
        /// Looks the key up through the dictionary itself. A count of 1 or less removes the vertex,
        /// and a missing vertex is ignored.
        /// </summary>
        public void ReduceVertexQty(
            ref Dictionary<Vertex2D, int> hashtableVertex, Vertex2D vertex)
        {
            if (hashtableVertex.ContainsKey(vertex))
            {
                if (hashtableVertex[vertex] <= 1)
                    hashtableVertex.Remove(vertex);
                else
                    hashtableVertex[vertex]--;
            }
        }

        /// <summary>
        /// Takes a vertex counted once, removes the first line touching it, and lowers the counts
        /// of both its ends. It then starts over, because both dictionaries changed while they were
        /// being enumerated. It repeats until no count-1 vertex touches any line, so a chain of n
        /// dangling lines recurses n deep.
        /// </summary>
        public void RemoveSingleVertex(
            ref Dictionary<Line, int> linesHashtable, ref Dictionary<Vertex2D, int> vertexsHashtable)
        {
            bool removeFlage = false;
            foreach (var item in vertexsHashtable)
            {
                if (item.Value == 1)
                {
                    Vertex2D v = item.Key;
                    foreach (var item0 in linesHashtable)
                    {
                        if (linesHashtable.Count == 0)
                        {
                            vertexsHashtable.Clear();
                            return;
                        }
                        Line line = item0.Key;
                        if (line.v1 == v || line.v2 == v)
                        {
                            linesHashtable.Remove(line);

                            ReduceVertexQty(ref vertexsHashtable, line.v1);
                            ReduceVertexQty(ref vertexsHashtable, line.v2);
                            removeFlage = true;
                            break;
                        }
                    }
                    // The break after the recursive call leaves the outer foreach before its
                    // enumerator sees the changed dictionary.
                    if (removeFlage)
                    {
                        RemoveSingleVertex(ref linesHashtable, ref vertexsHashtable);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the same lines as GetSingleVertexLine as a flat list without duplicates, without
        /// recording which end was free.
        /// </summary>
        public List<Line> GetSingleVertexLine0(ref Dictionary<Line, int> linesHashtable, ref Dictionary<Vertex2D, int> vertexsHashtable)
        {
            List<Line> rL = new List<Line>();
            foreach (var item in vertexsHashtable)
            {
                if (item.Value == 1)
                {
                    Vertex2D v = item.Key;
                    foreach (var item0 in linesHashtable)
                    {
                        Line line = item0.Key;
                        if (!rL.Contains(line) && (line.v1 == v || line.v2 == v))
                        {
                            rL.Add(line);
                        }

                    }

                }
            }


            return rL;
        }

        /// <summary>
        /// Maps each line that has an endpoint counted once to those endpoints. A line with both
        /// ends free gets both, such as a lone segment that touches nothing.
        /// </summary>
        public Dictionary<Line, List<Vertex2D>> GetSingleVertexLine(ref Dictionary<Line, int> linesHashtable, ref Dictionary<Vertex2D, int> vertexsHashtable)
        {
            Dictionary<Line, List<Vertex2D>> rD = new Dictionary<Line, List<Vertex2D>>();
            foreach (var item in vertexsHashtable)
            {
                if (item.Value == 1)
                {
                    Vertex2D v = item.Key;
                    foreach (var item0 in linesHashtable)
                    {
                        Line line = item0.Key;
                        if (line.v1 == v || line.v2 == v)
                        {
                            if (!rD.ContainsKey(line))
                                rD.Add(line, new List<Vertex2D>() { v });
                            else
                                rD[line].Add(v);
                        }

                    }

                }
            }


            return rD;
        }

        /// <summary>
        /// Gathers split points for every line against the current graph, then replaces each split
        /// line with pieces joining its sorted points. Pieces added here are not split again in
        /// this call.
        /// </summary>
        public void DevideLine(
            ref Dictionary<Line, int> linesHashtable
            , ref Dictionary<Vertex2D, int> vertexsHashtable)
        {
            Comparison<Vector2> compair1 = (v1, v2) => (int)((v1.x - v2.x) * 100000);
            Comparison<Vector2> compair2 = (v1, v2) => (int)((v1.y - v2.y) * 100000);

            //计算相交的线条
            List<Line> uniteLines = new List<Line>();

            Dictionary<Line, List<Vector2>> rD = new Dictionary<Line, List<Vector2>>();
            foreach (var item in linesHashtable)
            {
                Line line0 = item.Key;
                List<Vector2> vs = GetCrossVertex(line0, linesHashtable, uniteLines);
                // Lines with no split points stay in the graph unchanged.
                if (vs.Count < 1)
                    continue;
                rD.Add(line0, vs);
            }

            foreach (var xx in rD)
            {
                Line line0 = xx.Key;
                // A line already gone from the graph is skipped.
                if (!linesHashtable.ContainsKey(line0))
                {
                    continue;
                }

                linesHashtable.Remove(line0);

                ReduceVertexQty(ref vertexsHashtable, line0.v1);
                ReduceVertexQty(ref vertexsHashtable, line0.v2);
                List<Vector2> vs = xx.Value;

                // The two endpoints join the split points, so that after sorting the chain runs
                // from one end of the line to the other.
                vs.Add(line0.v1.ToVector2);
                vs.Add(line0.v2.ToVector2);
                //重新分割线条
                Func<Vector2, Vector2, float> getDif = (s, e) => (s.x - e.x) * (s.x - e.x) + (s.y - e.y) * (s.y - e.y);

                Vector2 sPt = line0.v1.ToVector2, ePt = line0.v2.ToVector2;
                // The squared distances from v1 are scaled by 100000 divided by the squared length
                // before truncation to int. For (0,0)-(10,0), the ratio is 1000, so points at x=2
                // and x=5 compare as (4-25)*1000 = -21000. Differences below length²/100000
                // truncate to 0 and count as equal.
                double tmpRatio = 1.00 / (getDif(sPt, ePt) * 1.00 / 100000);
                vs.Sort((x, y) => (int)((getDif(x, sPt) - getDif(y, sPt)) * tmpRatio));

                Vector2 tmpV = new Vector2(0, 0);
                // The sorted points [v1, p, q, v2] give the pieces v1-p, p-q and q-v2. Pieces that
                // already exist, or have equal ends, are not added.
                for (int j = 0; j < vs.Count; j++)
                {
                    Vector2 uV = vs[j];

                    if (j == 0)
                        tmpV = uV;
                    else
                    {
                        Line newLine = new Line(tmpV.ToVertex2D(), uV.ToVertex2D());

                        if (!linesHashtable.ContainsKey(newLine) && newLine.v1 != newLine.v2)
                        {
                            linesHashtable.Add(newLine, 1);
                            FillVertexHashtable(ref vertexsHashtable, newLine.v1);
                            FillVertexHashtable(ref vertexsHashtable, newLine.v2);
                        }

                        tmpV = uV;
                    }
                }


            }
        }

        /// <summary>
        /// Merges the split points of this line against every other line, keeping one copy of each.
        /// Each pair is visited from both sides, so an endpoint of this line lying on another line
        /// splits that other line when it is visited.
        /// </summary>
        private List<Vector2> GetCrossVertex(Line line
            , Dictionary<Line, int> linesHashtable, List<Line> uniteLines)
        {
            List<Vector2> vertexs = new List<Vector2>();
            foreach (var item in linesHashtable)
            {
                Line line1 = item.Key;
                if (line == line1)
                    continue;

                List<Vector2> vs;
                DivideLine(line, line1, uniteLines, out vs);
                for (int i = 0; i < vs.Count; i++)
                {
                    if (!vertexs.Contains(vs[i]))
                        vertexs.Add(vs[i]);
                }

            }

            return vertexs;
        }

        /// <summary>
        /// 求两条线段的分割点（端点落在另一线段上或两线段的交点）
        /// </summary>
        /// <param name="line1">线段1</param>
        /// <param name="line2">线段2</param>
        /// <param name="uniteLines">合并线条集</param>
        /// <param name="listVertexs">分割点</param>
        private void DivideLine(Line line1, Line line2, List<Line> uniteLines, out List<Vector2> listVertexs)
        {
            listVertexs = new List<Vector2>();
            Func<Vertex2D, Vertex2D, bool> isNear = (p1, p2) =>
                Math.Abs(p1.x - p2.x) <= 0.0001f && Math.Abs(p1.y - p2.y) <= 0.0001f;
            // Lines that share an endpoint within tolerance, or a degenerate line1, give no split
            // point: the shared vertex already connects them.
            if (IsInDistance(line1.v1, line1.v2)
                || IsInDistance(line2.v1, line1.v1)
                || IsInDistance(line2.v1, line1.v2)
                || IsInDistance(line2.v2, line1.v1)
                || IsInDistance(line2.v2, line1.v2))
                return;

            // Boxes that are apart by more than 0.0001 cannot touch.
            if (line1.MinX > line2.MaxX + 0.0001f
                || line1.MinY > line2.MaxY + 0.0001f
                || line2.MinX > line1.MaxX + 0.0001f
                || line2.MinY > line1.MaxY + 0.0001f)
                return;

            //线条端点在另一线条线上
            if (IsInDiff(line1, line2.v1))
            {
                // An endpoint of line2 lying inside line1 splits line1 there. The else-if order
                // means at most one endpoint is reported.
                listVertexs.Add(line2.v1.ToVector2);
            }
            else if (IsInDiff(line1, line2.v2))
            {
                listVertexs.Add(line2.v2.ToVector2);
            }
            else
            {


                // Only the relation values 0 and 1 from Vector2.GetLineRelation are checked for a
                // crossing.
                int lineRelation = Vector2.GetLineRelation(new Vector2(line1.v1.x, line1.v1.y), new Vector2(line1.v2.x, line1.v2.y)
                    , new Vector2(line2.v1.x, line2.v1.y), new Vector2(line2.v2.x, line2.v2.y));
                if (lineRelation == 1 || lineRelation == 0)
                {
                    //计算点x,y描述的坐标
                    decimal a1, b1, c1, a2, b2, c2;
                    Vertex2D crossPoint = new Vertex2D();
                    // Writes each line as a·x + b·y + c = 0 in decimal. Example: (0,0)-(2,2) gives
                    // a=2, b=-2, c=0 and (0,2)-(2,0) gives a=-2, b=-2, c=4. The denominator a2·b1
                    // - a1·b2 is then 8, so x = 8/8 = 1 and y = 8/8 = 1.
                    a1 = (decimal)line1.v2.y - (decimal)line1.v1.y;
                    b1 = (decimal)line1.v1.x - (decimal)line1.v2.x;
                    c1 = (decimal)line1.v2.x * (decimal)line1.v1.y - (decimal)line1.v1.x * (decimal)line1.v2.y;

                    a2 = (decimal)line2.v2.y - (decimal)line2.v1.y;
                    b2 = (decimal)line2.v1.x - (decimal)line2.v2.x;
                    c2 = (decimal)line2.v2.x * (decimal)line2.v1.y - (decimal)line2.v1.x * (decimal)line2.v2.y;

                    // Equal cross products mean the lines are parallel or on one line, and
                    // dividing would fail on a zero denominator.
                    if (a1 * b2 == b1 * a2)
                        return;

                    crossPoint.x = (float)(decimal)((b2 * c1 - b1 * c2) / (a2 * b1 - a1 * b2));
                    crossPoint.y = (float)(decimal)((a1 * c2 - a2 * c1) / (a2 * b1 - a1 * b2));

                    //判断是否在线段上
                    if (!listVertexs.Contains(crossPoint.ToVector2) && line1.MinX - 0.0001f <= crossPoint.x && crossPoint.x <= line1.MaxX + 0.0001f
                                && line1.MinY - 0.0001f <= crossPoint.y && crossPoint.y <= line1.MaxY + 0.0001f
                                && line2.MinX - 0.0001f <= crossPoint.x && crossPoint.x <= line2.MaxX + 0.0001f
                                && line2.MinY - 0.0001f <= crossPoint.y && crossPoint.y <= line2.MaxY + 0.0001f)
                        listVertexs.Add(crossPoint.ToVector2);
                }
            }
        }

        /// <summary>
        /// 悬挂点
        /// </summary>
        /// <param name="sInput"></param>
        public static List<PointF> GetGapPts(string sInput)
        {
            // Static and independent of any instance, but it uses the shared static tolerance. It
            // snaps and deduplicates lines just as SetParams does, without splitting crossings.
            Dictionary<Line, int> linesHashtable = new Dictionary<Line, int>();
            Dictionary<Vertex2D, int> vertexsHashtable = new Dictionary<Vertex2D, int>();

            //因为精度问题,一些略微偏移的点设置为一个点
            Func<List<Vertex2D>, Vertex2D, Vertex2D> getNearVertex = (vs, v) =>
            {
                foreach (var v0 in vs)
                {
                    if (IsInDistance(v0, v))
                        return v0;
                }
                vs.Add(v);
                return v;

            };

            //准备增大顶点计数
            Action<Vertex2D> doAddVertexQty = (vertex) =>
            {
                // Counts through a dictionary lookup instead of FillVertexHashtable's scan with
                // ==.
                if (vertexsHashtable.ContainsKey(vertex))
                    vertexsHashtable[vertex]++;
                else
                {
                    vertexsHashtable.Add(vertex, 1);
                }
            };

            List<Vertex2D> getListVertex = new List<Vertex2D>();

            //回归得到单元数据
            string regParen = @"\bline\:([\-\d\.e]+),([\-\d\.e]+),([\-\d\.e]+),([\-\d\.e]+)\;?";

            MatchCollection lineCollection = Regex.Matches(sInput, regParen, RegexOptions.IgnoreCase);

            if (lineCollection == null)
                throw new ArgumentException("取不到任何线条！请检查线条表达式是否标准格式［line:x1,y1,x2,y2;］");

            for (int i = 0; i < lineCollection.Count; i++)
            {
                Vertex2D v1 = new Vertex2D(
                            Convert.ToSingle(lineCollection[i].Groups[1].Value),
                            Convert.ToSingle(lineCollection[i].Groups[2].Value));

                Vertex2D v2 = new Vertex2D(
                    Convert.ToSingle(lineCollection[i].Groups[3].Value),
                    Convert.ToSingle(lineCollection[i].Groups[4].Value));

                // Degenerate segments are dropped before snapping, just as in SetParams.
                if (IsInDistance(v1, v2))
                    continue;


                if (getListVertex.Count == 0)
                {
                    getListVertex.Add(v1);
                    getListVertex.Add(v2);
                }
                else
                {
                    v1 = getNearVertex(getListVertex, v1);
                    v2 = getNearVertex(getListVertex, v2);
                }


                Line line = new Line(v1, v2);

                if (!linesHashtable.ContainsKey(line))
                {
                    linesHashtable.Add(line, 1);
                    doAddVertexQty(line.v1);
                    doAddVertexQty(line.v2);
                }

            }

            List<PointF> rL = new List<PointF>();
            foreach (var p in vertexsHashtable)
            {
                // Keeps vertices with an odd line count. A lone segment yields both its ends, a
                // closed triangle yields none, and three lines meeting at one vertex yield that
                // vertex. An end lying in the middle of another segment counts once, because
                // crossings are not split here.
                if (p.Value % 2 == 1)
                    rL.Add(p.Key.ToPointf);
            }

            return rL;
        }
    }
}
