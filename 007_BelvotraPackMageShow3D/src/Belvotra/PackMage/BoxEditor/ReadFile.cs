/*
 * Rewrites a '$'-separated box description so that values are stored once in a shared table and
 * referenced by index. The ReadFildSL constructor scans each section for top-level Key{...}
 * blocks. Body values and the first four FoldLine values are replaced by indices from
 * ValueCodes.ValueIndex into one shared _values list, LineProperties is kept verbatim, and
 * sections with an ID but no FoldLine are copied whole. ZwbFileStr then emits the rewritten
 * sections, a BoxNo block, the Body, the value table and the line properties, in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Belvotra.PackMage.BoxEditor
{
    #region 暂时用可以屏蔽

    public class ValueCodes
    {
        /// <summary>
        /// Searches for v from both ends at once and returns the first matching index; otherwise v
        /// is appended and its new index returned. With [1.5, 2.0, 3.0], v = 3.0 hits index 2 in
        /// the first pass, v = 4.0 is added as 3, and an empty list takes v at 0. Comparison is
        /// exact ==, so 0.1 + 0.2 and 0.3 get separate entries.
        /// </summary>
        static public int ValueIndex(double v, ref List<double> values)
        {
            int arrayLen = values.Count;

            for (int i = 0, l = arrayLen - 1; i <= l; i ++, l --)
            {
                if (v == values[i])
                    return i;

                if (v == values[l])
                    return l;

            }

            values.Add(v);

            return arrayLen;
        }

        /// <summary>
        /// Same search for strings using Equals, so "1.0" and "1" become different entries, and a
        /// null v throws NullReferenceException once the list is non-empty.
        /// </summary>
        static public int ValueIndex(string v, ref List<string> values)
        {
            int arrayLen = values.Count;

            for (int i = 0, l = arrayLen - 1; i <= l; i ++, l --)
            {
                if (v.Equals(values[i]))
                    return i;

                if (v.Equals(values[l]))
                    return l;

            }

            values.Add(v);

            return arrayLen;
        }
    }

    public class ReadFildSL
    {
        private string _body = "";
        private string _surface = "";
        private string _lineProperties = "";
        /// <summary>
        /// Shared table of distinct value strings; indices written into the Body and FoldLine text
        /// point into it, so its order must not change before ZwbFileStr writes it out.
        /// </summary>
        private List<string> _values = new List<string>();

        

        public ReadFildSL(string s)
        {
            string[] strsAll = s.Split('$');
            int _start = 0;
            int _split = 0;
            string _key = "";
            string[] strs = null;

            StringBuilder _currentKey = new StringBuilder();
            StringBuilder _sb = new StringBuilder();

            foreach (string str in strsAll)
            {
                // Depth and start are reset for each section, while _currentKey and _key carry
                // over; whitespace, CR and LF are skipped only while collecting key names, not in
                // the block contents passed on.
                _start = 0;
                _split = 0;
                bool found = false ; //是否找到了顶点覆层信息
                for (int j = 0; j < str.Length; j++)
                {
                    if (str[j] == '\r' || str[j] == '\n' || str[j] == ' ')
                        continue;
                    if (str[j] == '}')
                    {
                        _split--;

                        // Only a closing brace that returns to depth 0 ends a block, so braces
                        // nested inside a value stay part of its content.
                        if (_split < 1)
                        {
                            switch (_key)
                            {
                                case "Body":
                                    FillBody(str.Substring(_start, j - _start));
                                    break;

                                case "LineProperties":
                                    FillLineProperties(str.Substring(_start, j - _start));
                                    break;

                                // ID only marks the section; it is copied whole after the scan
                                // unless a FoldLine rewrites it first.
                                case "ID":
                                    found = true;
                                    break;

                                // Writes the section's text up to the opening brace, the first
                                // four comma fields as table indices, and everything from the
                                // closing brace on. Fewer than four fields throws
                                // IndexOutOfRangeException, and fields after the fourth are
                                // dropped. With an empty table, "ID{3}FoldLine{5,7,5,9}" becomes
                                // "ID{3}FoldLine{0,1,0,2}$". Setting j to the length ends this
                                // section's scan.
                                case "FoldLine":
                                    _sb.Append(str.Substring(0, _start));
                                    strs = str.Substring(_start, j - _start).Split(',');


                                    _sb.Append(ValueCodes.ValueIndex(strs[0], ref _values));
                                    _sb.Append(",");
                                    _sb.Append(ValueCodes.ValueIndex(strs[1], ref _values));
                                    _sb.Append(",");
                                    _sb.Append(ValueCodes.ValueIndex(strs[2], ref _values));
                                    _sb.Append(",");
                                    _sb.Append(ValueCodes.ValueIndex(strs[3], ref _values));

                                    _sb.Append(str.Substring(j));
                                    _sb.Append("$");
                                    found = false;
                                    j = str.Length;
                                    break;
                            }
                        }
                        
                        
                    }
                    else if (str[j] == '{')
                    {
                        // Text gathered since the last top-level block becomes the key of the
                        // block opened here.
                        if (_split < 1)
                        {
                            _start = j + 1;
                            _key =_currentKey.ToString();
                            _currentKey.Clear();

                            
                        }

                        _split++;
                    }
                    else if (_split < 1)
                    {
                        _currentKey.Append(str[j]); 
                    }
                }
                if (found)
                {
                    _sb.Append(str); //顶点覆层信息
                    _sb.Append("$");
                }
                 
            }
            _surface = _sb.ToString();
        }

        /// <summary>
        /// Each ';'-terminated entry name:v1,v2,... is rewritten with every value replaced by its
        /// table index; the piece after the last ';' is ignored, and an entry without ':' throws.
        /// With an empty table, "A:1,2;B:2;" gives "Body{A:0,1;B:1;}". A later Body block replaces
        /// an earlier one.
        /// </summary>
        private void  FillBody(string s)
        {
            StringBuilder sb = new StringBuilder("Body{");
            string[] strs = s.Split(';');
            string[] _ss = null;

            for (int i = 0; i < strs.Length-1; i++)
            {
                _ss = strs[i].Split(':');
                sb.Append(_ss[0]);
                sb.Append(":");
                _ss = _ss[1].Split(',');

                sb.Append(ValueCodes.ValueIndex(_ss[0], ref _values));
                for (int j = 1; j < _ss.Length; j++)
			    {
			        sb.Append(",");
                    sb.Append(ValueCodes.ValueIndex(_ss[j], ref _values));	
			    }
                sb.Append(";");
            }
            sb.Append("}\r\n");
            _body = sb.ToString();
        }

        private void FillLineProperties(string s)
        {
            StringBuilder sb = new StringBuilder("LineProperties{");
            sb.Append(s);
            
            sb.Append("}\r\n");
            _lineProperties = sb.ToString();

        }

        /// <summary>
        /// Table values are joined by commas in index order, and an empty table gives ValueCodes{}.
        /// The indices are all assigned by the end of the constructor, so the output is complete
        /// whenever this is called.
        /// </summary>
        public string ZwbFileStr(string boxNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_surface);
            sb.Append("\r\nBoxNo{");
            sb.Append(boxNo);
            sb.Append("}\r\n\r\n");

            sb.Append(_body);

            //值编码
            sb.Append("\r\nValueCodes{");          
            if (_values.Count>0) sb.Append(_values[0]);
            for (int i = 1; i < _values.Count; i++)
            {
                sb.Append(",");
                sb.Append(_values[i]);
            }            
            sb.Append("}\r\n\r\n"); 



            sb.Append(_lineProperties);

            return sb.ToString();
        }


    }



    #endregion

}
