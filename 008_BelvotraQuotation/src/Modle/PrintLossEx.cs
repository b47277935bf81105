/*
 * A window that edits and saves the print-loss setting of one count set, plus the static formula
 * that applies it. ShowSingleTon keeps a single window open and builds a new one when none is open
 * or it is for another count set. On Load the boxes are filled from the saved setting, if there is
 * one. Save packs both boxes into one "︙Fixed§…︙Percent§…" text, then adds or modifies the saved
 * row. GetFee reads Fixed and Percent back from the PrintLossEx_M table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The print loss of a count set when it is worked out on its own (印刷损耗印色表): a fixed
    /// number of sheets per printed colour plus a percentage of the sheets printed.
    /// </summary>
    public class PrintLossEx : Form
    {
        /// <summary>
        /// The one window shown; it is replaced when it is disposed or belongs to another count
        /// set.
        /// </summary>
        private static PrintLossEx _singleTon;
        private readonly QuotCode _count;
        private readonly TextBox txtFixed = new TextBox { Name = "txtFixed", Tag = "save", Text = "50", Width = 60 };
        private readonly TextBox txtPercent = new TextBox { Name = "txtPercent", Tag = "save", Text = "3", Width = 60 };
        /// <summary>
        /// Set again on each ShowSingleTon call, so only the latest caller is told after a save.
        /// </summary>
        private Action _afterSave;

        private PrintLossEx(QuotCode count)
        {
            _count = count;
            Text = "印刷损耗印色表 [" + Models.FormatUserID(count.UserID) + "]";
            var pan = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(10) };
            pan.Controls.Add(new Label { Text = "每色固定损耗(张)：", AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            pan.Controls.Add(txtFixed);
            pan.Controls.Add(new Label { Text = "百分比损耗(%)：", AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            pan.Controls.Add(txtPercent);
            // Only the user who owns the count set can save.
            var save = new Button { Text = "保存", Name = "btnSave", Enabled = count.UserID == Models.OperateUserID };
            save.Click += (s, e) => Save();
            pan.Controls.Add(save);
            Controls.Add(pan);
            // The fixed loss takes whole numbers only, while the percentage may have a fraction.
            InputFormatMgr.BindingKeyPress(txtFixed, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtPercent, DigitType.UFloat);
            Load += (s, e) =>
            {
                var saved = Models.Default.GetPrintLossEx(_count);
                if (saved == null) return;
                var m = saved.Item1.ToDictionaryEx();
                string v;
                if (m.TryGetValue("Fixed", out v)) txtFixed.Text = v;
                if (m.TryGetValue("Percent", out v)) txtPercent.Text = v;
            };
        }

        public static void ShowSingleTon(QuotCode count, FormWindowState windowState, Form parent, Action afterSave)
        {
            // A window still open for the same count set is reused, so what was typed into it is
            // kept.
            if (_singleTon == null || _singleTon.IsDisposed || _singleTon._count != count) _singleTon = new PrintLossEx(count);
            _singleTon._afterSave = afterSave;
            if (parent != null) _singleTon.MdiParent = parent;
            _singleTon.WindowState = windowState;
            _singleTon.Show();
            _singleTon.Activate();
        }

        private void Save()
        {
            var one = new Quot_Print_LossEx
            {
                User_ID = _count.UserID, Count_Set_ID = _count.CountID,
                Print_Loss_M = "︙Fixed§" + txtFixed.Text.ToInt() + "︙Percent§" + txtPercent.Text.ToDouble(),
                Print_Loss_D = string.Empty
            };
            // Read again on every save, so a second save modifies the row that the first one
            // added.
            bool isNew = Models.Default.GetPrintLossEx(_count) == null;
            // Stays ServiceError when the call never sets it, which shows the failure message.
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = Models.LongWaitHandle(() => sc.AddOrModifyPrintLossEx(Models.UserCode, one, isNew)));
            if (msg != NMessagge.Success) { MessageBox.Show(Models.WcfFaildMsg(msg, "保存失败！")); return; }
            // Runs only after the service reports success.
            if (_afterSave != null) _afterSave();
        }

        /// <summary>
        /// The waste sheets of one printing: fixed sheets times the colours (普色数 and the plates of
        /// 专色数) plus the percentage of the sheets (车头数量), rounded up.
        /// </summary>
        public static int GetFee(DataSet ds, out string description, params Dictionary<string, object>[] dics)
        {
            var m = ds.Tables["PrintLossEx_M"];
            // The colour count is the plain colours plus ToPlate of each spot colour; a missing
            // spot-colour list counts as none.
            int colors = dics.GetValueFromDicts<int>("普色数") + (dics.GetValueFromDicts<List<PrintColor>>("专色数") ?? new List<PrintColor>()).Sum(x => x.ToPlate);
            int sheets = dics.GetValueFromDicts<int>("车头数量");
            double fixedPer = m.GetD("Fixed"), percent = m.GetD("Percent");
            // Example: fixed 50 × 4 colours + 1010 sheets × 3% = 200 + 30.3, which rounds up to
            // 231.
            int res = (int)Math.Ceiling(fixedPer * colors + sheets * percent / 100);
            description = string.Format("印刷损耗=每色{0}*色数{1}+印张数{2}*{3}%={4}", fixedPer, colors, sheets, percent, res);
            return res;
        }
    }
}
