/*
 * Lets a user set up pricing for a folding process, and computes the labour fee and paper loss
 * from those settings. The form binds its controls to table M through Models.Default. Table D
 * holds grid prices whose columns GetFixColumns and InitData build from the checked options and
 * the quantity grades typed in txtPartQty. Checkbox clicks and DoAfterLoadM keep panel visibility
 * in step with the checkboxes and rebuild the grid. At quote time the static GetFee reads M and D
 * from a DataSet by the This_M and This_D names and uses GetUnitPrice to pick the price group for
 * the quantity. It returns values that GetCostExpressStr turns into a formula string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.Common;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    /// <summary>
    /// 单张折页
    /// </summary>
    public partial class ManualFold : BaseProcess
    {
        /// <summary>
        /// These names are given to the tables in ManualFold_Load and used again in GetFee to find
        /// them in the DataSet, so both places must use the same strings.
        /// </summary>
        private static readonly string This_M = "ManualFold_M", This_D = "ManualFold_D";
        /// <summary>
        /// M holds the bound option controls, and D holds the price grid; GetUnitPrice reads only
        /// the first row of D.
        /// </summary>
        private System.Data.DataTable M = new System.Data.DataTable(), D = new System.Data.DataTable();
        /// <summary>
        /// Quantity grades taken from txtPartQty; GetFixColumns refills this list each time it is
        /// read while chkHasPartQty is checked.
        /// </summary>
        List<string> _listQty = new List<string>();

        /// <summary>
        /// Read live from the checkbox, so the column layout follows the control at the moment
        /// GetFixColumns runs.
        /// </summary>
        private bool _startBoardWithPrice
        {
            get { return this.chkStartFeeWithUnit.Checked; }
        }
        private bool _lossWithPrice
        {
            get { return this.chkLossWithUnit.Checked; }
        }

        protected override string PriceUnit { get { return "[单位：元/个]"; } }

        /// <summary>
        /// The handlers below only fire on user clicks, so DoAfterLoadM repeats the same visibility
        /// and enable logic for values that come from storage.
        /// </summary>
        public ManualFold()
        {
            InitializeComponent();
            Models.Default.GenerateAndBindTable(M, this);
            // Each grid cell editor gets an unsigned-float key filter when it opens, because the
            // editing control is created afresh and does not keep earlier bindings.
            this.dgvPrice.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler((a, b) => InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat));
            // Only unsigned digits and commas are allowed here, since this text is split into a
            // list of quantity grades.
            InputFormatMgr.BindingKeyPress(this.txtPartQty, DigitType.UInt, ",");
            new List<TextBox>() { this.txtHasStartBoardQty, this.txtBai }.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
            new List<TextBox>() { this.txtStartBoardQty, this.txtTiao }.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.Int));

            this.chkStartBoard.Click += (a, b) => this.txtStartBoardQty.Visible = this.chkStartBoard.Checked;
            this.chkHasStartBoard.Click += (a, b) => this.panStartOption.Visible = this.chkHasStartBoard.Checked;
            this.chkHasLoss.Click += (a, b) => this.panLossOption.Visible = this.chkHasLoss.Checked;

            // Changing whether grades apply changes the number of price groups, so the grid is
            // rebuilt at once.
            this.chkHasPartQty.Click += (a, b) => { this.panPriceWithQty.Visible = this.chkHasPartQty.Checked; LoadDynData(); };
            this.linkPartQty.LinkClicked += (a, b) => LoadDynData();

            this.lblUnit = this.lblPriceUnit;
            // When the start fee is priced per grade in the grid, the single fee box is disabled,
            // and a column is added to or removed from each group.
            this.chkStartFeeWithUnit.Click += (a, b) => { this.txtHasStartBoardQty.Enabled = !this.chkStartFeeWithUnit.Checked; LoadDynData(); };
            this.chkLossWithUnit.Click += (a, b) =>
            {
                this.txtTiao.Enabled = this.txtBai.Enabled = !this.chkLossWithUnit.Checked;
                LoadDynData();
            };
            // Merged span headers are drawn by hand and must be redrawn after scrolling.
            this.dgvPrice.Scroll += (obj, newE) => { this.dgvPrice.ReDrawHead(); };
            this.Load += new EventHandler(ManualFold_Load);
        }

        /// <summary>
        /// Tables must be named before data is read, since the read and GetFee both find the tables
        /// by name.
        /// </summary>
        void ManualFold_Load(object sender, EventArgs e)
        {
            BaseLoad();

            this.Tables = new DataTable[] { this.M, this.D };
            string[] names = new string[] { ManualFold.This_M, ManualFold.This_D };
            Models.Default.SetTablesName(this.Tables, names);
            Models.Default.SetTextBox(this);
            Models.Default.SetGridStyle(this.dgvPrice, 23, 25);

            LoadDynData();
            // An existing record is read back, which runs DoAfterLoadM; a new one just starts
            // editing its bound tables.
            if (this.IsNew == false)
                this.btnRead_Click(null, null);
            else
                this.TablesBindingEditting();
        }


        /// <summary>
        /// Returns one group of columns per grade, or a single group if there are no grades. A
        /// group holds 单价, then 开机费 if the start fee is priced with the unit price, then 固定损耗 and
        /// 损耗% if loss is. For example, two grades with both options give 8 columns.
        /// </summary>
        List<string> GetFixColumns
        {
            get
            {
                List<string> res = new List<string>();

                Action act = () =>
                    {
                        res.Add("单价");
                        if (_startBoardWithPrice)
                            res.Add("开机费");
                        if (_lossWithPrice)
                        {
                            res.Add("固定损耗");
                            res.Add("损耗%");
                        }
                    };

                if (this.chkHasPartQty.Checked)
                {
                    // Falls back to a grade list built with "M" and 3000 as given to
                    // GetGradeFromTextBox.
                    _listQty = Models.Default.GetGradeFromTextBox(this.txtPartQty, "M", 3000);
                    foreach (var item in this._listQty)
                        act();
                }
                else
                    act();

                return res;
            }
        }

        private void InitData()
        {
            Models.Default.GenerateGrid(this.dgvPrice, this.D, new List<string>(), GetFixColumns, "0");
            this.dgvPrice.ColumnHeadersHeight = 25;
            int beg = 0;

            this.dgvPrice.ClearSelection();
            this.dgvPrice.ClearSpanInfo();
            //增加部件数量的header
            if (this.chkHasPartQty.Checked)
            {
                // Group width comes from total columns divided by grade count; with two grades and
                // 8 columns, gradeL is 4.
                int gradeL = GetFixColumns.Count / _listQty.Count;
                if (gradeL != 1)
                {
                    // Each grade gets a span header over its group, starting at columns 0, gradeL,
                    // 2*gradeL and so on; the taller header leaves room for two header rows.
                    foreach (var item in this._listQty)
                        this.dgvPrice.AddSpanHeader(beg++ * gradeL, gradeL, item);
                    this.dgvPrice.ColumnHeadersHeight = 40;
                }
                else
                {
                    //一共只有一个
                    for (int i = 0; i < GetFixColumns.Count; i++)
                    {
                        this.dgvPrice.Columns[i].HeaderText = this._listQty[i];
                        this.dgvPrice.Columns[i].Width = 100;
                    }
                }
            }

            this.dgvPrice.ReDrawHead();
        }

        private void LoadDynData()
        {
            InitData();
        }

        /// <summary>
        /// Commits a cell still being edited into D so the saved data includes it.
        /// </summary>
        protected override void DoSubmitChanges()
        {
            this.dgvPrice.EndEdit();
        }

        /// <summary>
        /// Brings the derived visibility and enable states into line with the loaded checkbox
        /// values, then rebuilds the grid for the loaded grades.
        /// </summary>
        protected override void DoAfterLoadM()
        {
            base.DoAfterLoadM();
            this.panPriceWithQty.Visible = this.chkHasPartQty.Checked;
            this.txtStartBoardQty.Visible = this.chkStartBoard.Checked;
            this.panStartOption.Visible = this.chkHasStartBoard.Checked;
            this.panLossOption.Visible = this.chkHasLoss.Checked;
            this.txtHasStartBoardQty.Enabled = !this.chkStartFeeWithUnit.Checked;
            this.txtTiao.Enabled = this.txtBai.Enabled = !this.chkLossWithUnit.Checked;
            InitData();
        }

        protected override void DoTest()
        {
            // Sample inputs and the fee delegate are only set when absent, so values set earlier
            // are kept.
            if (TestElements == null)
                TestElements = new TestElement[]
                    {
                        new TestElement("部件数量","3000"),
                        new TestElement("单张折数","2",this.txtName.Text),
                        new TestElement("印张排数","8")
                    };

            if (FuncGetFee == null)
            {
                FuncGetFee = (pName, ds, input) =>
                {
                    string descStr = "";
                    GetFee(pName, ds, out descStr, input);
                    return descStr;
                };
            }

            base.DoTest();
        }

        /// <summary>
        /// Picks the price group for partQty and reads its values from the first row of D. Slot 0
        /// is the unit price, slot 1 the start fee and slots 2 and 4 the fixed and percent loss; a
        /// slot not read stays null.
        /// </summary>
        static double?[] GetUnitPrice(int partQty, bool hasStartWith, bool hasLossWith, DataTable M, DataTable D)
        {
            double?[] res = new double?[5];

            bool hasPartQty = ExpondFunc.GetB(M, "HasPartQty");
            int index = 0;
            if (hasPartQty)
                index = Models.Default.GetIndex(partQty, Models.Default.GetGrade(ExpondFunc.GetS(M, "PartQty")));

            // Turns the grade index into a column offset using the same group width as
            // GetFixColumns: for example, grade index 1 with both options gives 1*(1+1+2)=4.
            index *= 1 + (hasStartWith ? 1 : 0) + (hasLossWith ? 2 : 0);

            Action<int, DataRow> act = (i, row) =>
            {
                res[0] = ExpondFunc.ToDouble(row[i++].ToString());
                if (hasStartWith)
                    res[1] = ExpondFunc.ToDouble(row[i++].ToString());

                if (hasLossWith)
                {
                    res[2] = ExpondFunc.ToDouble(row[i++].ToString());
                    res[4] = ExpondFunc.ToDouble(row[i++].ToString());
                }
            };

            act(index, D.Rows[0]);
            return res;
        }

        public static Dictionary<string, string> GetFee(string pName, DataSet ds, out string descStr, params Dictionary<string, object>[] input)
        {
            Type ty = MethodBase.GetCurrentMethod().ReflectedType;
            try
            {
                Dictionary<string, string> res = new Dictionary<string, string>();
                StringBuilder sb = new StringBuilder(300);
                DataTable M = ds.Tables[This_M], D = ds.Tables[This_D];
                int partQty = ExpondFunc.GetValueFromDicts<int>(input, "部件数量");
                int perFold = ExpondFunc.GetValueFromDicts<int>(input, pName + "单张折数");
                int disCrossCount = ExpondFunc.GetValueFromDicts<int>(input, "印张排数");
                // The priced quantity starts at the part quantity and is raised to the start
                // quantity when the order is smaller; for example, 2000 parts with a start
                // quantity of 3000 are priced as 3000.
                int startQty = partQty;

                bool hasStart = ExpondFunc.GetB(M, "StartBoard");
                res.Add("有开机数量", hasStart.ToString());
                int quot_StartQty;
                if (hasStart)
                {
                    quot_StartQty = ExpondFunc.GetI(M, "StartBoardQty");
                    res.Add("开机数量", quot_StartQty.ToString());

                    res.Add("低于开机数量", (startQty < quot_StartQty).ToString());
                    if (startQty < quot_StartQty)
                        startQty = quot_StartQty;
                }

                // Form-level loss defaults: slot 0 holds Tiao and slot 2 holds Bai; slots 1 and 3
                // are zero.
                double?[] sets = new double?[]
                {
                    ExpondFunc.GetI(M,"Tiao"),0,ExpondFunc.GetD(M,"Bai"),0
                };

                double hStartFee = ExpondFunc.GetD(M, "HasStartBoardQty");
                double?[] prices = GetUnitPrice(startQty, ExpondFunc.GetB(M, "StartFeeWithUnit"), ExpondFunc.GetB(M, "LossWithUnit"), M, D);
                sb.AppendFormat("\r\n损耗：[固定{0},百分比{1}]", sets[0] ?? 0, sets[2] ?? 0);
                sb.AppendFormat("\r\n开机费：{0}", hStartFee);
                sb.AppendFormat("\r\n价格设置：{0}{1}{2}{3}{4}",
                    !prices[0].HasValue ? "" : "  单价:" + prices[0].Value,
                    !prices[1].HasValue ? "" : "  开机费:" + prices[1].Value,
                    !prices[2].HasValue ? "" : "  固定损耗:" + prices[2].Value,
                    !prices[3].HasValue ? "" : "  较版损耗:" + prices[3].Value,
                    !prices[4].HasValue ? "" : "  %损耗:" + prices[4].Value
                    );

                #region 目标价格等于固定+设置值
                // Values are laid out as unit price, start fee, fixed loss, an unused zero slot
                // and percent loss; grid values replace the form values only when the matching
                // with-price option is set and a value exists.
                double[] p = new double[]
                {
                    prices[0]??0,hStartFee,
                    sets[0]??0,sets[1]??0,sets[2]??0
                };
                if (ExpondFunc.GetB(M, "StartFeeWithUnit") && prices[1].HasValue)
                    p[1] = prices[1].Value;
                if (ExpondFunc.GetB(M, "LossWithUnit"))
                {
                    if (prices[2].HasValue) p[2] = prices[2].Value;
                    if (prices[3].HasValue) p[3] = prices[3].Value;
                    if (prices[4].HasValue) p[4] = prices[4].Value;
                }
                #endregion
                sb.Append("\r\n===============================================");
                sb.AppendFormat("\r\n调整后:\r\n单价={0}  开机费={1}  固定损耗={2}  %损耗={3}", p[0], p[1], p[2], p[4]);

                // For example, unit price 0.02, priced quantity 3000 and 2 folds give 0.02*3000*2
                // = 120.
                double fF = p[0] * startQty * perFold;
                sb.Append("\r\n===============================================");
                sb.AppendFormat("\r\n工费=部件数量{0}*折数{1}*单价{2}", startQty, perFold, p[0]);
                //开机费计算逻辑
                SubStartBoardEx.DealStartBoardLogic(M, p[1], ref res, ref fF, ref sb);

                // Loss uses the real part quantity, not the raised one, and a row count of zero
                // yields 0. For example, Tiao 50, Bai 5, 3000 parts and 8 rows give
                // ceiling((50+150)/8) = 25.
                double fP = disCrossCount == 0 ? 0 : Math.Ceiling((p[2] + partQty * p[4] / 100) / disCrossCount);
                sb.AppendFormat("\r\n损耗=(固定放数{0}+部件数量{1}*百分比损耗{2})/印张排数{3}={4}",
                p[2], partQty, p[4] / 100, disCrossCount, fP);

                descStr = sb.ToString();
                res.Add("部件数量", partQty.ToString());
                res.Add("单张折数", perFold.ToString());
                res.Add("单价", p[0].ToString());
                res.Add("开机费", p[1].ToString());

                res.Add("工费", fF.ToString());
                res.Add("纸损", fP.ToString());
                return res;
            }
            catch (ArgumentException ex)
            {
                // Adds the process name, found from the class's process ID, to the message so the
                // user can see which process failed.
                throw new ArgumentException(string.Format("[{0}]工序计算出现错误！\r\n{1}"
                    , Models.Default.GetPcsName(ExpondFunc.GetProcessIDFromClassName(ty), Models.Default.QuotCount.UserID, false), ex.Message));
            }
        }

        /// <summary>
        /// Builds the labour-fee formula from the dictionary GetFee returns. An empty or null
        /// dictionary gives an empty string.
        /// </summary>
        public static string GetCostExpressStr(Dictionary<string, string> dic, bool addEqual = false)
        {
            if (dic == null || dic.Count == 0)
                return "";
            try
            {
                // Names the start quantity only when it was enabled and the order fell below it,
                // which matches the quantity GetFee actually priced.
                string partqtyName = ExpondFunc.ToBool(dic["有开机数量"]) && ExpondFunc.ToBool(dic["低于开机数量"]) ? "开机数量" : "部件数量";
                string formular = string.Format("{0}{1}*折数{2}*单价{3}"
                    , partqtyName, dic[partqtyName], dic["单张折数"], dic["单价"]);

                return BaseProcess.GetCostExpressFromFormular(dic, addEqual, formular);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
