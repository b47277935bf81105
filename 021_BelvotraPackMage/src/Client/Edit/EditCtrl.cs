/*
 * Defines a parameter record that prints as name=value, a lazily created shared editor helper, and
 * a delimited-list membership test. SetTextBox walks a control tree recursively, styling every
 * TextBox it finds and wiring click, Enter and Escape handlers. Other controls are only descended
 * into, so a TextBox's own children are not visited. All wired boxes share one remembered control
 * name, so a click selects all text only when it lands on a differently named box than the
 * previous click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Belvotra.PackMage.ExtendMethod;

namespace Belvotra.PackMage.Client.Edit
{
    public struct BoxParams
    {
        public string Name;
        public float Value;
        public string Desc;
        public string DropDownList;
        public string Note;
        public string RelativedParams;//与其它参数的联动
        public string OutputRelation;

        /// <summary>
        /// Optional text fields default to empty strings, not null.
        /// </summary>
        public BoxParams(string name, float v, string desc = "", string drop = "", string note = "", string relatived = "", string output = "")
        {
            Name = name;
            Value = v;
            Desc = desc;
            DropDownList = drop;
            Note = note;
            RelativedParams = relatived;
            OutputRelation = output;
        }

        public override string ToString()
        {
            // For example, Name "w" and Value 1.5 give "w=1.5"; the float is formatted with the
            // current culture, so the decimal separator can vary.
            return Name + "=" + Value.ToString();
        }
    }

    /// <summary>
    /// 编辑器集合：主要处理一些特殊事件
    /// </summary>
    public class EditCtrl
    {
        private static EditCtrl _instance;
        private string _cacheClick = "";//缓存上次点击的控件名(用来监测新的点击事件)

        public EditCtrl()
        {
        }

        public static EditCtrl GetSingleton()
        {
            // The instance is created on the first call and reused by every later call.
            if (_instance == null) _instance = new EditCtrl();
            return _instance;
        }

        public static EditCtrl Default
        {
            get
            {
                return GetSingleton();
            }
        }
        #region 让文本框点击一次性选中文字
        /// <summary>
        /// 让文本框点击一次性选中文字
        /// </summary>
        /// <param name="form"></param>
        public void SetTextBox(Control form)
        {
            Action<TextBox> setText = (txt) =>
            {
                txt.BorderStyle = BorderStyle.FixedSingle;
                txt.AutoSize = false;
                txt.Height = 18;

                txt.ForeColor = Color.Chocolate;
                txt.MouseClick += (newObj, e) =>
                {
                    var thisTxt = (TextBox)newObj;
                    // Because names are compared, two boxes sharing a name (for example both
                    // empty) never trigger a re-selection when clicking between them.
                    if (_cacheClick != thisTxt.Name)//如果发现新的生成的当前TextBox
                    {
                        _cacheClick = thisTxt.Name;
                        thisTxt.SelectAll();
                    }
                };

                txt.FormatForPackmage();//统一格式化

                #region 编辑框里绑定数据的记忆功能
                txt.BindCache();

                txt.KeyDown += (sender, e) =>
                {
                    // Enter simulates a Tab key press, moving focus to the next control.
                    if (e.KeyCode == Keys.Return) SendKeys.Send("{Tab}");
                    if (e.KeyCode == Keys.Escape)
                    {
                        // Escape calls ResetCacheText, then selects all text so the next keystroke
                        // replaces it.
                        txt.ResetCacheText();
                        txt.SelectAll();
                    }
                };
                #endregion
            };

            // Declared as null first so the lambda can refer to itself for recursion.
            Action<Control> toDo = null;
            toDo = (control) =>
            {
                if (control is TextBox) setText((TextBox)control);
                else
                {
                    foreach (Control c in control.Controls)
                    {
                        toDo(c);
                    }
                }
            };

            toDo(form);
        }
        #endregion

    }

    #region 扩展方法
    public static class MethodEx
    {
        #region 方法扩展类
        /// <summary>
        /// 字符串以某分隔符隔离开并判断是否包含给定的ID
        /// </summary>
        /// <param name="a"></param>
        /// <param name="split"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool ContainEx(this string a, string split, string b)
        {
            // Wrapping both strings in the separator forces whole-item matches: with ",", "1,12,3"
            // and "2", ",2," is not found in ",1,12,3," so the result is false, while "12"
            // matches; the comparison ignores case.
            return ((split + a + split).IndexOf(split + b + split, StringComparison.CurrentCultureIgnoreCase) != -1);
        }
        #endregion
    }
    #endregion
}
