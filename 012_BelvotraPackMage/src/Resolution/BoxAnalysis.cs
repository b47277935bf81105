/*
 * Turns box-drawing and label text into final values by swapping named parameters, given as
 * name=value lists, into expressions and passing the numeric pieces to CalculateNum.DoCalF.
 * GetFinalRemark and GetFinalLineExpress both run the instance GetReplaceString first, so
 * substitution happens before calculation. ToDictionary and the static GetReplaceString do the
 * same substitution from a prebuilt dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using Belvotra.PackMage.DynamicLogic;

namespace Belvotra.PackMage.Resolution
{
    public class BoxAnalysis
    {
        #region 标签
        public string GetFinalRemark(string sRemark, string sParams)
        {
            string sFinalRemark = "";
            // A remark is kept only if it has at least four comma fields, and any fields after the
            // fourth are dropped. For example, with params "L=100" the remark "W,L/2,5,x" becomes
            // "W[W]," followed by DoCalF of "100/2", then DoCalF of "5", then ",x;".
            string[] remarks = sRemark.Split(';');
            foreach (var remark in remarks)
            {
                if (remark == "" || remark.IndexOf(',') == -1)
                    continue;
                var sa = remark.Split(',');
                if (sa.Length >= 4)
                {
                    sFinalRemark += string.Format("{0}[{1}],{2},{3},{4};",
                        sa[0], GetReplaceString(sa[0], sParams), CalculateNum.DoCalF(GetReplaceString(sa[1], sParams)), CalculateNum.DoCalF(GetReplaceString(sa[2], sParams)), sa[3]);
                }
            }
            return sFinalRemark;
        }
        #endregion

        #region 绘制
        /// 内部参数替换
        public string GetFinalLineExpress(string sLineExpress, string sInitParams)
        {
            // The expression is split at shape keywords (with any ';' or '|' around them), at
            // commas and semicolons, and at runs of six or more of the characters ;|solidah. Each
            // text piece between separators goes through DoCalF, and the separators are copied
            // back between the results in their original order.
            string sFinalLineExpress = GetReplaceString(sLineExpress, sInitParams);
            try
            {
                StringBuilder sbResult = new StringBuilder();
                string sPattern = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}",
                    @"[;\|]*line:[;\|]*", @"[;\|]*polyline:[;\|]*", @"[;\|]*arc:[;\|]*", @"[;\|]*curve:[;\|]*",
                        @"[;\|]*acdbcircle:[;\|]*", @"[;\|]*AcDbEllipse:[;\|]*", @"\,", @"\;",
                        @"[\;\|solidah]{6,}");
                sFinalLineExpress = sFinalLineExpress.Replace("\r", "").Replace("\n", "");
                MatchCollection mactches = Regex.Matches(sFinalLineExpress, sPattern, RegexOptions.IgnoreCase);
                string[] parts = Regex.Split(sFinalLineExpress, sPattern, RegexOptions.IgnoreCase);

                // Split yields one more piece than there are matches, so walking to the larger
                // count emits piece i, then separator i, and finishes with the last piece; blank
                // pieces are left out.
                int count = parts.Length >= mactches.Count ? parts.Length : mactches.Count;

                for (int i = 0; i < count; i++)
                {

                    if (parts.Length > i)
                    {
                        if (parts[i].Trim() != "")
                            sbResult.Append(CalculateNum.DoCalF(parts[i]));
                    }

                    if (mactches.Count > i)
                        sbResult.Append(mactches[i].Value);
                }
                return sbResult.ToString();
            }
            catch
            {
                // Any exception gives back the substituted text under an Error prefix instead of
                // throwing.
                return "Error:\r\n" + sFinalLineExpress;
            }
        }
        #endregion

        #region Private script
        /// 替换字符
        public string GetReplaceString(string sLineExpress, string sInitParams)
        {
            var toret = sLineExpress.Replace(" ", "");
            sInitParams = sInitParams.Replace(" ", "");
            // When no parameters are given, the input comes back with its spaces; every other path
            // strips them.
            if (sInitParams == "")
                return sLineExpress;
            var pms = sInitParams.Split(',');
            foreach (var p in pms)
            {
                if (p == "")
                    continue;
                // Only entries of the form name=value are applied, as whole words and ignoring
                // case, one after another: with "A=B,B=3" the text "A+AB" becomes "B+AB" and then
                // "3+AB", because \b leaves AB untouched.
                var ss = p.Split('=');
                if (ss.Length == 2)
                {
                    var pattern = string.Format(@"{0}", @"\b" + ss[0] + @"\b");
                    toret = Regex.Replace(toret, pattern, ss[1], RegexOptions.IgnoreCase);
                }
            }

            return toret;
        }

        /// <summary>
        /// 替换字符串中的内置参数
        /// </summary>
        /// <param name="sLineExpress"></param>
        /// <param name="dicPms"></param>
        /// <returns></returns>
        public static string GetReplaceString(string sLineExpress, Dictionary<string, string> dicPms)
        {
            sLineExpress = sLineExpress.Replace(" ", "");
            // Applies the same whole-word, case-insensitive replacement in the dictionary's
            // enumeration order, without the shortcut for empty parameters.
            foreach (var pm in dicPms)
            {
                var pattern = string.Format(@"{0}", @"\b" + pm.Key + @"\b");
                sLineExpress = Regex.Replace(sLineExpress, pattern, pm.Value, RegexOptions.IgnoreCase);
            }
            return sLineExpress;
        }

        /// <summary>
        /// 把字符串转换成字典
        /// </summary>
        /// <param name="inputParam"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ToDictionary(string inputParam)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string[] parameters = inputParam.Split(',');
            foreach(var kp in parameters){
                if (string.IsNullOrWhiteSpace(kp))
                    continue;
                // An entry with no '=' throws IndexOutOfRangeException here. Keys are trimmed of
                // surrounding spaces.
                var kvs = kp.Split('=');
                kvs[0] = kvs[0].Trim();
                // A repeated key keeps its first value; values are not trimmed, and for "a=b=c"
                // only "b" is kept.
                if(!dic.ContainsKey(kvs[0]))dic.Add(kvs[0],kvs[1]);
            }
            return dic;
        }
        #endregion
    }
}
