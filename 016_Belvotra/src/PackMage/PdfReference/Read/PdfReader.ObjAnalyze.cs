/*
 * Parses PDF dictionary text into a map from key to raw value text. ObjAnalyze skips leading
 * whitespace. Text starting with '<' goes straight to ObjStrAnalyze; anything else is read as an
 * object number, whose xref position is passed to the position overload of ObjAnalyze.
 * ObjStrAnalyze walks the text one character at a time, switching between collecting a key name
 * after '/' and collecting that key's value. Nested values are kept as text rather than parsed, so
 * callers analyze nested dictionaries or arrays again.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        /// <summary>
        /// 物件分析
        /// </summary>
        /// <param name="data">1：物件位置/字串</param>
        /// <returns>物件內容</returns>
        public Dictionary<string, dynamic> ObjAnalyze(string data, bool decodeStream = true, bool seeStream = true)
        {
            // Only the first non-whitespace character is examined, because the loop returns on it.
            // An empty or all-whitespace string therefore reaches the empty dictionary below.
            foreach (var c in data)
            {
                if (Code.CommonClass.IsSpace(c)) continue;
                // NextKeyword must yield just the object number, since int.Parse throws otherwise.
                // A number with no _dicXref entry throws KeyNotFoundException. The decodeStream
                // and seeStream flags are only passed on in this branch.
                return c == '<' ? ObjStrAnalyze(data) : ObjAnalyze(_dicXref[int.Parse(NextKeyword(data, false))].Ps, decodeStream, seeStream);
            }
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// 字串分析
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Dictionary<string, object> ObjStrAnalyze(string data)
        {
            var dic = new Dictionary<string, object>();
            var sbs = new StringBuilder();
            var n = "";
            char c;
            // hasName means a key name after '/' is being collected, and isKey means the value for
            // key n is being collected. Outside both states, only '/' and angle brackets are acted
            // on.
            bool hasName = false, isKey = false;
            // h counts '<' minus '>' outside values, so the opening "<<" gives 2 and the matching
            // ">>" ends the scan. last is the bracket depth inside a bracketed value.
            int h = 0, last = 0;
            bool esc = false;
            // p is the end test for the current value, chosen by the value's first character; null
            // means the value has not started yet.
            Func<int, bool> p = null;
            int i = 0;
            // Matches PDF whitespace and delimiter characters. On a match it steps the outer index
            // i back so the loop reads that delimiter again, letting one character both end a
            // token and start the next.
            Func<int, bool> isEnd = x =>
            {
                if (
                    x == 0
                    || x == 9
                    || x == 10
                    || x == 12
                    || x == 13
                    || x == 32
                    || x == '('
                    || x == ')'
                    || x == '<'
                    || x == '>'
                    || x == '['
                    || x == ']'
                    || x == '{'
                    || x == '}'
                    || x == '/'
                    || x == '%'
                    )
                {
                    i--;
                    return true;
                }
                return false;
            };

            for (i = 0; i < data.Length; i++)
            {
                c = data[i];
                if (!hasName && !isKey)
                {
                    if (c == '/') hasName = true;
                    else if (c == '<') h++;
                    else if (c == '>')
                    {
                        h--;
                        if (h == 0) break;
                    }
                    continue;
                }
                if (hasName)
                {
                    // A delimiter ends the key: in "/Type /Page" the space makes n = "Type" and is
                    // then re-read as the start of the value search. A '/' followed at once by a
                    // delimiter gives an empty key.
                    if (isEnd(c))
                    {
                        if (sbs.Length != 0)
                        {
                            n = sbs.ToString();
                            sbs.Clear();
                            isKey = true;
                            hasName = false;
                        }
                        else
                        {
                            n = "";
                            isKey = true;
                            hasName = false;
                        }
                        continue;
                    }
                }

                if (isKey)
                {
                    // Whitespace before a value matches none of the branches below, so p stays
                    // null and the space is appended. The Trim on storing removes it.
                    if (p == null)
                    {
                        // A name value: its '/' is skipped, so "/Type /Page" stores "Page", and
                        // any delimiter ends it.
                        if (c == '/')
                        {
                            //item
                            p = x => isEnd(x);
                            continue;
                        }
                        else if (c == '<')
                        {
                            //str
                            last++;
                            // The opening '<' is not skipped, so it is appended below. The lambda
                            // also appends the bracket that brings last back to 0, so a stored
                            // value keeps both brackets, e.g. "<< /A 1 >>".
                            p = x =>
                            {
                                if (x == '<') last++;
                                if (x == '>') last--;
                                if (last == 0)
                                {
                                    sbs.Append((char)x);
                                    return true;
                                }
                                return false;
                            };
                        }
                        else if (c == '[')
                        {
                            //list
                            last++;
                            // Same depth counting for arrays, so "[1 [2] 3]" is stored whole as
                            // one value.
                            p = x =>
                            {
                                if (x == '[') last++;
                                if (x == ']') last--;
                                if (last == 0)
                                {
                                    sbs.Append((char)x);
                                    return true;
                                }
                                return false;
                            };
                        }
                        else if (c == '(')
                        {
                            //str
                            last++;
                            esc = false;
                            p = x =>
                            {
                                // A backslash and the character after it are appended but not
                                // counted, so "(a\)b)" ends only at the last ')'.
                                if (esc) { esc = false; return false; }
                                if (x == '\\') { esc = true; return false; }
                                if (x == '(') last++;
                                if (x == ')') last--;
                                if (last == 0)
                                {
                                    sbs.Append((char)x);
                                    return true;
                                }
                                return false;
                            };
                        }
                        else if (c == '{')
                        {
                            //str
                            last++;
                            p = x =>
                            {
                                if (x == '{') last++;
                                if (x == '}') last--;
                                if (last == 0)
                                {
                                    sbs.Append((char)x);
                                    return true;
                                }
                                return false;
                            };
                        }
                        else if (!Code.CommonClass.IsSpace(c) && c != '%')
                        {
                            //string
                            p = x =>
                            {
                                // A bare value such as "12 0 R" ends on the 'R', which is kept.
                                // For "/Count 3>>" the '>' ends it through isEnd and is re-read,
                                // so h still closes the dictionary.
                                if (x == 'R')
                                {
                                    sbs.Append((char)x);
                                    return true;
                                }
                                // Plain spaces (32) never end a bare value; other whitespace such
                                // as a newline, and any delimiter, does.
                                return x != 32 && isEnd(x);
                            };
                        }
                    }
                    else
                    {
                        if (p(c))
                        {
                            p = null;
                            // Add throws ArgumentException if the same key appears twice in one
                            // dictionary.
                            dic.Add(n, sbs.ToString().Trim());
                            sbs.Clear();
                            isKey = false;
                            continue;
                        }
                    }
                }
                // Characters of key names and values land here. A delimiter that ended a token was
                // stepped back over by isEnd and is not appended.
                sbs.Append(c);
            }
            // A value still open when the text runs out is not added.
            return dic;
        }
    }
}
