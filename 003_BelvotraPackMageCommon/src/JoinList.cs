/*
 * Converts lists, arrays and dictionaries to delimited strings and parses such strings back. The
 * Join overloads prepend the separator to every item and then remove the first one. The parsing
 * side splits on each separator character on its own and drops empty pieces, so a round trip only
 * works when items contain none of those characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 將串列連接成字串串列，或把串列轉成字典資料
    /// </summary>
    public class JoinList
    {
        #region JoinlistToString

        /// <summary>
        /// 把串列的內容連成一個字串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="split">分隔字串，會加在項目之間。前面如果有會刪除</param>
        /// <param name="toString"></param>
        /// <returns></returns>
        public static string Join<T>(List<T> list, string split, Func<T, string> toString)
        {
            // A null list yields ""; a null converter or element is not checked here.
            if (list == null)
                return "";

            StringBuilder result = new StringBuilder();
            foreach (T row in list)
            {
                // Example: [1, 2, 3] with ", " builds ", 1, 2, 3", and removing split.Length
                // characters gives "1, 2, 3". An empty list stays "".
                result.AppendFormat("{0}{1}", split, toString(row));
            }

            if (split != "" && result.Length > 0)
                result = result.Remove(0, split.Length);

            return result.ToString();
        }

        public static string Join<T>(List<T> list, string split)
        {
            // The default conversion calls ToString on each item, so a null element throws
            // NullReferenceException.
            return Join(list, split, x => x.ToString());
        }

        public static string Join<T>(T[] list, string split, Func<T, string> toString)
        {
            if (list == null)
                return "";

            StringBuilder result = new StringBuilder();
            foreach (T row in list)
            {
                result.AppendFormat("{0}{1}", split, toString(row));
            }

            if (split != "" && result.Length > 0)
                result = result.Remove(0, split.Length);

            return result.ToString();
        }

        public static string Join<T>(T[] list, string split)
        {
            return Join(list, split, x => x.ToString());
        }


        /// <summary>
        /// Both pieces come first on each entry and the leading splitOuter is then removed; a null
        /// or empty dictionary gives "".
        /// </summary>
        public static string Join<T, K>(Dictionary<T, K> dic, string splitOuter, string splitInner, Func<T, string> toStringK, Func<K, string> toStringV)
        {
            if (dic == null || dic.Count == 0)
                return "";

            StringBuilder result = new StringBuilder();

            foreach (var kpv in dic)
            {
                // Example: {a:1, b:2} with ";" and "=" yields "a=1;b=2", in the dictionary's
                // enumeration order.
                result.AppendFormat("{0}{1}{2}{3}", splitOuter, toStringK(kpv.Key), splitInner, toStringV(kpv.Value));
            }

            if (splitOuter != "" && result.Length > 0)
                result = result.Remove(0, splitOuter.Length);

            return result.ToString();
        }

        public static string Join<T, K>(Dictionary<T, K> dic, string splitOuter, string splitInner)
        {
            return Join(dic, splitOuter, splitInner, x => x.ToString(), x => x.ToString());
        }
        #endregion

        #region StringToJoinList
        /// <summary>
        /// 將以字串組合的串列分離成list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <param name="split"></param>
        /// <param name="Convertor"></param>
        /// <returns></returns>
        public static List<T> ToList<T>(string input, string split, Func<string, T> Convertor)
        {
            List<T> resultList = new List<T>();
            // Split(char[]) treats every character of split as a separate separator: ", " splits
            // on comma and on space, so "a b, c" gives a, b and c. Empty pieces from adjacent
            // separators are skipped, and a null input throws.
            string[] parts = input.Split(split.ToCharArray());

            foreach (string part in parts)
            {
                if (part != "")
                    resultList.Add(Convertor(part));
            }
            return resultList;

        }

        public static List<T> ToList<K, T>(List<K> input, Func<K, T> Convertor)
        {
            List<T> resultList = new List<T>();
            foreach (K row in input)
            {
                resultList.Add(Convertor(row));
            }
            return resultList;
        }

        public static Dictionary<T, K> ToDictionary<T, K>(string input, string splitOuter, string splitInner, Func<string, T> ConvertorKey, Func<string, K> ConvertorValue)
        {
            Dictionary<T, K> result = new Dictionary<T, K>();
            List<string> list = ToList(input, splitOuter, x => x);

            foreach (string row in list)
            {
                // Entries without the inner separator are skipped, and pieces after the second are
                // ignored, so "k=v=w" maps k to v. A repeated key makes Dictionary.Add throw
                // ArgumentException.
                string[] parts = row.Split(splitInner.ToCharArray());
                if (parts.Length < 2)
                    continue;

                result.Add(ConvertorKey(parts[0]), ConvertorValue(parts[1]));
            }

            return result;
        }
        #endregion
    }
}
