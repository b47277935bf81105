/*
 * Builds per-face 3D data with bleed for the web viewer from a parametric box, plus two test
 * helpers that display or return one face's polygons. GetBleedFaceDataDic resolves each plane
 * contour into a point loop through its nested GetDrawPt. Part contours become hole candidates and
 * shared hole edges. Each Large or Small plane becomes a FaceData whose text expression holds
 * filled contours, bleed shapes from ExcludePathD and unfilled cover contours. DataString writes a
 * point loop in that text format, while GetRectangle and GetRound supply the bleed shapes around
 * each edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BaseForDraw = Belvotra.PackMage.BaseForDraw;
using ResoureLib = Belvotra.PackMage.Component.Resources;
using SysImage = System.Drawing.Image;
using Packmage.DLLError;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Component.Pdf;
using Belvotra.Packmage.Blood;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Resolution;
using System.ServiceModel;
using Belvotra.PackMage.CommonPdf;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.Packmage.File;
using System.Xml.Linq;
using Belvotra.PackMage.MultiLanguage;
using System.Web;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using System.Drawing.Imaging;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.DynamicLogic;
using Belvotra.PackMage.Common.ClientModule;
using TessBed;
using FsLib.BSpline;
using System.Drawing.Drawing2D;

namespace Belvotra.PackMage.Client
{
    public class TestFor97Client1014
    {
        /// <summary>
        /// Returns the rectangle of half width diff around the segment dot1 to dot2, with corners
        /// in order around the outline; for example, (0,0),(10,0) with diff 2 gives
        /// (0,-2),(10,-2),(10,2),(0,2).
        /// </summary>
        public static PointF[] GetRectangle(PointF dot1, PointF dot2, float diff)
        {
            PointF[] pts = new PointF[4];

            PointF vec = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };
            float dist = (float)Math.Sqrt(vec.X * vec.X + vec.Y * vec.Y);
            // tmp1 and tmp2 are vec turned a quarter turn each way, and dividing by dist makes the
            // offset exactly diff long; if the two points coincide, dist is 0 and the float
            // division gives NaN or infinite coordinates instead of throwing.
            PointF tmp1 = new PointF() { X = vec.Y, Y = -vec.X };
            PointF tmp2 = new PointF() { X = -vec.Y, Y = vec.X };

            float px = dot1.X + diff * tmp1.X / dist;
            float py = dot1.Y + diff * tmp1.Y / dist;
            pts[0] = new PointF(px, py);
            pts[1] = new PointF(px + vec.X, py + vec.Y);
            px = dot1.X + diff * tmp2.X / dist;
            py = dot1.Y + diff * tmp2.Y / dist;
            pts[2] = new PointF(px + vec.X, py + vec.Y);
            pts[3] = new PointF(px, py);
            return pts;
        }
        /// <summary>
        /// Writes a point loop as text: a winding directive (ccw for filled, cw otherwise), one "x
        /// y" line per point rounded to 4 decimals in the current culture, then a blank line ending
        /// the block; null or empty input gives an empty string.
        /// </summary>
        private static string DataString(PointF[] pls, bool isFill)
        {
            if (pls == null || pls.Length < 1)
                return "";
            StringBuilder sb = new StringBuilder();
            if (isFill)
                sb.Append("force ccw\r\n");
            else
                sb.Append("force cw\r\n");
            for (int i = 0; i < pls.Length; i++)
            {
                sb.Append(string.Format("{0} {1}\r\n", Math.Round(pls[i].X, 4), Math.Round(pls[i].Y, 4)));
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// 取得web3D
        /// </summary>
        public static Dictionary<string, FaceData> GetBleedFaceDataDic(BoxLibStruct boxLib, float bleed)
        {
            Dictionary<string, FaceData> result = new Dictionary<string, FaceData>();
            try
            {
                NBox nbox = boxLib.NBox;
                // Current parameter values of the box, passed to every GetLineExpress call so that
                // contours resolve to the present dimensions.
                List<float> corrPart = nbox.ValueList(nbox.CurrentParamList);
                int splitN = Belvotra.PackMage.Show3D.ResolutionLine.splitN;
                StringBuilder sbCheckCover = new StringBuilder();
                List<Tuple<PointF, PointF>> resHLines = new List<Tuple<PointF, PointF>>();
                // Each part contour becomes a bounds test fixed to that contour's box, paired with
                // its cw loop text to be used as a hole.
                List<Tuple<Func<float, float, float, float, bool>, string>> minorFaces = new List<Tuple<Func<float, float, float, float, bool>, string>>();
                // flag is true until some contour of any face has fed the overall bounds; curFlag
                // does the same for the current face only.
                bool flag=true,curFlag;
                // outMinPt and outMaxPt collect the bounds of all resolved contours of all faces,
                // while minPt and maxPt hold only the bounds of the latest GetDrawPt result.
                PointF outMinPt = new PointF(), outMaxPt = new PointF();
                PointF minPt = new PointF(), maxPt = new PointF();
                // Cleans a contour expression: only the part before the first '|' is used, each
                // ';' entry is kept unless degenerate, and any entry that throws while parsed,
                // such as one without ':', is dropped. Comparisons are on number strings, so 1 and
                // 1.0 count as different.
                Func<string, string> removeMisPl = new Func<string, string>((exp) =>
                {
                    StringBuilder sb = new StringBuilder();
                    var spt = exp.Split('|')[0].Split(';');
                    for (int i = 0; i < spt.Length; i++)
                    {
                        if (string.IsNullOrWhiteSpace(spt[i]))
                            continue;
                        try
                        {                            
                            string[] t = spt[i].Split(':');
                            // Entries other than polylines pass through unchanged, except line
                            // entries with fewer than four numbers or with equal endpoints.
                            if (!t[0].Equals("polyline",StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (t[0].Equals("line", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    string[] ln = t[1].Split(',');
                                    if (ln.Length < 4) continue;
                                    if (ln[0] == ln[2] && ln[1] == ln[3]) continue;
                                }
                                sb.Append(spt[i]); sb.Append(";"); continue;
                            }                            
                            string[] num = t[1].Split(',');

                            // A longer polyline is dropped only if every x,y pair equals the
                            // first; the loop stops at the first differing pair. For example,
                            // 1,2,1,2,1,2 ends with j=7, which is at least 6, so it is dropped,
                            // while 1,2,1,2,3,4 breaks at j=5 and is kept.
                            if (num.Length > 4)
                            {
                                int j = 3;
                                for (j = 3; j < num.Length; j += 2)
                                {
                                    if (num[0] != num[j - 1] || num[1] != num[j])
                                        break;
                                }
                                if (j >= num.Length)
                                    continue;
                                sb.Append(spt[i]);
                                sb.Append(";");
                            }
                            else
                            {
                                // A polyline of four numbers or fewer is rewritten as a line and
                                // dropped if its endpoints match; with fewer than four numbers the
                                // indexing throws and the catch drops it.
                                if (num[0] == num[2] && num[1] == num[3]) continue;
                                sb.Append("line:");
                                sb.Append(t[1]);
                                sb.Append(";");
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    return sb.ToString();
                });
                // Resolves a contour expression to a point loop and leaves that loop's bounds in
                // minPt and maxPt; it returns null for an empty split, no vertices or any
                // exception. It sets ResolutionLine's static splitN to 16 and KeepPrecision to
                // true, which stay in effect after the call.
                System.Func<string, PointF[]> GetDrawPt = new Func<string, PointF[]>((input) =>
                {
                    try
                    {
                        Belvotra.PackMage.Show3D.ResolutionLine.splitN = 16;
                        Belvotra.PackMage.Show3D.ResolutionLine.KeepPrecision = true;
                        // Two forms are made: a merged, cleaned polyline form used for face
                        // picking, and a split line form whose vertices PlaneResolution resolves.
                        string polylineExpress = Belvotra.PackMage.Show3D.ResolutionLine.GetPolylines(input);
                        polylineExpress = removeMisPl(Belvotra.PackMage.Show3D.Plane.MergePolylineByDigit(polylineExpress));
                        input = Belvotra.PackMage.Show3D.Plane.GetSplitLine(input, false, 16);
                        if (string.IsNullOrWhiteSpace(input))
                            return null;
                        input = removeMisPl(input);
                        PlaneResolution pr = new PlaneResolution(input);
                        Vertex2D[] vs = pr.GetVertex();

                        if (vs.Length == 0)
                            return null;

                        PointF[] ptStr = new PointF[vs.Length];
                        float minX = 0, minY = 0, maxX = 0, maxY = 0;
                        // The vertex bounds go straight into the captured minPt and maxPt.
                        for (int i = 0; i < vs.Length; i++)
                        {
                            if (i == 0)
                            {
                                minPt = vs[i].ToPointf;
                                maxPt = vs[i].ToPointf;
                            }
                            else
                            {
                                if (vs[i].x < minPt.X)
                                    minPt.X = vs[i].x;
                                if (vs[i].y < minPt.Y)
                                    minPt.Y = vs[i].y;
                                if (vs[i].x > maxPt.X)
                                    maxPt.X = vs[i].x;
                                if (vs[i].y > maxPt.Y)
                                    maxPt.Y = vs[i].y;
                            }
                            ptStr[i] = vs[i].ToPointf;
                        }
                        var pickF = new PickFaceClass();
                        var res = pickF.PickFace4Web(polylineExpress);
                        minX = 0; minY = 0; maxX = 0; maxY = 0;
                        for (int j = 0; j < res.Length; j++)
                        {
                            if (j == 0)
                            {
                                minX = maxX = res[j].X;
                                minY = maxY = res[j].Y;
                            }
                            else
                            {
                                if (res[j].X < minX)
                                    minX = res[j].X;
                                if (res[j].Y < minY)
                                    minY = res[j].Y;
                                if (res[j].X > maxX)
                                    maxX = res[j].X;
                                if (res[j].Y > maxY)
                                    maxY = res[j].Y;
                            }
                        }
                        // The result whose bounding box has the larger area wins, and minPt and
                        // maxPt end up describing the returned points; an empty pick has area 0,
                        // so the vertex result is returned.
                        if ((maxX - minX) * (maxY - minY) > (maxPt.X - minPt.X) * (maxPt.Y - minPt.Y))
                        {
                            minPt.X = minX;
                            minPt.Y = minY;
                            maxPt.X = maxX;
                            maxPt.Y = maxY;
                            return res;
                        }
                        return ptStr;
                    }
                    catch
                    {
                        return null;
                    }
                });

                // Contour lists of every Part plane; each contour is resolved once here to serve
                // as a hole candidate for every face.
                List<List<List<int>>> ol = nbox.Planes.Where(x => x.PlaneType == NPlaneType.Part).Select(x => x.ContantList).ToList();
                if (ol != null)
                {
                    foreach (var ctLines in ol)
                        for (int i = 0; i < ctLines.Count; i++)
                        {
                            string exp = nbox.GetLineExpress(corrPart, ctLines[i], false);
                            PointF[] ps = GetDrawPt(exp);
                            if (ps == null || ps.Length == 0)
                                continue;
                            {
                                // The bounds are copied into locals because minPt and maxPt are
                                // captured variables overwritten by the next GetDrawPt call; a
                                // lambda reading them directly would see only the last bounds.
                                float miix = minPt.X;
                                float miiy = minPt.Y;
                                float maax = maxPt.X;
                                float maay = maxPt.Y;
                                minorFaces.Add(new Tuple<Func<float, float, float, float, bool>, string>(
                                (mix, miy, max, may) => MouseControls.Intersect(miix, miiy, maax, maay, mix, miy, max, may)
                                , DataString(ps, false)));
                            }
                            // Part edges go into the list that every face's OuterHoleCutLines
                            // returns; a closing edge is added only for three or more points whose
                            // ends differ.
                            for (int j = 1; j < ps.Length; j++)
                                resHLines.Add(new Tuple<PointF, PointF>(ps[j - 1], ps[j]));
                            if (ps.Length > 2 && !Belvotra.PackMage.Common.StaticMethods.IsEquals(ps[0], ps[ps.Length - 1]))
                                resHLines.Add(new Tuple<PointF, PointF>(ps[ps.Length - 1], ps[0]));
                        }
                }
                // Only Large and Small planes produce a FaceData; a plane that throws, including
                // one whose ID is already a key in result, is skipped by the catch.
                foreach (var p1 in nbox.Planes)
                {

                    FaceData fd = new Belvotra.PackMage.Show3D.FaceData() { ID = p1.Id, BaseID = p1.Base, CutLines = new List<Tuple<PointF, PointF>>(), FoldLines = new List<Tuple<PointF, PointF>>() };
                    try
                    {
                        List<PointF[]> cl = new List<PointF[]>();
                        StringBuilder sb = new StringBuilder();
                        // Exp starts with a comment line naming the plane and its ID.
                        sb.Append(string.Format("//{0}---ID:{1} -----------------\r\n\r\n", p1.Name, p1.Id));
                        if (p1.PlaneType == NPlaneType.Large || p1.PlaneType == NPlaneType.Small)
                        {
                            float minX = 0, minY = 0, maxX = 0, maxY = 0;
                            curFlag = true;
                            for (int i = 0; i < p1.ContantList.Count; i++)
                            {
                                string exp = nbox.GetLineExpress(corrPart, p1.ContantList[i], false);

                                PointF[] ps = GetDrawPt(exp);
                                if (ps == null || ps.Length == 0)
                                    continue;
                                // The face's own bounds are the union of the bounds of its
                                // resolved contours.
                                if (curFlag)
                                {
                                    curFlag = false;
                                    minX = minPt.X;
                                    minY = minPt.Y;
                                    maxX = maxPt.X;
                                    maxY = maxPt.Y;
                                }
                                else
                                {
                                    minX = minX < minPt.X ? minX : minPt.X;
                                    minY = minY < minPt.Y ? minY : minPt.Y;
                                    maxX = maxX > maxPt.X ? maxX : maxPt.X;
                                    maxY = maxY > maxPt.Y ? maxY : maxPt.Y;
                                }
                                // flag is shared by all planes, so the overall bounds start from
                                // the first resolved contour of any face and only grow after that.
                                if (flag)
                                {
                                    flag = false;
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
                                for (int j = 1; j < ps.Length; j++)
                                    cl.Add(new PointF[] { ps[j - 1], ps[j] });
                                // The closing edge is added for three or more points even when the
                                // ends already coincide.
                                if (ps.Length > 2)
                                    cl.Add(new PointF[] { ps[ps.Length - 1], ps[0] });
                                // Face contours are written filled, followed by ExcludePathD bleed
                                // shapes for the edges held in cl.
                                sb.Append(DataString(ps, true));
                                for (int j = 0; j < cl.Count; j++)
                                    sb.Append(ExcludePathD(cl[j][0], cl[j][1], bleed, true));

                            }
                            // The face's bounds, the union of its resolved contours, are tested; a
                            // face with no resolved contour takes no holes.
                            sbCheckCover.Clear();
                            foreach (var cov in minorFaces)
                            {
                                if (!curFlag && cov.Item1(minX, minY, maxX, maxY))
                                    sbCheckCover.Append(cov.Item2);
                            }
                            if (sbCheckCover.Length > 0)
                            {
                                // The matching hole loops are fixed in reshole before the builder
                                // is cleared, so the lambda keeps this face's text.
                                string reshole = sbCheckCover.ToString();
                                fd.OuterHole = () => reshole;
                                sbCheckCover.Clear();
                            }
                            // Cover contours add edges to cl and widen the overall bounds, but not
                            // the face bounds, and are written unfilled without bleed shapes.
                            for (int i = 0; i < p1.CoverList.Count; i++)
                            {
                                string exp = nbox.GetLineExpress(corrPart, p1.CoverList[i], false);

                                PointF[] ps = GetDrawPt(exp);
                                if (ps == null || ps.Length == 0)
                                    continue;
                                if (flag)
                                {
                                    flag = false;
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
                                for (int j = 1; j < ps.Length; j++)
                                    cl.Add(new PointF[] { ps[j - 1], ps[j] });
                                if (ps.Length > 2)
                                    cl.Add(new PointF[] { ps[ps.Length - 1], ps[0] });
                                sb.Append(DataString(ps, false));
                            }
                            fd.Exp = sb.ToString();
                            // With no resolved face contour, the face bounds stay (0,0),(0,0).
                            fd.MinPt = new PointF(minX, minY);
                            fd.MaxPt = new PointF(maxX, maxY);
                            fd.CutLinesClose = cl.ToArray();
                            // Every face returns the same resHLines list.
                            fd.OuterHoleCutLines = () => resHLines;
                            // The lambda captures the outMinPt and outMaxPt variables rather than
                            // their current values, so when called after this method returns, it
                            // gives the bounds over all faces, not the bounds known when this face
                            // was added.
                            fd.BoxMinMaxPt = new Func<Tuple<PointF, PointF>>(() => new Tuple<PointF, PointF>(outMinPt, outMaxPt));
                            result.Add(fd.ID, fd);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            catch
            {
            }
            // Init runs on every face after the outer catch, so a partial result is still
            // initialised; an exception from Init is not caught here.
            foreach (var fa in result) fa.Value.Init();
            return result;
        }
        /// <summary>
        /// Builds the faces, then shows face fn's polygons in a TestPic dialog, or a message box
        /// when fn is missing or has no PData.
        /// </summary>
        public static void TestGetBleedFaceDataDic(BoxLibStruct boxLib, float bleed, string fn)
        {
            var fds = GetBleedFaceDataDic(boxLib, bleed);

            if (!fds.ContainsKey(fn) || fds[fn].PData == null)
            { MessageBox.Show("居然还是空"); return; }
            List<List<PointF>> dl = new List<List<PointF>>();
            if (fds.ContainsKey(fn))
                foreach (var pp in fds[fn].PData)
                {
                    List<PointF> ppp = new List<PointF>();

                    foreach (var t in pp) ppp.Add(new PointF(t.X, t.Y));
                    dl.Add(ppp);
                }

            TestPic dm = new TestPic(dl);

            dm.ShowDialog();

        }
        /// <summary>
        /// Same conversion as TestGetBleedFaceDataDic, but the point lists are returned; an unknown
        /// fn gives an empty list.
        /// </summary>
        public static List<List<PointF>> TestGetBleedFaceDataDic2(BoxLibStruct boxLib, float bleed, string fn)
        {
            var fds = GetBleedFaceDataDic(boxLib, bleed);
            List<List<PointF>> dl = new List<List<PointF>>();
            if (fds.ContainsKey(fn))
                foreach (var pp in fds[fn].PData)
                {
                    List<PointF> ppp = new List<PointF>();
                    foreach (var t in pp) ppp.Add(new PointF(t.X, t.Y));
                    dl.Add(ppp);
                }
            return dl;
        }
        /// <summary>
        /// Bleed shapes for one edge: the rectangle of half width diff around it and the GetRound
        /// shape at its start point, both in DataString format; zero or negative bleed adds
        /// nothing.
        /// </summary>
        private static string ExcludePathD(PointF stp, PointF edp, float diff, bool isFill)
        {
            if (diff <= 0)
                return "";
            StringBuilder sb = new StringBuilder();
            sb.Append(DataString(GetRectangle(stp, edp, diff), isFill));
            sb.Append(DataString(GetRound(stp, diff), isFill));
            return sb.ToString();
        }
        /// <summary>
        /// Full-turn arc polygon around pt from SLDrawExp.GetPolyFromArc, sized by diff, which
        /// ExcludePathD uses to cover an edge's start point.
        /// </summary>
        private static PointF[] GetRound(PointF pt, float diff)
        {
            return SLDrawExp.GetPolyFromArc(12, diff, 0, 360, pt, true);
        }
    }
}
