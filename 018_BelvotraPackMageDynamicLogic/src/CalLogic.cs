/*
 * Evaluates a condition as an or of and-groups: IsPass splits on runs of joining characters, and
 * IsItemPass checks each item's comparison chain by working out both sides with
 * CalculateNum.DoCalF.
 */
using System;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// Decides a condition whose parameters are already replaced by numbers, such as
    /// "10&lt;=20&lt;30,5=5|1&gt;2". Items are joined as in RelationStruct: ",", ";", "&amp;", "和" ... mean
    /// and, "|", "或" ... mean or; "and" binds first. A chain a&lt;b&lt;c holds when every link holds.
    /// </summary>
    public class CalLogic
    {
        private const string _join = @"[\,\;\&\|或者和及并且，；]+";
        private const string _compare = @"(<=|>=|==|!=|<>|<|>|=)";

        public static bool IsPass(string sCondition)
        {
            string s = Regex.Replace(sCondition ?? "", @"\s", "");
            if (s == "") return true;
            // joins[i] is the run of separators right after items[i], so a run like "|," counts as
            // one join and, being no pure or, joins by and.
            string[] items = Regex.Split(s, _join);
            MatchCollection joins = Regex.Matches(s, _join);
            bool result = false;
            bool group = true;
            for (int i = 0; i < items.Length; i++)
            {
                // Once a group is false, its later items are not worked out. Example: in
                // "1>2,x|5=5" the group turns false at 1>2, x is skipped, and "|" closes the
                // group; 5=5 closes the last group, so the result is true.
                if (items[i] != "") group = group && IsItemPass(items[i]);
                string join = i < joins.Count ? joins[i].Value : "";
                if (i == items.Length - 1 || Regex.IsMatch(join, @"^(\|+|或|或者)$"))
                {
                    result = result || group;
                    group = true;
                }
            }
            return result;
        }

        private static bool IsItemPass(string sItem)
        {
            // Split keeps the captured operators, so "10<=20<30" becomes 10, <=, 20, <, 30; "<="
            // is tried before "<" so it is not cut in two.
            string[] parts = Regex.Split(sItem, _compare);
            if (parts.Length < 3) throw new ArgumentException("条件格式不正确：" + sItem);
            for (int i = 1; i < parts.Length; i += 2)
            {
                float left = CalculateNum.DoCalF(parts[i - 1]);
                float right = CalculateNum.DoCalF(parts[i + 1]);
                bool pass;
                switch (parts[i])
                {
                    case "<": pass = left < right; break;
                    case ">": pass = left > right; break;
                    case "<=": pass = left <= right; break;
                    case ">=": pass = left >= right; break;
                    case "!=":
                    case "<>": pass = left != right; break;
                    default: pass = left == right; break;
                }
                if (!pass) return false;
            }
            return true;
        }
    }
}
