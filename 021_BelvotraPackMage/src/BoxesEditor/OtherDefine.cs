/*
 * Rewrites a '$'-separated list of records made of Name{content} fields into a compact text where
 * numbers become positions in a shared value table. The constructor keeps ID records, re-encodes
 * FoldLine values, passes Body content to FillBody, and reads BoxID and BoxMaterial. FillBody's
 * flagged faces become extra records through FillExlineTypeFace. ZwbFileStr then joins the kept
 * records, box number, body, value table and cal parameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BoxesEditor
{
    public class ValueCodes
    {
        /// <summary>
        /// Returns v's position in values, appending it if absent, so a list built only this way
        /// has no duplicates; i and j walk inward from both ends. With [0.5, 1, 2], v = 2 matches
        /// at j = 2 on the first pass, while v = 3 is added and 3 returned. An empty list returns
        /// 0.
        /// </summary>
        public static int ValueIndex(double v, ref List<double> values)
        {
            int c = values.Count;
            for (int i = 0, j = c - 1; i <= j; i++, j--)
            {
                if (v == values[i])
                    return i;
                else if (v == values[j])
                    return j;
            }
            values.Add(v);
            return c;
        }
        /// <summary>
        /// Same search using string equality, so "1" and "1.0" get separate slots; v must not be
        /// null.
        /// </summary>
        public static int ValueIndex(string v, ref List<string> values)
        {
            int c = values.Count;
            for (int i = 0, j = c - 1; i <= j; i++, j--)
            {
                if (v.Equals(values[i]))
                    return i;
                else if (v.Equals(values[j]))
                    return j;
            }
            values.Add(v);
            return c;
        }
    }

    public class ReadFildSL
    {
        #region Property
        public string BoxID = "";
        string _body = "";
        string _surface = "";
        /// <summary>
        /// Distinct value strings in insertion order; every index written into body and FoldLine
        /// output points here.
        /// </summary>
        List<string> _values = new List<string>();
        /// <summary>
        /// Default for cal when no BoxMaterial field sets it.
        /// </summary>
        string cal = "0.5";
        /// <summary>
        /// Flag (A, AA, B or C) and full face name pairs, gathered across all Body fields.
        /// </summary>
        List<KeyValuePair<string, string>> _exface = new List<KeyValuePair<string, string>>();
        #endregion

        public ReadFildSL(string s)
        {
            var ss = s.Split('$');
            int lev;//标识当前字符所在层级
            int begin;//标识内容的开始位置
            string prog = "";//标识当前名称
            string[] tmp;
            StringBuilder name = new StringBuilder();
            StringBuilder dBugg = new StringBuilder();
            // lev tracks brace depth so nested braces stay inside one field, and only depth-0
            // characters build the field name, with CR, LF and spaces skipped. begin indexes the
            // raw record, so content keeps its whitespace.
            foreach (string sss in ss)
            {
                lev = 0;
                begin = 0;
                bool isId = false;
                for (int i = 0; i < sss.Length; i++)
                {
                    if (sss[i] == '\r' || sss[i] == '\n' || sss[i] == ' ')
                        continue;
                    else if (sss[i] == '}')
                    {
                        lev--;
                        if (lev < 1)
                        {
                            switch (prog)
                            {
                                case "Body":
                                    FillBody(sss.Substring(begin, i - begin)); dBugg.Append(FillExlineTypeFace()); break;
                                case "ID":
                                    // An ID record is copied whole after scanning unless a
                                    // FoldLine in it was re-encoded.
                                    isId = true; break;
                                case "FoldLine":
                                    // Text before the content is kept, the first four comma fields
                                    // become indices, and the rest from the closing brace is kept.
                                    // Moving i to the end stops scanning, and clearing isId
                                    // prevents a second copy.
                                    dBugg.Append(sss.Substring(0, begin));
                                    tmp = sss.Substring(begin, i - begin).Split(new char[] { ',' });
                                    dBugg.Append(ValueCodes.ValueIndex(tmp[0], ref _values));
                                    dBugg.Append(",");
                                    dBugg.Append(ValueCodes.ValueIndex(tmp[1], ref _values));
                                    dBugg.Append(",");
                                    dBugg.Append(ValueCodes.ValueIndex(tmp[2], ref _values));
                                    dBugg.Append(",");
                                    dBugg.Append(ValueCodes.ValueIndex(tmp[3], ref _values));
                                    dBugg.Append(sss.Substring(i));
                                    dBugg.Append('$');
                                    isId = false;
                                    i = sss.Length;//结束当前字符串的处理
                                    break;
                                case "BoxID": BoxID = sss.Substring(begin, i - begin); break;
                                // Only the second comma field is used; with fewer fields this
                                // throws.
                                case "BoxMaterial": cal = sss.Substring(begin, i - begin).Split(new char[] { ',' })[1];
                                    break;
                            }
                        }
                    }
                    else if (sss[i] == '{')
                    {
                        if (lev < 1)
                        {
                            begin = i + 1;
                            prog = name.ToString();
                            name.Clear();

                        }
                        lev++;
                    }
                    else if (lev < 1)
                        name.Append(sss[i]);
                }
                if (isId)
                {
                    dBugg.Append(sss);
                    dBugg.Append("$");
                }
            }
            _surface = dBugg.ToString();
        }

        /// <summary>
        /// Entries are name|flag:v0,v1,... separated by ';', and the piece after the last ';' is
        /// skipped. With empty _values, "F1|A:10,20;F2|N:NaN;" yields Body{F1|A:0,1;} and records
        /// (A, F1).
        /// </summary>
        void FillBody(string s)
        {
            StringBuilder sb = new StringBuilder("Body{");
            string[] ss = s.Split(';');
            string[] tmp = null;
            for (int k = 0; k < ss.Length - 1; k++)//这里-1很重要
            {
                StringBuilder line = new StringBuilder();
                bool drop = false;
                //面边名称处理
                tmp = ss[k].Split(':');//面边名称与值域
                string[] names = tmp[0].Split('|');//全名|插接标记
                // Flags are recorded before the NaN checks, so a dropped entry still produces an
                // extra record.
                if (names[1] == "A") _exface.Add(new KeyValuePair<string, string>(names[1], names[0]));
                if (names[1] == "AA") _exface.Add(new KeyValuePair<string, string>(names[1], names[0]));
                if (names[1] == "B") _exface.Add(new KeyValuePair<string, string>(names[1], names[0]));
                if (names[1] == "C") _exface.Add(new KeyValuePair<string, string>(names[1], names[0]));
                line.Append(tmp[0]);

                line.Append(":");//注：这里保留了面边的插接标记
                tmp = tmp[1].Split(',');//不同的面边的计算过程
                if (tmp[0].Equals("NaN", System.StringComparison.CurrentCultureIgnoreCase))
                {//量值为无效值，省略该面边的线段计算过程
                    continue;
                }
                line.Append(ValueCodes.ValueIndex(tmp[0], ref _values));
                for (int kk = 1; kk < tmp.Length; kk++)
                {
                    // Values read before the NaN stay in _values even though the entry is dropped.
                    if (tmp[kk].Equals("NaN", System.StringComparison.CurrentCultureIgnoreCase))
                    {//量值为无效值，省略该面边的线段计算过程
                        drop = true;
                        break;
                    }
                    line.Append(",");
                    line.Append(ValueCodes.ValueIndex(tmp[kk], ref _values));
                }
                if (drop) continue;
                sb.Append(line);
                sb.Append(";");
            }
            sb.Append("}\r\n");
            _body = sb.ToString();
        }

        /// <summary>
        /// Each pair becomes a record whose ID and Name are flag plus position (A0, B1). _exface is
        /// never cleared, so each call re-emits all pairs so far.
        /// </summary>
        string FillExlineTypeFace()
        {
            StringBuilder sb = new StringBuilder();
            if (_exface.Count > 0)
            {
                for (int k = 0; k < _exface.Count; k++)
                {
                    sb.AppendFormat("ID{{{0}{1}}}Name{{{0}{1}}}Contant{{{2}}}$\r\n", _exface[k].Key, k, _exface[k].Value);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A blank boxNo falls back to BoxID; _body holds only the last Body field.
        /// </summary>
        public string ZwbFileStr(string boxNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_surface);
            sb.Append("\r\nBoxNo{");//为了生成ZWB文件，需要写BoxID
            sb.Append((string.IsNullOrWhiteSpace(boxNo) ? BoxID : boxNo));
            sb.Append("}\r\n\r\n");
            sb.Append(_body);
            sb.Append("\r\nValueCodes{");
            if (_values.Count > 0)
                sb.Append(_values[0]);
            for (int k = 1; k < _values.Count; k++)
            {
                sb.Append(",");
                sb.Append(_values[k]);
            }
            sb.Append("}\r\n");
            sb.Append("MainParam{cal}\r\nDesc{纸张厚度}\r\nValue{");
            sb.Append(cal);
            sb.Append("}$\r\n");
            return sb.ToString();
        }
    }
}
