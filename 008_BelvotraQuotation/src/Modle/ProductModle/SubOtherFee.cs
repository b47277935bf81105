using System;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// An added fee of a product or part, by template: 1 a fixed amount, 2 a unit price times a
    /// quantity, 3 a price per square metre times a size (mm) times a quantity.
    /// </summary>
    public static class SubOtherFee
    {
        /// <summary>A row for a fee of the template (its first control a tick box); delete runs from its "删除" link; lblUnit is its money unit label.</summary>
        public static Panel GeneratePan(int template, Action<Panel> delete, out Label lblUnit)
        {
            var pan = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Name = "panOtherFee" + template };
            pan.Controls.Add(new CheckBox { Name = "chkOtherFee", Tag = "Save", Checked = true, AutoSize = true, Text = "" });
            Action<string, string, string, int> box = (label, name, text, width) =>
            {
                pan.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
                var txt = new TextBox { Name = name, Tag = "Save", Text = text, Width = width };
                if (name != "txtOtherName") InputFormatMgr.BindingKeyPress(txt, DigitType.UFloat);
                pan.Controls.Add(txt);
            };
            box("费项：", "txtOtherName", "", 120);
            if (template == 1) box("费用：", "txtFee", "0", 60);
            else
            {
                box(template == 3 ? "每平方米单价：" : "单价：", "txtPrice", "0", 50);
                if (template == 3) { box("宽(mm)：", "txtW", "0", 50); box("高(mm)：", "txtH", "0", 50); }
                box("数量：", "txtQty", "0", 50);
            }
            lblUnit = new Label { Text = "元", AutoSize = true, Margin = new Padding(3, 6, 0, 0), Name = "lblUnit" };
            pan.Controls.Add(lblUnit);
            var del = new LinkLabel { Text = "删除", AutoSize = true, Margin = new Padding(3, 6, 0, 0) };
            del.LinkClicked += (s, e) => { if (delete != null) delete(pan); };
            pan.Controls.Add(del);
            return pan;
        }

        private static double Value(Panel p, string name)
        {
            var c = p.Controls.Find(name, false).FirstOrDefault();
            return c == null ? 0 : c.Text.ToDouble();
        }

        private static bool On(Panel p)
        {
            var chk = p.Controls.Count > 0 ? p.Controls[0] as CheckBox : null;
            return chk == null || chk.Checked;
        }

        /// <summary>The fee of a row (0 when it is not ticked).</summary>
        public static double GetPanelFee(Panel p)
        {
            if (!On(p)) return 0;
            if (p.Controls.Find("txtFee", false).Length > 0) return Value(p, "txtFee");
            double fee = Value(p, "txtPrice") * Value(p, "txtQty");
            if (p.Controls.Find("txtW", false).Length > 0) fee *= Value(p, "txtW") / 1000 * Value(p, "txtH") / 1000;
            return fee;
        }

        /// <summary>The row as a result line: its name, how its fee is worked out, the fee.</summary>
        public static Tuple<string, string, string> GetPanelExpr(Panel p)
        {
            var nameBox = p.Controls.Find("txtOtherName", false).FirstOrDefault();
            string name = nameBox == null ? "" : nameBox.Text;
            double fee = GetPanelFee(p);
            string expr;
            if (p.Controls.Find("txtFee", false).Length > 0) expr = fee.ToString();
            else if (p.Controls.Find("txtW", false).Length > 0)
                expr = string.Format("{0}*{1}/1000*{2}/1000*{3}", Value(p, "txtPrice"), Value(p, "txtW"), Value(p, "txtH"), Value(p, "txtQty"));
            else expr = string.Format("{0}*{1}", Value(p, "txtPrice"), Value(p, "txtQty"));
            return Tuple.Create(name, expr, fee.ToString());
        }
    }
}
