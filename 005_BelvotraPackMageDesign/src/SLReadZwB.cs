/*
 * Parses a brace-structured text into Parts and SurfaceDefine entries. The first pass reads the
 * numbers inside the "ValueCodes{…}" block into a table keyed by each number's zero-based position
 * as a string. The second pass walks the whole text, takes each top-level Key{…} block and
 * dispatches it by key. Body fills the parts, and the other keys fill the current surface, which a
 * '$' stores under its ID. The table must be filled first because Body lines and FoldLine blocks
 * look coordinates up in it. Both results are returned as the internal dictionaries.
 */
using Belvotra.PackMage.BaseForDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// zwb转换成实体
    /// </summary>
    public class SLReadZwB
    {
        #region 字段
        private Dictionary<string, SurfaceDefine> _surfaceList = new Dictionary<string, SurfaceDefine>();//表面列表
        private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>();//线列表


        /// <summary>
        /// Maps "0", "1", "2", … to the numbers listed in ValueCodes, so "ValueCodes{12.5,0,40}"
        /// gives "0"→12.5, "1"→0 and "2"→40.
        /// </summary>
        private Dictionary<string, float> values = new Dictionary<string, float>();//点坐标替代值
        #endregion

        #region 建构

        /// <summary>
        /// 实例化一个SLReadZwB
        /// </summary>
        /// <param name="s">zwb字符串</param>
        public SLReadZwB(string s)
        {
            //读取点坐标替代值
            int sign = 0, subsign = 0;
            string front = string.Empty;
            StringBuilder sb = new StringBuilder();
            // The surface under construction; blocks after an ID block write into it until a '$'
            // stores it and starts a new one.
            SurfaceDefine sd = new SurfaceDefine();
            string[] strArrays = null;

            // The scan begins at the word ValueCodes and stops at the first '}' after it, so the
            // text must contain that word followed by a braced list.
            int i = s.IndexOf("ValueCodes");
            while (i < s.Length)
            {
                if (s[i] == '\r' || s[i] == '\n' || s[i] == ' ')
                {
                    i++;
                    continue;
                }
                if (s[i] == '}')
                {
                    // The substring runs from just after the last '{' to this '}', so it includes
                    // any spaces or line breaks inside the list; they are skipped only for brace
                    // detection.
                    string[] tmp = s.Substring(subsign, i - subsign).Split(new char[] { ',' });
                    for (int ii = 0; ii < tmp.Length; ii++)
                    {
                        // Keys are positions in the list, so the same index strings are what Body
                        // lines and FoldLine blocks use to refer to these numbers.
                        values.Add(ii.ToString(), Convert.ToSingle(tmp[ii]));
                    }
                    break;
                }
                else if (s[i] == '{')
                {
                    subsign = (i + 1);
                }
                i++;
            }

            sign = 0;
            subsign = 0;
            // sign is the brace depth. Only a '{' at depth 0 starts a block and fixes its key;
            // deeper braces stay part of the block's content.
            for (int j = 0; j < s.Length; j++)
            {
                // Whitespace is skipped here, so it never reaches the key builder sb, but it stays
                // inside block contents taken by Substring.
                if (s[j] == '\r' || s[j] == '\n' || s[j] == ' ')
                {
                    continue;
                }
                //左右符号判断
                if (s[j] == '}')
                {
                    sign--;
                    // The content is dispatched only when the closing brace returns the depth to
                    // 0; blocks with other keys, including ValueCodes itself, are ignored.
                    if (sign < 1)
                    {
                        switch (front)
                        {
                            case "Body":
                                FillPartsList(s.Substring(subsign, j - subsign));
                                break;
                            case "ID":
                                // An ID block replaces sd with a new surface whose two constructor
                                // arguments are the same text, so any Base, Contant or similar
                                // block read before the ID for that surface is discarded.
                                sd = new SurfaceDefine(s.Substring(subsign, j - subsign), s.Substring(subsign, j - subsign));
                                break;
                            case "Base":
                                sd.Base = s.Substring(subsign, j - subsign);
                                break;
                            case "Contant":
                                // Content is ';'-separated groups of comma-separated integers,
                                // with empty groups skipped, so "1,2;3;" adds [1,2] and [3].
                                strArrays = s.Substring(subsign, j - subsign).Split(new char[] { ';' });
                                for (int cnts = 0; cnts < strArrays.Length; cnts++)
                                {
                                    if (string.IsNullOrEmpty(strArrays[cnts]))
                                        continue;
                                    string[] s1 = strArrays[cnts].Split(new char[] { ',' });
                                    List<int> ns = new List<int>();
                                    for (int ins = 0; ins < s1.Length; ins++)
                                        ns.Add(Convert.ToInt32(s1[ins]));
                                    sd.Contain.Add(ns);
                                }
                                break;
                            case "Cover":
                                strArrays = s.Substring(subsign, j - subsign).Split(new char[] { ';' });
                                for (int cnts = 0; cnts < strArrays.Length; cnts++)
                                {
                                    if (string.IsNullOrEmpty(strArrays[cnts]))
                                        continue;
                                    string[] s1 = strArrays[cnts].Split(new char[] { ',' });
                                    List<int> ns = new List<int>();
                                    for (int ins = 0; ins < s1.Length; ins++)
                                        ns.Add(Convert.ToInt32(s1[ins]));
                                    sd.Cover.Add(ns);
                                }
                                break;
                            case "FoldLine":
                                // Four value-table indices make the fold line's two endpoints; an
                                // unknown index throws KeyNotFoundException.
                                strArrays = s.Substring(subsign, j - subsign).Split(new char[] { ',' });
                                PointF[] arrayPF = new PointF[2];
                                arrayPF[0] = new PointF(values[strArrays[0]], values[strArrays[1]]);
                                arrayPF[1] = new PointF(values[strArrays[2]], values[strArrays[3]]);
                                sd.FoldLine = arrayPF;
                                break;
                            case "Angle":
                                sd.Angle = s.Substring(subsign, j - subsign);
                                break;
                        }
                    }
                }
                else if (s[j] == '{')
                {
                    if (sign < 1)
                    {
                        subsign = (j + 1);
                        // The key is every non-whitespace character outside braces since the
                        // previous block opened, e.g. "Body" in "Body{…}".
                        front = sb.ToString();
                        sb.Clear();
                    }
                    sign++;
                }
                //另一个表面的结尾处理
                else if (s[j] == '$')
                {
                    // A surface is stored only when '$' is reached, under its ID; a repeated ID
                    // makes Dictionary.Add throw ArgumentException.
                    _surfaceList.Add(sd.ID, sd);
                    sd = new SurfaceDefine();
                }
                else if (sign < 1)
                {
                    // Characters outside any block build the next key; '$' is handled above and
                    // does not become part of it.
                    sb.Append(s[j]);
                }
            }
        }

        /// <summary>
        /// 通过string生成PartsList
        /// </summary>
        /// <param name="s">线部分（划线部分字符串）</param>
        private void FillPartsList(string s)
        {
            // The last item after the final ';' is never read, so each line, including the last,
            // must end with ';'.
            string[] lines = s.Split(new char[] { ';' });
            string[] strArrays = null;
            int name = -1;
            PointF p1 = new PointF(), p2 = new PointF(), p3 = new PointF();
            float radius = 0;
            // k and attribute are declared outside the loop, so an unrecognised code keeps the
            // value from the previous line. On the first line an unknown kind stays None and
            // builds no part.
            Kind k = Kind.None;
            LineAttribute attribute = default(LineAttribute);

            float mx = 0, my = 0;
            PointF ctrl1, ctrl2;
            for (int v = 0; v < lines.Length - 1; v++)
            {
                string line = lines[v];

                // Each line has the form name|attribute|kind:arguments, e.g. "3|D|L:0,1,2,3".
                strArrays = line.Split(new char[] { '|' });
                name = Convert.ToInt32(strArrays[0].Trim());
                switch (strArrays[1])
                {
                    case "S":
                        attribute = LineAttribute.LaserLine;
                        break;
                    case "D":
                        attribute = LineAttribute.PressLine;
                        break;
                    case "P":
                        attribute = LineAttribute.Pinhole;
                        break;
                }

                //数据转换
                strArrays = strArrays[2].Split(new char[] { ':' });
                switch (strArrays[0])
                {
                    case "L":
                        k = Kind.Line;
                        break;
                    case "C":
                        k = Kind.Arc;
                        break;
                    case "PL":
                        k = Kind.Polyline;
                        break;
                    case "CUR":
                        k = Kind.Curve;
                        break;
                    case "EL":
                        k = Kind.Ellipse;
                        break;
                }

                strArrays = strArrays[1].Split(new char[] { ',' });
                switch (k)
                {
                    case Kind.Line:
                        // Line arguments are value-table indices, not numbers, so "0,1,2,3" reads
                        // its four coordinates from the ValueCodes table.
                        p1 = new PointF(values[strArrays[0]], values[strArrays[1]]);
                        p2 = new PointF(values[strArrays[2]], values[strArrays[3]]);
                        PointF[] p = new PointF[] { p1, p2 };

                        _partsList.Add(name, new Parts(name, p, attribute));
                        break;
                    case Kind.Arc:
                        // Arc centre, radius and both angles are also indices into the value
                        // table; arcs with a radius of zero or less are skipped.
                        p1 = new PointF(values[strArrays[0]], values[strArrays[1]]);
                        radius = values[strArrays[2]];
                        if (radius <= 0)
                            break;
                        p2 = UiMath.AnglePoint(p1, radius, values[strArrays[3]]);
                        p3 = UiMath.AnglePoint(p1, radius, values[strArrays[4]]);
                        // The large-arc argument is true when the two looked-up angles differ,
                        // matching the DXF reader's rule.
                        _partsList.Add(name, new Parts(name, p2, p3, p1, radius, UiMath.IsItLargeArc(p1, p2, p3, values[strArrays[3]] != values[strArrays[4]]), attribute));
                        break;
                    case Kind.Polyline: //折线
                        int count = strArrays.Length;
                        // Polyline arguments are literal numbers read as x,y pairs; an odd
                        // trailing value is ignored, so "0,0,5,5,9" gives (0,0) and (5,5).
                        PointF[] ps = new PointF[count / 2];
                        for (int am = 1, dm = 0; am < count; )
                        {
                            ps[dm++] = new PointF(Convert.ToSingle(strArrays[am - 1]), Convert.ToSingle(strArrays[am]));
                            am += 2;
                        }
                        _partsList.Add(name, new Parts(name, ps, Kind.Polyline, attribute));

                        break;
                    case Kind.Curve:
                        // Curve arguments are ten literal numbers; a "NaN" in any of them, in any
                        // letter case, skips the curve entirely.
                        if (strArrays[0].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[2].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[3].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[4].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[5].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[6].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[7].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[8].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[9].Equals("NaN", StringComparison.CurrentCultureIgnoreCase))
                            break;
                        p1 = new PointF(Convert.ToSingle(strArrays[0]), Convert.ToSingle(strArrays[1]));
                        // The third and fourth numbers are a reference point that is moved onto
                        // the first point, and the same shift is applied to both control points
                        // and the end point. For example, 10,10,2,2 gives mx=my=8, so control
                        // values (3,4) become (11,12).
                        mx = p1.X - Convert.ToSingle(strArrays[2]);
                        my = p1.Y - Convert.ToSingle(strArrays[3]);
                        ctrl1 = new PointF(Convert.ToSingle(strArrays[4]) + mx, Convert.ToSingle(strArrays[5]) + my);
                        ctrl2 = new PointF(Convert.ToSingle(strArrays[6]) + mx, Convert.ToSingle(strArrays[7]) + my);
                        p2 = new PointF(Convert.ToSingle(strArrays[8]) + mx, Convert.ToSingle(strArrays[9]) + my);
                        Parts curve = new Parts(name, p1, p2, ctrl1, ctrl2, attribute);
                        _partsList.Add(name, curve);
                        break;
                    case Kind.Ellipse:
                        if (strArrays[0].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[1].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[2].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[3].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[4].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[5].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[6].Equals("NaN", StringComparison.CurrentCultureIgnoreCase)
                         || strArrays[7].Equals("NaN", StringComparison.CurrentCultureIgnoreCase))
                            break;
                        float ex = Convert.ToSingle(strArrays[0]);
                        float ey = Convert.ToSingle(strArrays[1]);
                        float eg = Convert.ToSingle(strArrays[2]);
                        // The fourth number is negated before use, as in the DXF reader's ellipse
                        // handling.
                        float eh = -Convert.ToSingle(strArrays[3]);
                        float minAngle = Convert.ToSingle(strArrays[4]);
                        float maxAngle = Convert.ToSingle(strArrays[5]);
                        float startAngle = Convert.ToSingle(strArrays[6]);
                        // An ellipse whose start angle equals its maximum angle is skipped; so is
                        // one with "NaN" in any of its first eight fields.
                        if (maxAngle == startAngle)
                            break;
                        float endAngle = Convert.ToSingle(strArrays[7]);
                        Parts ellipse = new Parts(name, ex, ey, eg, eh, minAngle, maxAngle, startAngle, endAngle, attribute);
                        // Names come from the text, so a repeated name in Body makes
                        // Dictionary.Add throw ArgumentException.
                        _partsList.Add(name, ellipse);
                        break;
                }
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 表面集合
        /// </summary>
        public Dictionary<string, SurfaceDefine> SurfaceList()
        {
            // Returns the internal dictionary, not a copy.
            return _surfaceList;
        }

        /// <summary>
        /// 获得_partsList
        /// </summary>
        public Dictionary<int, Parts> PartsList()
        {
            return _partsList;
        }
        #endregion
    }
}
