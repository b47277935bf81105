/*
 * Quotes an ordinary part from a screen built entirely in code. The size, colour, paper,
 * customer-factor and process rows fill _dicPartData. The cascading paper combos fill _dicOrgPaper
 * with each sheet size of the chosen paper. Quot filters the ticked presses with
 * Print.VerifyMachine, halves each paper size until a press takes it, and lays the part out with
 * LayoutRectangle. It then builds one Tie per paper and press and keeps the first five results
 * after sorting. InitcomResultList lists these schemes, and selecting one calls ShowQuotRes, which
 * draws it from _quotRes and the cached loss rate.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.FSharp;
using Belvotra.Quotation.ServiceReference;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.FSharp.Collections;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// The quotation screen of an ordinary (non-box) part, such as "单张" or "封面": size, colours,
    /// paper, print and finishing processes, and the quoted schemes. PartModelForBox is its box twin.
    /// </summary>
    public partial class PartModel
    {
        #region 设计器代码
        /// <summary>
        /// Holds the tooltip so that Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The controls of the rows. panPrint, panCommonProcess, panMore, flpSpotColor and
        /// flpProcessParams start empty and are filled by the Models generators.
        /// </summary>
        private FlowLayoutPanel flpMain, flpSize, panColor, flpSpotColor, panPaper, panOtherObjectiveRef, panHasPrint, panPrint, panCommonProcess, panMore, flpProcessParams, panQuot, flpQuotRes, flpQuotResult;
        private TextBox txtW, txtH, txtPartRate, txtFrontBaseColor, txtBackBaseColor, txtSpotColorQty, txtPaperUnitPrice, txtObjectiveRef, txtPdtQty;
        private ComboBox cboPaperType, cboPaperWeight, cboPaperBrand, comResultList;
        private CheckBox chkPrintLossAlone;
        private Button btnCommon, btnObjectiveRef, btnQuot;
        private PictureBox picHidePrint, picHideProcess;
        private Label lblResultDesc;
        private ToolTip toolTipPart;

        /// <summary>
        /// The top margin of 6 lowers a label so it lines up with the boxes beside it in a flow
        /// row.
        /// </summary>
        private static Label Lbl(string text) { return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 6, 0, 0) }; }
        /// <summary>
        /// A wrapping row 800 wide: controls that do not fit break onto a further line inside the
        /// same row.
        /// </summary>
        private static FlowLayoutPanel Row(string name) { return new FlowLayoutPanel { Name = name, AutoSize = true, WrapContents = true, Width = 800 }; }

        /// <summary>
        /// flpMain stacks the rows top-down and scrolls; the result area flpQuotRes starts hidden
        /// until ShowQuotRes.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTipPart = new ToolTip(components);
            flpMain = new FlowLayoutPanel { Name = "flpMain", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };

            flpSize = Row("flpSize");
            txtW = new TextBox { Name = "txtW", Width = 50 };
            txtH = new TextBox { Name = "txtH", Width = 50 };
            txtPartRate = new TextBox { Name = "txtPartRate", Width = 30, Text = "1" };
            flpSize.Controls.AddRange(new Control[] { Lbl("成品尺寸"), txtW, Lbl("*"), txtH, Lbl("mm  部件倍数"), txtPartRate });

            panColor = Row("panColor");
            txtFrontBaseColor = new TextBox { Name = "txtFrontBaseColor", Width = 30, Text = "4", Tag = "save" };
            txtBackBaseColor = new TextBox { Name = "txtBackBaseColor", Width = 30, Text = "0", Tag = "save" };
            txtSpotColorQty = new TextBox { Name = "txtSpotColorQty", Width = 30, Text = "0" };
            flpSpotColor = new FlowLayoutPanel { Name = "flpSpotColor", AutoSize = true, FlowDirection = FlowDirection.TopDown };
            panColor.Controls.AddRange(new Control[] { Lbl("正面基础色"), txtFrontBaseColor, Lbl("背面基础色"), txtBackBaseColor, Lbl("专色数"), txtSpotColorQty, flpSpotColor });

            panPaper = Row("panPaper");
            cboPaperType = new ComboBox { Name = "cboPaperType", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cboPaperWeight = new ComboBox { Name = "cboPaperWeight", DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
            cboPaperBrand = new ComboBox { Name = "cboPaperBrand", DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            txtPaperUnitPrice = new TextBox { Name = "txtPaperUnitPrice", Width = 60 };
            panPaper.Controls.AddRange(new Control[] { Lbl("纸类"), cboPaperType, Lbl("克重"), cboPaperWeight, Lbl("品牌"), cboPaperBrand, Lbl("吨价"), txtPaperUnitPrice, Lbl("元/吨") });

            panOtherObjectiveRef = Row("panOtherObjectiveRef");
            txtObjectiveRef = new TextBox { Name = "txtObjectiveRef", Width = 200, ReadOnly = true, Tag = "save" };
            btnObjectiveRef = new Button { Name = "btnObjectiveRef", Text = "...", Width = 30 };
            chkPrintLossAlone = new CheckBox { Name = "chkPrintLossAlone", Text = "印刷损耗独算", AutoSize = true, Tag = "save" };
            panOtherObjectiveRef.Controls.AddRange(new Control[] { Lbl("客来影响因素"), txtObjectiveRef, btnObjectiveRef, chkPrintLossAlone });

            panHasPrint = Row("panHasPrint");
            picHidePrint = new PictureBox { Name = "picHidePrint", Size = new Size(16, 16), Cursor = Cursors.Hand };
            panPrint = new FlowLayoutPanel { Name = "panPrint", AutoSize = true };
            panHasPrint.Controls.AddRange(new Control[] { Lbl("印刷"), picHidePrint, panPrint });

            var panProcess = Row("panProcess");
            btnCommon = new Button { Name = "btnCommon", Text = "选择工艺", AutoSize = true };
            picHideProcess = new PictureBox { Name = "picHideProcess", Size = new Size(16, 16), Cursor = Cursors.Hand, Visible = false };
            panCommonProcess = new FlowLayoutPanel { Name = "panCommonProcess", AutoSize = true };
            panMore = new FlowLayoutPanel { Name = "panMore", AutoSize = true };
            flpProcessParams = new FlowLayoutPanel { Name = "flpProcessParams", AutoSize = true, Width = 800 };
            panProcess.Controls.AddRange(new Control[] { Lbl("印后工序"), btnCommon, panCommonProcess, picHideProcess, panMore, flpProcessParams });

            panQuot = Row("panQuot");
            txtPdtQty = new TextBox { Name = "txtPdtQty", Width = 70 };
            btnQuot = new Button { Name = "btnQuot", Text = "核价", AutoSize = true };
            panQuot.Controls.AddRange(new Control[] { Lbl("产品数量"), txtPdtQty, btnQuot });

            flpQuotRes = new FlowLayoutPanel { Name = "flpQuotRes", AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, Visible = false };
            var panResult = Row("panResult");
            comResultList = new ComboBox { Name = "comResultList", DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            lblResultDesc = new Label { Name = "lblResultDesc", AutoSize = true, Margin = new Padding(3, 6, 0, 0) };
            panResult.Controls.AddRange(new Control[] { Lbl("报价方案"), comResultList, lblResultDesc });
            flpQuotResult = new FlowLayoutPanel { Name = "flpQuotResult", AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            flpQuotRes.Controls.AddRange(new Control[] { panResult, flpQuotResult });

            flpMain.Controls.AddRange(new Control[] { flpSize, panColor, panPaper, panOtherObjectiveRef, panHasPrint, panProcess, panQuot, flpQuotRes });
            Controls.Add(flpMain);
            ClientSize = new Size(850, 600);
            FormBorderStyle = FormBorderStyle.None;
            Name = "PartModel";
            Text = "PartModel";
        }
        #endregion

        #region 变量定义
        /// <summary>部件名</summary>
        public string PartName { get; private set; }
        /// <summary>部件序号，用来区分同个部件，如封面1和封面2</summary>
        public string NO { get; set; }
        /// <summary>
        /// Process ids shown as common and as more processes; Save stores them as "common_more"
        /// with comma-joined ids, and ReadDefault splits that back.
        /// </summary>
        private List<string> ListCommon = new List<string>();
        private List<string> ListMore = new List<string>();
        /// <summary>
        /// The account passed to every Models and chooser call of this screen.
        /// </summary>
        private QuotCode _count;
        private bool _chkAdmin = false;
        /// <summary>
        /// SetAdmin runs only when the value really changes; setting the same value again does
        /// nothing.
        /// </summary>
        public bool ChkAdmin
        {
            get { return _chkAdmin; }
            set
            {
                if (_chkAdmin != value)
                {
                    _chkAdmin = value;
                    Models.Default.SetAdmin(this, value);
                }
            }
        }
        /// <summary>
        /// Set true by RefreshData; set false at the end of ReadDefault and once a save has
        /// completed.
        /// </summary>
        public bool IsEditting { get; set; }
        /// <summary>
        /// In set mode the Load handler hides the quoting rows, and the process panels are
        /// generated with !IsSetMode.
        /// </summary>
        public bool IsSetMode { get; set; }
        /// <summary>
        /// The schemes of the last Quot, at most five, indexed by comResultList.
        /// </summary>
        private List<QuotResultBase> _quotRes = new List<QuotResultBase>();
        /// <summary>
        /// Each sheet size of the chosen paper, all mapped to the same paper object; cleared on
        /// every FillChosenPaper.
        /// </summary>
        private Dictionary<Size, Quot_Paper_D> _dicOrgPaper = new Dictionary<Size, Quot_Paper_D>();
        /// <summary>
        /// Ids of the ticked processes; InitChosenProcess rebuilds it on each Quot.
        /// </summary>
        private List<string> _listChosenProcess = new List<string>();
        /// <summary>
        /// Active presses by id, with the name used in the filter message of Quot.
        /// </summary>
        private Dictionary<string, string> _dicPrint = new Dictionary<string, string>();
        /// <summary>
        /// Cleared each time ShowQuotRes redraws a scheme.
        /// </summary>
        private Dictionary<string, CacheImgData> _dicImgData = new Dictionary<string, CacheImgData>();
        /// <summary>
        /// The paper handlers return at once when their combo's index equals its cache; these start
        /// at -1.
        /// </summary>
        private int _cacheIdxType = -1;
        private int _cacheIdxWeight = -1;
        private int _cacheIdxBrand = -1;
        /// <summary>
        /// Controls whose values Save writes into Detail and ReadDefault reads back.
        /// </summary>
        private List<object> _listSavePartModel = new List<object>();
        /// <summary>
        /// The spot colour count text for which flpSpotColor was last built.
        /// </summary>
        string _cacheColor = "";
        /// <summary>
        /// Part inputs for Quot; FillPartDic creates it once and then clears and refills it.
        /// </summary>
        Dictionary<string, dynamic> _dicPartData = null;
        /// <summary>
        /// Loss rate from InitcomResultList for ShowQuotRes; null there counts as zero.
        /// </summary>
        Fraction? _cachePdtLossRate = null;
        #endregion

        /// <summary>
        /// Load handlers run in the order they are added, so with loadDefaultData ReadDefault runs
        /// after the print panel and paper types exist.
        /// </summary>
        public PartModel(string partName, QuotCode count, bool loadDefaultData = false)
        {
            InitializeComponent();
            PartName = partName;
            NO = "";
            _count = count;
            _dicPrint = Models.Default.GetActivedPrints(_count);
            _listSavePartModel = new List<object>() { txtObjectiveRef, chkPrintLossAlone };

            Load += (a, b) =>
            {
                try
                {
                    // A null print-loss setting disables and hides the separate-loss box; a
                    // failure is shown and the rest of Load still runs.
                    Tuple<string, string> printLoss = Models.Default.GetPrintLossEx(_count);
                    chkPrintLossAlone.Enabled = printLoss != null;
                    chkPrintLossAlone.Visible = chkPrintLossAlone.Enabled;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                Models.GeneratePrintPan(_count, _dicPrint, this.panPrint, ChkAdmin);
                Models.Default.SetTextBox(this);
                if (IsSetMode) this.SetEnable4SettingMode();
                // The combo handlers are already attached, so selecting the first type cascades
                // into weights, brands and FillChosenPaper.
                this.ReadPaperType();
            };
            if (loadDefaultData) this.Load += (a, b) => this.ReadDefault();

            // The spot colour panels are rebuilt only after the count box is validated, not on
            // each keystroke.
            txtSpotColorQty.Validated += new EventHandler(this.txtSpotColorQty_Validated);
            picHidePrint.Click += (a, b) => this.SwitchMoreOption(true);
            picHideProcess.Click += (a, b) => this.SwitchMoreOption(false);
            btnCommon.Click += btnCommon_Click;
            btnQuot.Click += btnQuot_Click;
            // Clearing the list makes the index -1, which must not reach ShowQuotRes.
            comResultList.SelectedIndexChanged += (a, b) =>
            {
                if (comResultList.SelectedIndex != -1 && comResultList.SelectedIndex < _quotRes.Count)
                    this.ShowQuotRes(comResultList.SelectedIndex);
            };

            this.cboPaperType.SelectedIndexChanged += new EventHandler(this.cboPaperType_SelectedIndexChanged);
            this.cboPaperWeight.SelectedIndexChanged += new EventHandler(this.cboPaperWeight_SelectedIndexChanged);
            this.cboPaperBrand.SelectedIndexChanged += new EventHandler(this.cboPaperBrand_SelectedIndexChanged);
            // A typed ton price replaces the paper's own price in the sheets of _dicOrgPaper.
            txtPaperUnitPrice.Validated += (a, b) => this.FillChosenPaper(true);

            // "不计印版费" is offered first; FillPartDic turns that choice into the flag of the same
            // name.
            var customerList = Models.GetItemsFromKey("", "印刷调价因素").ToList();
            customerList.Insert(0, "不计印版费");
            EventHandler etn = (a, b) =>
            {
                string tmpStr;
                // The chosen factors are written back only on OK.
                var rd = ChooseFromList.ShowDialogEx("客来影响因素", customerList, txtObjectiveRef.Text, out tmpStr, 144, true);
                if (rd == DialogResult.OK) txtObjectiveRef.Text = tmpStr;
            };
            txtObjectiveRef.Click += etn;
            btnObjectiveRef.Click += etn;

            // Sizes and ton price take unsigned decimals; rate, colours and quantity take unsigned
            // integers.
            new List<TextBox> { txtW, txtH, txtPaperUnitPrice }.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
            new List<TextBox> { txtPartRate, txtFrontBaseColor, txtBackBaseColor, txtSpotColorQty, txtPdtQty }.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt));
        }

        /// <summary>获取带序号的名称，"封面(2)"</summary>
        public string FullPartName
        {
            // A blank or whitespace NO gives the name alone.
            get { return this.PartName + ((!string.IsNullOrWhiteSpace(NO)) ? "(" + this.NO + ")" : ""); }
        }

        private void txtSpotColorQty_Validated(object sender, EventArgs e)
        {
            // A count that matches the cached one by DataTableAndControl.Like keeps the existing
            // spot boxes and what was typed in them.
            if (DataTableAndControl.Like(txtSpotColorQty.Text.Trim(), _cacheColor)) { return; }
            Models.GenerateSpotColorPan(txtSpotColorQty.Text.ToInt(), flpSpotColor);
            Models.Default.SetTextBox(flpSpotColor);
            _cacheColor = txtSpotColorQty.Text.Trim();
        }

        /// <summary>选择工艺</summary>
        public void btnCommon_Click(object sender, EventArgs e)
        {
            List<string> listCommon, listMore;
            // Any result but Cancel adopts the new lists, empties the chosen processes, rebuilds
            // the process panels and collapses the more panel.
            DialogResult result = ProcessChooser.ShowDialogEx(_count, ProcessLevel.PartLevel, ListCommon, ListMore, out listCommon, out listMore);
            if (result != DialogResult.Cancel)
            {
                ListCommon = listCommon; ListMore = listMore;
                _listChosenProcess.Clear();
                this.RefreshData(2);
                SwitchMoreOption(false, true);
            }
        }

        public void btnOther_Click(object sender, EventArgs e)
        {
        }

        /// <summary>filter 2: rebuild the process panels; 4: rebuild the print panel.</summary>
        public void RefreshData(int filter)
        {
            // Bit flags: ReadDefault passes 3, of which only bit 2 acts here; 6 would rebuild both
            // panels.
            if ((filter & 2) == 2)
            {
                flpProcessParams.Controls.Clear();
                // Each process checkbox updates _listChosenProcess and flpProcessParams through
                // ActionChkClick.
                EventHandler chkClck = (a, b) => Models.Default.ActionChkClick(a, _count, _listChosenProcess, flpProcessParams, null);
                Models.GeneratePostPcsPan(_count, this.ListCommon, this.panCommonProcess, this.ChkAdmin, chkClck, null, !IsSetMode);
                Models.GeneratePostPcsPan(_count, this.ListMore, this.panMore, this.ChkAdmin, chkClck, null, !IsSetMode);
                // The expand picture is shown only when there are more processes to hide.
                picHideProcess.Visible = ListMore.Count >= 1;
            }
            if ((filter & 4) == 4)
                Models.GeneratePrintPan(_count, _dicPrint, this.panPrint, this.ChkAdmin);
            // Any rebuild counts as an edit, even one caused by reading defaults.
            IsEditting = true;
        }

        private void SetEnable4SettingMode()
        {
            // Only the customer-factor row and the process chooser with its panels stay visible in
            // set mode.
            var conVis = new List<Control> { flpSize, panColor, panPaper, panHasPrint, flpProcessParams, panQuot, flpQuotRes };
            conVis.ForEach(con => con.Visible = false);
        }

        /// <summary>读取部件的默认数据</summary>
        public void ReadDefault()
        {
            // The saved template of this part for the account; without one the lists stay as they
            // are and only the edit flag is reset.
            Quot_Part_Model tempPm = Models.Default.GetPartModel(_count, PartName);
            if (tempPm != null)
            {
                // Process_List reads like "a,b_c,d": common ids before the underscore, more ids
                // after it.
                if (!string.IsNullOrWhiteSpace(tempPm.Process_List) && tempPm.Process_List.IndexOf("_") != -1)
                {
                    string[] strArray = tempPm.Process_List.Split(new char[] { '_' });
                    ListCommon.Clear(); ListMore.Clear();
                    ListCommon.AddRange(strArray[0].ToListEx(",").ToArray());
                    ListMore.AddRange(strArray[1].ToListEx(",").ToArray());
                }
                this.RefreshData(3);
                // Detail holds the values of _listSavePartModel, with '︙' and '§' as its
                // separators.
                if (!string.IsNullOrWhiteSpace(tempPm.Detail))
                    DataTableAndControl.ReadSavedDictionary(_listSavePartModel, DataTableAndControl.ToDictionaryEx(tempPm.Detail, '︙', '§'));
            }
            this.IsEditting = false;
        }

        /// <summary>保存默认的部件信息</summary>
        public void Save()
        {
            // Answering No leaves everything unsaved.
            if (MessageBox.Show("确定保存部件修改？", "确认信息", MessageBoxButtons.YesNo) == DialogResult.No) return;
            try
            {
                // Process_List is built in the format ReadDefault splits.
                var pm = new Quot_Part_Model()
                {
                    User_ID = _count.UserID,
                    Count_Set_ID = _count.CountID,
                    Part_Name = this.PartName,
                    Process_List = string.Join(",", this.ListCommon) + "_" + string.Join(",", this.ListMore),
                    Control_Visible = 0,
                    Detail = DataTableAndControl.GetSaveString(_listSavePartModel),
                    Create_Date = DateTime.Now
                };
                // The completion callback runs through InvokeRun with this form, then clears the
                // edit flag and flashes the message hook.
                Models.Default.SavePartModel(pm, () => ExpondFunc.InvokeRun(() =>
                {
                    this.IsEditting = false;
                    if (Models.DoMsgFlash != null) Models.DoMsgFlash(null);
                }, this));
            }
            catch (SystemException se)
            {
                MessageBox.Show("Faild! " + se.Message);
            }
        }

        /// <summary>开关更多工序选项</summary>
        public void SwitchMoreOption(bool printOrPcs, bool? defineVisible = null)
        {
            // true switches the print options; false switches the more processes.
            var con = printOrPcs ? panPrint : panMore;
            var pic = printOrPcs ? picHidePrint : picHideProcess;
            // A null defineVisible toggles the panel; a value forces it, as btnCommon_Click does
            // with false.
            bool expand = defineVisible == null ? !con.Visible : defineVisible.Value;
            // The picture shows the collapse image while the panel is open.
            pic.Image = expand ? Properties.Resources.Collapse : Properties.Resources.Expand;
            toolTipPart.SetToolTip(pic, printOrPcs ? (expand ? "收起印刷选项" : "展开印刷选项") : (expand ? "隐藏更多工序" : "展开更多工序"));
            con.Visible = expand;
        }

        /// <summary>初始化被勾中的工序</summary>
        public void InitChosenProcess()
        {
            // Each child of the two panels is a block whose first control is the process checkbox.
            _listChosenProcess.Clear();
            Action<Control> act = (c) =>
            {
                foreach (Control child in c.Controls)
                {
                    if (child.Controls.Count < 1 || !(child.Controls[0] is CheckBox)) continue;
                    var chk = child.Controls[0] as CheckBox;
                    if (!chk.Checked) continue;
                    // A ticked block with a combo second contributes the combo's SelectedValue;
                    // otherwise the checkbox name without its first three characters.
                    if (child.Controls.Count >= 2 && (child.Controls[1] is ComboBox))
                        this._listChosenProcess.Add((child.Controls[1] as ComboBox).SelectedValue as string);
                    else _listChosenProcess.Add(chk.Name.Substring(3));
                }
            };
            act(panCommonProcess);
            act(panMore);
        }

        #region 纸质控制
        /// <summary>
        /// Adds the distinct values of the enabled papers (Flag true) that pass the filter. The
        /// first item is selected, or oldV when it is still offered; the callers clear the items
        /// first.
        /// </summary>
        private void AddCboData<T>(ComboBox cbo, Func<Quot_Paper_D, bool> whereS, Func<Quot_Paper_D, T> selectS, T oldV)
        {
            var coll = Models.Default.GetPaperInfosByUserID(_count.UserID).Where(x => x.Flag == true)
                            .Where(whereS).Select(selectS).Distinct().ToList();
            coll.ForEach(x => cbo.Items.Add(x));
            if (cbo.Items.Count > 0)
            {
                cbo.SelectedIndex = 0;
                if (coll.Contains(oldV)) cbo.SelectedItem = oldV;
            }
        }
        /// <summary>
        /// Types are limited to those available to the account; with oldV "" the first type is
        /// chosen.
        /// </summary>
        private void ReadPaperType()
        {
            cboPaperType.Items.Clear();
            var available = Models.Default.GetPaperTypeAvailable(_count.UserID);
            this.AddCboData<string>(cboPaperType, x => available.Exists(y => y.TypeName == x.Paper_Material), x => x.Paper_Material, "");
        }
        private void ReadWeight()
        {
            // The previous weight is kept when the new type still offers it.
            var lastSelected = cboPaperWeight.SelectedItem is double ? (double)cboPaperWeight.SelectedItem : 0;
            cboPaperWeight.Items.Clear();
            var type = cboPaperType.SelectedItem as string;
            if (string.IsNullOrWhiteSpace(type)) return;
            // A paper lists its weights comma-separated, e.g. "157,200"; all papers of the type
            // are merged into one ascending list.
            var doubles = Models.Default.GetPaperInfosByUserID(_count.UserID).Where(x => x.Flag == true && x.Paper_Material == type)
                .SelectMany(p => p.Weight.ToListEx(",").Select(s => s.ToDouble())).Distinct().OrderBy(x => x).ToList();
            doubles.ForEach(x => cboPaperWeight.Items.Add(x));
            if (cboPaperWeight.Items.Count > 0)
            {
                cboPaperWeight.SelectedIndex = 0;
                if (doubles.Contains(lastSelected)) cboPaperWeight.SelectedItem = lastSelected;
            }
        }
        private void ReadBrand()
        {
            string lastSelected = cboPaperBrand.SelectedItem as string ?? "";
            cboPaperBrand.Items.Clear();
            // Brands need both a type and a weight; otherwise the brand list stays empty.
            if (!(cboPaperType.SelectedItem is string) || !(cboPaperWeight.SelectedItem is double)) return;
            string type = cboPaperType.SelectedItem as string;
            double weight = (double)cboPaperWeight.SelectedItem;
            this.AddCboData<string>(cboPaperBrand, x => x.Paper_Material == type && x.Weight.Split(',').Select(y => y.ToDouble()).Contains(weight), x => x.Brand, lastSelected);
        }
        /// <summary>填充被选中的纸张(原纸)</summary>
        private void FillChosenPaper(bool customPrice)
        {
            try
            {
                // When no paper matches, the exception leaves the map empty, and FillPartDic later
                // stops with "还未选纸类".
                _dicOrgPaper.Clear();
                var type = cboPaperType.SelectedItem as string;
                var weight = cboPaperWeight.SelectedItem is double ? (double)cboPaperWeight.SelectedItem : 0;
                var brand = cboPaperBrand.SelectedItem as string;
                // The first enabled paper of the type and brand whose weight list holds the chosen
                // weight.
                var temp = Models.Default.GetPaperInfosByUserID(_count.UserID).Where(x => x.Flag == true)
                            .FirstOrDefault(x => x.Paper_Material == type && x.Weight.Split(',').Select(y => y.ToDouble()).Contains(weight) && x.Brand == brand);
                if (temp == null) throw new ArgumentException("获取纸张失败，无此种纸张");
                var paper = temp.Copy();
                // With customPrice the typed price is used; otherwise the box takes the paper's
                // price.
                if (customPrice) paper.TonPrice = txtPaperUnitPrice.Text.ToDouble();
                else txtPaperUnitPrice.Text = paper.TonPrice.ToString();
                // The weight is narrowed to the chosen one, which FillPartDic reads as the first
                // entry.
                paper.Weight = weight.ToString();
                // Each spec entry "W*H" becomes a size key, e.g. "787*1092" gives 787 x 1092;
                // entries without exactly two parts are skipped. A repeated size makes Add throw,
                // and the message is shown.
                foreach (var s in paper.Spec.ToListEx("|;"))
                {
                    var sub = s.Split('*');
                    if (sub.Length == 2) _dicOrgPaper.Add(new Size(sub[0].ToInt(), sub[1].ToInt()), paper);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// All three handlers are removed first, so switching on never attaches one twice; false
        /// leaves them detached.
        /// </summary>
        private void TurnCboEvent(bool OnOrOff)
        {
            this.cboPaperType.SelectedIndexChanged -= new EventHandler(this.cboPaperType_SelectedIndexChanged);
            this.cboPaperWeight.SelectedIndexChanged -= new EventHandler(this.cboPaperWeight_SelectedIndexChanged);
            this.cboPaperBrand.SelectedIndexChanged -= new EventHandler(this.cboPaperBrand_SelectedIndexChanged);
            if (OnOrOff)
            {
                this.cboPaperType.SelectedIndexChanged += new EventHandler(this.cboPaperType_SelectedIndexChanged);
                this.cboPaperWeight.SelectedIndexChanged += new EventHandler(this.cboPaperWeight_SelectedIndexChanged);
                this.cboPaperBrand.SelectedIndexChanged += new EventHandler(this.cboPaperBrand_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// The handlers are off while act refills the dependent combos, so those changes do not
        /// re-enter; then the paper is refilled with its own price.
        /// </summary>
        private void PaperCbo_IdxChanged(object sender, int cacheIdx, Action act)
        {
            ComboBox cbo = sender as ComboBox;
            if (cbo.SelectedIndex == cacheIdx) return;
            TurnCboEvent(false);
            if (act != null) act();
            FillChosenPaper(false);
            TurnCboEvent(true);
        }
        private void cboPaperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type change re-reads weights and brands, a weight change only brands, a brand
            // change only the paper.
            PaperCbo_IdxChanged(sender, _cacheIdxType, () => { this.ReadWeight(); this.ReadBrand(); });
        }
        private void cboPaperWeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            PaperCbo_IdxChanged(sender, _cacheIdxWeight, () => this.ReadBrand());
        }
        private void cboPaperBrand_SelectedIndexChanged(object sender, EventArgs e)
        {
            PaperCbo_IdxChanged(sender, _cacheIdxBrand, null);
        }
        #endregion

        #region 核价
        private PartColor GetPartColor()
        {
            // Base colour counts from the boxes; spot colours of front and back from the spot
            // panel.
            var color = new PartColor(txtFrontBaseColor.Text.ToInt(), txtBackBaseColor.Text.ToInt());
            Models.GetSpotColors(flpSpotColor, out color.FrontSpotColor, out color.BackSpotColor);
            return color;
        }

        private void FillPartDic(int productQty)
        {
            // Both sides of the finished size must be positive before anything else is filled.
            if (string.IsNullOrWhiteSpace(txtW.Text) || string.IsNullOrWhiteSpace(txtH.Text) || txtW.Text.ToInt() <= 0 || txtH.Text.ToInt() <= 0)
                throw new ArgumentException("部件[" + FullPartName + "]还未输入成品尺寸！");
            if (_dicPartData == null) _dicPartData = new Dictionary<string, dynamic>();
            else _dicPartData.Clear();
            // Product quantity times the part rate, with a rate below 1 counted as 1: 1000
            // products at rate 2 give 2000 parts.
            _dicPartData.Add("部件数量", productQty * Math.Max(1, txtPartRate.Text.ToInt()));
            _dicPartData.Add("部件类型", this.PartName);
            // A SizeF, as the processes read it (PastedForBox, Past2SidedTape).
            _dicPartData.Add("部件展开尺寸", new SizeF(txtW.Text.ToInt(), txtH.Text.ToInt()));
            var color = this.GetPartColor();
            _dicPartData.Add("正面印色", Tuple.Create(color.FrontBaseColor, color.FrontSpotColor));
            _dicPartData.Add("背面印色", Tuple.Create(color.BackBaseColor, color.BackSpotColor));
            // "自来纸" and "不计印版费" become flags; the price factors are those chosen that are in the
            // configured list.
            var attrList = txtObjectiveRef.Text.ToListEx(",");
            var priceDisp = Models.GetItemsFromKey("", "印刷调价因素");
            _dicPartData.Add("自来纸", attrList.Contains("自来纸"));
            _dicPartData.Add("不计印版费", attrList.Contains("不计印版费"));
            _dicPartData.Add("印刷调价因素", priceDisp.Intersect(attrList).ToList());
            // The separate loss counts only while its box is enabled, that is, when the print-loss
            // setting exists.
            _dicPartData.Add("印刷损耗独算", chkPrintLossAlone.Enabled && chkPrintLossAlone.Checked);
            _dicPartData.Add("基础色允许自翻", false);
            _dicPartData.Add("自动拼版", false);
            // Material and weight come from the first size entry; all entries share one paper.
            if (_dicOrgPaper.Count == 0) throw new ArgumentException("部件[" + FullPartName + "]还未选纸类！");
            var orgPaper = _dicOrgPaper.First().Value;
            _dicPartData.Add("部件纸类", orgPaper.Paper_Material);
            _dicPartData.Add("纸张克重", orgPaper.Weight.Split(',')[0].ToFloat());
            try
            {
                // Process parameters never replace a key already set above.
                foreach (var item in Models.GetProcessParamsDic(flpProcessParams))
                    if (!_dicPartData.ContainsKey(item.Key)) _dicPartData.Add(item.Key, item.Value);
            }
            catch
            {
                // Any failure in reading the parameters becomes this single message.
                throw new ArgumentException("部件[" + FullPartName + "]获取工序参数失败\r\n");
            }
        }

        /// <summary>
        /// Ids of the ticked presses in panel order, each once, with the first three characters of
        /// the checkbox name dropped.
        /// </summary>
        private List<string> GetChosenPrint()
        {
            var res = new List<string>();
            foreach (Control block in panPrint.Controls)
            {
                var chk = block.Controls.Count > 0 ? block.Controls[0] as CheckBox : null;
                if (chk != null && chk.Checked && !res.Contains(chk.Name.Substring(3))) res.Add(chk.Name.Substring(3));
            }
            return res;
        }

        /// <summary>The quote button: the product quantity, then Quot, then the schemes; a missing input takes its message.</summary>
        private void btnQuot_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing quantity and every input message thrown by Quot reach the same message
                // box.
                int qty = txtPdtQty.Text.ToInt();
                if (qty <= 0) throw new ArgumentException("请输入产品数量！");
                this.Quot(new Dictionary<string, dynamic> { { "产品数量", qty } });
                this.InitcomResultList(Fraction.Zero);
            }
            catch (ArgumentException err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 报价部件: each chosen press that takes the paper and colours prints sheets cut from each
        /// original paper size (halved on the long side until the press takes it); the part is laid
        /// out on the sheet and priced by the press and the chosen processes.
        /// </summary>
        public void Quot(Dictionary<string, dynamic> dicProduct)
        {
            var res = new List<QuotResult>();
            // FillPartDic must run first: the flags, size and colours below are read from
            // _dicPartData.
            this.FillPartDic((int)dicProduct["产品数量"]);
            bool paperFromCustomer = _dicPartData["自来纸"];
            bool printLossAlone = _dicPartData["印刷损耗独算"];
            Size spread = Size.Truncate((SizeF)_dicPartData["部件展开尺寸"]);
            this.InitChosenProcess();
            var dicData = new Dictionary<string, DataSet>();
            var listChosenPrint = this.GetChosenPrint();
            var color = (Tuple<int, List<PrintColor>>)_dicPartData["正面印色"];
            var backColor = (Tuple<int, List<PrintColor>>)_dicPartData["背面印色"];
            // The plate count of the fuller side, e.g. front 4 + one single-plate spot = 5 and
            // back 1 give 5.
            int colorBase = Math.Max(color.Item1 + color.Item2.Sum(x => x.ToPlate), backColor.Item1 + backColor.Item2.Sum(x => x.ToPlate));
            // Colours need a chosen press; a part without colours may quote without one.
            if (colorBase > 0 && listChosenPrint.Count == 0) throw new ArgumentException("部件[" + FullPartName + "]还未选择印刷工序！");
            // The settings of presses and processes, keyed by id, are loaded into dicData and
            // disposed after the ties are built.
            Models.Default.FillProcessDicData(_count, listChosenPrint.Concat(_listChosenProcess).ToList(), dicData, printLossAlone);
            // Runs before any Tie or LayDetail is created.
            Belvotra.PackMage.FSharp.Setting.Init();

            string message = "";
            var presses = new List<Tuple<int, Size, Size>>();
            // VerifyMachine returns, for each accepted press, the largest (focus) and smallest
            // (zip) sheet it takes; each rejected press adds its reason to message.
            for (int i = 0; i < listChosenPrint.Count; i++)
            {
                Size focus, zip; string reason;
                if (Belvotra.Quotation.Modle.ProcessModle.Print.VerifyMachine(dicData[listChosenPrint[i]], colorBase, _dicPartData["部件纸类"], _dicPartData["纸张克重"], spread, out focus, out zip, out reason))
                    presses.Add(Tuple.Create(i, focus, zip));
                else message += string.Format("\r\n印机[ID:{0} -> {1}]被过滤原因：{2}", listChosenPrint[i], _dicPrint[listChosenPrint[i]], reason);
            }
            if (colorBase > 0 && presses.Count == 0) throw new ArgumentException("报价中断。[" + FullPartName + "]找不到适用的印刷工序！明细：" + message);
            // A part without colours needs no press: its sheets are the original paper cut to size.
            if (colorBase <= 0) presses.Add(Tuple.Create(-1, new Size(int.MaxValue, int.MaxValue), Size.Empty));

            int partQty = _dicPartData["部件数量"];
            // Every paper size is paired with every accepted press; each fitting pair becomes one
            // candidate.
            foreach (var kind in _dicOrgPaper)
            {
                foreach (var press in presses)
                {
                    Size sheet = kind.Key; int sheetsPerPaper = 1;
                    // Long side is compared with long side and short with short, so the sheet's
                    // orientation does not matter.
                    int maxL = Math.Max(press.Item2.Width, press.Item2.Height), maxS = Math.Min(press.Item2.Width, press.Item2.Height);
                    // Halves the long side until the sheet fits: 787x1092 on a 520x740 press gives
                    // 787x546 (2 per paper), then 393x546 (4 per paper). An unlimited side of
                    // int.MaxValue never halves.
                    while (Math.Max(sheet.Width, sheet.Height) > maxL || Math.Min(sheet.Width, sheet.Height) > maxS)
                    {
                        sheet = sheet.Width >= sheet.Height ? new Size(sheet.Width / 2, sheet.Height) : new Size(sheet.Width, sheet.Height / 2);
                        sheetsPerPaper *= 2;
                    }
                    // A sheet smaller than the press minimum is skipped; the colourless
                    // placeholder has an empty minimum and never is.
                    if (Math.Max(sheet.Width, sheet.Height) < Math.Max(press.Item3.Width, press.Item3.Height) || Math.Min(sheet.Width, sheet.Height) < Math.Min(press.Item3.Width, press.Item3.Height))
                        continue;
                    // Both orientations and mixed strips are tried, with the gaps left at 0.
                    LayoutRectangle lay = new LayoutRectangle();
                    lay.paperW = sheet.Width;
                    lay.paperH = sheet.Height;
                    lay.graphW = spread.Width;
                    lay.graphH = spread.Height;
                    lay.layoutType = LayoutType.HorOrVer;
                    lay.Calculate();
                    int perSheet = lay.intCount;
                    // A part larger than the sheet gives no candidate for this pair.
                    if (perSheet <= 0) continue;
                    // The colourless placeholder's index -1 is passed as 0.
                    var machines = ListModule.OfSeq(new List<int> { Math.Max(press.Item1, 0) });
                    // Pieces per original paper: 4 sheets x 3 pieces = 12.
                    var tie = new Tie { P = 1, N = 1, Paper = new LayDetail(sheetsPerPaper * perSheet, LayoutType.HorOrVer, perSheet, 1, machines) };
                    tie.PrintName = press.Item1 >= 0 ? listChosenPrint[press.Item1] : "";
                    // 2000 parts at 3 per sheet give ceil(2000/3) = 667 sheets; the P count is
                    // twice the pieces per sheet.
                    var sheetDic = new Dictionary<string, object>
                    {
                        { "印张P数", perSheet * 2 }, { "印张开度", sheet }, { "印张排数", perSheet },
                        { "车头数量", (int)Math.Ceiling((double)partQty / perSheet) }, { "拆贴P数", 2 },
                        { "印刷工序", tie.PrintName }, { "其他自翻", false }, { "大小版", false }
                    };
                    // The tie is priced from the chosen processes, their settings, and the
                    // product, part and sheet dictionaries.
                    tie.Init(_listChosenProcess, dicData, dicProduct, _dicPartData, sheetDic);
                    res.Add(new QuotResult
                    {
                        OrgPaper = Tuple.Create(kind.Key, kind.Value),
                        PaperFromCustomer = paperFromCustomer,
                        PrintLossAlone = printLossAlone,
                        AutoMakeup = false,
                        Ties = new List<Tie> { tie }
                    });
                }
            }
            // No candidate at all stops the quote, together with the press filter reasons.
            if (res.Count == 0) throw new ArgumentException("报价中断。[" + FullPartName + "]成品尺寸超出可用纸张和印机！" + message);
            // Sorted by QuotResult's own ordering, and only the first five are kept.
            res.Sort();
            _quotRes.Clear();
            _quotRes.AddRange(res.Take(5));
            foreach (var item in dicData) item.Value.Dispose();
        }

        /// <summary>核价方案选择框，刷新方案</summary>
        public void InitcomResultList(Fraction pdtLossRate)
        {
            // Clearing the items resets the index to -1, so selecting 0 fires the handler and
            // shows the first scheme.
            _cachePdtLossRate = pdtLossRate;
            comResultList.Items.Clear();
            for (int idx = 0; idx < _quotRes.Count; idx++)
                comResultList.Items.Add("方案" + (idx + 1));
            if (comResultList.Items.Count > 0) comResultList.SelectedIndex = 0;
        }

        private void ShowQuotRes(int quotResIdx)
        {
            // Only QuotResult schemes are drawn; any other QuotResultBase leaves the display as it
            // was.
            var one = _quotRes[quotResIdx] as QuotResult;
            if (one == null) return;
            Fraction pdtLossRate = _cachePdtLossRate ?? Fraction.Zero;
            var book = new Book(txtW.Text.ToDouble(), txtH.Text.ToDouble());
            // The total is the process fee plus the paper fee with the cached loss rate.
            lblResultDesc.Text = string.Format("分P：{0} 原纸:{1} {2}*{3} 吨价:{4} 总费用:{5}", one.GetDivideExpress(false).Replace(" ", ""),
                one.OrgPaper.Item2.ToStringEx(), one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height, one.OrgPaper.Item2.TonPrice,
                one.GetProcessFee() + one.GetPaperFeeWithPdtLoss(pdtLossRate));
            flpQuotResult.Controls.Clear();
            _dicImgData.Clear();
            // Each tie of the scheme adds its own result controls.
            foreach (var tie in one.Ties)
                this.AddTieResult(one, book, 0, 0, pdtLossRate, tie);
            // The result area is shown once the first scheme has been drawn.
            if (!flpQuotRes.Visible) flpQuotRes.Visible = true;
        }
        #endregion
    }
}
