/*
 * Edits the loss settings of one process in a borderless sub-form: an on/off switch, a txtTiao or
 * txtJiao count with a percentage, and an optional grid whose values depend on reference factors.
 * The public constructor chains to the private one, picks which count box is shown and builds
 * factor checkboxes, and Load binds M to the controls. Clicking a factor checkbox rebuilds the
 * grid from a copy of M through LoadDynData and InitDGVHead. GetFee reads saved M and D tables to
 * produce the loss values, taking a grid row from Models.CalcRefFactorsRes when advanced mode is
 * on.
 */
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.ServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    public class SubLossEx : Form
    {
        #region var
        public static readonly string LossEx_M = "LossEx_M";
        public static readonly string LossEx_D = "LossEx_D";
        /// <summary>
        /// True selects txtJiao and "校版" grid columns; false selects txtTiao and "固定" columns, in
        /// the form and in GetFee.
        /// </summary>
        private bool _hasJiao;
        private List<RefFactor> _factors;
        /// <summary>
        /// A null value, tested through the cast to string, means no column factor, and the grid is
        /// then hidden.
        /// </summary>
        private RefFactor? _columnFactor;
        private List<RefFactor> _rowFactors;
        /// <summary>
        /// Filled by Models.GenerateFlPan; RefreshVisible shows each panel only while its checkbox
        /// is checked.
        /// </summary>
        private Dictionary<CheckBox, Panel> _ctDict;
        private QuotCode _count;
        /// <summary>
        /// M holds the settings bound to the controls and is read at row 0 by chkOrLink_Click; D
        /// backs the advanced grid.
        /// </summary>
        public DataTable M = new DataTable();
        public DataTable D = new DataTable();
        /// <summary>
        /// Refilled by GetFixColumns and read by InitDGVHead for span headers, so GetFixColumns
        /// must run first.
        /// </summary>
        private List<String> _listQty = new List<string>();
        #endregion

        /// <summary>
        /// The hidden count box is set to "0", so a designer default such as txtTiao's 50 cannot
        /// leak into the saved values.
        /// </summary>
        public SubLossEx(QuotCode count, Control form, bool hasJiao,bool lossTarget=true) : this(count)
        {
            _hasJiao = hasJiao;
            if (_hasJiao)
                txtTiao.Text = "0";
            else
                txtJiao.Text = "0";

            label2.Visible = txtJiao.Visible = _hasJiao;
            label1.Visible = txtTiao.Visible = !_hasJiao;
            // The tooltip formula names its fixed term from hasJiao and its base quantity from
            // lossTarget.
            toolTip1.SetToolTip(picNotice1, string.Format("注：本工序损耗={0}+{1}*百分比损耗", _hasJiao ? "校版损耗*色数" : "固定损耗",lossTarget?"印张正数":"产品数量"));
            _factors = ExpondFunc.GetLossRefFactor(form);
            _ctDict = Models.GenerateFlPan(_count, panFactors, _factors, chkOrLink_Click);
            // The grid cell format handler is attached only when some factor is in Size mode.
            if (_factors.Exists(x => x.Mode == RefFactor.FactorMode.Size))
                Models.Default.SetGridCellFormatEvent(dgvLossHigh, _count.UserID);
        }

        /// <summary>
        /// Returns true only when HasLoss, HasHigh and LossWithPart in lossM are all true, stopping
        /// at the first false flag.
        /// </summary>
        public static bool HasLossHighSetting(string lossM)
        {
            if (!ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(lossM, "HasLoss")))
                return false;
            if (!ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(lossM, "HasHigh")))
                return false;
            if (!ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(lossM, "LossWithPart")))
                return false;
            return true;
        }

        private SubLossEx(QuotCode count)
        {
            InitializeComponent();

            _count = count;
            InputFormatMgr.BindingKeyPress(txtTiao, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtJiao, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtBai, DigitType.UFloat);
            // Each cell editor the grid shows gets the unsigned-float key filter.
            dgvLossHigh.EditingControlShowing += (a, b) => InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat);
            chkHasLoss.Click += chkSetting_Changed;
            chkHasHigh.Click += chkSetting_Changed;
            radLossWithPart.Click += radAdvanceWith_CheckedChanged;
            radLossWithPrice.Click += radAdvanceWith_CheckedChanged;
            // Keeps the container as tall as the factor flow panel, then recomputes the form
            // height.
            panFactors.SizeChanged += (a, b) =>
            {
                panFlpContainer.Height = panFactors.Height;
                SetHeight();
            };
            Load += (a, b) =>
            {
                Models.Default.GenerateAndBindTable(M,this);
                Models.Default.SetGridStyle(dgvLossHigh, 23, 40);
                SetHeight();

                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(
                    this,
                    new List<Control>() { panFlpContainer },
                    20);
            };
        }

        /// <summary>
        /// Yields one count/"%" pair per column-factor condition. With conditions ["1000","5000"]
        /// and _hasJiao false it returns 固定,%,固定,% and _listQty holds both; with no column factor
        /// or null conditions it returns one pair and _listQty stays empty.
        /// </summary>
        private List<string> GetFixColumns
        {
            get
            {
                List<string> res = new List<string>();
                Action fixColumnAdd = () =>
                {
                    if (_hasJiao)
                        res.Add("校版");
                    else
                        res.Add("固定");
                    res.Add("%");
                };
                _listQty.Clear();
                if ((string)_columnFactor != null)
                {
                    var conditions = Models.Default.GetFactorConditions(_columnFactor.Value, _count.UserID, true);
                    if (conditions != null)
                    {
                        _listQty.AddRange(conditions);
                        foreach (string col in _listQty)
                            fixColumnAdd();
                    }
                    else
                        fixColumnAdd();
                }
                else
                    fixColumnAdd();
                return res;
            }
        }

        /// <summary>
        /// Row factors in Input mode use ToStringEx for their header text; the grid gets those
        /// leading columns plus GetFixColumns, defaulting to "0".
        /// </summary>
        private void InitDGVHead()
        {
            List<string> rowHeadTexts = new List<string>();
            foreach (RefFactor item in _rowFactors)
                rowHeadTexts.Add(item.Mode == RefFactor.FactorMode.Input ? item.ToStringEx() : item.ToString());
            Models.Default.GenerateGrid(dgvLossHigh, D, rowHeadTexts, GetFixColumns, "0");

            for (int i = 0; i < _rowFactors.Count; i++)
                dgvLossHigh.MergeColumnByIndex(i);
            int span = 0;
            // c matches the two columns per quantity. With 2 row factors and quantities A and B,
            // headers span columns 2–3 as A and 4–5 as B.
            int c = 2;

            dgvLossHigh.ClearSelection();
            dgvLossHigh.ClearSpanInfo();
            foreach (var item in _listQty)
            {
                dgvLossHigh.AddSpanHeader(rowHeadTexts.Count + span++ * c, c, item);
            }
            dgvLossHigh.ReDrawHead();
        }

        /// <summary>
        /// Splits the factors into one column factor and row factors using m, then rebuilds the
        /// grid only if a column factor exists.
        /// </summary>
        private void LoadDynData(DataTable m)
        {
            Models.GetFixAndDynColumns(_count.UserID, _factors, m, out _columnFactor, out _rowFactors);

            if ((string)_columnFactor != null)
            {
                InitDGVHead();
                DataTable show = (DataTable)dgvLossHigh.DataSource;
                if (_rowFactors.Count > 0)
                {
                    show.Rows.Clear();
                    DataTable rowFactorDt = new DataTable();
                    // Each row factor's conditions are folded into rowFactorDt in turn, then
                    // copied into the grid table with "0" as default.
                    foreach (RefFactor item in _rowFactors)
                        rowFactorDt = Models.Default.GetNewDataTable(rowFactorDt, Models.Default.GetFactorConditions(item, _count.UserID, false));
                    Models.Default.Copy(show, rowFactorDt, "0");
                }
                // Keeps at least one editable row when there are no row factors.
                if (show.Rows.Count == 0)
                    show.Rows.Add();
            }

            dgvLossHigh.Visible = (string)_columnFactor != null;
            SetHeight();
        }

        /// <summary>
        /// With container 21 and a visible 10-high grid, panel3 becomes 31; panAdvancedSub never
        /// drops below 23.
        /// </summary>
        private void SetHeight()
        {
            panel3.Height = panFlpContainer.Height + (dgvLossHigh.Visible ? dgvLossHigh.Height : 0);
            panAdvancedSub.Height = Math.Max(panel3.Height, 23);
            Height = panBasic.Height + (panAdvanced.Visible ? panAdvanced.Height : 0);
        }

        private void chkSetting_Changed(object sender, EventArgs e)
        {
            // && binds tighter than ||: part mode is forced when loss is off, or when advanced is
            // off and part mode is not chosen.
            if (!chkHasLoss.Checked || !chkHasHigh.Checked && !radLossWithPart.Checked)
            {
                radLossWithPart.Checked = true;
                if (SetWithPrice != null)
                    SetWithPrice(radLossWithPrice.Checked);
            }
            panOption.Visible = chkHasLoss.Checked;
            // The boxes are disabled in advanced mode, where GetFee takes the values from the
            // grid.
            txtTiao.Enabled = txtJiao.Enabled = txtBai.Enabled = !chkHasHigh.Checked;

            panAdvanced.Visible = chkHasLoss.Checked && chkHasHigh.Checked;
            panAdvancedSub.Visible = chkHasHigh.Checked && radLossWithPart.Checked;

            dgvLossHigh.Visible = (string)_columnFactor != null;
            SetHeight();
        }

        /// <summary>
        /// Receives true when price mode is chosen; every caller checks it for null.
        /// </summary>
        public Action<bool> SetWithPrice = null;
        private void radAdvanceWith_CheckedChanged(object sender, EventArgs e)
        {
            if (SetWithPrice != null)
                SetWithPrice(radLossWithPrice.Checked);
            panAdvancedSub.Visible = chkHasHigh.Checked && radLossWithPart.Checked;
            SetHeight();
        }

        /// <summary>
        /// Works on a copy of M's view, so M itself is unchanged; the checkbox name minus its first
        /// three characters names the column, e.g. "chkArea" writes "Area".
        /// </summary>
        public void chkOrLink_Click(object sender, EventArgs e)
        {
            DataTable dt = M.DefaultView.ToTable();
            if (sender is CheckBox)
            {
                CheckBox chk = sender as CheckBox;
                dt.Rows[0][chk.Name.Substring(3)] = chk.Checked;
            }
            LoadDynData(dt);
        }

        /// <summary>
        /// Returns four values: Tiao, Jiao, Bai, and a fourth this method never sets. All stay null
        /// when loss is off or price mode is set; without advanced mode they come straight from M.
        /// </summary>
        public static Double?[] GetFee(string parentForm, Dictionary<string, object> input, DataTable M, DataTable D, bool hasJiao)
        {
            try
            {
                Double?[] res = new double?[4];
                if (!ExpondFunc.GetB(M, "HasLoss"))
                    return res;
                if (ExpondFunc.GetB(M, "LossWithPrice"))
                    return res;
                res[0] = ExpondFunc.GetD(M, "Tiao");
                res[1] = ExpondFunc.GetD(M, "Jiao");
                res[2] = ExpondFunc.GetD(M, "Bai");

                if (!ExpondFunc.GetB(M, "HasHigh"))
                    return res;

                List<RefFactor> factors = ExpondFunc.GetLossRefFactor(parentForm);
                // Called with a start column i and a matched row: with hasJiao false and i = 4,
                // res[0] = row[4] and res[2] = row[5].
                Action<int, DataRow> setFee = (i, row) =>       
                {
                    if (!hasJiao)
                        res[0] = ExpondFunc.ToDouble(row[i++].ToString());
                    else
                        res[1] = ExpondFunc.ToDouble(row[i++].ToString());
                    res[2] = ExpondFunc.ToDouble(row[i++].ToString());
                };
                Models.CalcRefFactorsRes(Models.Default.QuotCount.UserID, M, D, input, factors, 2, setFee);
                return res;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as ArgumentException with the loss-calculation prefix
                // before the inner message.
                throw new ArgumentException("损耗计算出错！\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Resyncs visibility after M is loaded from outside; factor panels follow their
        /// checkboxes, then the advanced panels use the same rules as chkSetting_Changed.
        /// </summary>
        public void RefreshVisible()
        {
            panOption.Visible = chkHasLoss.Checked;
            txtTiao.Enabled = txtJiao.Enabled = txtBai.Enabled = !chkHasHigh.Checked;


            panAdvanced.Visible = true;
            panAdvancedSub.Visible = true;
            if (_ctDict != null && _ctDict.Count > 0)
            {
                foreach (var kv in _ctDict)
                    kv.Value.Visible = kv.Key.Checked;
            }

            panAdvanced.Visible = chkHasLoss.Checked && chkHasHigh.Checked;
            panAdvancedSub.Visible = chkHasHigh.Checked && radLossWithPart.Checked;
            SetHeight();
        }

        public void EndEdit()
        {
            // Commits the cell being edited into the bound table, so callers should run it before
            // reading D.
            dgvLossHigh.EndEdit();
        }

        /// <summary>
        /// Forces part mode and hides the price option so it cannot be chosen again.
        /// </summary>
        public void NoLossWithPrice()
        {
            radLossWithPart.Checked = true;
            radLossWithPrice.Checked = false;
            radLossWithPrice.Visible = false;
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private Panel panAdvancedSub;
        private Label label24;
        private Panel panAdvanced;
        private Label label12;
        private RadioButton radLossWithPrice;
        private RadioButton radLossWithPart;
        private FlowLayoutPanel panBasic;
        public Label LblTitle;
        private FlowLayoutPanel panOption;
        private Label label1;
        private TextBox txtTiao;
        private Label label3;
        private TextBox txtBai;
        private Label label4;
        private CheckBox chkHasLoss;
        private CheckBox chkHasHigh;
        private Label label2;
        private TextBox txtJiao;
        private Panel panel3;
        private Panel panel1;
        private DataGridViewEx dgvLossHigh;
        private Panel panFlpContainer;
        private FlowLayoutPanel panFactors;
        private PictureBox picNotice1;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests panAdvanced &gt; panAdvancedSub &gt; panel3, which holds panFlpContainer &gt;
        /// panFactors and panel1 &gt; dgvLossHigh; starts with txtTiao 50, txtBai 5, part mode
        /// checked and panOption and the advanced panels hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubLossEx));
            this.panAdvancedSub = new Panel();
            this.panel3 = new Panel();
            this.panel1 = new Panel();
            this.panFlpContainer = new Panel();
            this.panFactors = new FlowLayoutPanel();
            this.label24 = new Label();
            this.panAdvanced = new Panel();
            this.label12 = new Label();
            this.radLossWithPrice = new RadioButton();
            this.radLossWithPart = new RadioButton();
            this.panBasic = new FlowLayoutPanel();
            this.LblTitle = new Label();
            this.chkHasLoss = new CheckBox();
            this.panOption = new FlowLayoutPanel();
            this.label1 = new Label();
            this.txtTiao = new TextBox();
            this.label2 = new Label();
            this.txtJiao = new TextBox();
            this.label3 = new Label();
            this.txtBai = new TextBox();
            this.label4 = new Label();
            this.picNotice1 = new PictureBox();
            this.chkHasHigh = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.dgvLossHigh = new DataGridViewEx();
            this.panAdvancedSub.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panFlpContainer.SuspendLayout();
            this.panAdvanced.SuspendLayout();
            this.panBasic.SuspendLayout();
            this.panOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLossHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // panAdvancedSub
            // 
            this.panAdvancedSub.AutoSize = true;
            this.panAdvancedSub.Controls.Add(this.panel3);
            this.panAdvancedSub.Controls.Add(this.label24);
            this.panAdvancedSub.Location = new System.Drawing.Point(32, 23);
            this.panAdvancedSub.Margin = new Padding(0);
            this.panAdvancedSub.Name = "panAdvancedSub";
            this.panAdvancedSub.Size = new System.Drawing.Size(768, 37);
            this.panAdvancedSub.TabIndex = 1;
            this.panAdvancedSub.Visible = false;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.panFlpContainer);
            this.panel3.Location = new System.Drawing.Point(60, 0);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(688, 34);
            this.panel3.TabIndex = 30;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.dgvLossHigh);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 21);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 13);
            this.panel1.TabIndex = 29;
            // 
            // panFlpContainer
            // 
            this.panFlpContainer.Controls.Add(this.panFactors);
            this.panFlpContainer.Dock = DockStyle.Top;
            this.panFlpContainer.Location = new System.Drawing.Point(0, 0);
            this.panFlpContainer.Name = "panFlpContainer";
            this.panFlpContainer.Padding = new Padding(5, 0, 0, 0);
            this.panFlpContainer.Size = new System.Drawing.Size(688, 21);
            this.panFlpContainer.TabIndex = 1;
            // 
            // panFactors
            // 
            this.panFactors.AutoSize = true;
            this.panFactors.Dock = DockStyle.Top;
            this.panFactors.Location = new System.Drawing.Point(5, 0);
            this.panFactors.Name = "panFactors";
            this.panFactors.Size = new System.Drawing.Size(683, 0);
            this.panFactors.TabIndex = 0;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(0, 5);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 0;
            this.label24.Text = "关联因素：";
            // 
            // panAdvanced
            // 
            this.panAdvanced.AutoSize = true;
            this.panAdvanced.Controls.Add(this.panAdvancedSub);
            this.panAdvanced.Controls.Add(this.label12);
            this.panAdvanced.Controls.Add(this.radLossWithPrice);
            this.panAdvanced.Controls.Add(this.radLossWithPart);
            this.panAdvanced.Dock = DockStyle.Top;
            this.panAdvanced.Location = new System.Drawing.Point(0, 24);
            this.panAdvanced.Name = "panAdvanced";
            this.panAdvanced.Size = new System.Drawing.Size(800, 60);
            this.panAdvanced.TabIndex = 1;
            this.panAdvanced.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(32, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "损耗高级设置： ";
            // 
            // radLossWithPrice
            // 
            this.radLossWithPrice.AutoSize = true;
            this.radLossWithPrice.ForeColor = System.Drawing.Color.Red;
            this.radLossWithPrice.Location = new System.Drawing.Point(286, 3);
            this.radLossWithPrice.Name = "radLossWithPrice";
            this.radLossWithPrice.Size = new System.Drawing.Size(131, 16);
            this.radLossWithPrice.TabIndex = 2;
            this.radLossWithPrice.Tag = "save_A_4";
            this.radLossWithPrice.Text = "损耗随单价一起设置";
            this.radLossWithPrice.UseVisualStyleBackColor = true;
            // 
            // radLossWithPart
            // 
            this.radLossWithPart.AutoSize = true;
            this.radLossWithPart.Checked = true;
            this.radLossWithPart.Location = new System.Drawing.Point(137, 3);
            this.radLossWithPart.Name = "radLossWithPart";
            this.radLossWithPart.Size = new System.Drawing.Size(131, 16);
            this.radLossWithPart.TabIndex = 1;
            this.radLossWithPart.TabStop = true;
            this.radLossWithPart.Tag = "save_A_3";
            this.radLossWithPart.Text = "损耗与某些因素相关";
            this.radLossWithPart.UseVisualStyleBackColor = true;
            // 
            // panBasic
            // 
            this.panBasic.Controls.Add(this.LblTitle);
            this.panBasic.Controls.Add(this.chkHasLoss);
            this.panBasic.Controls.Add(this.panOption);
            this.panBasic.Dock = DockStyle.Top;
            this.panBasic.Location = new System.Drawing.Point(0, 0);
            this.panBasic.Name = "panBasic";
            this.panBasic.Size = new System.Drawing.Size(800, 24);
            this.panBasic.TabIndex = 0;
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LblTitle.Location = new System.Drawing.Point(3, 6);
            this.LblTitle.Margin = new Padding(3, 6, 3, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(41, 12);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "损耗：";
            // 
            // chkHasLoss
            // 
            this.chkHasLoss.AutoSize = true;
            this.chkHasLoss.Location = new System.Drawing.Point(50, 5);
            this.chkHasLoss.Margin = new Padding(3, 5, 3, 3);
            this.chkHasLoss.Name = "chkHasLoss";
            this.chkHasLoss.Size = new System.Drawing.Size(60, 16);
            this.chkHasLoss.TabIndex = 1;
            this.chkHasLoss.Tag = "save_A_1";
            this.chkHasLoss.Text = "有损耗";
            this.chkHasLoss.UseVisualStyleBackColor = true;
            // 
            // panOption
            // 
            this.panOption.Controls.Add(this.label1);
            this.panOption.Controls.Add(this.txtTiao);
            this.panOption.Controls.Add(this.label2);
            this.panOption.Controls.Add(this.txtJiao);
            this.panOption.Controls.Add(this.label3);
            this.panOption.Controls.Add(this.txtBai);
            this.panOption.Controls.Add(this.label4);
            this.panOption.Controls.Add(this.picNotice1);
            this.panOption.Controls.Add(this.chkHasHigh);
            this.panOption.Location = new System.Drawing.Point(113, 0);
            this.panOption.Margin = new Padding(0);
            this.panOption.Name = "panOption";
            this.panOption.Size = new System.Drawing.Size(580, 24);
            this.panOption.TabIndex = 2;
            this.panOption.Visible = false;
            this.panOption.WrapContents = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Margin = new Padding(3, 6, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "固定：";
            // 
            // txtTiao
            // 
            this.txtTiao.BorderStyle = BorderStyle.FixedSingle;
            this.txtTiao.Location = new System.Drawing.Point(44, 3);
            this.txtTiao.Margin = new Padding(0, 3, 15, 0);
            this.txtTiao.Name = "txtTiao";
            this.txtTiao.Size = new System.Drawing.Size(40, 21);
            this.txtTiao.TabIndex = 1;
            this.txtTiao.Tag = "save_A_5";
            this.txtTiao.Text = "50";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(102, 6);
            this.label2.Margin = new Padding(3, 6, 0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "校版：";
            // 
            // txtJiao
            // 
            this.txtJiao.BorderStyle = BorderStyle.FixedSingle;
            this.txtJiao.Location = new System.Drawing.Point(143, 3);
            this.txtJiao.Margin = new Padding(0, 3, 15, 0);
            this.txtJiao.Name = "txtJiao";
            this.txtJiao.Size = new System.Drawing.Size(40, 21);
            this.txtJiao.TabIndex = 3;
            this.txtJiao.Tag = "save_A_6";
            this.txtJiao.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(201, 6);
            this.label3.Margin = new Padding(3, 6, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "百分比：";
            // 
            // txtBai
            // 
            this.txtBai.BorderStyle = BorderStyle.FixedSingle;
            this.txtBai.Location = new System.Drawing.Point(254, 3);
            this.txtBai.Margin = new Padding(0, 3, 0, 0);
            this.txtBai.Name = "txtBai";
            this.txtBai.Size = new System.Drawing.Size(40, 21);
            this.txtBai.TabIndex = 5;
            this.txtBai.Tag = "save_A_7";
            this.txtBai.Text = "5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(294, 6);
            this.label4.Margin = new Padding(0, 6, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "%";
            // 
            // picNotice1
            // 
            this.picNotice1.Image = Belvotra.Quotation.Properties.Resources.Notice;
            this.picNotice1.Location = new System.Drawing.Point(323, 2);
            this.picNotice1.Margin = new Padding(15, 2, 0, 0);
            this.picNotice1.Name = "picNotice1";
            this.picNotice1.Size = new System.Drawing.Size(9, 16);
            this.picNotice1.TabIndex = 30;
            this.picNotice1.TabStop = false;
            // 
            // chkHasHigh
            // 
            this.chkHasHigh.AutoSize = true;
            this.chkHasHigh.ForeColor = System.Drawing.Color.Blue;
            this.chkHasHigh.Location = new System.Drawing.Point(352, 3);
            this.chkHasHigh.Margin = new Padding(20, 3, 3, 3);
            this.chkHasHigh.Name = "chkHasHigh";
            this.chkHasHigh.Size = new System.Drawing.Size(48, 16);
            this.chkHasHigh.TabIndex = 7;
            this.chkHasHigh.Tag = "save_A_2";
            this.chkHasHigh.Text = "高级";
            this.chkHasHigh.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "损耗公式：";
            // 
            // dgvLossHigh
            // 
            this.dgvLossHigh.AllowUserToAddRows = false;
            this.dgvLossHigh.AllowUserToDeleteRows = false;
            this.dgvLossHigh.AllowUserToResizeColumns = false;
            this.dgvLossHigh.AllowUserToResizeRows = false;
            this.dgvLossHigh.BorderStyle = BorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvLossHigh.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvLossHigh.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLossHigh.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvLossHigh.EnableHeadersVisualStyles = false;
            this.dgvLossHigh.Location = new System.Drawing.Point(0, 0);
            this.dgvLossHigh.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvLossHigh.MergeColumnNames = ((List<string>)(resources.GetObject("dgvLossHigh.MergeColumnNames")));
            this.dgvLossHigh.Name = "dgvLossHigh";
            this.dgvLossHigh.RowHeadersVisible = false;
            this.dgvLossHigh.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvLossHigh.RowTemplate.Height = 23;
            this.dgvLossHigh.Size = new System.Drawing.Size(688, 10);
            this.dgvLossHigh.TabIndex = 0;
            // 
            // SubLossEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 93);
            this.Controls.Add(this.panAdvanced);
            this.Controls.Add(this.panBasic);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SubLossEx";
            this.Text = "SubLoss";
            this.panAdvancedSub.ResumeLayout(false);
            this.panAdvancedSub.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panFlpContainer.ResumeLayout(false);
            this.panFlpContainer.PerformLayout();
            this.panAdvanced.ResumeLayout(false);
            this.panAdvanced.PerformLayout();
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.panOption.ResumeLayout(false);
            this.panOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLossHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
