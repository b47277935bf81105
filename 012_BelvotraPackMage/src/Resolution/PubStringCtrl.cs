/*
 * Regex helpers that pull a value from key=value text, gather values after a marker, test for a
 * whole item in a delimited list, clean serial-number lists, return a first or last match, encode
 * text as character codes and back, and read a brace or tag body. The methods share no state; each
 * builds its pattern from its arguments, and an argument is read as regex syntax unless the method
 * escapes it.
 */
using System;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.Resolution
{
    public class PubStringCtrl
    {
        public PubStringCtrl()
        {

        }

        /// <summary>
        /// Matches "item=" at a word boundary followed by one or more characters other than sign,
        /// then strips "item=". With "a=1;b=22", item "b" and sign ";", the result is "22". An
        /// empty value such as "b=;" cannot satisfy the + and yields "".
        /// </summary>
        public string getTargetString(string sourceString, string item, string sign)
        {
            string stroutput = "";
            string strPattern = @"\b(" + item + @"=){1}[^\" + sign + @"]+";

            Match mc = Regex.Match(sourceString, strPattern);
            if (mc.Success)
            {
                stroutput = Regex.Replace(mc.Value.ToString(), @"^(" + item + @"=){1}", "");
            }

            return stroutput;
        }

        /// <summary>
        /// Takes every run that starts with beginSign and stops before endSign, cuts
        /// beginSign.Length characters off each, and adds outSign after every piece, including the
        /// last. With "id:4,id:7", "id:", "," and "|", the result is "4|7|".
        /// </summary>
        public string getTargetString(string sourceString, string beginSign, string endSign, string outSign)
        {
            string stroutput = "";
            string strPattern = @"\b(" + beginSign + @"){1}[^\" + endSign + @"]+";
            MatchCollection mc = Regex.Matches(sourceString, strPattern);

            for (int i = 0; i < mc.Count; i++)
            {
                string TempStr = mc[i].Value;
                TempStr = TempStr.Substring(beginSign.Length);
                stroutput = stroutput + TempStr + outSign;
            }
            
            return stroutput;
        }

        /// <summary>
        /// True only when FilterString is a whole FilterSign-delimited item. In "ab,cd,ef" with
        /// ",", "cd" is found but "c" is not.
        /// </summary>
        public bool hasTargetString(string SourceString, string FilterString, string FilterSign)
        {
            // Picks each distinct character that is not an ASCII letter, a digit or in the CJK
            // ideograph range. The lookahead keeps only its last occurrence, so each character is
            // escaped once.
            MatchCollection mt = Regex.Matches(FilterString, @"([^a-zA-Z0-9一-龥])(?![\s\S]*\1)");

            for (int i = 0; i < mt.Count; i++)
            {
                if (mt[i].Value != "_") FilterString = Regex.Replace(FilterString, @"[\" + mt[i].Value + @"]", @"\" + mt[i].Value);
            }


            // Wrapping lets the first and last items match the same sign-item-sign pattern as the
            // middle ones.
            SourceString = FilterSign + SourceString + FilterSign;

            // Collapses runs of signs at either end, so ",,ab,," becomes ",ab,"; empty items
            // inside are kept.
            SourceString = Regex.Replace(SourceString, @"^[\" + FilterSign + @"]{2,100}", FilterSign);
            SourceString = Regex.Replace(SourceString, @"[\" + FilterSign + @"]{2,100}$", FilterSign);

            string strPattern = @"[\" + FilterSign + @"]{1}(" + FilterString + @"){1}[\" + FilterSign + @"]{1}";
           
            Match m = Regex.Match(SourceString, strPattern);

           
            if (m.Success) return true;
            else return false;
        }

        /// <summary>
        /// Keeps digits, ',', ';' and '|' (the pipes are literal inside the class), strips zeros at
        /// the very start, then maps ';' to ','. "SN 007;12" becomes "7,12", while "01;02" becomes
        /// "1,02".
        /// </summary>
        public string GetFilterSerialnoArray(string serialnoString)
        {
            string strPattern="[^\\d|\\;|\\,]";
            string strPatternForStart = @"^(0)+";
            string serialArry=Regex.Replace(serialnoString,strPattern,"");
            serialArry = Regex.Replace(serialArry, strPatternForStart, "");
            serialArry = Regex.Replace(serialArry, @"[\;]", ",");
            return serialArry;
        }

        /// <summary>
        /// Returns the first case-insensitive match, or "" when there is none.
        /// </summary>
        public string RunRex(string strInput, string strRex)
        {
            string strOutput = "";
            Match m = Regex.Match(strInput, strRex, RegexOptions.IgnoreCase);

            if (m.Success) strOutput = m.Value;

            return strOutput;
        }

        public string RunRex(string strInput, string strRex, RegexOptions option)
        {
            string strOutput = "";
            Match m = Regex.Match(strInput, strRex, option);

            if (m.Success) strOutput = m.Value;

            return strOutput;
        }

        /// <summary>
        /// Unlike RunRex, these overloads match case-sensitively unless given options, and return
        /// "" when nothing matches.
        /// </summary>
        public string RunRexGetMatchesFirst(string strInput, string strRex)
        {
            string strOutput = "";
            MatchCollection mac = Regex.Matches(strInput, strRex);
            if (mac.Count > 0)
            {
                strOutput = mac[0].Value;
            }
            return strOutput;
        }

        public string RunRexGetMatchesFirst(string strInput, string strRex, RegexOptions option)
        {
            string strOutput = "";
            MatchCollection mac = Regex.Matches(strInput, strRex, option);
            if (mac.Count > 0)
            {
                strOutput = mac[0].Value;
            }
            return strOutput;
        }

        public string RunRexGetMatchesLast(string strInput, string strRex)
        {
            string strOutput = "";
            MatchCollection mac = Regex.Matches(strInput, strRex);
            if (mac.Count > 0)
            {
                strOutput = mac[mac.Count - 1].Value;
            }
          
            return strOutput;
        }

        public string RunRexGetMatchesLast(string strInput, string strRex, RegexOptions option)
        {
            string strOutput = "";
            MatchCollection mac = Regex.Matches(strInput, strRex, option);
            if (mac.Count > 0)
            {
                strOutput = mac[mac.Count - 1].Value;
            }
            
            return strOutput;
        }
        #region 字符串转数组

        /// <summary>
        /// Writes each character's decimal code end to end, prefixed by one digit per character
        /// giving that code's length, then '_'. "Ab" (65, 98) gives "22_6598". Codes stop at 65535,
        /// so each length fits in one digit.
        /// </summary>
        public static string ToChar(string strInput)
        {

            string strNum = "";
            string strChar = "";
            foreach (char c in strInput)
            {
                strNum = strNum + Convert.ToInt32(c).ToString().Length.ToString();
                strChar = strChar + Convert.ToInt32(c).ToString();
            }

            return strNum + "_" +strChar;
        }

        /// <summary>
        /// Walks the length digits and takes that many code digits starting at k each time, so
        /// "22_6598" yields 65 and 98, which is "Ab". Input without '_' throws when index 1 is
        /// read.
        /// </summary>
        public static string FromChar(string intChar)
        {

            string strNum = intChar.Split('_')[0];
            string strChar = intChar.Split('_')[1];
            int n = strNum.Length;
            string strOut = "";
            int k = 0;

            for (int i = 0; i < n; i++)
            {
                int m = Convert.ToInt32(strNum.Substring(i, 1));
                string s =((char)Convert.ToInt32(strChar.Substring(k,m))).ToString();
                strOut += s;
                k += m;
            }
            return strOut;
        }
       #endregion

        /// <summary>
        /// 获取匹配的内容,argument是节点name
        /// </summary>
        /// <param name="resource">源</param>
        /// <param name="which">修饰符</param>
        /// <returns></returns>
        public static string GetElement(string resource, string which)
        {
            // Returns the text after "which{" up to the first "}". "size{10,20}" gives "10,20",
            // and "size{}" gives an empty match, returned as "".
            string strRex = @"(?<=" + which + "\\{)[^\\}]*";

            Match m = Regex.Match(resource, strRex, RegexOptions.IgnoreCase);
            if (m.Success)
                return m.Value;
            else
                return "";
            
        }

        /// <summary>
        /// 获取匹配的内容,argument是节点name
        /// </summary>
        /// <param name="resource">源</param>
        /// <param name="which">修饰符</param>
        /// <returns></returns>
        public static string GetElementByTag(string resource, string which)
        {
            // Group 2 is the body up to the close tag, and the lookahead stops it at another bare
            // <which> or </which>. "<b class='x'>hi</b>" gives "hi". The name is matched as a
            // prefix, so "b" also opens on "<br>".
            string strRex = @"<(" + which + ")[^>]*>((?:(?!</?\\1>)[\\s\\S])*)</\\1>";
            
            Match m = Regex.Match(resource, strRex, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                if (m.Groups.Count >= 3)
                    return m.Groups[2].Value;
                else
                    return m.Value;
            }
            else
                return "";

        }

    }
}
