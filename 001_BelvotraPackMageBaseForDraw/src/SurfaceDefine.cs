/*
 * Describes one face of an unfolded layout: its element groups, its overlap groups, a fold line,
 * angle data, and the face it hangs from. It writes each face as "Key{value}\r\n" blocks ending in
 * "$\r\n", with element numbers mapped through trans. OutPut orders faces so each follows the face
 * its Base names, and it builds the name-to-id map that the writer uses for Base. OutPutZwB writes
 * faces in dictionary order and turns fold-line coordinates into indices into a shared ValueCodes
 * table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Belvotra.PackMage.BaseForDraw
{
    public struct SurfaceDefine
    {
        public string ID;
        public string Name;

        /// <summary>
        /// 格式{7,20,3}，轨迹线怎么定义，从第一个到第二个，第三个到最后一个，是第一个
        /// </summary>
        public List<List<int>> Contain;
        /// <summary>
        /// 定义该面展开后外部将重叠的部分，怎么定义，从第一个到第二个，第三个到最后一个，第一个
        /// </summary>
        public List<List<int>> Cover;

        /// <summary>
        /// 折线理论线，计算角度时需要读取该数据的第一个值与第二个值
        /// </summary>
        public PointF[] FoldLine;

        /// <summary>
        /// 可以给定一个初始角，该值直接为 加法
        /// </summary>
        public string Angle;

        /// <summary>
        /// AngleEquation is written only when non-empty; the first writer puts a line feed after
        /// each carriage return, while the second writes it unchanged.
        /// </summary>
        public string AngleEquation;

        /// <summary>
        /// 定义基准面ID，格式“a4”
        /// </summary>
        public string Base;

        /// <summary>
        /// 关联ZW文件进行删除，使用到小面时定制，记录使用的哪个小面ID，-1 为没有，该数据不要给数据写进去
        /// </summary>
        public int MinfaceID;

        /// <summary>
        /// Starts an empty face with no base, no fold line, empty groups, and MinfaceID -1, so the
        /// writer does no custom lookup.
        /// </summary>
        public SurfaceDefine(string id, string name)
        {
            this.ID = id;
            this.Name = name;
            this.MinfaceID = -1;
            this.Base = "";
            this.Contain = new List<List<int>>();
            this.Cover = new List<List<int>>();
            this.FoldLine = null;
            this.Angle = "";
            this.AngleEquation = "";
        }

        /// <summary>
        /// An empty name falls back to the id and a null base to an empty string. The group lists
        /// and fold-line array are stored as given, not copied, so later changes by the caller show
        /// up here.
        /// </summary>
        public SurfaceDefine(string id, string name, string baseId, List<List<int>> contain, List<List<int>> cover, PointF[] foldLine, string angle, string angleEquation, int mID = -1)
        {
            this.ID = id;
            if (string.IsNullOrEmpty(name))
                this.Name = id;
            else
                this.Name = name;
            this.MinfaceID = mID;
            if (baseId != null)
                this.Base = baseId;
            else
                this.Base = "";
            this.Contain = contain;
            this.Cover = cover;
            this.FoldLine = foldLine;
            this.Angle = angle;
            this.AngleEquation = angleEquation;
        }

        /// <summary>
        /// 通过字符映射数，映射id后保存到字符串
        /// </summary>
        /// <param name="trans">映射集合</param>
        /// <param name="minface">定制映射功能时，从内部查找对应面定义，没有返回null值</param>
        /// <returns></returns>
        public string ToFileString(Dictionary<int, int> trans, PointF change, Dictionary<string, string> nameId, Func<int, List<List<int>>[]> minface = null)
        {
            List<List<int>>[] zwMs = null;
            // When MinfaceID is set and a lookup is given, the lookup's result replaces the stored
            // groups, with element 0 used for Contain and element 1 for Cover.
            if (MinfaceID > -1 && minface != null)
                zwMs = minface(MinfaceID);

            StringBuilder sb = new StringBuilder();
            sb.Append("ID{");
            sb.Append(ID);
            sb.Append("}\r\n");
            sb.Append("Name{");
            sb.Append(Name);
            sb.Append("}\r\n");
            if (!string.IsNullOrEmpty(Base))
            {
                sb.Append("Base{");
                // Base holds a face name, and nameId turns it into that face's id; OutPut places
                // each base face, and adds it to nameId, before the faces that hang from it.
                sb.Append(nameId[Base]);
                sb.Append("}\r\n");
            }

            sb.Append("Contant{");
            var l = Contain;
            if (zwMs != null)
                l = zwMs[0];
            for (int i = 0; i < l.Count; i++)
            {
                // The first number of each group is always mapped, so it must be in trans; later
                // numbers missing from trans are skipped. Groups {7,20} and {3} with trans 7→1,
                // 20→2, 3→5 give Contant{1,2;5}.
                if (l[i].Count > 0)
                    sb.Append(trans[l[i][0]]);
                for (int j = 1; j < l[i].Count; j++)
                {
                    if (!trans.ContainsKey(l[i][j]))
                        continue;
                    sb.Append(",");
                    sb.Append(trans[l[i][j]]);
                }
                sb.Append(";");
            }
            // Drops the ";" after the last group; with no groups the last character is "{" and the
            // block stays Contant{}.
            if (sb[sb.Length - 1] == ';')
                sb.Remove(sb.Length - 1, 1);
            sb.Append("}\r\n");

            var l2 = Cover;
            if (zwMs != null)
                l2 = zwMs[1];
            if (l2 != null)
                if (l2.Count > 0)
                {
                    sb.Append("Cover{");
                    for (int i = 0; i < l2.Count; i++)
                    {
                        if (l2[i].Count > 0)
                            sb.Append(trans[l2[i][0]]);
                        for (int j = 1; j < l2[i].Count; j++)
                        {
                            if (!trans.ContainsKey(l2[i][j]))
                                continue;
                            sb.Append(",");
                            sb.Append(trans[l2[i][j]]);
                        }
                        sb.Append(";");
                    }
                    // At least one group was written, and each group ends in ";", so the character
                    // removed here is always that trailing ";".
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("}\r\n");
                }

            // Only the first two points are written, shifted by change, as x1,y1,x2,y2; a fold
            // line with fewer than two points is left out.
            if (FoldLine != null && FoldLine.Length > 1)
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


            if (!string.IsNullOrEmpty(Angle))
            {
                sb.Append("Angle{");
                sb.Append(Angle);
                sb.Append("}\r\n");
            }

            if (!string.IsNullOrEmpty(AngleEquation))
            {
                sb.Append("AngleEquation{");
                sb.Append(AngleEquation.Replace("\r", "\r\n"));
                sb.Append("}\r\n");
            }

            sb.Append("$\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 这个方法不知道是干什么用的，貌似是当时取得元素的字符串集合操作，算了，先保留了啊
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public string ToFileString(Dictionary<int, int> trans, ref List<float> values)
        {
            // Unlike the writer above, this one writes Base as stored, does no custom lookup, and
            // reads the first number of every group without checking for empty groups.
            StringBuilder sb = new StringBuilder();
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
            for (int i = 0; i < Contain.Count; i++)
            {
                sb.Append(trans[Contain[i][0]]);
                for (int j = 1; j < Contain[i].Count; j++)
                {
                    if (!trans.ContainsKey(Contain[i][j]))
                        continue;
                    sb.Append(",");
                    sb.Append(trans[Contain[i][j]]);
                }
                sb.Append(";");
            }
            if (sb[sb.Length - 1] == ';')
                sb.Remove(sb.Length - 1, 1);
            sb.Append("}\r\n");

            if (Cover != null)
                if (Cover.Count > 0)
                {
                    sb.Append("Cover{");
                    for (int i = 0; i < Cover.Count; i++)
                    {
                        sb.Append(trans[Cover[i][0]]);
                        for (int j = 1; j < Cover[i].Count; j++)
                        {
                            if (!trans.ContainsKey(Cover[i][j]))
                                continue;
                            sb.Append(",");
                            sb.Append(trans[Cover[i][j]]);
                        }
                        sb.Append(";");
                    }
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("}\r\n");
                }

            if (FoldLine != null)
            {
                sb.Append("FoldLine{");
                // Each coordinate is replaced by its index in values, with new numbers appended,
                // so equal numbers across faces share one entry; here FoldLine needs at least two
                // points.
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
                sb.Append(AngleEquation);
                sb.Append("}\r\n");
            }
            sb.Append("$\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// ID,Name,Base,Angle,AngleEquation,0;1,1;2;FoldLine
        /// FoldLine为空时，显示:null
        /// </summary>
        public static string OutPut(Dictionary<string, SurfaceDefine> fls, List<string> fOrder, PointF change, Dictionary<int, int> trans, Func<int, List<List<int>>[]> minface = null)
        {
            //fls:面列表,fOrder:面排列数据，change:移动距离，trans:定制时重新生成的映射表，minface:定制时返回excel对应面
            StringBuilder sb = new StringBuilder();
            try
            {
                // A count mismatch is reported, but ordering and writing still go ahead.
                if (fls.Count != fOrder.Count)
                    Setting.AddError("面列表数据出错");

                // nameId maps the name of each placed face to its id. idBase parks faces whose
                // base is not placed yet, keyed by id with the base name as value. sort collects
                // the output order.
                Dictionary<string, string> nameId = new Dictionary<string, string>();//<名称，id>
                Dictionary<string, string> idBase = new Dictionary<string, string>();//<面id，base_id>
                List<string> sort = new List<string>();//ID序列
                Action<string> act = null;//递归函数
                // act(id) places, depth first, every parked face whose base equals the name of
                // face id, ignoring case, and then the faces that hang from those.
                act = new Action<string>((string id) =>
                {
                    var bases = (from t in idBase where t.Value.Equals(fls[id].Name, StringComparison.CurrentCultureIgnoreCase) select t.Key).ToArray();
                    for (int i = 0; i < bases.Length; i++)
                    {
                        string bid = bases[i];
                        nameId.Add(fls[bid].Name, bid);
                        sort.Add(bid);
                        idBase.Remove(bid);
                        act(bid);
                    }
                });

                foreach (var nfl in fOrder)//将base不为空的，加入到基体面之下，如果没有则加入底下
                {
                    // For example, fOrder [b, a] where b's Base names a and a has no base: b is
                    // parked, then a is placed, and act(a) places b, so the output order is a, b.
                    if (string.IsNullOrWhiteSpace(fls[nfl].Base) || nameId.ContainsKey(fls[nfl].Base))
                    {
                        // nameId.Add throws on a repeated name. The catch reports it and returns
                        // an empty string, because nothing is appended until the final loop.
                        nameId.Add(fls[nfl].Name, nfl);
                        sort.Add(nfl);
                        act(nfl);
                    }
                    else
                        idBase.Add(nfl, fls[nfl].Base);
                }
                // Faces whose base was never placed, because that base is absent or the bases form
                // a cycle, are reported and not written.
                if (idBase.Count > 0)
                {
                    StringBuilder sb2 = new StringBuilder();
                    sb2.Append("还有：");
                    foreach (var bid in idBase)
                        sb2.AppendFormat("{0}-{1},", bid.Key, bid.Value);
                    sb2.Append("没加入输出");
                    Setting.AddError(sb2.ToString());
                }

                foreach (var nfl in sort)//往 StringBuilder 加入字符行
                {
                    sb.Append(fls[nfl].ToFileString(trans, change, nameId, minface));
                    sb.Append("\r\n");
                }

            }
            catch (Exception ex)
            {
                Setting.AddError(ex.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 用于轨迹线文件
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string OutPutZwB(Dictionary<string, SurfaceDefine> fls, Dictionary<int, int> trans, ref List<float> values)
        {
            StringBuilder sb = new StringBuilder();
            // Faces are written in the dictionary's enumeration order, not base order, and all add
            // to the same values table.
            foreach (var item in fls)
            {
                sb.Append(item.Value.ToFileString(trans, ref values));
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

    }
}
