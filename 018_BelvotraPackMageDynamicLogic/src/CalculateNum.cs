/*
 * Evaluates an infix formula with a value stack and an operator stack. DoCalF reads the string
 * left to right, switching between expecting a value (a number, an opening bracket, a leading
 * minus or a function name) and expecting an operator or a closing bracket. Each operator first
 * applies the stacked ones that CalUtility.Compare puts ahead of it. Apply turns each operator or
 * function into a result through the float delegate GetDel picks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// Works out an arithmetic formula whose parameters are already replaced by numbers:
    /// + - * / % ^, brackets and the functions CalUtility knows (sin, sqrt, ...).
    /// </summary>
    public class CalculateNum
    {
        private static readonly Regex _num = new Regex(CalRegexp.num);
        private static readonly Regex _name = new Regex(CalRegexp.pn);

        /// <summary>
        /// A formula that is empty, has an unknown name or does not parse throws ArgumentException.
        /// </summary>
        public static float DoCalF(string sFormula)
        {
            if (sFormula == null) throw new ArgumentNullException("sFormula");
            string s = Regex.Replace(sFormula, @"\s", "");
            // FormatMath may rewrite s, so the empty check comes after it; a formula of only
            // spaces throws here.
            CalUtility.FormatMath(ref s);
            if (s == "") throw new ArgumentException("公式为空！");
            DelCalDetail<float> del = DelegateType.DelegateFloat;
            Stack<float> values = new Stack<float>();
            Stack<string> codes = new Stack<string>();
            bool expectValue = true;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (expectValue)
                {
                    Match m = _num.Match(s, i);
                    if (m.Success && m.Index == i)
                    {
                        float f;
                        // Numbers are read with the invariant culture, so the decimal point is
                        // '.'.
                        if (!float.TryParse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                            throw new ArgumentException("公式格式不正确：" + sFormula);
                        values.Push(f);
                        i += m.Length;
                        expectValue = false;
                        continue;
                    }
                    // An opening bracket leaves expectValue true, so a value must come next; the
                    // ')' branch is only reached after a value.
                    if (c == '(')
                    {
                        codes.Push("(");
                        i++;
                        continue;
                    }
                    // A leading minus before a bracket or a function negates it: -(a) is 0-(a).
                    if (c == '-' && (i == 0 || s[i - 1] == '('))
                    {
                        values.Push(0);
                        codes.Push("-");
                        i++;
                        continue;
                    }
                    m = _name.Match(s, i);
                    // A function name must be accepted by CalUtility.IsPrameKey and sit right
                    // before '('. It is pushed lowercased, and the '(' is read as a bracket on the
                    // next turn.
                    if (m.Success && m.Index == i && CalUtility.IsPrameKey(m.Value)
                        && i + m.Length < s.Length && s[i + m.Length] == '(')
                    {
                        codes.Push(m.Value.ToLower());
                        i += m.Length;
                        continue;
                    }
                    throw new ArgumentException("公式格式不正确：" + sFormula);
                }
                if (c == ')')
                {
                    // Example: "(1+2)*3" applies + here to give 3 and drops the '('. It then
                    // pushes '*', which is applied at the end to give 9.
                    while (codes.Count > 0 && codes.Peek() != "(")
                        Apply(values, codes.Pop(), del);
                    if (codes.Count == 0) throw new ArgumentException("公式括号不匹配：" + sFormula);
                    codes.Pop();
                    // A function pushed just before this bracket takes the bracket's value now, so
                    // in sqrt(a)+b the function is applied before the +.
                    if (codes.Count > 0 && CalUtility.GetPriority(codes.Peek()) == 4)
                        Apply(values, codes.Pop(), del);
                    i++;
                    continue;
                }
                string code = c.ToString();
                int priority = CalUtility.GetPriority(code);
                // Only codes of priority 1 to 3 are binary operators here; anything else after a
                // value throws.
                if (priority < 1 || priority > 3) throw new ArgumentException("公式格式不正确：" + sFormula);
                while (codes.Count > 0 && codes.Peek() != "(" && CalUtility.Compare(codes.Peek(), code))
                    Apply(values, codes.Pop(), del);
                codes.Push(code);
                expectValue = true;
                i++;
            }
            // A formula ending on an operator, an opening bracket or a function name still expects
            // a value and throws.
            if (expectValue) throw new ArgumentException("公式格式不正确：" + sFormula);
            while (codes.Count > 0)
            {
                string code = codes.Pop();
                // An unclosed '(' left on the stack is a bracket mismatch.
                if (code == "(") throw new ArgumentException("公式括号不匹配：" + sFormula);
                Apply(values, code, del);
            }
            return values.Pop();
        }

        private static void Apply(Stack<float> values, string code, DelCalDetail<float> del)
        {
            // Functions take one value; the second argument of their DelCal is ignored.
            float t2 = CalUtility.GetPriority(code) == 4 ? 0 : values.Pop();
            // The right operand is popped first, so t1 is the left operand and t2 the right, which
            // keeps the written order for -, /, % and ^.
            float t1 = values.Pop();
            values.Push(Calculate<float>.DoCal(t1, t2, GetDel(code, del)));
        }

        private static DelCal<float> GetDel(string code, DelCalDetail<float> del)
        {
            switch (code)
            {
                case "+": return del.Add;
                case "-": return del.Dec;
                case "*": return del.Ride;
                case "/": return del.Div;
                case "%": return del.Mod;
                case "^": return del.Pow;
                case "sin": return del.Sin;
                case "asin": return del.Asin;
                case "cos": return del.Cos;
                case "acos": return del.Acos;
                case "tan": return del.Tan;
                case "atan": return del.Atan;
                case "sqrt": return del.Sqrt;
                case "abs": return del.Abs;
                case "ceiling": return del.Ceiling;
                case "floor": return del.Floor;
                case "log": return del.Log;
                case "sign": return del.Sign;
                // Any other code, such as an accepted function name not listed above, gets
                // Truncate.
                default: return del.Truncate;
            }
        }
    }
}
