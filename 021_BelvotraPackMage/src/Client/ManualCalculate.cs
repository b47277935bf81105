using System;
using System.Collections.Generic;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;

namespace Belvotra.PackMage.Client
{
    /// <summary>A combo box entry: the text shown and the value it stands for.</summary>
    public class ComboBoxItemS
    {
        public string Text { get; set; }
        public string Value { get; set; }

        public ComboBoxItemS(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The calculate tool of ManualLayout: the sheet size, the sort solutions the layout service
    /// finds for the box in hand (comboComposing), how a solution is laid out (comboRankType,
    /// the gaps), the step-and-repeat of the picked boxes and the automatic cut.
    /// </summary>
    public class ManualCalculate : Form
    {
        public ComboBox comboComposing = new ComboBox { Name = "comboComposing", DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBox comboRankType = new ComboBox { Name = "comboRankType", DropDownStyle = ComboBoxStyle.DropDownList };
        public Button btnCalculate = new Button { Name = "btnCalculate", Text = "计算" };
        public Button btnAarrange = new Button { Name = "btnAarrange", Text = "排列" };
        public Button btnAutoCut = new Button { Name = "btnAutoCut", Text = "自动裁切" };
        public TextBox txtPaperW = new TextBox { Name = "txtPaperW", Text = "1000", Tag = "10,10000" };
        public TextBox txtPaperH = new TextBox { Name = "txtPaperH", Text = "700", Tag = "10,10000" };
        public TextBox txtHSpacing1 = new TextBox { Name = "txtHSpacing1", Text = "0" };
        public TextBox txtVSpacing1 = new TextBox { Name = "txtVSpacing1", Text = "0" };
        public TextBox txtHSpacing2 = new TextBox { Name = "txtHSpacing2", Text = "0" };
        public TextBox txtVSpacing2 = new TextBox { Name = "txtVSpacing2", Text = "0" };
        public NumericUpDown numRows = new NumericUpDown { Name = "numRows", Minimum = 1, Maximum = 100, Value = 1 };
        public NumericUpDown numCols = new NumericUpDown { Name = "numCols", Minimum = 1, Maximum = 100, Value = 2 };
        public TextBox txtRowGap = new TextBox { Name = "txtRowGap", Text = "0" };
        public TextBox txtColGap = new TextBox { Name = "txtColGap", Text = "0" };

        /// <summary>The lower and upper corner of the box the solutions are for.</summary>
        public PointF BoxMinPt;
        public PointF BoxMaxPt;

        /// <summary>Step and repeat of the picked boxes: rows, columns, row gap, column gap (mm).</summary>
        public Action<float[]> Arrange;

        public ManualCalculate()
        {
            Name = "ManualCalculate";
            Text = "计算";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 420);
            comboRankType.Items.AddRange(new object[] { "横排", "竖排", "混排" });
            comboRankType.SelectedIndex = 0;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            Action<string, Control> row = (label, c) =>
            {
                c.Dock = DockStyle.Fill;
                table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(c);
            };
            row("纸宽", txtPaperW);
            row("纸高", txtPaperH);
            row("", btnCalculate);
            row("方案", comboComposing);
            row("排法", comboRankType);
            row("横距1", txtHSpacing1);
            row("竖距1", txtVSpacing1);
            row("横距2", txtHSpacing2);
            row("竖距2", txtVSpacing2);
            row("行数", numRows);
            row("列数", numCols);
            row("行距", txtRowGap);
            row("列距", txtColGap);
            row("", btnAarrange);
            row("", btnAutoCut);
            Controls.Add(table);
            btnAarrange.Click += (s, e) =>
            {
                if (Arrange != null)
                    Arrange(new[] { (float)numRows.Value, (float)numCols.Value, txtRowGap.Text.FormatUnit2mm(), txtColGap.Text.FormatUnit2mm() });
            };
            // Closing only hides the tool: the layout keeps reading its values.
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); }
            };
        }

        /// <summary>The sheet size in millimetres.</summary>
        public SizeF PaperSize
        {
            get { return new SizeF(txtPaperW.Text.FormatUnit2mm(), txtPaperH.Text.FormatUnit2mm()); }
        }

