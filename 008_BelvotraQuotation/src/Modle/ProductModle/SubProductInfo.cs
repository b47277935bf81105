/*
 * Hosts the inputs for one product in a quotation: name, quantity, a preset or custom size,
 * optional item fields shown according to VisibleNum, product-level processes with their
 * parameters, and extra fee rows. Its state is saved and restored in pairs: GetM/ReadM hold the
 * visible-option number and the process list, GetD1/ReadD1 hold saved control values and process
 * parameters, GetD2/ReadD2 hold fee rows, and GetXElement/ReadXElement hold the last quote
 * results. Quot prices each process in _listChosenProcess into _quotRes, and ShowQuotResult
 * displays the results and sums the paper loss. CalcPdtLevelCost and the info methods later read
 * the same _quotRes and _listChosenProcess. Changes to size, page count and quantity are pushed to
 * the caller through the SetProductSize, SetProductP and SetProductQty delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Belvotra.PackMage.Common;
using System.Data;
using Belvotra.Quotation.ServiceReference;
using Belvotra.Quotation.Modle.ProcessModle;
using System.Xml.Linq;


namespace Belvotra.Quotation.Modle.ProductModle
{
    public partial class SubProductInfo : Form
    {
        #region 字段
        /// <summary>
        /// Name of the root element under which GetXElement writes the quote results and from which
        /// ReadXElement reads them back.
        /// </summary>
        private const string Product = "Product";

        /// <summary>
        /// Backing delegate for Event_BindingChanged; the custom add/remove only combine into it,
        /// and it is invoked by the handler that RefreshData builds when a binding-style process is
        /// listed.
        /// </summary>
        private Action cad;
        public event Action Event_BindingChanged//产品描述与实际显示产生了冲突，需要重新将产品的描述与产品显示进行同步
        {
            add { cad += value; }
            remove { cad -= value; }
        }

        /// <summary>
        /// Quotation context passed to the process chooser, the panel generators and the fee
        /// calculation; its UserID drives currency text and process display names.
        /// </summary>
        private QuotCode _count;
        
        /// <summary>
        /// Persisted as the first field of GetM; it changes only through the PartItemChooser dialog
        /// or ReadM, and it is applied to flpItemOption by RefreshData(1).
        /// </summary>
        public int VisibleNum = 0;//产品上的可见选项编号
        public List<string> ListProcess = new List<string>();//产品选中的工序列表
        /// <summary>
        /// Built once in the constructor; GetD1 serialises this list and ReadD1 restores it, so
        /// both depend on the same entries in the same order.
        /// </summary>
        private List<object> _listSaveD1 = new List<object>();
        /// <summary>
        /// Set to true at the end of every RefreshData; nothing in this class clears it.
        /// </summary>
        public bool IsEditting = false;

        /// <summary>
        /// Extra fee panels in creation order; each panel's Tag holds its template number, which
        /// GetD2 saves as Mode.
        /// </summary>
        private List<Panel> _listOtherFee = new List<Panel>();
        /// <summary>
        /// Keys of the processes that are checked; Quot, CalcPdtLevelCost and the info methods read
        /// this list, so it must be filled by InitChosenProcess or by the checkbox handler before
        /// they run.
        /// </summary>
        private List<string> _listChosenProcess = new List<string>();
        /// <summary>
        /// Maps each process key to its result fields; the "工费" (fee) and "纸损" (paper loss) entries
        /// are read by ShowQuotResult and CalcPdtLevelCost.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _quotRes = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Optional callbacks; each is null-checked before use, so an unset one simply drops the
        /// update.
        /// </summary>
        public Action<SizeF> SetProductSize = null;
        public Action<int> SetProductP = null;
        public Action<int> SetProductQty = null;
        
        #endregion

        #region 属性
        /// <summary>
        /// True once the product name holds any non-whitespace text.
        /// </summary>
        public bool IsFillName
        {
            get { return !string.IsNullOrWhiteSpace(txtName.Text); }
        }

        private bool _chkAdmin = false;
        /// <summary>
        /// Models.Default.SetAdmin is called only when the value actually changes; the current
        /// value is also passed to GeneratePostPcsPan when the process checkboxes are rebuilt.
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
        #endregion

        #region 构造函数
        public SubProductInfo(QuotCode quotCount)
        {
            // _count is stored before InitializeComponent so that any handler relying on it has it
            // available.
            this._count = quotCount;
            InitializeComponent();

            // This work is deferred to Load so it runs on the fully built form: the height is
            // fitted, the currency label is converted, and the instruction controls are
            // registered.
            this.Load += (a, b) =>
            {
                this.SetHeigh();
                ReCorrectCurrency();
                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(this, 
                    new List<Control>() { panAfterPrint, flpProcessParams, flpOtherFee, panQuotResult });//设置指令管理
            };

            #region 资料Key的绑定与其他初始化
            // These take effect once SetComSizeItems binds a ProductSize list; Event_SizeChanged
            // casts SelectedValue to SizeF.
            comSize.DisplayMember = "DisplayText";
            comSize.ValueMember = "Size";
            comCutWay.SelectedIndex = 0;
            comRidge.SelectedIndex = 0;            

            //FlowLayoutPanel子控件变化之后会自动伸缩，但是变化之后固有字段不自动改变，所以需要以下代码
            panel2.AutoSize = true;
            // These panels hold controls that are added and removed at run time; AutoSize lets
            // them follow their content, and SetHeigh then reads the new heights.
            flpOtherFee.AutoSize = true;
            panQuotResult.AutoSize = true;
            flpProcessParams.AutoSize = true;
            panCommonProcess.AutoSize = true;

            //对部分控件进行初始化
            comSize.SelectedIndex = 0;

            //数据控件记录列表的设置
            _listSaveD1.Clear();
            // The saved set is captured here, so the controls it covers must already exist.
            _listSaveD1.Add(DataTableAndControl.GetSaveList(this));
            _listSaveD1.Add(panAfterPrint);

            //事件绑定
            Models.Default.SetTextBox(this);
            lnkAdd1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Event_LinkClick); 
            lnkAdd2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Event_LinkClick);
            lnkAdd3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Event_LinkClick);
            // Showing the custom width/height panel and re-evaluating the size is done together so
            // that the comSize enable state stays in step with the checkbox.
            chkCustomSize.CheckedChanged += (a, b) =>
            {
                panCustomeSize.Visible = chkCustomSize.Checked;
                this.Event_SizeChanged(true);
            };
            // Every size-related change recomputes the size and pushes it to SetProductSize.
            comSize.SelectedIndexChanged += (a, b) => this.Event_SizeChanged(true);
            txtH.Validated += (a, b) => this.Event_SizeChanged(true);
            txtW.Validated += (a, b) => this.Event_SizeChanged(true);
            comRidge.SelectedIndexChanged += (a, b) => this.Event_SizeChanged(true);           

            //数字文本框(键盘事件绑定)
            var numbers = new List<TextBox>() { txtQty, txtP, txtQianLei, txtHouLei, txtPiao, txtLian };
            // Integer-only key filtering for counts, and unsigned decimals for dimensions and the
            // fee.
            numbers.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt));
            var floats = new List<TextBox>() { txtW, txtH, txtFee};
            floats.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
           #endregion  
        }

        private void ReCorrectCurrency()
        {
            // Rewrites the unit label for the currency of the current user.
            lblUnit1.Text = Models.Default.GetNewCurrencyExpression(_count.UserID, lblUnit1.Text);
        }

        #endregion

        /// <summary>
        /// Replaces the size list with the sizes for the given module; a null or empty result
        /// leaves the current items. Setting SelectedIndex raises SelectedIndexChanged and
        /// therefore Event_SizeChanged(true).
        /// </summary>
        internal void SetComSizeItems(string pdtModular)
        {
            List<ProductSize> psList = ExpondFunc.GetProductSize(pdtModular);
            if (psList != null && psList.Count > 0)
            {
                comSize.DataSource = psList;
                comSize.SelectedIndex = 0;
            }
        }

        #region 系列方法
        private SizeF Event_SizeChanged(bool activeSizeChanged)//根据选择的尺寸描述提取尺寸，传输至前程序进行描述
        {
            // Default size used when nothing is selected or when reading the inputs throws.
            SizeF productSize = new SizeF(210, 285);
            try
            {
                comSize.Enabled = !chkCustomSize.Checked;
                if (comSize.SelectedIndex != -1 && !chkCustomSize.Checked)
                    productSize = (SizeF)comSize.SelectedValue;
                else if (chkCustomSize.Checked)
                    productSize = new SizeF(ExpondFunc.ToFloat(txtW.Text), ExpondFunc.ToFloat(txtH.Text));
            }
            catch
            {
                MessageBox.Show("产品尺寸输入有误！");
            }

            #region 产品尺寸的变化
            // When the spine-direction option is shown, the size is first put in portrait order
            // and then swapped for the second choice. Example: a preset 420*285 becomes 285*420,
            // and with comRidge index 1 it returns to 420*285. A custom size is written back so
            // the text boxes match.
            if (panShow128.Visible)
            {
                productSize = productSize.Width < productSize.Height ? productSize : new SizeF(productSize.Height, productSize.Width);
                if (comRidge.SelectedIndex == 1) productSize = new SizeF(productSize.Height, productSize.Width);
                if (chkCustomSize.Checked)
                {
                    txtW.Text = productSize.Width.ToString();
                    txtH.Text = productSize.Height.ToString();
                }
            }
            #endregion

            // Getters pass false so that querying the size does not notify the caller.
            if (activeSizeChanged && SetProductSize != null) SetProductSize(productSize);
            return productSize;
        }

        /// <summary>
        /// Example: VisibleNum 6 with processes "a" and "b" gives "6_a,b"; ReadM splits on '_' and
        /// uses only the first two parts.
        /// </summary>
        public string GetM()
        {
            return string.Format("{0}_{1}", VisibleNum, string.Join(",", ListProcess));
        }
        public void ReadM(string bodyCfg)
        {
            if (string.IsNullOrWhiteSpace(bodyCfg)) return;

            string[] cfg = bodyCfg.Split('_');
            if (cfg.Length < 2) return;

            try
            {
                VisibleNum = ExpondFunc.ToInt(cfg[0]);
                ListProcess = ExpondFunc.ToListEx(cfg[1], ",");

                // 3 sets both RefreshData bits, so the option panels and the process checkboxes
                // are rebuilt, and any stale quote display is cleared.
                this.RefreshData(3);               
                this.panQuotResult.Controls.Clear();
            }
            catch { MessageBox.Show(Models.MsgShow0 + "018"); }
        }

        public string GetD1()
        {
            // The saved control values followed by the process-parameter values, in the same form
            // ReadD1 reads them back from the dictionary.
            return DataTableAndControl.GetSaveString(_listSaveD1) + DataTableAndControl.ToStringDBs(flpProcessParams);
        }
        public void ReadD1(Dictionary<string, string> dic)
        {
            // Order matters: the checkbox states are restored first (panAfterPrint holds
            // panCommonProcess), then the checked processes are collected, their parameter panels
            // are generated, and finally those panels are filled. The checkboxes exist only after
            // ReadM or RefreshData(2) has built them.
            DataTableAndControl.ReadSavedDictionary(_listSaveD1, dic);
            InitChosenProcess();

            Models.GenerateProcessParamsPan(_count, this._listChosenProcess, flpProcessParams, this.SetHeigh);
            DataTableAndControl.FillChildValueEx(flpProcessParams, dic);//搜索直接子控件，检索到tag值，则取子控件，进行子控件的赋值   
        }

        public List<T> GetD2<T>(string modular) where T : ID2Base, new()
        {
            List<T> res = new List<T>();

            // Adds a row only when its detail is non-blank, but the serial still advances.
            // Example: with an empty panOther1 and two extra panels, the rows get serials 1 and 2.
            Action<int, int, string> dry = (mode, number, detail) =>
            {
                if (!string.IsNullOrWhiteSpace(detail))
                    res.Add(new T()
                    {
                        Modular = modular
                        ,Mode = mode
                        ,Serial_No = number
                        ,Detail = detail
                    });
            };

            int num = 0;

            // The fixed fee row is always serial 0 with mode 1; ReadD2 recognises it by serial 0.
            dry(1, num++, DataTableAndControl.ToStringDBs(panOther1));
            foreach (Panel p in _listOtherFee)
                dry(ExpondFunc.ToInt(p.Tag.ToString()), num++, DataTableAndControl.ToStringDBs(p));

            return res;
        }
        public void ReadD2<T>(IEnumerable<T> d2) where T : ID2Base
        {
            // Rows other than serial 0 recreate a panel with the saved template number and then
            // fill it with the saved values.
            this._listOtherFee.Clear();
            foreach (var fee in d2)
            {
                //0-base fee
                if (fee.Serial_No == 0)
                    DataTableAndControl.FillChildValueEx(panOther1, DataTableAndControl.ToDictionaryEx(fee.Detail));
                else
                {
                    this.GenerateOtherFee(fee.Mode);
                    DataTableAndControl.FillChildValueEx(_listOtherFee.Last(), DataTableAndControl.ToDictionaryEx(fee.Detail));
                }                    
            }
            this.SetHeigh();
        }

        public void Event_PdtProcessClick(object sender, EventArgs e)
        {
            List<string> listProcess, _;
            // A cancelled dialog leaves the process list unchanged.
            var rs = ProcessChooser.ShowDialogEx(this._count, ProcessLevel.ProductLevel, ListProcess, null, out listProcess, out _);
            if (rs == DialogResult.Cancel) return;

            this.ListProcess = listProcess;
            // The chosen list is emptied because RefreshData(2) rebuilds the checkboxes from
            // ListProcess.
            _listChosenProcess.Clear();
            this.RefreshData(2);
        }
        public void Event_MoreClick(object sender, EventArgs e)
        {
            using (PartItemChooser form = new PartItemChooser(false))
            {
                form.ItemValue = this.VisibleNum;
                // The dialog calls this back; the panels are refreshed only when the value
                // actually differs.
                form.RefreshData = () =>
                {
                    if (VisibleNum == form.ItemValue) return;
                    VisibleNum = form.ItemValue;
                    this.RefreshData(1);
                };
                form.ShowDialog();
            }
        }

        public void RefreshData(int filter)
        {
            #region 选项的刷新
            // filter is a bitmask: 1 refreshes the option panels, 2 rebuilds the process
            // checkboxes and clears the parameter panels, and 3 does both.
            if ((filter & 1) == 1)
                Models.Default.SetItemVisible(false, VisibleNum, flpItemOption);
            #endregion

            #region 工艺相关操作
            if ((filter & 2) == 2)
            {
                flpProcessParams.Controls.Clear();
                flpProcessParams.Tag = null;
                // With no processes the process row is hidden instead of left empty.
                if (ListProcess == null || ListProcess.Count <= 0)
                {
                    panCommonProcess.Controls.Clear();
                    panAfterPrint.Visible = false;
                }
                else
                {
                    if (!panAfterPrint.Visible) panAfterPrint.Visible = true;
                    // Checkbox clicks are forwarded to Models.Default.ActionChkClick together with
                    // the chosen list and the parameter panel, with SetHeigh passed so the layout
                    // can be resized.
                    EventHandler ehCommon = (a, b) => Models.Default.ActionChkClick(a, this._count, _listChosenProcess, flpProcessParams, SetHeigh);

                    EventHandler ehSpine = null;//单独产品中不需要掌管公共工序的数据
                    // The spine handler is attached only when a process name contains "装订方式"; it
                    // raises Event_BindingChanged so the owner can resynchronise.
                    if (ListProcess.Exists(x => x.IndexOf("装订方式") != -1))
                        ehSpine = (a, b) => { if (this.cad != null) this.cad(); };

                    Models.GeneratePostPcsPan(_count, ListProcess, panCommonProcess, ChkAdmin, ehCommon, ehSpine, true);
                }
            }
            #endregion

            SetHeigh();
            IsEditting = true;
        }

        private void SetHeigh()//设置高度
        {
            // The form height is derived from the two stacked sections, so it must be called after
            // anything changes their size.
            pan1.Height = flpItemOption.Height + flowLayoutPanel2.Height;
            this.Height = pan1.Top + pan1.Height;
        }

        private void Event_LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With panOther1 plus four extra panels there are five fee rows, which is the limit
            // the message shows.
            if (_listOtherFee.Count >= 4)
            {
                MessageBox.Show("其他费项上限为5！");
                return;
            }

            LinkLabel ll = sender as LinkLabel;
            // The template number is the last character of the link name, e.g. lnkAdd2 gives 2.
            int num = ExpondFunc.ToInt(ll.Name.Substring(ll.Name.Length - 1));
            GenerateOtherFee(num);

            SetHeigh();
        }

        //当前模板编号为[num]
        private void GenerateOtherFee(int idx)
        {
            Label lb;
            // The delete callback asks for confirmation and then removes the panel both from the
            // list used for saving and costing and from the layout.
            Panel p = SubOtherFee.GeneratePan(idx, (x) =>
            {
                DialogResult dr = MessageBox.Show("确定要删除吗？", "确认信息", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No) return;

                _listOtherFee.Remove(x);//在总集合中进行移除
                flpOtherFee.Controls.Remove(x);//将本条元素移除出去
                this.SetHeigh();

            }, out lb);

            // lb is the unit label returned by the generator, if any; it is converted to the
            // user's currency.
            if (lb != null) lb.Text = Models.Default.GetNewCurrencyExpression(_count.UserID, lb.Text);

            p.Margin = new System.Windows.Forms.Padding(0);
            CheckBox chk = p.Controls[0] as CheckBox;

            // The Tag is stored so that GetD2 can save the template number as Mode.
            p.Tag = idx;
            _listOtherFee.Add(p);
           
            Models.Default.SetTextBox(p);
            flpOtherFee.Controls.Add(p);
        }

        /// <summary>
        /// Even values are written back and passed to SetProductP. An odd value shows a message and
        /// returns, leaving the text and the callback untouched; e.Cancel is not set, so focus may
        /// still leave. A parse failure only selects the text.
        /// </summary>
        private void txtP_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            try
            {
                int p = ExpondFunc.ToInt(tb.Text);
                if (p % 2 == 1)
                {
                    p++;
                    MessageBox.Show("产品的P数必须是2的倍数！");
                    return;
                }

                tb.Text = p.ToString();

                if (this.SetProductP != null)
                    SetProductP(p);
            }
            catch { tb.SelectAll(); }
        }

        /// <summary>
        /// A parse failure cancels the focus change and resets the quantity to 3000.
        /// </summary>
        private void txtQty_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            try
            {
                int qty = ExpondFunc.ToInt(tb.Text);
                if (this.SetProductQty != null)
                    SetProductQty(qty);
            }
            catch
            {
                e.Cancel = true;
                tb.Text = "3000";
                tb.SelectAll();
            }
        }

        //获取选中工序集合
        public void InitChosenProcess()
        {
            // Each child of panCommonProcess whose first control is a checked CheckBox contributes
            // one key. A ComboBox in second place supplies its SelectedValue; otherwise the key is
            // the checkbox name without its first three characters, e.g. "chkAbc" gives "Abc".
            _listChosenProcess.Clear();
            foreach (Control c in panCommonProcess.Controls)
            {
                if (c.Controls.Count < 1) continue;

                if (!(c.Controls[0] is CheckBox)) continue;
                var chk = c.Controls[0] as CheckBox;
                if (!chk.Checked) continue;

                if (c.Controls.Count >= 2 && c.Controls[1] is ComboBox)
                    _listChosenProcess.Add((c.Controls[1] as ComboBox).SelectedValue as string);      
                else 
                    _listChosenProcess.Add(chk.Name.Substring(3));
            }
        }

        public Dictionary<string, object> GetInputProductDic()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Size and quantity are added first, so a process parameter with the same key is
            // skipped and cannot override them.
            dic.Add("产品开本", this.Event_SizeChanged(false));
            dic.Add("产品数量", ExpondFunc.ToInt(txtQty.Text));

            //存入页码，将工序参数加入
            try
            {
                var tempDic = Models.GetProcessParamsDic(flpProcessParams);
                foreach (var item in tempDic)
                {
                    if (dic.ContainsKey(item.Key)) continue;

                    dic.Add(item.Key, item.Value);
                }
            }
            catch { throw new ArgumentException("获取产品工序参数失败"); }        

            return dic;
        }
        
        public void Quot(out int pdtLoss, params Dictionary<string, object>[] dic)
        {           
            // Old results are always cleared, so with no chosen process the display ends up empty
            // and pdtLoss is 0.
            _quotRes.Clear();
            pdtLoss = 0;
            if (_listChosenProcess.Count > 0)    //已经选中工序    
            {
                Dictionary<string, DataSet> dicDS = new Dictionary<string, DataSet>();    //记录下选中工序的对应参数表
                try
                {
                    //填充每一道工序的数据
                    Models.Default.FillProcessDicData(_count, _listChosenProcess, dicDS);

                    //计算每道工序的结果
                    Dictionary<string, string> res;
                    foreach (var item in _listChosenProcess)
                    {
                        // Duplicate keys are priced only once, and a process without a parameter
                        // DataSet gets no result.
                        if (_quotRes.ContainsKey(item))
                            continue;

                        if (dicDS.ContainsKey(item))
                        {
                            res = BaseProcess.BaseGetFee(item, dicDS[item], dic);//若修改，需同步修改models中的CalcPdtLevelCost函数
                            _quotRes.Add(item, res);
                        }
                    }
                }
                catch (ArgumentException e)
                {
                    // On ArgumentException the method returns before the display is refreshed,
                    // with pdtLoss still 0.
                    MessageBox.Show(string.Format("{0}\r\n操作取消", e.Message));
                    return;
                }

                foreach (var item in dicDS)
                    item.Value.Dispose();
            }

            //显示计算结果
            this.ShowQuotResult(out pdtLoss);
        }

        private void ShowQuotResult(out int pdtLoss)
        {
            pdtLoss = 0;
            this.panQuotResult.Controls.Clear();
            if (_quotRes.Count == 0)
            {
                this.SetHeigh();
                return;
            }

            string quotResult = "";
            double feeTotal_Print = 0;
            foreach (var item in _quotRes)
            {
                quotResult += string.Format("\r\n{0} = {1}", Models.Default.GetPcsName(item.Key, _count.UserID, true), BaseProcess.BaseGetFeeDesc(item.Key, item.Value, true));
                // The fee and the loss are summed across processes; e.g. fees 120 and 80 give a
                // total of 200.
                feeTotal_Print += ExpondFunc.ToDouble(item.Value["工费"]);
                pdtLoss += ExpondFunc.ToInt(item.Value["纸损"]);
            }

            if (!string.IsNullOrWhiteSpace(quotResult))
                quotResult = quotResult.Remove(0, 2);
            quotResult += "\r\n工序总费用: " + feeTotal_Print;

            this.panQuotResult.Controls.Clear();
            RichTextBox rtb = new RichTextBox();
            rtb.ReadOnly = true;
            rtb.Font = new Font("宋体", 9);
            rtb.BackColor = this.BackColor;
            rtb.BorderStyle = BorderStyle.None;
            rtb.ForeColor = Color.Red;
            rtb.Location = new Point(20, 10);
            rtb.Text = quotResult;
            rtb.ScrollBars = RichTextBoxScrollBars.None;
            // ContentsResized grows the box to its text height plus 10, and SetHeigh then fits the
            // form to it.
            rtb.ContentsResized += new ContentsResizedEventHandler((a, b) => rtb.Height = b.NewRectangle.Height + 10);
            rtb.MouseWheel += (a, b) => Models.ParentWindowGotFocus(a, "MainWindow");
            rtb.Size = new Size(780, 10);

            this.panQuotResult.Controls.Add(rtb);
            this.SetHeigh();            
        }

        public XElement GetXElement()
        {
            // Each result becomes a child element whose name is the key passed through KeyModify,
            // with its fields joined by '︙' and '§'; ReadXElement reverses this using KeyRenew and
            // the same separators.
            var product = new XElement(Product);
            foreach (var item in this._quotRes)
                product.Add(new XElement(XmlCenter.KeyModify(item.Key, "YH"),
                    DataTableAndControl.ToStringDB(item.Value, x => x, '︙', '§')));
            return product;
        }
        public void ReadXElement(XElement node, out int pdtLoss)
        {
            pdtLoss = 0;
            var product = node.Element(Product);
            // When the element is missing, the existing results and display are kept and pdtLoss
            // is 0.
            if (product == null) return;
            _quotRes.Clear();

            foreach (var item in product.Elements())
                _quotRes.Add(XmlCenter.KeyRenew(item.Name.LocalName, "YH"), DataTableAndControl.ToDictionaryEx(item.Value, '︙', '§'));

            this.ShowQuotResult(out pdtLoss);
        }

        public void RefreshAfterLoadAllD1()
        {
            // Re-sends the loaded quantity, since loading the text does not fire Validating.
            if (SetProductQty != null)
                SetProductQty(ExpondFunc.ToInt(txtQty.Text));
        }

        #region for built
        public Tuple<string, string, int> GetPdtBasicInfo()
        {
            var pdtSize = this.Event_SizeChanged(false);
            // Example result: ("name", "210*285", 3000).
            return Tuple.Create(txtName.Text, pdtSize.Width + "*" + pdtSize.Height, ExpondFunc.ToInt(txtQty.Text));
        }

        public void CalcPdtLevelCost(string partName, ref double processFee, ref double otherFee, ref DataTable D2, out int pdtLoss)
        {
            double pdtProcessFee = 0;
            double pdtOtherFee = 0;
            pdtLoss = 0;

            //内部
            var pdtSize = this.Event_SizeChanged(false);
            // Adds one "工" row per priced process with its description and fee, and accumulates
            // the fee and the loss.
            foreach (var item in _quotRes)
            {
                pdtProcessFee += ExpondFunc.ToDouble(item.Value["工费"]);
                pdtLoss += ExpondFunc.ToInt(item.Value["纸损"]);
                D2.Rows.Add(new object[] { partName, "", "工", Models.Default.GetPcsName(item.Key, _count.UserID, true), 
                    BaseProcess.BaseGetFeeDesc(item.Key, item.Value, false), item.Value["工费"] });
            }

            // The fixed fee row counts only when its text is non-blank; a value that fails to
            // parse shows message code 013 and adds nothing.
            if (!string.IsNullOrWhiteSpace(txtFee.Text))
            {
                try
                {
                    pdtOtherFee += ExpondFunc.ToDouble(txtFee.Text);
                    D2.Rows.Add(new object[] { partName, "", "补", txtOtherName.Text, txtFee.Text, txtFee.Text });
                }
                catch { MessageBox.Show(Models.MsgShow0 + "013"); }
            }
            foreach (var p in _listOtherFee)
            {
                // Each extra panel's amount and description come from SubOtherFee.
                pdtOtherFee += SubOtherFee.GetPanelFee(p);
                var tuple = SubOtherFee.GetPanelExpr(p);
                D2.Rows.Add(new object[] { partName, "", "补", tuple.Item1, tuple.Item2, tuple.Item3 });
            }

            //返还结果
            processFee += pdtProcessFee;
            otherFee += pdtOtherFee;
        }
        public string GetPdtProcessInfo()
        {
            // Lists the chosen processes by their display names, or "无" when there are none.
            return string.Format("产品工序:{0}", _listChosenProcess.Count == 0 ? "无" : 
                string.Join(",", _listChosenProcess.Select(x => Models.Default.ReplacePcsKeyWithDesc(x, _count.UserID))));
        }

        public bool ProductHasSpinePcs()
        {
            // True if any chosen process is in Models.Default.ProcessWithSpine.
            foreach (var item in _listChosenProcess)
            {
                if (Models.Default.ProcessWithSpine.Contains(item)) return true;
            }
            return false;
        }
        public bool ProductHasBindingPcs()
        {
            foreach (var item in _listChosenProcess)
            {
                var pcsPar = Models.Default.GetPcsModularAndParent(item);
                // True if any chosen process's modular code is gp08, gp09 or gp10.
                if (pcsPar.Item1 == "gp08" || pcsPar.Item1 == "gp09" || pcsPar.Item1 == "gp10") return true;
            }
            return false;
        }
#endregion

#endregion
    }
}
