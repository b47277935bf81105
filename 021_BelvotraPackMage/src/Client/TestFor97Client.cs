/*
 * Serializes 3D face data into a JavaScript snippet that builds WebGL planes through a Zw object.
 * ExForWebGL walks the faces in dictionary order; for each face it clears the shared _comparer
 * point list, then encodes the cut lines with ExCutlinesToDrawData and the polygon set with
 * ExWeb3DData. Both index lists therefore point into one vertex array per face. The ExContains
 * overloads give the index of an exact coordinate match in _comparer. Because _comparer is static
 * and every encoder changes it, these methods share state and depend on that call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.DynamicLogic;
using Belvotra.PackMage.MathFunc;
using Belvotra.Packmage.Blood;
using Belvotra.PackMage.CommonPdf;
using Belvotra.PackMage.Resolution;
using TessBed;
using Belvotra.PackMage.Show3D;
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using Belvotra.PackMage.MultiLanguage;

namespace Belvotra.PackMage.Client
{
    public static class TestFor97Client
    {
        /// <summary>
        /// Number of decimal places kept for vertex coordinates written to the script; rounding
        /// applies only to the output text, while duplicate detection compares the unrounded
        /// values.
        /// </summary>
        public static int M = 4;
        /// <summary>
        /// Vertex list for the current face, shared by both encoders: an entry's position is the
        /// index emitted for it, so points added while encoding cut lines stay valid indices into
        /// the vertex array written later.
        /// </summary>
        static List<PointF> _comparer = new List<PointF>();
        static Tuple<string, string> ExWeb3DData(this PolygonSet ps)
        {
            // The vertex array starts with every point already in _comparer, which are the cut
            // line points added just before, so their indices match; for example, cut lines A,B
            // then polygon points B,C give vertices [Ax,Ay,Bx,By,Cx,Cy] and faces [1,2].
            StringBuilder sbp = new StringBuilder("[");
            _comparer.ForEach(t =>
                {
                    // Invariant culture keeps the decimal separator a dot, as a JavaScript array
                    // literal needs.
                    sbp.Append(Math.Round(t.X, M).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sbp.Append(",");
                    sbp.Append(Math.Round(t.Y, M).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sbp.Append(",");
                });
            StringBuilder sb = new StringBuilder("[");
            // Every polygon's points are flattened into one index list in enumeration order; a
            // point seen before reuses its first index, while a new point gets the next index and
            // its coordinates are appended.
            foreach (var t1 in ps)
                foreach (var t2 in t1)
                {
                    int idx = -1;

                    if (ExContains(_comparer, t2, out idx))
                    {
                        sb.Append(idx);
                        sb.Append(",");

                    }
                    else
                    {
                        // The new index equals the count before the point is added.
                        sb.Append(_comparer.Count);
                        sb.Append(",");
                        _comparer.Add(t2.ToPointF());

                        sbp.Append(Math.Round(t2.X, M).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        sbp.Append(",");
                        sbp.Append(Math.Round(t2.Y, M).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        sbp.Append(",");
                    }
                }
            // Drops the trailing comma; with no entries only the opening bracket remains, so the
            // result is [].
            if (sbp.Length > 1)
                sbp.Remove(sbp.Length - 1, 1);
            if (sb.Length > 1)
                sb.Remove(sb.Length - 1, 1);
            sbp.Append("]");
            sb.Append("]");
            Tuple<string, string> t = new Tuple<string, string>(sbp.ToString(), sb.ToString());
            return t;
        }
        static string ExCutlinesToDrawData(this PointF[][] ps)
        {
            // Registers cut line points in _comparer and emits only their indices; their
            // coordinates are written by ExWeb3DData, which has to run after this on the same
            // face.
            StringBuilder sb = new StringBuilder("[");
            foreach (var t1 in ps)
                foreach (var t2 in t1)
                {
                    int idx = -1;
                    if (ExContains(_comparer, t2, out idx))
                    {
                        sb.Append(idx);
                        sb.Append(",");
                    }
                    else
                    {
                        sb.Append(_comparer.Count);
                        sb.Append(",");
                        _comparer.Add(t2);
                    }
                }
            if (sb.Length > 1)
                sb.Remove(sb.Length - 1, 1);
            sb.Append("]");
            return sb.ToString();
        }
        /// <summary>
        /// Linear search for the first entry whose X and Y exactly equal the target, with no
        /// tolerance; idx is -1 when nothing matches. Each lookup is O(n), so encoding n points
        /// costs O(n²).
        /// </summary>
        public static bool ExContains(this List<PointF> pp, PolygonPoint tg, out int idx)
        {
            idx = -1;
            for (int i = 0; i < pp.Count; i++)
            {
                if (pp[i].X.Equals(tg.X) && pp[i].Y.Equals(tg.Y))
                {
                    idx = i;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same exact-match search for a PointF target.
        /// </summary>
        public static bool ExContains(this List<PointF> pp, PointF tg, out int idx)
        {
            idx = -1;
            for (int i = 0; i < pp.Count; i++)
            {
                if (pp[i].X.Equals(tg.X) && pp[i].Y.Equals(tg.Y))
                {
                    idx = i;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the script for all faces; plane indices follow the dictionary enumeration order,
        /// which is also the order of the ID list passed to generatePlanes.
        /// </summary>
        public static string ExForWebGL(this Dictionary<string, Belvotra.PackMage.Show3D.FaceData> data)
        {
            StringBuilder sb = new StringBuilder();
            int idx = 0;
            Tuple<PointF, PointF> tp = new Tuple<PointF, PointF>(PointF.Empty, PointF.Empty);
            foreach (var fa in data)
            {
                // Vertex indices are local to a face, so the shared list restarts for each plane.
                _comparer.Clear();
                var fData = fa.Value;
                fData.Init();
                // Only the first face writes the header: its BoxMinMaxPt supplies the border of
                // the whole box, and planes gets one entry per face, named ID or ID:BaseID.
                if (idx == 0)
                {
                    tp = fData.BoxMinMaxPt();
                    sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, @"
            Zw.setBoxBorder({0}, {1}, {2}, {3});
            var planes = Zw.generatePlanes([{4}]);", 
                        tp.Item1.X, tp.Item1.Y, tp.Item2.X, tp.Item2.Y, 
                        string.Join(",", data.Values.ToList().ConvertAll(x => "\"" + x.ID + (string.IsNullOrWhiteSpace(x.BaseID)?"":":"+x.BaseID) +"\""))));
                }
                // Cut lines are encoded before the polygons so that their points head the vertex
                // list.
                string cv = ExCutlinesToDrawData(fData.CutLinesClose);
                Tuple<string, string> t = fData.PData.ExWeb3DData();
                sb.Append(string.Format(@"
        planes[{0}].setVertices({1});
        planes[{0}].setFaces({2});", idx, t.Item1, t.Item2));
                sb.Append(string.Format(@"
        planes[{0}].setCutlinesToDraw({1})", idx, cv));
                // A fold line is written only when its endpoints differ and an angle expression
                // exists; the expression's '|' separated parts, with empty ones removed, become
                // the array elements.
                if (!fa.Value.FoldFrom.Equals(fa.Value.FoldTo) && !string.IsNullOrWhiteSpace(fa.Value.AngleExp))
                    sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, @"
        planes[{0}].setFoldLine({1},{2},{3},{4},[{5}]);", idx, fa.Value.FoldFrom.X, fa.Value.FoldFrom.Y
  , fa.Value.FoldTo.X, fa.Value.FoldTo.Y, string.Join(",", fa.Value.AngleExp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))));
                idx++;
            }
            sb.Append(@"
        Zw.addMesh(new Zw.Show3D(planes).draw());");
            string str = sb.ToString();
            return str;
        }
    }
}
