/*
 * Holds the plain data records of a flat pattern (points, segments, minimal faces, faces and named
 * surfaces) and turns surface definitions into text records. SurfaceDefine.ToFileString writes one
 * surface as brace-delimited fields closed by a "$" line, translating segment ids through a
 * caller-supplied map. OutPut orders surfaces so each base is written before the surfaces that
 * name it. OutPutZwB writes them in dictionary order, replacing fold coordinates with indices into
 * a shared value table built by ValueCodes. FaceName draws a face's label at each of its points
 * and keeps the label rectangles from the last draw.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// A graph node: its position plus the ids of the segments that meet at it.
    /// </summary>
    public struct PDot
    {
        /// <summary>
        /// 节点ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 节点坐标
        /// </summary>
        public PointF Pt;
        /// <summary>
        /// 与节点相连线段ID列表
        /// </summary>
        public List<int> Lines;
        /// <summary>
        /// Prints the point followed by each segment id padded with spaces on both sides; Lines
        /// must be non-null.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < Lines.Count; i++)
                sb.Append(string.Format(" {0} ", Lines[i]));
            return Pt.ToString() + sb.ToString();
        }
    }
    public struct PLine
    {
        /// <summary>
        /// 线段ID
        /// </summary>
        public int ID;
        public int OldID;
        /// <summary>
        /// 起始点
        /// </summary>
        public int Stp;
        /// <summary>
        /// 终止点
        /// </summary>
        public int Edp;
        /// <summary>
        /// 起始点往后延长线
        /// </summary>
        public PointF StpNext;
        /// <summary>
        /// 终止点往后延长线
        /// </summary>
        public PointF EdpNext;
        /// <summary>
        /// 特殊属性
        /// </summary>
        public SpecialPoint[] Points;
        public override string ToString() =>
            string.Format("id:{0} , oldId:{1} , ({2}，{3})", ID, OldID, Stp, Edp);
    }

    public struct PMinFace
    {
        /// <summary>
        /// 最小面积
        /// </summary>
        public List<int> Lines;
        /// <summary>
        /// 最小面积X最小值
        /// </summary>
        public float MinX;
        /// <summary>
        /// 最小面积Y最小值
        /// </summary>
        public float MinY;
        /// <summary>
        /// 最小面积X最大值
        /// </summary>
        public float MaxX;
        /// <summary>
        /// 最小面积Y最大值
        /// </summary>
        public float MaxY;
        /// <summary>
        /// All four bounds start at zero and stay zero until other code fills them in, so a fresh
        /// value does not describe the box of its lines.
        /// </summary>
        public PMinFace(List<int> lines)
        {
            Lines = lines;
            MinX = 0; MinY = 0; MaxX = 0; MaxY = 0;
        }
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", MinX, MinY, MaxX, MaxY);
        }
    }

    public struct PFace
    {
        /// <summary>
        /// 面ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 属于哪一个底面，0表示底面其他表示侧面
        /// </summary>
        public int BaseF;
        /// <summary>
        /// 第一个侧面所属折边，底面所属侧面
        /// </summary>
        public int FoldLine;

        public int Kind;
        public List<int> Cover;
        /// <summary>
        /// Base face and fold line default to -1 and kind to 0; Cover is always a new empty list,
        /// so ToString can enumerate it right after construction.
        /// </summary>
        public PFace(int id, int bf = -1, int fl = -1, int kd = 0)
        {
            ID = id;
            BaseF = bf;
            FoldLine = fl;
            Kind = kd;
            Cover = new List<int>();
        }
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < Cover.Count; i++)
            {
                sb.Append(Cover[i]);
                sb.Append("，");
            }
            // Every cover id is followed by a fullwidth comma, the last one included.
            return string.Format("id:{0}, bf:{1}, fl:{2}, kd:{3}, cr:({4})", ID, BaseF, FoldLine, Kind, sb.ToString());
        }
    }
    /// <summary>
    /// A named surface. Contain and Cover are groups of segment ids, Base holds the Name of another
    /// surface, the first two FoldLine points give the fold axis, and Angle and AngleEquation are
    /// kept as text.
    /// </summary>
    public struct SurfaceDefine
    {
        public string ID;
        public string Name;
        public int MinfaceID;
        public string Base;
        public List<List<int>> Contain;
        public List<List<int>> Cover;
        public PointF[] FoldLine;
        public string Angle;
        public string AngleEquation;
        public SurfaceDefine(string id, string name)
        {
            ID = id;
            Name = name;
            MinfaceID = -1;
            Base = "";
            Contain = new List<List<int>>();
            Cover = new List<List<int>>();
            FoldLine = null;
            Angle = "";
            AngleEquation = "";
        }
        /// <summary>
        /// A null or empty name falls back to the id and a null base becomes ""; the lists and the
        /// array are stored as the given references, not copied.
        /// </summary>
        public SurfaceDefine(string id, string name, string baseId, List<List<int>> contain, List<List<int>> cover, PointF[] foldLine, string angle, string angleEquation, int mID = -1)
        {
            ID = id;
            Name = string.IsNullOrEmpty(name) ? id : name;
            MinfaceID = mID;
            Base = baseId ?? "";
            Contain = contain;
            Cover = cover;
            FoldLine = foldLine;
            Angle = angle;
            AngleEquation = angleEquation;
        }
        /// <summary>
        /// Writes one record. Every group's first id must be a key of trans, and a non-empty Base
        /// must be a Name key of nameId; later ids missing from trans are skipped.
        /// </summary>
        public string ToFileString(Dictionary<int, int> trans, PointF change, Dictionary<string, string> nameId, System.Func<int, List<List<int>>[]> minface = null)
        {
            List<List<int>>[] minF = null;
            // The callback is consulted only for a non-negative minimal face id; its result then
            // replaces the stored groups.
            if (MinfaceID > -1 && minface != null)
                minF = minface(MinfaceID);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("ID{");
            sb.Append(ID);
            sb.Append("}\r\n");

            sb.Append("Name{");
            sb.Append(Name);
            sb.Append("}\r\n");

            if (!string.IsNullOrEmpty(Base))
            {
                sb.Append("Base{");
                // nameId maps a surface Name to its dictionary key, so the record stores the base
                // surface's key rather than its name. A base not yet registered throws
                // KeyNotFoundException, which OutPut's ordering avoids.
                sb.Append(nameId[Base]);
                sb.Append("}\r\n");
            }
            sb.Append("Contant{");
            List<List<int>> cont = Contain;
            // Element 0 of the callback's array stands in for Contain.
            if (minF != null) cont = minF[0];

            #region
            for (int i = 0; i < cont.Count; i++)
            {
                // An empty group writes only ";". Example: group [4,7,9] with trans {4→1, 9→3}
                // writes "1,3;" because 7 has no mapping.
                if (cont[i].Count > 0)
                    sb.Append(trans[cont[i][0]]);
                for (int j = 1; j < cont[i].Count; j++)
                {
                    if (!trans.ContainsKey(cont[i][j])) continue;
                    sb.Append(",");
                    sb.Append(trans[cont[i][j]]);
                }
                sb.Append(";");
            }
            #endregion
            // Only one trailing ';' is dropped, so an empty Contain gives "Contant{}".
            if (sb[sb.Length - 1] == ';') sb.Remove(sb.Length - 1, 1);
            sb.Append("}\r\n");

            if (Cover != null)
            {
                // The block runs only when this surface's own Cover is non-empty, even when the
                // callback supplies covers; element 1 of its array then replaces them.
                if (Cover.Count > 0)
                {
                    sb.Append("Cover{");
                    List<List<int>> covers = Cover;
                    if (minF != null) covers = minF[1];
                    #region
                    for (int i = 0; i < covers.Count; i++)
                    {
                        if (covers[i].Count > 0)
                            sb.Append(trans[covers[i][0]]);

                        for (int j = 1; j < covers[i].Count; j++)
                        {
                            if (!trans.ContainsKey(covers[i][j])) continue;
                            sb.Append(",");
                            sb.Append(trans[covers[i][j]]);
                        }
                        sb.Append(";");
                    }
                    #endregion
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("}\r\n");
                }
            }
            if (FoldLine != null)
            {
                // Each coordinate is shifted by change. Example: FoldLine[0]=(10,20) and
                // change=(5,-5) write "15,15" for the first point.
                if (FoldLine.Length > 1)
                {
                    sb.Append("FoldLine{");
                    sb.Append(FoldLine[0].X + change.X);
                    sb.Append(",");
                    sb.Append(FoldLine[0].Y + change.Y);
                    sb.Append(",");
                    sb.Append(FoldLine[1].X + change.X);
                    sb.Append(",");
                    sb.Append(FoldLine[1].Y + change.Y);
                    sb.Append("}\r\n");
                }
            }
            if (!string.IsNullOrEmpty(Angle))
            {
                sb.Append("Angle{");
                sb.Append(Angle);
                sb.Append("}\r\n");
            }
            if (!string.IsNullOrEmpty(AngleEquation))
            {
                sb.Append("AngleEquation{");
                // Each "\r" in the equation text becomes "\r\n".
                sb.Append(AngleEquation.Replace("\r", "\r\n"));
                sb.Append("}\r\n");
            }
            // The "$" line closes the record; OutPut adds a blank line after each one.
            sb.Append("$\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Variant that writes Base as stored, uses Contain and Cover directly, and writes fold
        /// coordinates as indices into values. The list grows across calls, so surfaces written in
        /// one pass share one table.
        /// </summary>
        public string ToFileString(Dictionary<int, int> trans, ref List<float> values)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("ID{");
            sb.Append(ID);
            sb.Append("}\r\n");

            sb.Append("Name{");
            sb.Append(Name);
            sb.Append("}\r\n");

            if (!string.IsNullOrEmpty(Base))
            {
                sb.Append("Base{");
                sb.Append(Base);
                sb.Append("}\r\n");
            }
            sb.Append("Contant{");

            #region
            for (int i = 0; i < Contain.Count; i++)
            {
                // Each Contain group must be non-empty here, since its first element is read
                // without a count check.
                sb.Append(trans[Contain[i][0]]);
                for (int j = 1; j < Contain[i].Count; j++)
                {
                    if (!trans.ContainsKey(Contain[i][j])) continue;
                    sb.Append(",");
                    sb.Append(trans[Contain[i][j]]);
                }
                sb.Append(";");
            }
            #endregion
            // Removes the trailing ';'; with no groups the '{' stays.
            if (sb[sb.Length - 1] == ';') sb.Remove(sb.Length - 1, 1);
            sb.Append("}\r\n");

            if (Cover != null)
            {
                if (Cover.Count > 0)
                {
                    // This block writes the Cover groups under a "Cover" record whenever Cover
                    // is non-empty.
                    sb.Append("Cover{");
                    #region
                    for (int i = 0; i < Cover.Count; i++)
                    {
                        sb.Append(trans[Cover[i][0]]);
                        for (int j = 1; j < Cover[i].Count; j++)
                        {
                            if (!trans.ContainsKey(Cover[i][j])) continue;
                            sb.Append(",");
                            sb.Append(trans[Cover[i][j]]);
                        }
                        sb.Append(";");
                    }
                    #endregion
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("}\r\n");
                }
            }
            if (FoldLine != null)
            {
                sb.Append("FoldLine{");
                // FoldLine needs at least two points, because no length check guards this block.
                // Example: with values empty, a fold from (0,5) to (0,10) writes "0,1,0,2" and
                // leaves values as [0,5,10].
                sb.Append(ValueCodes.ValueIndex(FoldLine[0].X, ref values));
                sb.Append(",");
                sb.Append(ValueCodes.ValueIndex(FoldLine[0].Y, ref values));
                sb.Append(",");
                sb.Append(ValueCodes.ValueIndex(FoldLine[1].X, ref values));
                sb.Append(",");
                sb.Append(ValueCodes.ValueIndex(FoldLine[1].Y, ref values));
                sb.Append("}\r\n");
            }
            if (!string.IsNullOrEmpty(Angle))
            {
                sb.Append("Angle{");
                sb.Append(Angle);
                sb.Append("}\r\n");
            }
            if (!string.IsNullOrEmpty(AngleEquation))
            {
                sb.Append("AngleEquation{");
                // Written without expanding "\r", unlike the other overload.
                sb.Append(AngleEquation);
                sb.Append("}\r\n");
            }
            sb.Append("$\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Orders the surfaces so each base precedes the surfaces naming it, then writes them with
        /// the first ToFileString overload. Surfaces whose base is never registered stay in idBase
        /// and are not written.
        /// </summary>
        public static string OutPut(Dictionary<string, SurfaceDefine> fls, PointF change, Dictionary<int, int> trans, System.Func<int, List<List<int>>[]> minface = null)
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            try
            {
                Dictionary<string, string> nameId = new Dictionary<string, string>();
                Dictionary<string, string> idBase = new Dictionary<string, string>();
                List<string> sort = new List<string>();
                System.Action<string> act = null;
                // Visits every surface whose Base equals the given base name (case-insensitive),
                // records it, removes it from idBase and recurses, so children always follow their
                // base in sort and nameId already holds a base's name before any child is written.
                act = id =>
                {
                    // Matches deferred surfaces whose Base equals the given name, ignoring case.
                    var ids = (from t in idBase
                               where t.Value.Equals(id, System.StringComparison.CurrentCultureIgnoreCase)
                               select t.Key).ToArray();
                    for (int i = 0; i < ids.Length; i++)
                    {
                        string newId = ids[i];
                        nameId.Add(fls[ids[i]].Name, newId);
                        sort.Add(ids[i]);
                        idBase.Remove(ids[i]);
                        act(fls[newId].Name);
                    }
                };
                // A surface with a blank Base, or whose base is already registered, is written at
                // once together with its descendants; otherwise it waits in idBase. Example: with
                // order A (no base), B (Base "C"), C (Name "C", Base A's name), B is deferred,
                // then registering C pulls in B, giving A, C, B.
                foreach (var item in fls)
                {
                    if (string.IsNullOrWhiteSpace(item.Value.Base) ||
                       nameId.ContainsKey(item.Value.Base))
                    {
                        // nameId maps Name to key, so two surfaces with the same Name make Add
                        // throw; the catch passes the failure on to the caller.
                        nameId.Add(item.Value.Name, item.Key);
                        sort.Add(item.Key);
                        act(item.Value.Name);
                    }
                    else idBase.Add(item.Key, item.Value.Base);
                }
                foreach (string name in sort)
                {
                    strBuilder.Append(fls[name].ToFileString(trans, change, nameId, minface));
                    strBuilder.Append("\r\n");
                }
            }
            catch
            {
                // Logs a marker, then rethrows with the original stack.
                System.Console.WriteLine("-->面OutPut");
                throw;
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Writes in dictionary enumeration order with Base unresolved and fold points encoded
        /// through the shared values table.
        /// </summary>
        public static string OutPutZwB(Dictionary<string, SurfaceDefine> fls, Dictionary<int, int> trans, ref List<float> values)
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            foreach (var item in fls)
            {
                strBuilder.Append(item.Value.ToFileString(trans, ref values));
                strBuilder.Append("\r\n");
            }
            return strBuilder.ToString();
        }
    }
    /// <summary>
    /// Turns values into indices of a growing list, so repeated values are stored once.
    /// </summary>
    public class ValueCodes
    {
        /// <summary>
        /// Scans from both ends toward the middle and returns the first matching index found; if
        /// there is no match it appends v and returns the old count. Example: [1.5,2,3] with v=3
        /// returns 2, and v=4 appends and returns 3; an empty list returns 0.
        /// </summary>
        public static int ValueIndex(float v, ref List<float> values)
        {
            int len = values.Count;
            for (int i = 0, j = len - 1; i <= j; i++, j--)
            {
                // Uses exact float equality, so values that differ only by rounding get separate
                // entries.
                if (v == values[i]) return i;
                if (v == values[j]) return j;
            }
            values.Add(v);
            return len;
        }
        public static int ValueIndex(double v, ref List<double> values)
        {
            int len = values.Count;
            for (int i = 0, j = len - 1; i <= j; i++, j--)
            {
                if (v == values[i]) return i;
                if (v == values[j]) return j;
            }
            values.Add(v);
            return len;
        }
        /// <summary>
        /// Uses string.Equals, which is case-sensitive and ordinal; v must be non-null.
        /// </summary>
        public static int ValueIndex(string v, ref List<string> values)
        {
            int len = values.Count;
            for (int i = 0, j = len - 1; i <= j; i++, j--)
            {
                if (v.Equals(values[i])) return i;
                if (v.Equals(values[j])) return j;
            }
            values.Add(v);
            return len;
        }
    }

    /// <summary>
    /// 面名称
    /// </summary>
    public struct FaceName
    {
        public string Name;
        public int ID;
        public List<PointF> CtpList;
        public List<RectangleF> RectFs;
        /// <summary>
        /// ToList copies the points, so later changes to the caller's list do not move the label;
        /// ID defaults to 0.
        /// </summary>
        public FaceName(string name, List<PointF> ctps)
        {
            Name = name;
            ID = 0;
            CtpList = ctps.ToList();
            RectFs = new List<RectangleF>();
        }
        public FaceName(string name, int id, List<PointF> ctps)
        {
            Name = name;
            ID = id;
            CtpList = ctps.ToList();
            RectFs = new List<RectangleF>();
        }
        /// <summary>
        /// Draws Name centred on each mapped point and records one rectangle per point, in the same
        /// order as CtpList.
        /// </summary>
        public void DrawFaceName(Graphics g, Brush color, float zoom, PointF mp, PointF centerP, bool isBig = false)
        {
            // Offsets by mp, then scales about centerP. Example: zoom 2, cx 10, mp.X 5, centerP.X
            // 100 gives 2*(10+5-100)+100 = -70.
            System.Func<float, float, PointF> CM = (cx, cy) =>
            {
                float x = zoom * (cx + mp.X - centerP.X) + centerP.X;
                float y = zoom * (cy + mp.Y - centerP.Y) + centerP.Y;
                return new PointF(x, y);
            };
            // The rectangles are rebuilt on every call, so they match the zoom and offset of the
            // last draw.
            RectFs.Clear();
            Pen pen = new Pen(color, 1);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // With isBig the font scales with zoom; otherwise it stays at 9 whatever the zoom.
            System.Drawing.Font font = new System.Drawing.Font("Tahoma", isBig ? 9f * zoom : 9f);
            SizeF size = g.MeasureString(Name, font);
            for (int i = 0; i < CtpList.Count; i++)
            {
                PointF dp = CM(CtpList[i].X, CtpList[i].Y);
                RectFs.Add(new RectangleF(dp.X - size.Width / 2, dp.Y - size.Height / 2, size.Width, size.Height));
                g.DrawString(Name, font, color, dp.X - size.Width / 2, dp.Y - size.Height / 2);
            }
        }
        public override string ToString()
        {
            // Needs at least one point and a prior DrawFaceName call, since RectFs is empty until
            // the first draw.
            return string.Format("{0},{1},{2},{3}", Name, ID.ToString(), CtpList[0].ToString(), RectFs[0].ToString());
        }
    }
}
