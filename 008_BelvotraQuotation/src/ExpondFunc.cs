using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belvotra.Quotation.Modle;

namespace Belvotra.Quotation
{
    /// <summary>
    /// The quotation program's conversions and small helpers: text to numbers, values read from the
    /// saved detail strings ("key§value︙key§value"), from a table's first row and from the
    /// parameter dictionaries of a calculation.
    /// </summary>
    public static class ExpondFunc
    {
        #region text to values
        /// <summary>A number in the text, or 0 when the text is blank or no number.</summary>
        public static double ToDouble(this string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public static float ToFloat(this string s)
        {
            return (float)ToDouble(s);
        }

        /// <summary>The tier limits written in the text (Models.GetGrade).</summary>
        public static List<int> GetGrade(this string s)
        {
            return Models.Default.GetGrade(s);
        }

        /// <summary>The whole number in the text (a decimal is rounded down), or 0.</summary>
        public static int ToInt(this string s)
        {
            int i;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            return (int)Math.Floor(ToDouble(s));
        }

        /// <summary>True for "true" (any case) and for a number other than 0.</summary>
        public static bool ToBool(this string s)
        {
            bool b;
            if (bool.TryParse(s, out b)) return b;
            return ToDouble(s) != 0;
        }

        /// <summary>The text split at any of the characters of split, without blank items.</summary>
        public static List<string> ToListEx(this string s, string split)
        {
            if (string.IsNullOrEmpty(s)) return new List<string>();
            return s.Split(split.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>The items of the text, each converted by conv.</summary>
        public static List<T> ToListEx<T>(this string s, string split, Func<string, T> conv)
        {
            return ToListEx(s, split).Select(conv).ToList();
        }
        #endregion

        #region saved values
        /// <summary>
        /// The value saved under key in a detail string whose items are separated by itemSplit and
        /// whose key and value are separated by valueSplit; null when the key is not there.
        /// </summary>
        public static string GetValueFromDBDetail(this string detail, string key, char itemSplit = '︙', char valueSplit = '§')
        {
            if (string.IsNullOrEmpty(detail)) return null;
            foreach (var item in detail.Split(itemSplit))
            {
                int i = item.IndexOf(valueSplit);
                if (i >= 0 && item.Substring(0, i) == key) return item.Substring(i + 1);
            }
            return null;
        }

        /// <summary>The text in column col of the table's first row; empty when there is none.</summary>
        public static string GetS(this DataTable M, string col)
        {
            if (M == null || M.Rows.Count == 0 || !M.Columns.Contains(col)) return string.Empty;
            var v = M.Rows[0][col];
            return v == null || v == DBNull.Value ? string.Empty : v.ToString();
        }

        public static bool GetB(this DataTable M, string col) { return GetS(M, col).ToBool(); }

        public static double GetD(this DataTable M, string col) { return GetS(M, col).ToDouble(); }

        public static int GetI(this DataTable M, string col) { return GetS(M, col).ToInt(); }

        public static float GetF(this DataTable M, string col) { return GetS(M, col).ToFloat(); }

        /// <summary>Sets the value of key, added or replaced.</summary>
        public static void AddOrUpdateEx<TKey, TValue>(this System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue> dic, TKey key, TValue value)
        {
            dic.AddOrUpdate(key, value, (k, old) => value);
        }

        /// <summary>The value of key, or the type's default when it is not there.</summary>
        public static TValue TryGetValueEx<TKey, TValue>(this System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue> dic, TKey key)
        {
            TValue v;
            return dic.TryGetValue(key, out v) ? v : default(TValue);
        }

        /// <summary>Whether every spot colour of other is among the colours (both sides may share a plate).</summary>
        public static bool VerifyContain(this List<PrintColor> colors, List<PrintColor> other)
        {
            return other.All(o => colors.Any(c => c.Equals(c, o)));
        }

        /// <summary>
        /// The value of key from the first of the dictionaries that holds it; with mustHave a
        /// missing key is an error, else it gives the type's default.
        /// </summary>
        public static T GetValueFromDicts<T>(this Dictionary<string, object>[] dics, string key, bool mustHave = false)
        {
            foreach (var dic in dics ?? new Dictionary<string, object>[0])
            {
                object v;
                if (dic != null && dic.TryGetValue(key, out v))
                {
                    if (v is T) return (T)v;
                    return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
                }
            }
            if (mustHave) throw new ArgumentException("缺少参数：" + key);
            return default(T);
        }
        #endregion

        #region processes
        /// <summary>The last part of a full type name, e.g. "NotePad" of "Belvotra.Quotation.Modle.ProcessModle.NotePad".</summary>
        public static string GetClassName(this string fullName)
        {
            return fullName.Substring(fullName.LastIndexOf('.') + 1);
        }

        static string ClassNameOf(object form)
        {
            if (form == null) return string.Empty;
            if (form is string) return (string)form;
            if (form is Type) return ((Type)form).Name;
            return form.GetType().Name;
        }

        /// <summary>The process ID (ProcessClassMapID) of a process editor, its type or its class name.</summary>
        public static string GetProcessIDFromClassName(this object form)
        {
            string id;
            return Models.ProcessClassMapID.TryGetValue(ClassNameOf(form), out id) ? id : Models.ProcessClassMapID["Default"];
        }

        /// <summary>The material configuration of a process editor (ProcessMaterialCfg), null when it has none.</summary>
        public static ProcessMaterialCfg GetProcessMaterialRef(object form)
        {
            ProcessMaterialCfg cfg;
            return Models.ProcessMaterialCfg.TryGetValue(ClassNameOf(form), out cfg) ? cfg : null;
        }

        /// <summary>
        /// The factors a process's loss may depend on: the quantities every process has and those of
        /// the process's own parameters (ProcessParamsManager) that are factors.
        /// </summary>
        public static List<RefFactor> GetLossRefFactor(object form)
        {
            var names = new List<string> { "车头数量", "产品数量" };
            List<Belvotra.PackMage.DynamicLogic.MEProcessParam> pars;
            if (Models.ProcessParamsManager.TryGetValue(GetProcessIDFromClassName(form), out pars))
                names.AddRange(pars.Select(x => x.Name));
            var res = new List<RefFactor>();
            foreach (var n in names.Distinct())
            {
                try { res.Add(n); }
                catch (ArgumentException) { }
            }
            return res;
        }

        /// <summary>The product sizes offered for a product module, else the default ones.</summary>
        public static List<ProductSize> GetProductSize(string pdtModular)
        {
            List<ProductSize> lst;
            if (pdtModular != null && Models.ProductSizeManager.TryGetValue(pdtModular, out lst)) return lst;
            return Models.ProductSizeManager["Default"];
        }
        #endregion

        #region windows
        /// <summary>Runs act on the thread of ctrl.</summary>
        public static void InvokeRun(this Action act, Control ctrl)
        {
            if (ctrl != null && ctrl.InvokeRequired) ctrl.Invoke(act);
            else act();
        }

        /// <summary>Places a dialog in the middle of the main window, or of the screen.</summary>
        public static void SetFormLocation(this Form frm)
        {
            var owner = Models.Default.MDIParentForm;
            var area = owner != null && owner.Visible ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            frm.StartPosition = FormStartPosition.Manual;
            frm.Location = new Point(area.Left + Math.Max(0, (area.Width - frm.Width) / 2), area.Top + Math.Max(0, (area.Height - frm.Height) / 2));
        }

        /// <summary>Makes a control blink a few times to draw the eye to it.</summary>
        public static void DoFlash(Control ctrl)
        {
            var color = ctrl.BackColor;
            int n = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                ctrl.BackColor = n % 2 == 0 ? Color.Orange : color;
                if (++n >= 6) { ctrl.BackColor = color; timer.Dispose(); }
            };
            timer.Start();
        }

        /// <summary>The image as PNG in Base64 text.</summary>
        public static string BitmapToBase64String(Image pic)
        {
            using (var ms = new MemoryStream())
            {
                pic.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        #endregion
    }
}
