/*
 * Prices a production step as product quantity times a unit price, with an optional minimum run
 * quantity, a run fee, a loss allowance and embedded accessory materials. The form keeps its
 * settings in table M, which is bound to its controls, and its prices in the grid table D. The
 * grid's columns are rebuilt whenever the quantity grades or the two "set with unit price"
 * checkboxes change. The static GetFee reads the same tables back out of a DataSet by their
 * registered names, picks the grade's column group from the first row of D, and returns a result
 * dictionary that GetCostExpressStr turns into formula text. formAccessory is only created in the
 * Load handler, and DoAfterLoadM depends on it.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Belvotra.Quotation.ServiceReference;
using Belvotra.PackMage.ControlLib;
using System.Text;
using System.Reflection;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    public partial class ProductProcess : BaseProcess
    {
        #region var
        /// <summary>
        /// Names under which M and D are registered in Load. GetFee looks the tables up in its
        /// DataSet by these same names, so renaming one side breaks the other.
        /// </summary>
        private static readonly string This_M = "ProductProcess_M";
        private static readonly string This_D = "ProductProcess_D";

        /// <summary>
        /// Both flags are read live from the checkboxes, so GetFixColumns follows the current
        /// screen state rather than saved data.
        /// </summary>
        private bool _startBoardWithPrice { get { return chkStartFeeWithUnit.Checked; } }
        private bool _lossWithPrice { get { return chkLossWithUnit.Checked; } }
        /// <summary>
        /// 计费单位 固定为：元/个
        /// </summary>
        protected override string PriceUnit { get { return "[单位：元/个]"; } }

        DataTable
            M = new DataTable()  // 暂存数据 因为选择数量时没有计算单价 所以不能写入到 m_D中
            , D = new DataTable()
            ; // 产品数量 => 单价

        /// <summary>
        /// Quantity grades parsed from txtProductQty. This list is only written as a side effect of
        /// reading GetFixColumns, so InitData evaluates that property before it indexes into this
        /// list.
        /// </summary>
        List<string> _listQty = new List<string>();

        /// <summary>
        /// Child form embedded in panAccessory. It stays null until the Load handler creates it.
        /// </summary>
        SubAccessories formAccessory;
        #endregion

        #region 主窗体操作
        #region winform 操作
        public ProductProcess()
        {
            InitializeComponent();

            panAccessory.AutoSize = true;
            // Generates M from this form and binds it, so it must follow InitializeComponent,
            // which creates the controls.
            Models.Default.GenerateAndBindTable(M, this);


            // 设置输入类型
            dgvPrice.EditingControlShowing += (a, b) => InputFormatMgr.BindingKeyPress(
                b.Control,
                DigitType.UFloat);

            // The comma is allowed so several quantity grades can be typed, e.g. 3000,10000.
            InputFormatMgr.BindingKeyPress(txtProductQty, DigitType.UInt, ",");

            new List<TextBox>() { txtHasStartBoardQty, txtBai }
                .ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
            new List<TextBox>() { txtStartBoardQty, txtTiao }
                .ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.Int));

            // These handlers react only to user clicks. DoAfterLoadM reapplies the same visibility
            // rules after saved data is loaded.
            chkStartBoard.Click += (a, b) => txtStartBoardQty.Visible = chkStartBoard.Checked;
            chkHasStartBoard.Click += (a, b) => panStartOption.Visible = chkHasStartBoard.Checked;
            chkHasLoss.Click += (a, b) => panLossOption.Visible = chkHasLoss.Checked;
            chkHasProductQty.Click += (a, b) =>
            {
                panPriceWithQty.Visible = chkHasProductQty.Checked;
                // Turning grades on or off changes the column set, so the grid is rebuilt.
                LoadDynData();
            };
            linkProductQty.LinkClicked += (a, b) => LoadDynData();

            lblUnit = lblPriceUnit; // 绑定计价讲解元素
            chkStartFeeWithUnit.Click += (a, b) =>
            {
                // When the run fee is entered per grade in the grid, the single fee box is
                // disabled; chkLossWithUnit does the same for the loss boxes.
                txtHasStartBoardQty.Enabled = !chkStartFeeWithUnit.Checked;
                LoadDynData();
            };
            chkLossWithUnit.Click += (a, b) =>
            {
                txtTiao.Enabled = txtBai.Enabled = !chkLossWithUnit.Checked;
                LoadDynData();
            };

            this.dgvPrice.Scroll += (obj, newE) => dgvPrice.ReDrawHead();

            this.Load += new EventHandler(ProductProcess_Load);
        }

        private void ProductProcess_Load(object sender, EventArgs e)
        {
            BaseLoad();

            formAccessory = new SubAccessories(CountSet, this);
            formAccessory.LblTitle.Text = "（5）材料：";
            // A Form must have TopLevel set to false before it can be added as a child control of
            // the panel.
            formAccessory.TopLevel = false;

            panAccessory.Controls.Add(formAccessory);
            formAccessory.Show();

            // Each table is paired with the name at the same position in tbsName. These are the
            // names GetFee later looks up.
            Tables = new DataTable[] { M, D, formAccessory.M };
            var tbsName = new string[] { This_M, This_D, SubAccessories.Accessory_M };
            Models.Default.SetTablesName(Tables, tbsName);
            Models.Default.SetTextBox(this);
            Models.Default.SetGridStyle(dgvPrice, 23, 25);

            // Builds the grid columns before saved data is read through btnRead_Click or editing
            // starts on a new record.
            LoadDynData();

            if (!IsNew)
                btnRead_Click(null, null);
            else
                TablesBindingEditting();
        }
        #endregion

        #region 初始化
        /// <summary>
        /// Builds the price grid headers as one group per quantity grade, or a single group when
        /// grades are off. Each group is 单价, then 开机费 if the run fee is set with the price, then
        /// 固定损耗 and 损耗% if loss is. For example, grades 3000,10000 with both options give 8 columns
        /// in two groups of 4. GetUnitPrice depends on this exact order.
        /// </summary>
        List<string> GetFixColumns
        {
            get
            {
                var res = new List<string>();
                Action a = () =>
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

                if (chkHasProductQty.Checked)
                {
                    _listQty = Models.Default.GetGradeFromTextBox(txtProductQty, "M", 3000);
                    foreach (var item in _listQty)
                        a.Invoke();
                }
                else
                    a.Invoke();

                return res;
            }
        }

        void InitData()
        {
            Models.Default.GenerateGrid(dgvPrice, D, new List<string>(), GetFixColumns, "0");
            dgvPrice.ColumnHeadersHeight = 25;

            int i = 0;
            dgvPrice.ClearSelection();
            dgvPrice.ClearSpanInfo();
            if (chkHasProductQty.Checked)
            {
                // Columns per grade. For example, 8 columns over 2 grades gives 4, so span headers
                // start at columns 0 and 4. When each grade has only 单价, each column is simply
                // titled with its grade instead.
                var dimension = GetFixColumns.Count / _listQty.Count;
                if (dimension != 1)
                {
                    foreach (var item in _listQty)
                        dgvPrice.AddSpanHeader(i++ * dimension, dimension, item);
                    dgvPrice.ColumnHeadersHeight = 40;
                }
                else
                    for (int j = 0; j < GetFixColumns.Count; j++)
                    {
                        dgvPrice.Columns[j].HeaderText = _listQty[j];
                        dgvPrice.Columns[j].Width = 100;
                    }
            }

            dgvPrice.ReDrawHead();
        }

        void LoadDynData() // 动态加载列
        {
            InitData();
        }
        #endregion

        #region 辅材
        #endregion
        #endregion

        #region 继承
        /// <summary>
        /// Commits a pending cell edit so its value reaches D before changes are submitted.
        /// </summary>
        protected override void DoSubmitChanges()
        {
            dgvPrice.EndEdit();
        }

        /// <summary>
        /// The Click handlers do not fire for loaded values, so visibility and enabled states are
        /// set here from the checkboxes. The grid is then rebuilt for the loaded grades and
        /// options.
        /// </summary>
        protected override void DoAfterLoadM()
        {
            base.DoAfterLoadM();

            formAccessory.RefreshVisible();

            panPriceWithQty.Visible = chkHasProductQty.Checked;
            txtStartBoardQty.Visible = chkStartBoard.Checked;
            panStartOption.Visible = chkHasStartBoard.Checked;
            panLossOption.Visible = chkHasLoss.Checked;
            txtHasStartBoardQty.Enabled = !chkStartFeeWithUnit.Checked;
            txtTiao.Enabled = txtBai.Enabled = !chkLossWithUnit.Checked;

            InitData();
        }

        protected override void DoTest()
        {
            // Supplies a default test input of product quantity 3000, and a fee function that
            // returns only GetFee's process text.
            if (TestElements == null)
                TestElements = new TestElement[] {
                    new TestElement("产品数量","3000",null,ProcessParams.ParamValueMode.IntNumberic)
                };
            if (FuncGetFee == null)
                FuncGetFee = (pName, ds, input) =>
                {
                    string memo;
                    var fee = GetFee(pName, ds, out memo, input);
                    return memo;
                };

            base.DoTest();
        }
        #endregion

        #region 工序计算
        #region 公共方法
        /// <summary>
        /// 获取此工序按产品数量对应的单价、开机费及损耗设置
        /// </summary>
        static double?[] GetUnitPrice(int pdtQty, bool hasStartWith, bool hasLossWith, DataTable M, DataTable D)
        {
            // Slots are 0 unit price, 1 run fee, 2 fixed loss and 4 percent loss. Slot 3 is never
            // set here and stays null.
            var res = new double?[5];
            var hasProdQty = M.GetB("HasProductQty");
            int index = 0;
            if (hasProdQty)
                // 用略的方式判断产品数量
                index = Models.Default.GetIndex(pdtQty, Models.Default.GetGrade(M.GetS("ProductQty")));
            // Turns the grade index into a column offset; each group is 1 column, plus 1 for the
            // run fee, plus 2 for loss. For example, grade index 1 with both options gives 1*4=4,
            // so 单价 is read from column 4, 开机费 from 5, 固定损耗 from 6 and 损耗% from 7. Without grades
            // the index stays 0.
            index = index * (1 + (hasStartWith ? 1 : 0) + (hasLossWith ? 2 : 0));

            Action<int, DataRow> row2Res = (i, row) =>
            {
                res[0] = row[i++].ToString().ToDouble(); // 单价 肯定有
                if (hasStartWith)
                    res[1] = row[i++].ToString().ToDouble(); // 开机费
                if (hasLossWith)
                {
                    res[2] = row[i++].ToString().ToDouble(); //固定损耗
                    res[4] = row[i++].ToString().ToDouble(); //%损耗
                }
            };

            // Prices are read only from the first row of D.
            row2Res(index, D.Rows[0]);
            return res;
        }
        #endregion

        /// <summary>
        /// 0706  简化输出：( 公式 => 工费 ) ( 开机 => 工费) ( 价格设定 => 获取价格方式 ) ( 损耗 => 纸损数量 => 工费 ) (通过公式换算出工费 => 进行加工)
        /// </summary>
        public static Dictionary<string, string> GetFee(string pName,DataSet ds, out string descStr, params Dictionary<string,object>[] input)
        {
            var thisType = MethodBase.GetCurrentMethod().ReflectedType;
            try
            {
                int prodQty = ExpondFunc.GetValueFromDicts<int>(input, ("产品数量"), true); // 产品数量 input中来的必须是有效的
                var resultDic = new Dictionary<string, string>(); // 传出结果
                var desc = new StringBuilder(300); // 最后一次计费的过程输出

                var M = ds.Tables[This_M];// 工序主档
                var D = ds.Tables[This_D];
                var accM = ds.Tables[SubAccessories.Accessory_M]; // 辅料档

                // originalQty keeps the requested quantity. prodQty may be raised to the run
                // minimum and drives only the labour fee, while loss and materials use
                // originalQty.
                int originalQty = prodQty;

                // 计算最低开机数量
                var hasStartQty = M.GetB("StartBoard"); // 是否有开机数量
                resultDic.Add(("有开机数量"),hasStartQty.ToString());
                if (hasStartQty)
                {
                    var startQty = M.GetI("StartBoardQty");
                    resultDic.Add(("开机数量"), startQty.ToString());
                    resultDic.Add(("低于开机数量"), (prodQty < startQty).ToString());
                    // For example, an order of 2000 with a run quantity of 3000 is charged as
                    // 3000.
                    if (prodQty < startQty) // 用来开机的产品数量 小于 开机数量
                        prodQty = startQty;
                }


                #region 获取单价等开机费内容
                //  出错时 包括 选择列表而没有实际值
                
                var lossInfo = new double?[] { 
                    M.GetI("Tiao")  // 固定损耗
                    , 0 // %损耗
                    , M.GetD("Bai") // 底数损耗
                    , 0  }; // 开机损耗

                // Fixed run fee from the form. It is replaced below by the grid value when
                // StartFeeWithUnit is set and the grid holds a value.
                double qty = M.GetD("HasStartBoardQty"); // 开机费
                // ( 价格设置 => 获取价格方式 )
                var unitPrice = GetUnitPrice(prodQty, M.GetB("StartFeeWithUnit"), M.GetB("LossWithUnit"), M, D);  // 然后通过提供的产品数据得到价格表，获得公式使用

                desc.AppendFormat("\r\n损耗：[固定{0},百分比{1}]", lossInfo[0] ?? 0, lossInfo[2] ?? 0);
                desc.AppendFormat("\r\n开机费：{0}", qty);
                desc.AppendFormat("\r\n价格设置：{0}{1}{2}{3}{4}"
                                        , unitPrice[0] == null ? "" : "  单价:" + unitPrice[0].Value
                                        , unitPrice[1] == null ? "" : "  开机费:" + unitPrice[1].Value
                                        , unitPrice[2] == null ? "" : "  固定损耗:" + unitPrice[2].Value
                                        , unitPrice[3] == null ? "" : "  较版损耗:" + unitPrice[3].Value
                                        , unitPrice[4] == null ? "" : "  %损耗:" + unitPrice[4].Value);

                // 获取最终使用价格
                var res = new double[] { unitPrice[0] ?? 0, qty, lossInfo[0] ?? 0, lossInfo[1] ?? 0, lossInfo[2] ?? 0 };
                // 如果是捆绑数量的开机和损耗 则 开机费和损耗单独 使用元素 取出备用


                // 如果开机数量要单个价格写入，取所得的价格,否则不用 
                if(   M.GetB("StartFeeWithUnit") && unitPrice[1] != null) 
                    res[1] = unitPrice[1].Value;
                // With LossWithUnit set, the grid's loss values replace the Tiao and Bai defaults.
                // res keeps the same slot layout as unitPrice: 0 price, 1 run fee, 2 fixed loss, 3
                // zero, 4 percent.
                if (M.GetB("LossWithUnit"))
                {
                    if (unitPrice[2] != null)
                        res[2] = unitPrice[2].Value;
                    if (unitPrice[3] != null)
                        res[3] = unitPrice[3].Value;
                    if (unitPrice[4] != null)
                        res[4] = unitPrice[4].Value;
                }
                
                desc.Append("\r\n===============================================");
                desc.AppendFormat("\r\n调整后:\r\n单价={0}  开机费={1}  固定损耗={2}  %损耗={3}", res[0], res[1], res[2], res[4]);
                // CostM 中的要算入总价格的总数
                var totalFee = res[0] * prodQty; // 工费
                // The labour fee uses prodQty, which may already be raised to the run quantity.
                // DealStartBoardLogic then receives totalFee, resultDic and desc by reference to
                // apply the run fee.
                desc.Append("\r\n===============================================");
                desc.AppendFormat("\r\n工费=产品数量{0}*单价{1}", prodQty, res[0]);

                // 开机费
                SubStartBoardEx.DealStartBoardLogic(M, res[1], ref resultDic, ref totalFee, ref desc);
                

                // 通过 个数+单价 得到 损耗
                // 25+0.02*3025
                var lossNum = M.GetB("HasLoss") ? (int)Math.Ceiling(res[2] + originalQty * res[4] / 100) : 0;
                // Worked example: fixed 50, percent 5 and originalQty 3000 give ceil(50 +
                // 3000*5/100) = 200. Without HasLoss the loss is 0 whatever the settings.
                desc.AppendFormat("\r\n损耗=固定放数{0}+产品数量{1}*百分比损耗{2}={3}", res[2], originalQty, res[4] / 100, lossNum);

                // 根据公式，损耗得到纸的用量
                var totalQty = originalQty + lossNum;
                // The quantity passed to the accessory logic is at least 1; for example 3000+200 =
                // 3200.
                if (totalQty < 1)
                    totalQty = 1;

                // ( 辅料档 => 工费计算生成需要计算的量 => 工费 ) 
                var subResult = SubAccessories.DealAccessoryLogicInPcsFee(
                    accM, thisType, pName, Tuple.Create<int, double?, float?, float?>(totalQty, null, null, null), input);

                double subFee = 0; // 只记录工费
                // With no accessory result, the materials fee stays 0 and no accessory entries are
                // added.
                if (subResult != null)
                {
                    subFee = subResult.Item2;
                    resultDic.Add(("辅料明细"), subResult.Item1);
                    resultDic.Add(("辅料费"), subFee.ToString());

                }
                // 最后总和工费
                descStr = desc.ToString();
                resultDic.Add(("产品数量"), originalQty.ToString());
                resultDic.Add(("单价"), res[0].ToString());
                resultDic.Add(("开机费"), res[1].ToString());
                // 工费 is totalFee after the run-fee step plus the accessory fee.
                resultDic.Add(("工费"), (totalFee + subFee).ToString());
                resultDic.Add(("纸损"), lossNum.ToString());
                
                return resultDic;
                #endregion
            }
            catch (ArgumentException ex)
            {

                // Only ArgumentException is rewrapped, with the process name prefixed; other
                // exceptions pass through unchanged.
                throw new ArgumentException(
                    string.Format("[{0}]工序计算出现错误！\r\n{1}", 
                        Models.Default.GetPcsName(thisType.GetProcessIDFromClassName(),Models.Default.QuotCount.UserID,false), 
                        ex.Message));
            }
        }

        public static string GetCostExpressStr(Dictionary<string, string> dic, bool addEqual = false)
        {
            if (dic == null || dic.Count == 0)
                return "";

            try
            {
                // Shows the run quantity only when one is set and the order fell below it,
                // matching how GetFee raised prodQty; that key is always added alongside the
                // flags. The result reads like 产品数量3000*单价0.05, and a missing key throws.
                string QtyMoneyStr =
                    (dic[("有开机数量")].ToBool() && dic[("低于开机数量")].ToBool()) ? ("开机数量") : ("产品数量");

                string formularStr = string.Format(
                    "{0}{1}*单价{2}"
                    , QtyMoneyStr
                    , dic[QtyMoneyStr]
                    , dic[("单价")]
                    );

                return BaseProcess.GetCostExpressFromFormular(dic, addEqual, formularStr);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns the base default inputs for the process joined with any parameters the accessory
        /// logic derives from the process's detail rows. Union drops entries that compare equal.
        /// </summary>
        public static List<ProcessParams> GetPcsInputParamsDefault(QuotCode countID, string pcsName)
        {
            var thisType = MethodBase.GetCurrentMethod().ReflectedType;
            var Params = BaseProcess.GetPcsInputParamsDefault(countID, pcsName);

            var pare = Models.Default.GetPcsModularAndParent(pcsName);
            List<Quot_Process_D> pcsd;
            Models.Default.GetPcsModel(countID, pare.Item2, pcsName, out pcsd);

            var subParams = SubAccessories.DealAccLogicInPcsInputParams(thisType, pcsd);
            if (subParams != null && subParams.Count > 0)
                Params = Params.Union(subParams).ToList();


            return Params;
        }
        #endregion 
    }
}