        /// <summary>
        /// Asks the layout service for the sort solutions of box <paramref name="boxNo"/> (its
        /// lines <paramref name="boxExp"/>) on a worker thread, with the progress panel shown, and
        /// lists them in comboComposing ("msgSolutions 1", ...). A faulted service or a failed call
        /// is told in a message box.
        /// </summary>
        public void DoCalNew(string boxNo, string boxExp, Panel panProgress, Label lblCur, Label lblTimeOut, ProgressBar progressBar1, string msgSolutions, string msgError)
        {
            DrawExp exp = new DrawExp(boxExp);
            BoxMinPt = exp.minPoint;
            BoxMaxPt = exp.maxPoint;
            comboComposing.DataSource = null;
            SetButtons(false);
            DateTime start = DateTime.Now;
            lblCur.Text = boxNo;
            lblTimeOut.Text = "";
            progressBar1.Style = ProgressBarStyle.Marquee;
            panProgress.Visible = true;
            panProgress.BringToFront();
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) => lblTimeOut.Text = ((int)(DateTime.Now - start).TotalSeconds).ToString() + "s";
            timer.Start();
            Form owner = panProgress.FindForm();
            StaticMethods.RunThread(() =>
            {
                string value = null;
                try
                {
                    using (var sv = WcfClient.GetService())
                    {
                        if (sv.State != CommunicationState.Faulted)
                        {
                            float partW, partH;
                            string sortExp = MainMakeUp.GetSortExp(boxExp, out partW, out partH);
                            value = sv.GetSortSolution(Program.Data.User, boxNo, sortExp);
                        }
                    }
                }
                catch
                {
                }
                Action done = () =>
                {
                    timer.Stop();
                    timer.Dispose();
                    panProgress.Visible = false;
                    SetButtons(true);
                    if (value == null)
                    {
                        MessageBox.Show("［" + boxNo + "］" + msgError);
                        return;
                    }
                    if (value == "") return;
                    int count = 0;
                    List<ComboBoxItemS> list = value.ToList(x => new ComboBoxItemS(msgSolutions + (++count).ToString(), x), '#');
                    comboComposing.DataSource = list;
                    comboComposing.DisplayMember = "Text";
                    comboComposing.ValueMember = "Value";
                };
                Control ui = owner != null ? (Control)owner : this;
                if (ui.IsHandleCreated && !ui.IsDisposed) ui.BeginInvoke(done);
            });
        }

        private void SetButtons(bool enabled)
        {
            btnCalculate.Enabled = enabled;
            btnAarrange.Enabled = enabled;
            btnAutoCut.Enabled = enabled;
            comboComposing.Enabled = enabled;
        }
    }

    /// <summary>The sort view of ManualLayout: a second sheet, showing a sort solution on its own.</summary>
    public class SortView : Form
    {
        public BoxExpPicControl sortExpBox = new BoxExpPicControl { Name = "sortExpBox", Dock = DockStyle.Fill };

        public SortView()
        {
            Name = "SortView";
            Text = "排版预览";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 240);
            Controls.Add(sortExpBox);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); }
            };
        }
    }

    /// <summary>
    /// Chooses the lines of a box that are kept for sorting: the lines (shareLineExp.LineList) are
    /// switched off or on in the view; OK keeps the indexes of those left on in shareLineExp.ToSort
    /// and calls RefreshBoxData.
    /// </summary>
    public class AdjustLineExp : Form
    {
        public DataLineExp shareLineExp;
        public Action RefreshBoxData;
        private AdjustLineExpControl _lines = new AdjustLineExpControl { Dock = DockStyle.Fill };

        public AdjustLineExp()
        {
            Name = "AdjustLineExp";
            Text = "线条排序";
            ClientSize = new Size(480, 400);
            var ok = new Button { Name = "btnOK", Text = "OK", Dock = DockStyle.Bottom };
            Controls.Add(_lines);
            Controls.Add(ok);
            Load += (s, e) =>
            {
                _lines._npBox = new LineBox(shareLineExp.LineList, _lines.Width, _lines.Height);
                _lines.SelectAddEvent();
                _lines.Invalidate();
            };
            ok.Click += (s, e) =>
            {
                shareLineExp.ToSort = _lines.OutputIdxList();
                if (RefreshBoxData != null) RefreshBoxData();
                Close();
            };
        }
    }
}
