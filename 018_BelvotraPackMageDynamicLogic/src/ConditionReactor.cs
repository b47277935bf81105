/*
 * Evaluates an ordered list of condition and result rules against named parameters held as
 * name=value text. ConditionReactor collects RelationStruct rules and runs them in one of two
 * ways. runWithCheck turns each condition into C# through RelationStruct.getFormatCondition,
 * compiles it with PubReflect, and, when it holds, merges the result assignments into a
 * ParamsStruct copy of the initial parameters. runNoCheck hands the rules to JudgeStruct, which
 * keeps values in a string dictionary, rewrites conditions and results by text substitution, and
 * evaluates them with helper classes. Rules run in list order, and each one sees the values left
 * by earlier ones. Both runs return at once when InitParams has produced no parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// 条件反应器
    /// </summary>
    public class ConditionReactor
    {
        /// <summary>
        /// Parameters as parsed from InitParams. runWithCheck never changes them, so runNoCheck
        /// always starts from the original values.
        /// </summary>
        private ParamsStruct initParamsStruct;
        /// <summary>
        /// Working copy that runWithCheck updates rule by rule. ResultParams, getResultParamsList
        /// and getSpecificResultParams read it.
        /// </summary>
        private ParamsStruct resultParamsStruct;
        /// <summary>
        /// Names whose result expressions JudgeStruct skips, matched against the text before the
        /// first &lt;, &gt; or =, unless the rule's condition is lock. Only runNoCheck passes this
        /// list on.
        /// </summary>
        public List<string> IgnoreParams = new List<string>();
        /// <summary>
        /// Holds RelationStruct values, which are cast back on read. List order is evaluation
        /// order.
        /// </summary>
        public System.Collections.ArrayList listRelation = new System.Collections.ArrayList();
        /// <summary>
        /// Extra text that runNoCheck scans for further parameter names. An unknown name found
        /// there starts at 0.
        /// </summary>
        private string _sMendParams = "";
        private bool _bSetUndifinedParamsZero = false;
        private bool _boolTimeOut = false;
        private string _timeOut = "";
        /// <summary>
        /// When true, runWithCheck stops at the first rule that reports an error. When false, it
        /// records the error and carries on.
        /// </summary>
        private bool _breakWhenCauseError = true;
        /// <summary>
        /// One line per rule processed by runWithCheck, such as True or False [Error Break]. It is
        /// cleared at the start of each run.
        /// </summary>
        private string sConditionStatus = "";
        public ConditionReactor()
        {
        }

        public string MendParams
        {
            get { return _sMendParams; }
            set { _sMendParams = value; }
        }

        public bool SetUndifinedParamsZero
        {
            get { return _bSetUndifinedParamsZero; }
            set { _bSetUndifinedParamsZero = value; }
        }
        /// <summary>
        /// Parses the initial parameters at once, so a run method can be called straight away. With
        /// the parameterless constructor, InitParams must be set first.
        /// </summary>
        public ConditionReactor(string sInitParams)
        {
            this.InitParams = sInitParams;
        }
        public bool BoolTimeOut
        {
            get { return _boolTimeOut; }
            set { _boolTimeOut = value; }
        }

        public string TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }
        /// <summary>
        /// Computes elapsed time from the minute, second and millisecond fields only, borrowing as
        /// in column subtraction and wrapping a negative minute count by 60. Example: start
        /// 59:58.900 and end 00:00.100 give minute -59, second -58 and millisecond -800. The
        /// borrows then give 200 ms and 1 s with minute -60, which wraps to 0, so the result is 0
        /// min 1 s 200 ms.
        /// </summary>
        private void setTimeOut(DateTime startTime, DateTime endTime)
        {
            int minute = endTime.Minute - startTime.Minute;
            int second = endTime.Second - startTime.Second;
            int millisecond = endTime.Millisecond - startTime.Millisecond;
            if (millisecond < 0)
            {
                second--;
                millisecond += 1000;
            }
            if (second < 0)
            {
                second += 60;
                minute--;
            }
            minute = minute >= 0 ? minute : minute + 60;
            // The text holds both clock times as mm:ss with the millisecond in brackets, followed
            // by the elapsed minutes, seconds and milliseconds.
            TimeOut = "运算时间从" + startTime.ToString("mm:ss [" + startTime.Millisecond.ToString("00#") + "]") + "到" + endTime.ToString("mm:ss [" + endTime.Millisecond.ToString("00#") + "]") + "， 历时：" + minute.ToString() + "分" + second.ToString() + "秒" + millisecond.ToString("00#") + "毫秒";
        }

        /// <summary>
        /// Setting re-parses the text and replaces both tables, so results from an earlier
        /// runWithCheck are discarded. The result table is rebuilt from text, so later changes
        /// leave the initial values intact. Reading returns the initial table as comma-joined
        /// name=value pairs, or an empty string if nothing was ever set.
        /// </summary>
        public string InitParams
        {
            set
            {
                initParamsStruct = new ParamsStruct(value);
                resultParamsStruct = initParamsStruct.Copy();
            }
            get { return initParamsStruct.GetParamsList; }
        }
        public string ResultParams
        {
            get { return resultParamsStruct.GetParamsList; }
        }

        public bool BreakWhenCauseError
        {
            get { return _breakWhenCauseError; }
            set { _breakWhenCauseError = value; }
        }
        /// <summary>
        /// Appends a rule. For runWithCheck the condition is comparison text such as a&gt;1且b=2,
        /// and the result is assignment text such as c=3,d+=1.
        /// </summary>
        public void addSingleRelation(string strCondition, string strResult)
        {
            listRelation.Add(new RelationStruct(strCondition, strResult));
        }
        /// <summary>
        /// Applies each rule in order to the working table, so later rules see earlier results.
        /// isPass compiles the condition against the current values; if it holds, SetParams merges
        /// the result. A condition error makes isPass return false with a message. When the
        /// condition passes, SetParams overwrites sError, so only a result error is reported for
        /// that rule. TimeOut is written at the end, also after a break.
        /// </summary>
        public void runWithCheck()
        {
            TimeOut = "";
            DateTime startTime = DateTime.Now;
            sConditionStatus = "";
            // With no parameters, because InitParams was never set or parsed nothing, there is
            // nothing to evaluate, and TimeOut and the status stay empty.
            if (ResultParams == "") return;
            string sError = "";
            for (int i = 0; i < listRelation.Count; i++)
            {
                RelationStruct relation = (RelationStruct)listRelation[i];
                bool bPass = relation.isPass(resultParamsStruct, out sError);
                if (bPass)
                    resultParamsStruct.SetParams(relation.Result, out sError);
                if (!this.BreakWhenCauseError)
                {
                    // The error text is replaced by a fixed tag, so only the fact that an error
                    // happened is recorded.
                    sError = sError == "" ? sError : " [Error Ignored]";
                    sConditionStatus = sConditionStatus + bPass.ToString() + sError + "\n";
                }
                else
                {
                    sError = sError == "" ? sError : " [Error Break]";
                    sConditionStatus = sConditionStatus + bPass.ToString() + sError + "\n";
                    // Stops after recording the failing rule. Results already merged stay in the
                    // working table.
                    if (sError != "")
                    {
                        break;
                    }
                }
            }
            setTimeOut(startTime, DateTime.Now);
        }

        /// <summary>
        /// Evaluates the rules with JudgeStruct instead of compiling, starting from the initial
        /// parameters rather than the working table, and returns the final name=value list. The
        /// working table is not changed. The status text and TimeOut are only cleared. The error
        /// text from getJudgement is not returned.
        /// </summary>
        public string runNoCheck()
        {
            TimeOut = "";
            DateTime startTime = DateTime.Now;
            sConditionStatus = "";
            // Returns an empty string when the working table has no parameters, the same check
            // runWithCheck makes.
            if (ResultParams == "") return "";
            JudgeStruct judge = new JudgeStruct(this.listRelation, this.InitParams, this.MendParams)
            {
                IgnoreParams = IgnoreParams,
                SetUndifinedParamsZero = this.SetUndifinedParamsZero
            };
            string sOutError;
            return judge.getJudgement(out sOutError);
        }
        /// <summary>
        /// 返回初参和结果集数据项
        /// </summary>
        public string getResultParamsList()
        {
            // Same text as ResultParams.
            return resultParamsStruct.GetParamsList;
        }
        /// <summary>
        /// Values set by a compound assignment stay unevaluated text such as 1+2. An unknown name
        /// gives an empty string.
        /// </summary>
        public string getSpecificResultParams(string sParamsName)
        {
            return resultParamsStruct.GetParamsValue(sParamsName);
        }
        public string getConditionStatus
        {
            get { return this.sConditionStatus; }
        }
    }

    /// <summary>
    /// Evaluates rules by text substitution rather than compilation. The relation list is the
    /// caller's ArrayList reference, not a copy.
    /// </summary>
    public class JudgeStruct
    {
        public List<string> IgnoreParams = new List<string>();

        private ArrayList _relationArray = new ArrayList();
        private string _sInitParams = "";
        private string _sMendParams = "";
        private bool _bSetUndifinedParamsZero = false;
        public JudgeStruct(ArrayList relationArray, string sInitParams, string sMendParams)
        {
            _relationArray = relationArray;
            _sInitParams = sInitParams;
            _sMendParams = sMendParams;
        }
        public string MendParams
        {
            get { return _sMendParams; }
        }

        public bool SetUndifinedParamsZero
        {
            get { return _bSetUndifinedParamsZero; }
            set { _bSetUndifinedParamsZero = value; }
        }
        /// <summary>
        /// Parses comma-separated name=value text. Each non-empty segment must contain '=', and
        /// only the text between the first and second '=' becomes the value. For a duplicate name
        /// the first occurrence wins. Example: a=1,b=2,a=5 gives {a:1, b:2}.
        /// </summary>
        public static Dictionary<string, string> GetParamList(string sInitParams)
        {
            Dictionary<string, string> hashInitParams = new Dictionary<string, string>();
            foreach (string S in sInitParams.Split(','))
            {
                if (S != "")
                {
                    string[] strArray = S.Split('=');
                    if (!hashInitParams.ContainsKey(strArray[0]))
                        hashInitParams.Add(strArray[0], strArray[1]);
                }
            }
            return hashInitParams;
        }
        /// <summary>
        /// Takes the leading text before the first &lt;, &gt; or = as the name (x&gt;=3 gives x)
        /// and looks it up in IgnoreParams with exact, case-sensitive matching. Text that starts
        /// with one of those signs is never ignored.
        /// </summary>
        public bool IsIgnore(string express)
        {
            Match mth = Regex.Match(express, @"^[^\<\>\=]+");
            if (mth.Success)
            {
                return IgnoreParams.Contains(mth.Value);
            }

            return false;
        }

        /// <summary>
        /// Runs the rules against a dictionary seeded from the initial parameters and returns the
        /// final values as name=value text. sOutError is always left empty.
        /// </summary>
        public string getJudgement(out string sOutError)
        {
            sOutError = "";
            var hashInitParams = GetParamList(_sInitParams);
            // Matches identifier tokens: a letter followed by letters or digits, not glued to a
            // preceding digit, so the x in 3x is not taken.
            string pattern = "(?<![\\d])[a-zA-Z]+[a-zA-Z\\d]*";
            MatchCollection mthParamsName = Regex.Matches(_sInitParams + "," + _sMendParams,
                        pattern, RegexOptions.IgnoreCase);
            if (mthParamsName == null) return "";
            // Each name in the initial or mend text that is not already a parameter and that none
            // of the three IsPrameKey checks claims is added with value 0, so later substitutions
            // find a number. Example: init a=1 with mend b=a*2 adds b=0.
            for (int i = 0; i < mthParamsName.Count; i++)
            {
                if (hashInitParams.ContainsKey(mthParamsName[i].Value)) continue;
                else if (!CalUtility.IsPrameKey(mthParamsName[i].Value) && !PubConditionReactor.IsPrameKey(mthParamsName[i].Value) && !CalFormula.IsPrameKey(mthParamsName[i].Value))
                {
                    hashInitParams.Add(mthParamsName[i].Value, "0");
                }
            }

            // Applies one rule's result text. CheckAndCalFormula may rewrite the text first. Then
            // each comma- or semicolon-separated expression updates the dictionary in turn, so a
            // later expression sees values set by an earlier one. isLock bypasses IgnoreParams.
            Action<string, bool> fun = (input, isLock) =>
            {
                PubConditionReactor.CheckAndCalFormula(ref input, hashInitParams);
                foreach (string exp in input.Split(',', ';'))
                {
                    if (string.IsNullOrWhiteSpace(exp))
                    {
                        continue;
                    }
                    if (!isLock && IsIgnore(exp))
                    {
                        continue;
                    }
                    //不等式
                    if (exp.IndexOf("<") != -1 || exp.IndexOf(">") != -1)
                    {
                        // This branch is checked before the equality branch, so a<=3, which also
                        // contains '=', is treated as a bound. GetExpress turns it into
                        // test$assignment lines, which PubConditionReactor runs against the
                        // current values. Each returned value goes through DoCalF and overwrites
                        // or adds its entry.
                        string sExprss = GetExpress(exp);
                        PubConditionReactor pcr = new PubConditionReactor(sExprss, GetParamsList(hashInitParams));
                        pcr.Run();
                        foreach (string s2 in pcr.GetResult.Split(','))
                        {
                            if (s2 != "")
                            {
                                string[] strValue = s2.Split('=');
                                string s = CalculateNum.DoCalF(strValue[1]).ToString();
                                if (!hashInitParams.ContainsKey(strValue[0]))
                                    hashInitParams.Add(strValue[0], s);
                                else
                                    hashInitParams[strValue[0]] = s;
                            }
                        }
                    }
                    //等式
                    else if (exp.IndexOf("=") != -1)
                    {
                        // ReplaceValue fills in current values everywhere except a name directly
                        // followed by '=', so the target survives. With b=5, b=b+1 becomes b=5+1,
                        // and DoCalF then evaluates the right side.
                        string[] strValue = ReplaceValue(exp, hashInitParams).Split('=');

                        string s = CalculateNum.DoCalF(strValue[1]).ToString();
                        if (!hashInitParams.ContainsKey(strValue[0]))
                            hashInitParams.Add(strValue[0], s);
                        else
                            hashInitParams[strValue[0]] = s;
                    }
                }
            };
            // Runs the rules in list order against the evolving dictionary. A condition of lock,
            // in any case, always passes and lets its result set ignored names. A blank condition
            // always passes. Any other condition is filled in with current values by ReplaceParams
            // and judged by CalLogic.IsPass.
            for (int i = 0; i < _relationArray.Count; i++)
            {
                RelationStruct relation = (RelationStruct)_relationArray[i];
                bool isLock = relation.Condition.Equals("lock", StringComparison.CurrentCultureIgnoreCase);
                bool bPass = true;
                if (!string.IsNullOrWhiteSpace(relation.Condition) && !isLock)
                    bPass = CalLogic.IsPass(ReplaceParams(relation.Condition, hashInitParams));
                if (bPass)
                    fun(relation.Result, isLock);
            }
            return GetParamsList(hashInitParams);
        }

        /// <summary>
        /// Joins the dictionary as comma-separated name=value pairs, so {a:1, b:2} gives a=1,b=2.
        /// An empty dictionary gives an empty string.
        /// </summary>
        private string GetParamsList(Dictionary<string, string> hashInitParams)
        {
            string sParams = "";
            foreach (KeyValuePair<string, string> de1 in hashInitParams)
                sParams = sParams + "," + de1.Key + "=" + de1.Value;
            if (sParams != "") sParams = sParams.Remove(0, 1);
            return sParams;
        }
        /// <summary>
        /// Turns a bound into lines of the form test$assignment for PubConditionReactor. Every '='
        /// is stripped first, so &lt; and &lt;= give the same output, as do &gt; and &gt;=.
        /// Examples: 1&lt;=x&lt;5 gives x&lt;1$x=1 and x&gt;5$x=5; x&lt;=10 gives x&gt;10$x=10;
        /// x&gt;=0 gives x&lt;0$x=0. Other shapes, such as 5&gt;x with the name on the right, give
        /// an empty string.
        /// </summary>
        private string GetExpress(string input)
        {
            string output = "";

            string pattern = @"\<\=?[a-zA-Z]+[\d]*\<\=?";
            if (Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase))
            {
                string[] strTemp = input.Replace("=", "").Split('<');
                if (strTemp.Length == 3)
                {
                    output += string.Format("{0}<{1}${0}={1}\n", strTemp[1], strTemp[0]);
                    output += string.Format("{0}>{1}${0}={1}\n", strTemp[1], strTemp[2]);
                    return output;
                }
            }

            pattern = @"[a-zA-Z]+[\d]*\<\=?";
            if (Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase))
            {
                string[] strTemp = input.Replace("=", "").Split('<');
                if (strTemp.Length == 2)
                    return string.Format("{0}>{1}${0}={1}\n", strTemp[0], strTemp[1]);
            }
            pattern = @"[a-zA-Z]+[\d]*\>\=?";
            if (Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase))
            {
                string[] strTemp = input.Replace("=", "").Split('>');
                if (strTemp.Length == 2)
                    return string.Format("{0}<{1}${0}={1}\n", strTemp[0], strTemp[1]);
            }
            return output;
        }
        /// <summary>
        /// Collects the distinct identifier names in sInput in first-seen order, case-sensitive. It
        /// also builds, as C# source text, an expression that joins them as name=value pairs.
        /// Example: a+b*a returns a,b, with the out text "a="+a.ToString()+","+"b="+b.ToString().
        /// </summary>
        public string GetParamsNameArray(string sInput, out string sGetOuterParamsNameAndValue)
        {
            string sOutput = "";
            sGetOuterParamsNameAndValue = "";
            string pattern = "(?<![\\d])[a-zA-Z]+[a-zA-Z\\d]*";
            MatchCollection mthParamsName = Regex.Matches(sInput,
                        pattern, RegexOptions.IgnoreCase);
            if (mthParamsName == null) return "";

            Hashtable hashParamsName = new Hashtable();
            for (int i = 0; i < mthParamsName.Count; i++)
            {

                if (!hashParamsName.ContainsKey(mthParamsName[i].Value))
                {
                    if (sGetOuterParamsNameAndValue == "")
                        sGetOuterParamsNameAndValue = sGetOuterParamsNameAndValue + "\"" + mthParamsName[i].Value + "=\"+" + mthParamsName[i].Value + ".ToString()";
                    else
                        sGetOuterParamsNameAndValue = sGetOuterParamsNameAndValue + "+\",\"+\"" + mthParamsName[i].Value + "=\"+" + mthParamsName[i].Value + ".ToString()";
                    sOutput = sOutput + "," + mthParamsName[i].Value;
                    hashParamsName.Add(mthParamsName[i].Value, mthParamsName[i].Value);
                }

            }
            if (sOutput != "") sOutput = sOutput.Remove(0, 1);
            hashParamsName.Clear();
            return sOutput;
        }

        /// <summary>
        /// Substitutes each parameter value for whole-word occurrences of its name, ignoring case.
        /// Negative values are wrapped in parentheses, so with a=-2, b-a&gt;0 becomes b-(-2)&gt;0.
        /// Keys are applied one after another, so a value containing a later key's name has that
        /// name replaced too. Blank input gives an empty string.
        /// </summary>
        public static Func<string, Dictionary<string, string>, string> ReplaceParams = (input, dir) =>
        {
            if (string.IsNullOrWhiteSpace(input)) return "";
            var result = input;
            string value = "";
            foreach (KeyValuePair<string, string> item in dir)
            {
                value = item.Value;
                if (value.StartsWith("-"))
                    value = "(" + value + ")";
                result = Regex.Replace(result, string.Format(@"\b{0}\b", item.Key), value, RegexOptions.IgnoreCase);
            }
            return result;
        };

        /// <summary>
        /// Works like ReplaceParams, except that a name immediately followed by '=' is kept, which
        /// preserves the left side of an assignment.
        /// </summary>
        public static Func<string, Dictionary<string, string>, string> ReplaceValue = (input, dir) =>
        {
            if (string.IsNullOrWhiteSpace(input)) return "";
            var result = input;
            string value = "";
                foreach (KeyValuePair<string, string> item in dir)
                {
                    value = item.Value;
                    if (value.StartsWith("-"))
                        value = "(" + value + ")";
                    result = Regex.Replace(result, string.Format(@"\b{0}\b(?!=)", item.Key), value, RegexOptions.IgnoreCase);
                }
            return result;
        };
    }

    /// <summary>
    /// One rule made of a condition text and a result text. runWithCheck compiles the condition
    /// through getFormatCondition and isPass, while JudgeStruct reads both strings directly.
    /// </summary>
    public struct RelationStruct
    {
        private string _condition;
        private string _result;
        /// <summary>
        /// 返回显示这个结构的条件和结果字符串
        /// </summary>
        public override String ToString()
        {
            return _condition + " $  " + _result;
        }
        public RelationStruct(string condition, string result)
        {
            _condition = condition;
            _result = result;
        }

        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        /// <summary>
        /// 取得格式化条件
        /// </summary>
        public string getFormatCondition
        {
            // Builds a C# boolean expression. Spaces are removed and implicit products get '*'.
            // The text is split at runs of connector characters. Each piece becomes either a
            // parenthesised comparison chain or a single comparison, and each connector run
            // becomes && or ||. Example: a>1且b=2 gives a>1 && b==2, padded with spaces.
            get
            {
                string sRes = Condition.Replace(" ", "");
                if (sRes == "") return "";
                sRes = analysisSimpleMul(sRes);
                string[] sResArr = Regex.Split(sRes, @"[\,\;\&\|或者和及并且，；]+", RegexOptions.IgnoreCase);
                MatchCollection mthValue = Regex.Matches(sRes, @"[\,\;\&\|或者和及并且，；]+", RegexOptions.IgnoreCase);
                if (sResArr == null) return "";
                string sTemp = "";
                for (int i = 0; i < sResArr.Length; i++)
                {
                    string sUnionTemp = analysisByUnion(sResArr[i]);
                    if (sUnionTemp != "")
                        sTemp = sTemp + " (" + sUnionTemp + ") ";
                    else
                    {
                        string sNormalTemp = analysisByNormal(sResArr[i]);
                        if (sNormalTemp != "")
                            sTemp = sTemp + " " + sNormalTemp + " ";
                    }
                    // Connector i sits between piece i and piece i+1. A run that is not one of
                    // analysisBool's spellings, such as two different connectors back to back,
                    // adds nothing.
                    if (mthValue != null && mthValue.Count > i)
                        sTemp += analysisBool(mthValue[i].Value);
                }
                // A leading or trailing connector comes from an empty piece, and it is dropped
                // here. Example: a>1, with a trailing comma produces " a>1 &&", which becomes "
                // a>1 ".
                sTemp = Regex.Replace(sTemp, @"^[\&\|]+", "", RegexOptions.IgnoreCase);
                sTemp = Regex.Replace(sTemp, @"[\&\|]+$", "", RegexOptions.IgnoreCase);
                return sTemp;
            }
        }
        /// <summary>
        /// 分析表达式表是简单乘法表达式 如 4.25mLA
        /// </summary>
        public string analysisSimpleMul(string sInput)
        {
            // Inserts '*' after a number that runs straight into a name or '(', and between ')('.
            // The number must start the text or follow an operator sign, so digits inside a name
            // such as x2a are left alone. Examples: 4.25mLA>1 gives 4.25*mLA>1, a+2(b) gives
            // a+2*(b), and (a)(b) gives (a)*(b).
            string sTemp = sInput.Replace(" ", "");
            if (sTemp == "") return "";
            string pattern = @"^[\+\-\*\/\,\;\|\&\=\(\)]?[\d\.]+[a-zA-Z\(]|[\+\-\*\/\,\;\|\&\=\(\)]+[\d\.]+[a-zA-Z\(]|\)\(";
            string[] split = Regex.Split(sTemp, pattern, RegexOptions.IgnoreCase);
            MatchCollection mthValue = Regex.Matches(sTemp, pattern, RegexOptions.IgnoreCase);
            System.Text.StringBuilder sRes = new System.Text.StringBuilder();
            if (split == null) return "";
            // Regex.Split drops the matched text, so match i is put back after piece i with '*'
            // before its last character.
            for (int i = 0; i < split.Length; i++)
            {
                sRes.Append(split[i]);
                string MulTemp = "";
                if (mthValue.Count > i)
                {
                    MulTemp = mthValue[i].Value;
                    sRes.Append(MulTemp, 0, MulTemp.Length - 1);
                    sRes.Append("*");
                    sRes.Append(MulTemp, MulTemp.Length - 1, 1);
                }
            }
            return sRes.ToString();
        }


        /// <summary>
        /// 返回显示和于 如： a<=d<=c 与 a<d≤c 显示会相同
        /// </summary>
        private string analysisByUnion(string sInput)
        {
            // Rewrites the first two-comparison chain in the piece. For 1<a<=3 the middle part is
            // <a<=, and its operand a splits it into < and <=, giving 1<a && a<=3. Only the
            // matched chain is returned, so other text in the piece is dropped. A piece without a
            // chain gives an empty string, and the caller then tries analysisByNormal.
            string sOut = "";
            MatchCollection mthParamsBig = Regex.Matches(sInput, @"[0-9a-zA-Z\.\+\-\*\/\(\)]+[\<\>\=]+[0-9a-zA-Z\.\+\-\*\/\(\)]+[\<\>\=]+[0-9a-zA-Z\.\+\-\*\/\(\)]+",
                        RegexOptions.IgnoreCase);
            if (mthParamsBig != null)
            {
                if (mthParamsBig.Count >= 1)
                {
                    string sSingle = mthParamsBig[0].Value;
                    MatchCollection mthParams = Regex.Matches(sSingle, @"[\<\>\=]+[0-9a-zA-Z\.\+\-\*\/\(\)]+[\<\>\=]+",
                                RegexOptions.IgnoreCase);
                    string sUnit = "";
                    if (mthParams.Count >= 1) sUnit = mthParams[0].Value;
                    string sValue = Regex.Replace(sUnit, @"[\<\>\=]+", "", RegexOptions.IgnoreCase);
                    string[] sParamsValue = Regex.Split(sUnit, Regex.Escape(sValue));
                    if (sParamsValue.Length == 2)
                    {
                        sOut = sParamsValue[0] + sValue + " && " + sValue + sParamsValue[1];
                        sOut = Regex.Replace(sSingle, @"[\<\>\=]+[0-9a-zA-Z\.\+\-\*\/\(\)]+[\<\>\=]+",
                        sOut, RegexOptions.IgnoreCase);
                    }
                }
            }
            if (sOut != "") return sOut;
            return "";
        }
        /// <summary>
        /// 返回不等式表达式  如：a<=d 返回仍为   a<=d
        /// 如：  a=e 返回 a==e
        /// </summary>
        private string analysisByNormal(string sInput)
        {
            // Keeps only the first comparison in the piece. A piece with none gives an empty
            // string and is left out of the condition.
            string sOut = "";
            MatchCollection mthParams = Regex.Matches(sInput, @"[0-9a-zA-Z\.\+\-\*\/\(\)]+[\<\>\=]+[0-9a-zA-Z\.\+\-\*\/\(\)]+(?!\<|\>|\=)", RegexOptions.IgnoreCase);
            if (mthParams != null)
                if (mthParams.Count >= 1) sOut = mthParams[0].Value;
            //如果是等号表达式，则等号要变成恒等号
            if (sOut.IndexOf("=") != -1 && sOut.IndexOf("<") == -1 && sOut.IndexOf(">") == -1)
                sOut = sOut.Replace("=", "==");
            return sOut;
        }
        /// <summary>
        /// 把属于and or  运算 或者非运算 的字符转换过来
        /// </summary>
        private string analysisBool(string sInput)
        {
            // Any unlisted text maps to an empty string.
            switch (sInput)
            {
                case ",":
                case "，":
                case ";":
                case "；":
                case "&":
                case "&&":
                case "和":
                case "且":
                case "并":
                case "并且":
                case "及":
                    return "&&";
                case "|":
                case "||":
                case "或":
                case "或者":
                    return "||";
                default: return "";
            }
        }
        /// <summary>
        /// Compiles a method that declares every parameter as a double, for example double
        /// a=1,b=1+2;, and returns the formatted condition, so stored unevaluated expressions are
        /// computed by the C# compiler. Any exception from compiling, running or the bool cast sets
        /// sError and returns isIgnore as the fallback. Each call compiles a new in-memory assembly
        /// through PubReflect.
        /// </summary>
        public bool isPass(ParamsStruct paramsList, bool isIgnore, out string sError)
        {
            sError = "";
            bool obj = isIgnore;
            string sParamsList = paramsList.GetParamsList;
            // With no parameters the declaration line is left out, since a bare double with no
            // names would not compile.
            if (sParamsList != "") sParamsList = "double " + sParamsList + ";";
            PubReflect Reflect = new PubReflect();
            string sNetCode = @"
    public bool getBool()
    {
        " + sParamsList + @"
        return " + this.getFormatCondition + @";
    }
";
            try
            {
                object temp = Reflect.Eval("getBool", sNetCode);
                obj = (bool)temp;
            }
            catch
            {
                sError = "执行条件有错！";
                return obj;
            }
            return obj;
        }
        public bool isPass(ParamsStruct paramsList, out string sError)
        {
            // Uses false as the fallback when the condition cannot be evaluated.
            return isPass(paramsList, false, out sError);
        }

        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

    }

    public struct ParamsStruct
    {
        /// <summary>
        /// A default instance has no table until SetParams creates one, and GetParamsList then
        /// returns an empty string.
        /// </summary>
        private System.Collections.Hashtable hash;

        public ParamsStruct(string sParamsList)
        {
            hash = new System.Collections.Hashtable();
            SetParams(sParamsList);
        }
        /// <summary>
        /// Removes spaces and splits on runs of ',', ';' or '|', then splits each piece at its
        /// first '='. Pieces with no name before '=' are skipped silently. Example: a=1;a+=2 stores
        /// a=1, then reads a+=2 as name a+ with value 2, leaving a=1+2.
        /// </summary>
        public void SetParams(string sParamsList)
        {
            if (hash == null) hash = new System.Collections.Hashtable();
            sParamsList = sParamsList.Replace(" ", "");
            string pattern = @"[\,\;\|]+";
            string[] listParams = Regex.Split(sParamsList, pattern, RegexOptions.IgnoreCase);
            foreach (string sParamsVal in listParams)
            {
                int equPos = sParamsVal.IndexOf("=");
                if (sParamsVal != "" && equPos >= 1 && sParamsVal.Length > equPos)
                    Add(sParamsVal.Substring(0, equPos), sParamsVal.Substring(equPos + 1));
            }
        }

        /// <summary>
        /// Parses the same way, but an empty or nameless piece, such as one left by a trailing
        /// comma, sets sError and stops. So does a compound assignment to an undefined name. Pieces
        /// before it stay applied.
        /// </summary>
        public void SetParams(string sParamsList, out string sError)
        {
            sError = "";
            if (hash == null) hash = new System.Collections.Hashtable();
            sParamsList = sParamsList.Replace(" ", "");
            string pattern = @"[\,\;\|]+";
            string[] listParams = Regex.Split(sParamsList, pattern, RegexOptions.IgnoreCase);
            foreach (string sParamsVal in listParams)
            {
                int equPos = sParamsVal.IndexOf("=");
                if (sParamsVal != "" && equPos >= 1 && sParamsVal.Length > equPos)
                {
                    try
                    {
                        Add(sParamsVal.Substring(0, equPos), sParamsVal.Substring(equPos + 1));
                    }
                    catch
                    {
                        sError = "结果集的表达式不正确！";
                        break;
                    }
                }
                else
                {
                    sError = "结果集的表达式不正确！";
                    break;
                }
            }
        }
        /// <summary>
        /// A name ending in +, -, * or / combines the new value with the stored text instead of
        /// replacing it, without evaluating. With a=2, a* with 3 stores (2)*(3), and a- with 1
        /// stores 2-1. The base name must already exist, or ArgumentException is thrown. A
        /// one-character name is stored as given.
        /// </summary>
        public void Add(string sParamsName, string sValue)
        {
            if (sParamsName.EndsWith("+") && sParamsName.Length >= 2)
            {
                string curParamsName = sParamsName.Substring(0, sParamsName.Length - 1);
                if (!hash.Contains(curParamsName)) throw new ArgumentException("参数名称" + curParamsName + "未定义！");
                sValue = (string)hash[curParamsName] + "+" + sValue;
                sParamsName = curParamsName;
            }
            else if (sParamsName.EndsWith("-") && sParamsName.Length >= 2)
            {
                string curParamsName = sParamsName.Substring(0, sParamsName.Length - 1);
                if (!hash.Contains(curParamsName)) throw new ArgumentException("参数名称" + curParamsName + "未定义！");
                sValue = (string)hash[curParamsName] + "-" + sValue;
                sParamsName = curParamsName;
            }
            else if (sParamsName.EndsWith("*") && sParamsName.Length >= 2)
            {
                string curParamsName = sParamsName.Substring(0, sParamsName.Length - 1);
                if (!hash.Contains(curParamsName)) throw new ArgumentException("参数名称" + curParamsName + "未定义！");
                sValue = "(" + (string)hash[curParamsName] + ")*(" + (string)sValue + ")";
                sParamsName = curParamsName;
            }
            else if (sParamsName.EndsWith("/") && sParamsName.Length >= 2)
            {
                string curParamsName = sParamsName.Substring(0, sParamsName.Length - 1);
                if (!hash.Contains(curParamsName)) throw new ArgumentException("参数名称" + curParamsName + "未定义！");
                sValue = "(" + (string)hash[curParamsName] + ")/(" + (string)sValue + ")";
                sParamsName = curParamsName;
            }
            if (hash.Contains(sParamsName))
                hash[sParamsName] = sValue;
            else hash.Add(sParamsName, sValue);
        }
        public string GetParamsValue(string sParamsName)
        {
            if (hash.Contains(sParamsName)) return (string)hash[sParamsName];
            else return "";
        }
        public string GetParamsList
        {
            get
            {
                if (hash == null) return "";
                string sParams = "";
                // Pairs come out in Hashtable order, which need not match the order of insertion.
                foreach (DictionaryEntry de1 in hash)
                    sParams = sParams + "," + (string)de1.Key + "=" + (string)de1.Value;
                if (sParams != "") sParams = sParams.Remove(0, 1);
                return sParams;
            }
        }
        public ParamsStruct Copy()
        {
            // Rebuilds from the joined text, so the copy gets its own table.
            return new ParamsStruct(this.GetParamsList);
        }
    }
}
