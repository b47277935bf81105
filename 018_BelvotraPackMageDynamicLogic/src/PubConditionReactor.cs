using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// Runs relations written one a line as "condition$name=formula" (as JudgeStruct.GetExpress
    /// writes them) over a parameter list "a=1,b=2"; GetResult gives the list afterwards.
    /// </summary>
    public class PubConditionReactor
    {
        private readonly string _sExpress;
        private readonly Dictionary<string, string> _params;

        public PubConditionReactor(string sExpress, string sParamsList)
        {
            _sExpress = sExpress ?? "";
            _params = JudgeStruct.GetParamList(sParamsList ?? "");
        }

        /// <summary>
        /// Words of a relation that are no parameters ("lock" marks a relation that always runs).
        /// </summary>
        public static bool IsPrameKey(string key)
        {
            return string.Equals(key, "lock", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Readies a relation result for splitting at ',' and ';': writes out the constants, and
        /// turns "a+=x" (also -=, *=, /=) into "a=a+(x)", as ParamsStruct.Add does; "a" must be
        /// a known parameter.
        /// </summary>
        public static void CheckAndCalFormula(ref string input, Dictionary<string, string> hashParams)
        {
            if (string.IsNullOrWhiteSpace(input)) return;
            CalUtility.FormatMath(ref input);
            input = Regex.Replace(input, @"(?<=^|[,;])\s*([a-zA-Z][a-zA-Z\d]*)\s*([\+\-\*/])=([^,;]*)", m =>
            {
                string name = m.Groups[1].Value;
                if (!hashParams.ContainsKey(name)) throw new ArgumentException("参数名称" + name + "未定义！");
                return name + "=" + name + m.Groups[2].Value + "(" + m.Groups[3].Value + ")";
            });
        }

        public void Run()
        {
            foreach (string line in _sExpress.Split('\n'))
            {
                int pos = line.IndexOf('$');
                if (pos < 0) continue;
                string condition = JudgeStruct.ReplaceParams(line.Substring(0, pos), _params);
                if (!CalLogic.IsPass(condition)) continue;
                foreach (string result in line.Substring(pos + 1).Split(',', ';'))
                {
                    int equPos = result.IndexOf('=');
                    if (equPos < 1) continue;
                    string name = result.Substring(0, equPos).Trim();
                    _params[name] = CalculateNum.DoCalF(JudgeStruct.ReplaceParams(result.Substring(equPos + 1), _params)).ToString();
                }
            }
        }

        public string GetResult
        {
            get
            {
                List<string> list = new List<string>();
                foreach (KeyValuePair<string, string> item in _params)
                    list.Add(item.Key + "=" + item.Value);
                return string.Join(",", list);
            }
        }
    }
}
