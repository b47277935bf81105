using System;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The steps of setting up quotations, in order; each step opens the screen that registered
    /// itself for it (the paper screen for paper types and brands).
    /// </summary>
    public class FlowDiagram : Form
    {
        public static Action DoSetPaperType;
        public static Action DoSetPaperBrand;

        public FlowDiagram()
        {
            Text = "报价流程";
            var pan = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(20) };
            Action<string, Func<Action>> step = (text, act) =>
            {
                var btn = new Button { Text = text, Width = 200, Height = 32, Name = "btn" + pan.Controls.Count };
                btn.Click += (s, e) => { var a = act(); if (a != null) a(); else MessageBox.Show("请先打开纸张设置。"); };
                pan.Controls.Add(btn);
            };
            step("1. 设置纸张种类", () => DoSetPaperType);
            step("2. 设置纸张品牌", () => DoSetPaperBrand);
            Controls.Add(pan);
        }
    }
}
