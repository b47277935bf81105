/*
 * Extension helpers for a WinForms application: string parsing with the current input language's
 * number format, conversions among millimetres, centimetres and inches, splitting and joining
 * lists, file reading, mouse-wheel scrolling, background threads, trailing-zero trimming,
 * inch-fraction formatting and parsing, keystroke filters for text boxes, reflection over control
 * event lists, a shared text cache, and transform or drawing conversions handed to other
 * libraries. The keystroke filters pair private position checks with the DataFormat character
 * tests, and both read the static Dot separator. ToInchString renders values in the "1-3/8" shape
 * that StringToInch parses back. MathExtend adds an in-place quicksort for arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using Belvotra.PackMage.FsLib;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.ExtendMethod
{
    /// <summary>
    /// Object(对象)类扩展
    /// </summary>
    public static class ExtendMethod
    {
        /// <summary>
        /// Parses with the number format of the current input language rather than the thread
        /// culture, so the decimal separator follows the active keyboard language; invalid text
        /// throws as double.Parse does.
        /// </summary>
        public static double ToDouble(this string s)
        {
            return double.Parse(s, Application.CurrentInputLanguage.Culture.NumberFormat);
        }

        public static int ToInt(this string s)
        {
            return int.Parse(s, Application.CurrentInputLanguage.Culture.NumberFormat);
        }

        public static float ToFloat(this string s)
        {
            return float.Parse(s, Application.CurrentInputLanguage.Culture.NumberFormat);
        }

        /// <summary>
        /// 度量单位之间的转换
        /// </summary>
        public static float mm2Inch(this float input)
        {
            // 25.4 millimetres per inch, so 50.8 mm gives 2 inches.
            return input / 25.4f;
        }
        public static float Inch2mm(this float input)
        {
            return input * 25.4f;
        }
        public static float mm2cm(this float input)
        {
            // Ten millimetres per centimetre, e.g. 35 mm gives 3.5 cm.
            return input * 0.1f;
        }
        public static float cm2mm(this float input)
        {
            return input * 10;
        }
        public static float cm2Inch(this float input)
        {
            // 2.54 centimetres per inch, e.g. 5.08 cm gives 2 inches.
            return input / 2.54f;
        }
        public static float Inch2cm(this float input)
        {
            return input * 2.54f;
        }
        /// <summary>
        /// 度量单位之间的转换
        /// </summary>
        public static double mm2Inch(this double input)
        {
            // Double overloads repeat the float conversions with the same factors, avoiding float
            // rounding for callers that keep doubles.
            return input / 25.4;
        }
        public static double Inch2mm(this double input)
        {
            return input * 25.4;
        }
        public static double mm2cm(this double input)
        {
            return input * 0.1;
        }
        public static double cm2mm(this double input)
        {
            return input * 10;
        }
        public static double cm2Inch(this double input)
        {
            return input / 2.54;
        }
        public static double Inch2cm(this double input)
        {
            return input * 2.54;
        }

        public static DateTime ToDateTime(this string s)
        {
            // Convert.ToDateTime uses the current thread culture, unlike the numeric parsers
            // above, and returns DateTime.MinValue for a null string.
            return Convert.ToDateTime(s);
        }


        /// <summary>
        /// 扩展方法 List队列化 按逗号 或者 按分号 分隔
        /// </summary>
        public static List<T> ToList<T>(this string s, Func<string, T> toT, char split)
        {
            // Empty pieces are skipped, so "1,,2," split on ',' yields two items; an exception
            // thrown by toT stops the whole conversion.
            List<T> list = new List<T>();
            string[] sArray = s.Split(split);
            foreach (string i in sArray)
            {
                if (i != "") { list.Add(toT(i)); }
            }
            return list;
        }

        /// <summary>
        /// 扩展方法 List搜集化 按逗号 或者 按分号 分隔
        /// </summary>
        public static string ToStringEx<T>(this List<T> list, Func<T, string> toString, char split)
        {
            // A separator is appended after every item and the last one cut off afterwards, so
            // [1,2,3] with ',' gives "1,2,3" and an empty list gives "".
            string nowString = "";
            foreach (T singleT in list)
            {
                nowString += toString(singleT) + split;
            }
            if (nowString != "")
            {
                nowString = nowString.Substring(0, nowString.Length - 1);
            }
            return nowString;
        }

        /// <summary>
        /// 根据文件路径读取文件内容字符串
        /// </summary>
        public static string GetFileContant(this string filePath)
        {
            // FileShare.ReadWrite lets the file be read while another process still holds it open
            // for writing; the buffer is sized to the length at open time and decoded with
            // Encoding.Default.
            using (FileStream sr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] b = new byte[sr.Length];
                sr.Read(b, 0, (int)sr.Length);
                sr.Close();
                return Encoding.Default.GetString(b);
            }
        }

        /// <summary>
        /// 根据文件路径读取文件内容，得到字节数组
        /// </summary>
        public static byte[] GetFileBytes(this string filePath)
        {
            // Same read as GetFileContant but returns the raw bytes without decoding.
            using (FileStream sr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] b = new byte[sr.Length];
                sr.Read(b, 0, (int)sr.Length);
                sr.Close();
                return b;
            }
        }
        /// <summary>
        /// 根据文件路径读取文件流,最后需要打开其中的异常，关闭此文件流
        /// </summary>
        public static FileStream GetFileStream(this string filePath)
        {
            // The stream is returned open; the caller owns it and must dispose it.
            FileStream sr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return sr;
        }



        /// <summary>
        /// 扩展方法，为ScrollableControl增加鼠标滚轮事件
        /// </summary>
        public static void BindMouseWheel(this ScrollableControl scrollableControl)
        {
            // Scrolls vertically by the wheel delta, only when the pointer, in screen
            // coordinates, falls inside the displayed area.
            scrollableControl.MouseWheel += (sender, e) =>
            {
                // Mouse coordinates arrive relative to the control, so they are mapped to screen
                // space to compare with the display rectangle, which is mapped the same way.
                Point pt = scrollableControl.PointToScreen(new Point(e.X, e.Y));
                if (scrollableControl.RectangleToScreen(scrollableControl.DisplayRectangle).Contains(pt))
                {
                    // Wheel up gives a positive Delta, so subtracting it scrolls up; e.g. scroll
                    // value 300 and Delta 120 move to 180, and the horizontal position is reset to
                    // 0.
                    scrollableControl.AutoScrollPosition =
                        new Point(0, scrollableControl.VerticalScroll.Value - e.Delta);
                }
            };
        }

        /// <summary>
        /// 扩展方法，为ScrollableControl增加鼠标滚轮事件
        /// </summary>
        public static void BindMouseWheel(this Control focus, ScrollableControl toBeControl)
        {
            // Wheel events raised on the focus control scroll a different control; the point is
            // mapped from focus's coordinates but tested against toBeControl's displayed area.
            focus.MouseWheel += (sender, e) =>
            {
                Point pt = focus.PointToScreen(new Point(e.X, e.Y));
                if (toBeControl.RectangleToScreen(toBeControl.DisplayRectangle).Contains(pt))
                {
                    toBeControl.AutoScrollPosition =
                        new Point(0, toBeControl.VerticalScroll.Value - e.Delta);
                }
            };
        }





        /// <summary>
        /// 扩展方法，开启并使用线程运行
        /// </summary>
        public static void RunWithThread(this Action action)
        {
            // The thread is a background thread, so it does not keep the process alive at exit;
            // exceptions from the action are not caught here.
            ThreadStart ts = new ThreadStart(action.Invoke);
            new Thread(ts) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The flag chooses between a background thread and a synchronous call on the caller's
        /// thread.
        /// </summary>
        public static void RunWithThread(this Action action, bool isRunWithThread)
        {
            if (isRunWithThread)
            {
                action.RunWithThread();
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Inserts or overwrites, so a repeated key never throws the duplicate-key exception that
        /// Add alone would.
        /// </summary>
        public static void SetValue<T,K>(this SortedList<T, K> list, T key, K v)
        {
            if(list.ContainsKey(key))
            {
                list[key] = v;
            }
            else
            {
                list.Add(key, v);
            }
        }
        /// <summary>
        /// Returns default(K) for a missing key, so a missing key and a stored default value look
        /// the same to the caller.
        /// </summary>
        public static K GetValue<T, K>(this SortedList<T, K> list, T key)
        {
            if (list.ContainsKey(key))
            {
                return list[key];
            }
            else
            {
                return default(K);
            }
        }


        /// <summary>
        /// 执行正则表达式
        /// </summary>
        public static bool RunRegexp(this string regexp, string input)
        {
            // The receiver is the pattern and the argument is the text searched; matching ignores
            // case and is not anchored, so "ab".RunRegexp("xABy") is true.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(input, regexp, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return match.Success;
        }


        /// <summary>
        /// 扩展方法 默认数字转换 float，去掉小数末尾的0
        /// </summary>
        public static string ToStringF(this float f, string format)
        {
            string dot = ".";
            // The separator is read from the input language on every call, unlike the static Dot
            // captured once.
            System.Globalization.NumberFormatInfo nfi = Application.CurrentInputLanguage.Culture.NumberFormat;
            dot = nfi.NumberDecimalSeparator;

            string noEndStr = f.ToString(format, nfi);
            // Zeros are trimmed only when a separator is present, so "100" keeps its digits while
            // "2.500" becomes "2.5" and "3.000" becomes "3" after the bare separator is dropped.
            if (noEndStr.IndexOf(dot) != -1)
            {
                while (noEndStr.EndsWith("0"))
                {
                    noEndStr = noEndStr.Substring(0, noEndStr.Length - 1);
                }
                if (noEndStr.EndsWith(dot))
                {
                    noEndStr = noEndStr.Substring(0, noEndStr.Length - 1);
                }
            }
            return noEndStr;
        }

        /// <summary>
        /// 扩展方法 默认数字转换 double，去掉小数末尾的0
        /// </summary>
        public static string ToStringD(this double f, string format)
        {
            string dot = ".";
            System.Globalization.NumberFormatInfo nfi = Application.CurrentInputLanguage.Culture.NumberFormat;
            dot = nfi.NumberDecimalSeparator;

            string noEndStr = f.ToString(format, nfi);
            if (noEndStr.IndexOf(dot) != -1)
            {
                while (noEndStr.EndsWith("0"))
                {
                    noEndStr = noEndStr.Substring(0, noEndStr.Length - 1);
                }
                if (noEndStr.EndsWith(dot))
                {
                    noEndStr = noEndStr.Substring(0, noEndStr.Length - 1);
                }
            }
            return noEndStr;
        }

        /// <summary>
        /// 扩展方法 英寸转换 float，去掉末尾的三个0  Format支持 2/8 4/8
        /// 若比例形式错误 或小数中无/则使用默认数字转换
        /// </summary> 
        public static string ToInchString(this float f, string format)
        {
            try
            {
                // An empty format or one containing "." falls back to decimal output with trailing
                // zeros removed.
                if (format == "" || format.IndexOf(".") != -1)
                {
                    return ToStringF(f, format);
                }

                string resString = "";
                // The denominator is the text after "/", so "1/8" gives 8; with no "/" IndexOf
                // returns -1 and the whole format, e.g. "8", is parsed.
                int spilt = format.Substring(format.IndexOf("/") + 1).ToInt();

                // Math.Truncate moves toward zero, so this is the integer part and the remainder
                // below is the fraction.
                int zhengshu = (int)Math.Truncate(f);
                if (zhengshu != 0)
                {
                    resString = zhengshu + "-";
                }
                // The fraction is rounded to the nearest step of 1/spilt by adding 0.5 and
                // truncating: 1.37 with "1/8" gives 2.96+0.5, truncated to 3, and "1-3/8" when gys
                // is 1.
                int factor = (int)Math.Truncate((f - zhengshu) * spilt + 0.5);
                // Both parts of the fraction are divided by the value FsMath.gcd returns for
                // factor and spilt before printing.
                int gys = FsMath.gcd(factor, spilt);
                if (factor != 0)
                {
                    // Rounding can reach a full unit, e.g. 2.95 with "1/8" gives factor 8, and the
                    // whole result becomes the next integer "3" without a dash.
                    if (factor == spilt)
                    {
                        resString = (zhengshu + 1).ToString();
                    }
                    else
                    {
                        resString += (factor / gys) + "/" + spilt / gys;
                    }
                }
                // When the fraction rounds to 0 only "2-" was built, so the dash is dropped and
                // 2.01 prints as "2".
                if (resString.EndsWith("-"))
                {
                    resString = resString.Substring(0, resString.Length - 1);
                }
                // A value whose integer part and fraction both round to zero prints as "0".
                if (resString == "")
                {
                    resString = "0";
                }
                return resString;
            }
            catch
            {
                // Any exception, such as a non-numeric denominator, falls back to f.ToString()
                // with the thread culture.
                return f.ToString();
            }
        }

        /// <summary>
        /// 扩展方法 英寸转换 float，去掉末尾的三个0  Format支持 2/8 4/8
        /// 若比例形式错误 或小数中无/则使用默认数字转换
        /// </summary> 
        public static string ToInchString(this double f, string format)
        {
            // Double version of the float ToInchString; its decimal fallback uses ToStringD.
            try
            {
                if (format == "" || format.IndexOf(".") != -1)
                {
                    return ToStringD(f, format);
                }

                string resString = "";
                int spilt = format.Substring(format.IndexOf("/") + 1).ToInt();

                int zhengshu = (int)Math.Truncate(f);
                if (zhengshu != 0)
                {
                    resString = zhengshu + "-";
                }
                int factor = (int)Math.Truncate((f - zhengshu) * spilt + 0.5);
                int gys = FsMath.gcd(factor, spilt);
                if (factor != 0)
                {
                    if (factor == spilt)
                    {
                        resString = (zhengshu + 1).ToString();
                    }
                    else
                    {
                        resString += (factor / gys) + "/" + spilt / gys;
                    }
                }
                if (resString.EndsWith("-"))
                {
                    resString = resString.Substring(0, resString.Length - 1);
                }
                if (resString == "")
                {
                    resString = "0";
                }
                return resString;
            }
            catch
            {
                return f.ToString();
            }
        }


        /// <summary>
        /// 扩展方法 英寸转换  Format支持 1-1/2 2/8 4/8 
        /// 若为小数则返回小数data
        /// 若比例形式错误 则0
        /// </summary> 

        public static float StringToInch(this string inchValue)
        {
            try
            {
                string dot = ".";
                System.Globalization.NumberFormatInfo nfi = Application.CurrentInputLanguage.Culture.NumberFormat;
                dot = nfi.NumberDecimalSeparator;
                // Text containing the input language's decimal separator is parsed as a plain
                // decimal, so "1.5" returns 1.5 without fraction handling.
                if (inchValue.IndexOf(dot) != -1)
                {
                    return inchValue.ToFloat();
                }


                // Splitting on both '-' and '/' gives one part for "3", two for "3/8" (0.375) and
                // three for "1-3/8" (1 + 3/8 = 1.375).
                string[] arrv = inchValue.Split(new char[] { '-', '/' });
                if (arrv.Length == 1)
                {
                    return arrv[0].ToFloat();
                }
                else if (arrv.Length == 2)
                {
                    return arrv[0].ToFloat() / arrv[1].ToFloat();
                }
                else if (arrv.Length == 3)
                {
                    return arrv[0].ToFloat() + arrv[1].ToFloat() / arrv[2].ToFloat();
                }
                else
                {
                    // Any other number of parts, e.g. "1-2-3/4", yields 0, as does any parse
                    // exception caught below.
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Double version of StringToInch with the same decimal test and splitting rules.
        /// </summary>
        public static double StringToInchD(this string inchValue)
        {
            try
            {
                string dot = ".";
                System.Globalization.NumberFormatInfo nfi = Application.CurrentInputLanguage.Culture.NumberFormat;
                dot = nfi.NumberDecimalSeparator;
                if (inchValue.IndexOf(dot) != -1)
                {
                    return inchValue.ToDouble();
                }


                string[] arrv = inchValue.Split(new char[] { '-', '/' });
                if (arrv.Length == 1)
                {
                    return arrv[0].ToDouble();
                }
                else if (arrv.Length == 2)
                {
                    return arrv[0].ToDouble() / arrv[1].ToDouble();
                }
                else if (arrv.Length == 3)
                {
                    return arrv[0].ToDouble() + arrv[1].ToDouble() / arrv[2].ToDouble();
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 扩展方法 将控件格式化 为整数
        /// </summary>
        public static void FormatAsInt(this Control contrl)
        {
            // Lets a key through only when it is a digit or backspace; Handled=true suppresses the
            // character. Works on any Control.
            contrl.KeyPress += (o, e) => e.Handled = !DataFormat.IsInt(e.KeyChar);
        }
        public static void FormatAsFullInt(this Control contrl)
        {
            // Controls other than TextBox are left unchanged without error.
            if (!(contrl is TextBox)) return;
            contrl.KeyPress += (o, e) =>
            {
                TextBox sender = (o as TextBox);
                // The position check for '-' runs before the character test, so a '-' typed
                // anywhere but the start is suppressed even though IsFullInt allows it.
                if (!负号验证(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = !DataFormat.IsFullInt(e.KeyChar);
            };
        }
        /// <summary>
        /// Captured once when the type initializes, so later input-language changes do not affect
        /// the filters that use it, while the parsers read the culture on each call.
        /// </summary>
        public static string Dot = Application.CurrentInputLanguage.Culture.NumberFormat.NumberDecimalSeparator;
        /// <summary>
        /// 扩展方法 将控件格式化 为数字
        /// </summary>
        public static void FormatAsNumber(this Control contrl)
        {
            if (!(contrl is TextBox)) return;
            contrl.KeyPress += (o, e) =>
            {
                TextBox sender = (o as TextBox);
                // Blocks a second decimal separator before testing the character class.
                if (!小数点验证(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = !DataFormat.IsNumber(e.KeyChar);
            };
        }
        public static void FormatAsFullNumber(this Control contrl)
        {
            if (!(contrl is TextBox)) return;
            // Combines the sign rule and the single-separator rule, then allows digits, the
            // separator, '-' and backspace.
            contrl.KeyPress += (o, e) =>
            {
                TextBox sender = (o as TextBox);
                if (!负号验证(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                if (!小数点验证(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = !DataFormat.IsFullNumber(e.KeyChar);
            };
        }
        /// <summary>
        /// 扩展方法 将控件格式化 为包装格式
        /// </summary>
        public static void FormatForPackmage(this Control contrl)
        {
            // Accepts mixed inch entries such as "1-3/8": '-' and '/' may each appear once and
            // never at the start, plus digits, one separator and backspace.
            if (!(contrl is TextBox)) return;
            contrl.KeyPress += (o, e) =>
            {
                TextBox sender = (o as TextBox);
                if (!英寸验证1(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                if (!英寸验证2(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                if (!小数点验证(sender, e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
                e.Handled = !DataFormat.IsFullNumber(e.KeyChar) && e.KeyChar != '/';
            };
        }
        /// <summary>
        /// If the selection contains '-', typing replaces it, so any key is allowed; otherwise a
        /// second '-' is refused, any key at position 0 before an existing sign is refused, and a
        /// new '-' is accepted only at position 0. With text "12", '-' at caret 0 passes, at caret
        /// 1 it does not.
        /// </summary>
        private static bool 负号验证(TextBox txt, char keyChar)
        {
            //负号验证
            if (txt.SelectedText.IndexOf("-") != -1) return true;
            if (txt.Text.IndexOf("-") != -1 && keyChar == '-') return false; //异常 
            if (txt.Text.IndexOf("-") != -1 && txt.SelectionStart == 0) return false; //异常,修改
            if (txt.Text.IndexOf("-") == -1 && keyChar == '-') return txt.SelectionStart == 0 ? true : false; //异常 只可以一行最外
            return true;
        }
        /// <summary>
        /// Only the first character of Dot is compared with the key, and a separator already
        /// present blocks another unless it is inside the selection being replaced.
        /// </summary>
        private static bool 小数点验证(TextBox txt, char keyChar)
        {
            //小数点验证
            if (txt.SelectedText.IndexOf(ExtendMethod.Dot) != -1) return true;
            if (txt.Text.IndexOf(ExtendMethod.Dot) != -1 && keyChar == ExtendMethod.Dot[0]) return false; //异常
            return true;
        }
        /// <summary>
        /// Same checks as 负号验证 except that a new '-' is allowed only away from position 0, matching
        /// the dash between whole and fraction in "1-3/8".
        /// </summary>
        private static bool 英寸验证1(TextBox txt, char keyChar)
        {
            //负号验证
            if (txt.SelectedText.IndexOf("-") != -1) return true;
            if (txt.Text.IndexOf("-") != -1 && keyChar == '-') return false; //异常 
            if (txt.Text.IndexOf("-") != -1 && txt.SelectionStart == 0) return false; //异常,修改
            if (txt.Text.IndexOf("-") == -1 && keyChar == '-') return txt.SelectionStart == 0 ? false : true; //异常 只可以一行第二
            return true;
        }
        /// <summary>
        /// Applies the 英寸验证1 rules to '/': at most one, never at the start, and replacing a
        /// selected '/' is allowed.
        /// </summary>
        private static bool 英寸验证2(TextBox txt, char keyChar)
        {
            //分数线验证
            if (txt.SelectedText.IndexOf("/") != -1) return true;
            if (txt.Text.IndexOf("/") != -1 && keyChar == '/') return false; //异常 
            if (txt.Text.IndexOf("/") != -1 && txt.SelectionStart == 0) return false; //异常,修改
            if (txt.Text.IndexOf("/") == -1 && keyChar == '/') return txt.SelectionStart == 0 ? false : true; //异常 只可以一行第二
            return true;
        }

        /// <summary>
        /// 扩展方法 将控件事件绑定 清理掉
        /// </summary>
        public static void ClearEvent(this Control control, string eventName)
        {
            // Gathers the current handlers through GetEventHandlerList and detaches each through
            // the public event; returns quietly when none are found.
            Delegate[] del = GetEventHandlerList(control, eventName);
            if (del == null) return;
            Type t = control.GetType();
            EventInfo theEvent = t.GetEvent(eventName);
            foreach (Delegate d in del)
            {
                theEvent.RemoveEventHandler(control, d);
            }
        }
        /// <summary>
        /// Reads the protected Events property, an EventHandlerList, by reflection, then looks up
        /// the static key object under which this event's handlers are stored; a null control,
        /// blank name or unknown key yields null.
        /// </summary>
        public static Delegate[] GetEventHandlerList(this Control control, string eventName)
        {
            if (control == null) return null;
            if (String.IsNullOrWhiteSpace(eventName)) return null;
            if (control is TextBox)
            {
                BindingFlags bFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                BindingFlags fieldsBindingFlags = BindingFlags.Static | BindingFlags.NonPublic;
                Type type = typeof(Control);
                PropertyInfo propertyInfo = type.GetProperty("Events", bFlags);
                EventHandlerList eventHandlerList = (EventHandlerList)propertyInfo.GetValue(control, null);
                // The TextBox branch looks only at Control's own fields and builds the key name as
                // "Event" plus the name, e.g. "EventClick"; this lookup is case-sensitive.
                FieldInfo fieldInfo = typeof(Control).GetField("Event" + eventName, fieldsBindingFlags);
                if (fieldInfo == null) return null;
                // The entry under the key is one combined multicast delegate; GetInvocationList
                // splits it into the individual handlers.
                Delegate multiDelegate = eventHandlerList[fieldInfo.GetValue(control)];
                if (multiDelegate == null) return null;
                return multiDelegate.GetInvocationList();
            }
            else
            {
                BindingFlags bFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                // IgnoreCase here lets "click" match the same field as "Click".
                BindingFlags fieldsBindingFlags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
                Type type = control.GetType();
                PropertyInfo propertyInfo = type.GetProperty("Events", bFlags);
                EventHandlerList eventHandlerList = (EventHandlerList)propertyInfo.GetValue(control, null);
                string TheHandler = "Event" + eventName;
                // ComboBox and DataGridView use different key-field prefixes, so the name is
                // adjusted for them before searching.
                if (control is ComboBox) TheHandler = "Event_" + eventName;
                if (control is DataGridView) TheHandler = "Event_DataGridView" + eventName;
                FieldInfo fieldInfo = null;
                // Walks from the runtime type up through its base types until a static field with
                // that name is found.
                for (Type ft = type; ft != null && fieldInfo == null; ft = ft.BaseType)
                    fieldInfo = ft.GetField(TheHandler, fieldsBindingFlags);
                if (fieldInfo == null) return null;
                Delegate multiDelegate = eventHandlerList[fieldInfo.GetValue(control)];
                if (multiDelegate == null) return null;
                return multiDelegate.GetInvocationList();
            }
        }
        /// <summary>
        /// 扩展方法 将控件事件绑定 第二参数 依次在 什么环境下触发
        /// </summary>
        public static void FireEvent(this Control control, string eventName, params object[] para)
        {
            // Each handler is invoked with para as its arguments, so para must match the handler
            // signature, e.g. (control, EventArgs.Empty) for Click; a handler's exception surfaces
            // wrapped in a TargetInvocationException.
            Delegate[] del = GetEventHandlerList(control, eventName);
            if (del == null) return;
            foreach (Delegate d in del)
            {
                d.DynamicInvoke(para);
            }
        }


        /// <summary>
        /// One static value shared by every TextBox bound with BindCache; it holds the text of
        /// whichever bound box was last entered or validated.
        /// </summary>
        private static string _CacheLastTextBox = "";
        public static string GetCacheText(this TextBox txt)
        {
            // Returns the shared value whichever text box is passed.
            return _CacheLastTextBox;
        }
        public static void ResetCacheText(this TextBox txt)
        {
            // Writes the shared value into this box, which restores its own earlier text only if
            // it was the last bound box entered or validated.
            txt.Text = _CacheLastTextBox;
        }
        public static void BindCache(this TextBox txt)
        {
            // Enter records the text on focus, and Validated later overwrites it with the accepted
            // value.
            txt.Enter += (a, b) =>
            {
                _CacheLastTextBox = (a as TextBox).Text;
            };
            txt.Validated += (a, b) => _CacheLastTextBox = (a as TextBox).Text;
        }


        public static System.Drawing.Bitmap ToBitmap(this string boxInfo)
        {
            // A zoom of 1 keeps the numbers in the box text unchanged.
            return ToBitmap(boxInfo, 1);
        }
        public static System.Drawing.Bitmap ToBitmap(this string boxInfo, float zoom)
        {
            DrawGraph d = new DrawGraph();
            // Scaling is applied to the text by ZoomExpress.NumZoom, and DrawGraph's Zoom is fixed
            // at 1 before drawing.
            boxInfo = ZoomExpress.NumZoom(boxInfo, zoom);
            d.Zoom = 1;
            return d.BuildGraph(boxInfo);
        }
        public static System.Drawing.Imaging.Metafile ToMetafile(this string boxInfo)
        {
            return ToMetafile(boxInfo, 1);
        }
        public static System.Drawing.Imaging.Metafile ToMetafile(this string boxInfo, float zoom)
        {
            // Unlike ToBitmap, the zoom is passed straight to PubMetaFile.GetMetafile.
            System.Drawing.Imaging.Metafile mf = PubMetaFile.GetMetafile(boxInfo, zoom);
            return mf;
        }




        public static string ToStringEx(this CaltaLor.TransformType exp)
        {
            // Combined types map to comma lists such as "X,90", which ToTransformType reads back;
            // Normal and any unlisted value give "0".
            switch (exp)
            {
                case CaltaLor.TransformType.R180:
                    return "180";
                case CaltaLor.TransformType.R270:
                    return "270";
                case CaltaLor.TransformType.R90:
                    return "90";
                case CaltaLor.TransformType.X:
                    return "X";
                case CaltaLor.TransformType.X_R90:
                    return "X,90";
                case CaltaLor.TransformType.Y:
                    return "Y";
                case CaltaLor.TransformType.Y_R90:
                    return "Y,90";
                case CaltaLor.TransformType.Normal:
                default:
                    return "0";
            }
        }

        public static CaltaLor.TransformType ToTransformType(this string exp)
        {
            CaltaLor.TransformType res = CaltaLor.TransformType.Normal;
            // Tokens are upper-cased and folded into the result in order through Transform, so
            // "x,90" applies X then R90; unknown tokens, including ones with spaces like " 90",
            // are ignored and an empty string gives Normal.
            string[] arr = exp.ToUpper().Split(new char[] { ',' });
            foreach (string str in arr)
            {
                switch (str)
                {
                    case "R180":
                    case "180":
                        res = Transform(res, CaltaLor.TransformType.R180);
                        break;
                    case "R270":
                    case "270":
                        res = Transform(res, CaltaLor.TransformType.R270);
                        break;
                    case "R90":
                    case "90":
                        res = Transform(res, CaltaLor.TransformType.R90);
                        break;
                    case "X":
                        res = Transform(res, CaltaLor.TransformType.X);
                        break;
                    case "Y":
                        res = Transform(res, CaltaLor.TransformType.Y);
                        break;
                    default:
                        break;
                }

            }
            return res;
        }
        public static string ToDXFType(this string exp)
        {
            string res = "";
            // Unlike ToTransformType, tokens are not combined: each recognized one replaces the
            // result, so "X,90" returns only the 90 fragment and unknown input returns "".
            string[] arr = exp.ToUpper().Split(new char[] { ',' });
            foreach (string str in arr)
            {
                switch (str)
                {
                    case "R180":
                    case "180":
                        res = " 50\r\n180.0";
                        break;
                    case "R270":
                    case "270":
                        res = " 50\r\n270.0";
                        break;
                    case "R90":
                    case "90":
                        res = " 50\r\n90.0";
                        break;
                    case "X":
                        res = " 41\r\n-1.0";
                        break;
                    case "Y":
                        res = " 41\r\n-1.0\r\n 50\r\n180.0";
                        break;
                    default:
                        break;
                }

            }
            return res;
        }

        public static CaltaLor.TransformType Transform(this CaltaLor.TransformType exp, CaltaLor.TransformType trans)
        {
            // The current type and the new transform are passed to
            // CaltaLor.EprTransform.GetTransformType in that order.
            return CaltaLor.EprTransform.GetTransformType(new List<CaltaLor.TransformType> { exp, trans });
        }


        public static string ToVml(this string dxf)
        {
            // Converts the text with ImportDxf at Zoom 1 through GetSortVml.
            return new ImportDxf { Zoom = 1 }.GetSortVml(dxf);
        }

        /// <summary>
        /// Called as a normal static method, since its parameter has no this modifier.
        /// </summary>
        public static string ToCadScript(string vml)
        {
            OutputScript os = new OutputScript();
            return os.GetScript(vml);
        }


        #region 从字符串生成一条线的方法

        public static List<CaltaLor.line> ToFsLineList(this string lineExp)
        {
            // Line breaks are removed first so records may span lines; records are separated by
            // ';' and empty ones skipped.
            string l = lineExp.Replace("\r", "").Replace("\n", "");
            string[] lArr = l.Split(';');
            List<CaltaLor.line> lsR = new List<CaltaLor.line>();
            foreach (string i in lArr)
            {
                if (i != "")
                {
                    string newSi = i.Replace(";", "");
                    // Uses the text between the first and second ':' and reads four
                    // comma-separated numbers, so "L1:0,0,10,5;" gives one line (0,0,10,5); a
                    // record with no ':' or fewer than four values throws.
                    string[] LineInfo = newSi.Split(':')[1].Split(',');
                    lsR.Add(new CaltaLor.line(LineInfo[0].ToDouble(), LineInfo[1].ToDouble(), LineInfo[2].ToDouble(), LineInfo[3].ToDouble()));
                }
            }
            return lsR;
        }
        #endregion




        /// <summary>
        /// 扩展方法 跟String.Format完全一样，不过当格式化不健全时，不进行格式化。
        /// （这个方法主要运用于开发，当不知道第几次格式化的时候格式）
        /// </summary>
        public static string ExFormat(this string s, params object[] args)
        {
            try
            {
                // Any exception from string.Format, such as a missing argument for {2}, returns a
                // marker string with the raw template instead of throwing.
                return string.Format(s, args);
            }
            catch
            {
                return "Error ! [" + s + "]";
            }
        }
        public static bool ExContains(this string s, string witch, string split = ",")
        {
            // The separator is added on both sides of s but not of witch, so a caller wanting a
            // whole item passes ",b," and gets false for "a,bc"; a bare "b" also matches inside
            // "bc".
            return (split + s + split).IndexOf(witch) != -1;
        }

        /// <summary>
        /// 扩展方法 弹出警告框
        /// </summary>
        public static void ExAlert(this string s)
        {
            // Shows a modal message box and blocks until it is closed.
            MessageBox.Show(s);
        }
        /// <summary>
        /// 扩展方法 弹出警告框
        /// </summary>
        public static void ExAlert(this Form form, object obj)
        {
            // The form is not used; obj must not be null because ToString() is called on it.
            MessageBox.Show(obj.ToString());
        }
    }

    /// <summary>
    /// 下属数据格式化控件
    /// </summary>
    public class DataFormat
    {
        public static bool IsNumber(char keyChar)
        {
            // Key code 8 is backspace, allowed so the user can still delete.
            if (keyChar == 8)
            {
                return true;
            }
            // Char.IsDigit accepts every Unicode decimal digit, not only 0-9.
            if (Char.IsDigit(keyChar))
            {
                return true;
            }
            // Only the first character of the separator counts.
            if (keyChar == ExtendMethod.Dot[0])
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// IsNumber plus '-'; where the '-' may go is checked separately by 负号验证.
        /// </summary>
        public static bool IsFullNumber(char keyChar)
        {
            if (keyChar == 8)
            {
                return true;
            }
            if (Char.IsDigit(keyChar))
            {
                return true;
            }
            if (keyChar == ExtendMethod.Dot[0])
            {
                return true;
            }
            if (keyChar == '-')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Digits and backspace only.
        /// </summary>
        public static bool IsInt(char keyChar)
        {
            if (keyChar == 8)
            {
                return true;
            }
            if (Char.IsDigit(keyChar))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// IsInt plus '-', used with 负号验证 by FormatAsFullInt.
        /// </summary>
        public static bool IsFullInt(char keyChar)
        {
            if (keyChar == 8)
            {
                return true;
            }
            if (Char.IsDigit(keyChar))
            {
                return true;
            }
            if (keyChar == '-')
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// 快速排序
    /// </summary>
    public static class MathExtend
    {
        /// <summary>
        /// 快速排序（QuickSort）方法
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="left">左边界</param>
        /// <param name="right">右边界</param>
        public static void QuickSort<T>(this T[] array, int left, int right) where T : IComparable
        {
            // Sorts in place between inclusive bounds, so a full sort is array.QuickSort(0,
            // array.Length - 1); a range of one element or fewer returns at once.
            if (left < right)
            {
                int middle = GetMiddleFroQuickSort<T>(array, left, right);
                // The pivot's final index is left out of both halves, since it is already in
                // place.
                QuickSort<T>(array, left, middle - 1);
                QuickSort<T>(array, middle + 1, right);
            }
        }

        /// <summary>
        /// 返回快速排序中间数
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="left">左边界</param>
        /// <param name="right">右边界</param>
        /// <returns>返回快速排序中间数</returns>
        private static int GetMiddleFroQuickSort<T>(T[] array, int left, int right) where T : IComparable
        {
            // The first element is the pivot, and its slot becomes a hole filled from alternating
            // ends.
            T tempLeft = array[left];
            while (left < right)
            {
                // From the right, skips elements greater than the pivot and moves the first one
                // not greater into the hole on the left.
                while (left < right && tempLeft.CompareTo(array[right]) < 0)
                { right--; }
                if (left < right)
                {
                    array[left] = array[right];
                    left++;
                }
                // From the left, skips elements smaller than the pivot and moves the first one not
                // smaller into the hole on the right.
                while (left < right && tempLeft.CompareTo(array[left]) > 0)
                { left++; }
                if (left < right)
                {
                    array[right] = array[left];
                    right--;
                }
                // The pivot is written at the current left index each pass; for [3,1,4,2] the
                // passes give [2,1,3,4] and return 2.
                array[left] = tempLeft;
            }
            return left;
        }
    }
}
