/*
 * Builds the settings form for a die-cut pricing process and computes that process's fee from the
 * tables the form saves. The form hosts five sub-forms (start fee, loss, board, price settings,
 * accessories) in its panels. On load it registers their M and D tables, together with its own M
 * and D, under fixed names. It rebuilds the dgvPrice columns whenever a dimension checkbox or a
 * with-price flag changes. The static GetFee later reads the same named tables from a DataSet,
 * gets the unit-price row through GetUnitPrice, applies start quantity, loss, board fee, price
 * raises and accessories, and returns named results plus a text trace. GetCostExpressStr and
 * GetPcsInputParamsDefault work from those results and from the saved module settings.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Belvotra.Quotation.ServiceReference;
using Belvotra.PackMage.FSharp;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    public class DieCutForBox : BaseProcess
    {
        #region 变量申明区

        /// <summary>
        /// 窗体
        /// </summary>
        private SubStartBoardEx formStartBoard;
        /// <summary>
        /// Each sub-form is created in DieCutForBox_Load, not in the constructor, so members that
        /// touch these fields (DoSubmitChanges, DoAfterLoadM, DoAfterRead) rely on Load having run
        /// first.
        /// </summary>
        private SubLossEx formLoss;
        private SubBoardEx formBoard;
        private SubPrice formPrice;
        private SubAccessories formAccessory;

        /// <summary>
        /// Table names for this form's own M and D. The same strings name the tables on load, find
        /// them in GetFee's DataSet and match the Modular field in GetPcsInputParamsDefault, so
        /// changing one changes all three lookups.
        /// </summary>
        private static readonly string This_M = "DieCutForBox_M";
        private static readonly string This_D = "DieCutForBox_D";

        /// <summary>
        ///  版表
        /// </summary>
        private DataTable M = new DataTable();

        /// <summary>
        /// 停啤价表
        /// </summary>
        private DataTable D = new DataTable();

        /// <summary>
        /// 开度
        /// </summary>
        private static KaiStyle _kaiStyle = KaiStyle.KaiSheet;

        /// <summary>
        ///开机费是否带价
        /// </summary>
        private bool _startBoardWithPrice = false;

        /// <summary>
        ///损耗费是否带价 
        /// </summary>
        private bool _lossWithPrice = false;

        /// <summary>
        /// 是否校图张
        /// </summary>
        private static bool _hasJiao = false;

        /// <summary>
        ///送胶办数量 
        /// </summary>
        private List<string> _listQty = new List<string>();

        #endregion

        /// <summary>
        /// Wires events only; sub-forms and table names are set up later in the Load handler.
        /// </summary>
        public DieCutForBox()
        {
            InitializeComponent();
            // Binds the settings table M to this form's controls; the checkboxes and text boxes
            // tagged "save" in InitializeComponent are presumably what fills its columns such as
            // HasSheetQty, SheetQty and SheetKaiGrade.
            Models.Default.GenerateAndBindTable(M, this);

            panBasic.AutoSize = panBoard.AutoSize = panStartBoard.AutoSize = panLoss.AutoSize = panAddPrice.AutoSize = panAccessory.AutoSize = true;

            //是否有印张开度
            txtSheetKaiGrade.FuncGetTextFromKey =
                            x => Models.Default.GetFormatTextFromFormatID(x, CountSet.UserID, _kaiStyle);

            // Runs each time a cell editor appears, so every edit in the price grid is limited to
            // unsigned decimal input.
            dgvPrice.EditingControlShowing += (a, b) =>
            {
                InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat);
            };
            //车头数据格式限制
            new List<TextBox>() {
                // The quantity grade box takes unsigned integers plus the comma separator,
                // matching its default text "3000,10000".
                txtSheetQty
            }.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt, ","));

            // One shared handler for the three dimension checkboxes: it shows or hides their input
            // panels and then rebuilds the grid, because each box adds or removes grid columns.
            EventHandler refresh = (a, b) =>
            {
                panSheetKai.Visible = chkHasSheetKai.Checked;
                panPriceWithQty.Visible = chkHasSheetQty.Checked;    //是否送打办
                LoadDynData();   //关联
            };
            chkHasSheetKai.Click += refresh;
            chkHasSheetQty.Click += refresh;
            chkHasBoxMaterial.Click += refresh;

            //关联
            linkPriceQty.LinkClicked += (a, b) => LoadDynData();

            //是否有印张开度
            linkSheetKai.LinkClicked += (a, b) =>
            {
                // Cancelling the choice dialog returns early, so the grid is rebuilt only when a
                // selection was confirmed.
                DialogResult dr = ChooseFromList.ShowDialogEx("选择印张开度",
                    Models.Default.GetUserSettingByUserID(CountSet.UserID).DicKaiSheet, txtSheetKaiGrade, 70, true);
                if (dr == DialogResult.Cancel)
                    return;
                LoadDynData();   //关联
            };

            //处理单价单位率
            lblUnit = lblPriceUnit;
            //垂直滚动
            dgvPrice.Scroll += (obj, newE) => dgvPrice.ReDrawHead();

            Load += DieCutForBox_Load;
        }

        /// <summary>
        /// 加载子窗体并绑定数据
        /// </summary>
        private void DieCutForBox_Load(object sender, EventArgs e)
        {
            // BaseLoad runs first, before the sub-forms and table names are set.
            BaseLoad();

            //开机费
            formStartBoard = new SubStartBoardEx(CountSet, this, true, true, false);
            formStartBoard.LblTitle.Text = "（2）" + formStartBoard.LblTitle.Text;
            formStartBoard.TopLevel = false;
            // The callback reloads only when the flag really changes, because LoadDynData rebuilds
            // the columns and, when a dimension is on, clears and refills the grid rows.
            formStartBoard.SetWithPrice = b =>
            {
                if (_startBoardWithPrice == b)
                    return;
                _startBoardWithPrice = b;
                LoadDynData();
            };
            panStartBoard.Controls.Add(formStartBoard);
            formStartBoard.Show();

            //损耗
            formLoss = new SubLossEx(CountSet, this, _hasJiao, true);
            formLoss.LblTitle.Text = "（3）" + formLoss.LblTitle.Text;
            formLoss.TopLevel = false;
            // Same guard as the start-fee callback, for the loss with-price flag.
            formLoss.SetWithPrice = b =>
            {
                if (_lossWithPrice == b)
                    return;
                _lossWithPrice = b;
                LoadDynData();
            };
            panLoss.Controls.Add(formLoss);
            formLoss.Show();

            //版费
            formBoard = new SubBoardEx(CountSet, true);
            formBoard.LblTitle.Text = "（4）" + formBoard.LblTitle.Text;
            formBoard.TopLevel = false;
            panBoard.Controls.Add(formBoard);
            formBoard.Show();

            //价格高级设置
            formPrice = new SubPrice(CountSet, (object)this);
            formPrice.lblTitle.Text = "（6）价格高级设置：";
            formPrice.TopLevel = false;
            panAddPrice.Controls.Add(formPrice);
            formPrice.Show();

            //材料
            formAccessory = new SubAccessories(CountSet, this);
            formAccessory.LblTitle.Text = "（7）材料：";
            formAccessory.TopLevel = false;
            panAccessory.Controls.Add(formAccessory);
            formAccessory.Show();

            // Tables and names are parallel arrays: each table gets the name at the same position.
            // GetFee and DoAfterLoadM find tables by these names, so both lists must be kept in
            // the same order when one is edited.
            Tables = new DataTable[] { formStartBoard.M, formLoss.M, formBoard.M, formPrice.M, M, formAccessory.M,
                formStartBoard.D, formLoss.D, formBoard.D, formPrice.D, D };
            string[] names = new string[] { SubStartBoardEx.StartEx_M, SubLossEx.LossEx_M, SubBoardEx.BoardEx_M, SubPrice.Price_M, This_M, SubAccessories.Accessory_M,
                SubStartBoardEx.StartEx_D, SubLossEx.LossEx_D, SubBoardEx.BoardEx_D, SubPrice.Price_D, This_D };
            Models.Default.SetTablesName(Tables, names);
            Models.Default.SetTextBox(this);
            Models.Default.SetGridStyle(dgvPrice, 23, 25);
            Models.Default.SetGridCellFormatEvent(dgvPrice, CountSet.UserID, _kaiStyle);

            // The grid is built before reading saved data; on reading, DoAfterLoadM restores the
            // with-price flags and rebuilds the columns again.
            LoadDynData();
            if (!IsNew)
                btnRead_Click(null, null);
            else
                TablesBindingEditting();
        }

        /// <summary>
        /// Builds the list of fixed price columns and, as a side effect, refills _listQty from the
        /// quantity box. InitData depends on that refill before it divides by _listQty.Count. One
        /// group is added per quantity grade, or a single group when quantities are off. Example:
        /// two grades with start fee priced and loss priced (_hasJiao false) gives 2 × 4 = 8 names.
        /// </summary>
        private List<string> GetFixColumns
        {
            get
            {
                List<string> res = new List<string>();

                // One column group: the unit price always, the start fee only when it is priced
                // here, and two loss columns (fixed or proof loss, then percent) only when loss is
                // priced here. GetUnitPrice reads a row in this same order.
                Action action = () =>
                {
                    res.Add("单价");
                    if (_startBoardWithPrice)
                        res.Add("开机费");
                    if (_lossWithPrice)
                    {
                        if (!_hasJiao) res.Add("固定损耗");
                        else res.Add("校版损耗");
                        res.Add("损耗%");
                    }
                };

                _listQty.Clear();
                if (chkHasSheetQty.Checked)
                {
                    // The grades come from txtSheetQty under the key "M", with { 3000 } passed as
                    // the fallback argument.
                    _listQty = Models.Default.GetGradeFromTextBox(txtSheetQty, "M", new int[] { 3000 });
                    foreach (var i in _listQty)
                        action();
                }
                else action();

                return res;
            }
        }

        /// <summary>
        /// 生成和绑定表头
        /// </summary>    
        /// 
        private void InitData()
        {
            // Dimension columns come first in the grid, before the fixed columns. The span-header
            // offsets below depend on that order.
            List<string> dynColumns = new List<string>();
            if (chkHasSheetKai.Checked) dynColumns.Add("印张开度");
            if (chkHasBoxMaterial.Checked) dynColumns.Add("彩盒材质");

            Models.Default.GenerateGrid(dgvPrice, D, dynColumns, GetFixColumns, "0");


            int tmp = 0;
            // Only the box material column is merged, at index 0 as tmp starts at 0.
            if (chkHasBoxMaterial.Checked) dgvPrice.MergeColumnByIndex(tmp++);

            dgvPrice.ColumnHeadersHeight = 25;

            //生成合并表头
            int t = 0;
            dgvPrice.ClearSelection();
            dgvPrice.ClearSpanInfo();
            if (chkHasSheetQty.Checked)
            {
                // j is the width of one quantity group, so the fixed columns divide evenly per
                // grade. Example: 8 fixed columns over 2 grades gives j = 4, and the headers span
                // columns dyn+0..3 and dyn+4..7.
                var j = GetFixColumns.Count / _listQty.Count;

                // With several columns per grade, each group gets a spanning header labelled with
                // its grade, and the header row is made taller to fit two levels.
                if (j != 1)
                {
                    foreach (var i in _listQty)
                        dgvPrice.AddSpanHeader(dynColumns.Count + (t++) * j, j, i);
                    dgvPrice.ColumnHeadersHeight = 40;
                }
                else
                {
                    // With one column per grade (only the unit price), no span is needed. Each
                    // column header is just the grade text, and GetFixColumns.Count equals
                    // _listQty.Count here.
                    for (int i = 0; i < GetFixColumns.Count; i++)
                    {
                        dgvPrice.Columns[dynColumns.Count + i].HeaderText = _listQty[i];
                        dgvPrice.Columns[dynColumns.Count + i].Width = 100;
                    }
                }
            }
            dgvPrice.ReDrawHead();

        }

        /// <summary>
        /// Rebuilds the columns and then, when at least one dimension is on, replaces the grid rows
        /// with one row per dimension value. Without dimensions the rows left by GenerateGrid are
        /// kept.
        /// </summary>
        private void LoadDynData()
        {
            InitData();
            if (!chkHasSheetKai.Checked && !chkHasBoxMaterial.Checked)
                return;

            DataTable dt = (DataTable)dgvPrice.DataSource;
            // Existing rows are dropped before refilling, so prices typed earlier are lost when
            // the dimensions change.
            dt.Rows.Clear();

            DataTable t = new DataTable();

            //数据绑定
            if (chkHasBoxMaterial.Checked)
                t = Models.Default.GetNewDataTable(t, Models.GetItemsFromKey("", "彩盒材质"));
            if (chkHasSheetKai.Checked)
            {
                var a = Models.Default.GetUserSettingByUserID(CountSet.UserID);
                var b = Models.Default.GetSizeGrade(txtSheetKaiGrade, a.DicKaiSheet, true);

                t = Models.Default.GetNewDataTable(t, b);
            }
            // Copies the dimension rows into the grid's table, with "0" passed as the default
            // argument.
            Models.Default.Copy(dt, t, "0");

            if (dt.Rows.Count == 0)
                dt.Rows.Add(new object[] { });
        }

        /// <summary>
        /// 提交数据
        /// </summary>
        protected override void DoSubmitChanges()
        {
            // Ends pending cell edits on the sub-forms and the price grid so typed values reach
            // their tables before submit.
            formStartBoard.EndEdit();
            formLoss.EndEdit();
            formBoard.EndEdit();
            formPrice.EndEdit();

            dgvPrice.EndEdit();
        }

        /// <summary>
        /// 调出数据
        /// </summary>       
        protected override void DoAfterLoadM()
        {
            // After the base load, each sub-form refreshes its visibility from the loaded data,
            // and the panels follow the loaded checkbox states.
            base.DoAfterLoadM();

            formStartBoard.RefreshVisible();
            formStartBoard.chkOrLink_Click(null, null);

            formBoard.Event_RefreshVisible(null, true);

            formLoss.RefreshVisible();
            formLoss.chkOrLink_Click(null, null);

            formAccessory.RefreshVisible();

            panSheetKai.Visible = chkHasSheetKai.Checked;
            panPriceWithQty.Visible = chkHasSheetQty.Checked;    //是否送打办

            bool a = false, b = false;
            // The with-price flags are read back from the first row of the sub-forms' M tables; a
            // missing table leaves the flag false.
            var f_m = Tables.FirstOrDefault(x => x.TableName == SubStartBoardEx.StartEx_M);
            if (f_m != null)
                a = bool.Parse(f_m.Rows[0]["MinPrintWithPrice"].ToString());

            var l_m = Tables.FirstOrDefault(x => x.TableName == SubLossEx.LossEx_M);
            if (l_m != null)
                b = bool.Parse(l_m.Rows[0]["LossWithPrice"].ToString());

            _startBoardWithPrice = a;
            _lossWithPrice = b;
            // Only InitData runs here, not LoadDynData, so the loaded price rows are not cleared
            // and refilled.
            InitData();
        }

        protected override void DoAfterRead()
        {
            // DoAfterRead is delegated to formPrice.ReadXml.
            formPrice.ReadXml();
        }

        protected override void DoTest()
        {
            #region 基础变量
            // The default test inputs are created only once and then reused. Only the "模压版数"
            // element gets a third argument, the text of txtName.
            if (TestElements == null)
                TestElements = new TestElement[] { 
                    new TestElement("车头数量", "3000", null, ProcessParams.ParamValueMode.IntNumberic), 
                    new TestElement("印张开度", "1092x787", null, ProcessParams.ParamValueMode.Size), 
                    new TestElement("模压版数", "1", txtName.Text, ProcessParams.ParamValueMode.IntNumberic),
                    new TestElement("彩盒材质", null, null, ProcessParams.ParamValueMode.SingleRequired),
                    new TestElement("彩盒特殊工艺", null, null, ProcessParams.ParamValueMode.SingleOptional)
                };
            #endregion
            if (FuncGetFee == null)
                FuncGetFee = (pName, ds, input) =>
                {
                    string descStr;
                    GetFee(pName, ds, out descStr, input);
                    return descStr;
                };
            base.DoTest();
        }

        /// <summary>
        /// 取单价
        /// </summary>
        private static double?[] GetUnitPrice(int sheetQty, string boxMaterial,
            Size sheetSize, bool hasStartWith, bool hasLossWith, DataTable M, DataTable D)
        {
            // Result slots: 0 unit price, 1 start fee, 2 fixed loss, 3 proof loss, 4 loss percent.
            // Slots that are not read stay null, and GetFee then keeps its own values for them.
            var res = new double?[5];

            bool hasQty = hasQty = ExpondFunc.GetB(M, "HasSheetQty");
            //数据填充至临时表
            bool hasSheetKai = ExpondFunc.GetB(M, "HasSheetKai");
            bool hasBoxMaterial = ExpondFunc.GetB(M, "HasBoxMaterial");

            int q = 0;
            if (hasQty)
                q = Models.Default.GetIndex(sheetQty, Models.Default.GetGrade(ExpondFunc.GetS(M, "SheetQty")));
            //车头数量 * (列数+开机费洗车费列数)
            q = q * (1 + (hasStartWith ? 1 : 0) + (hasLossWith ? 2 : 0));

            // Reads consecutive cells starting at column i, in the same order GetFixColumns lays
            // out one group.
            Action<int, DataRow> setValue = (i, row) =>
            {
                res[0] = ExpondFunc.ToDouble(row[i++].ToString());
                if (hasStartWith) res[1] = ExpondFunc.ToDouble(row[i++].ToString());
                if (hasLossWith)
                {
                    if (!_hasJiao) res[2] = ExpondFunc.ToDouble(row[i++].ToString());
                    else res[3] = ExpondFunc.ToDouble(row[i++].ToString());
                    res[4] = ExpondFunc.ToDouble(row[i++].ToString());
                }
            };

            //填0维度，打办的维度也在当中
            var filter = ""; int tmpIdx = 0;
            // Adds one equality clause per active dimension on columns D0, D1 and so on, in call
            // order. Single quotes are doubled for DataTable.Select. tmpIdx ends as the number of
            // dimension columns, and the price columns start there.
            Action<string> filterRecord = s =>
            {
                //填0维度，打办的维度也在当中
                filter += string.Format("{0}D{1}='{2}'", tmpIdx == 0 ? "" : " and ", tmpIdx++, s == null ? s : s.Replace("'", "''"));
            };

            //彩盒材质维度
            if (hasBoxMaterial) filterRecord(boxMaterial);

            //对开
            if (hasSheetKai)
            {
                //对开方式
                var b = Models.Default.GetFormatLstFromInputStr(ExpondFunc.GetS(M, "SheetKaiGrade"),
                    Models.Default.GetUserSettingByUserID(Models.Default.QuotCount.UserID).DicKaiSheet);
                // Maps the actual sheet size to one of the configured opening grades, which
                // becomes the next D column value.
                filterRecord(Models.Default.GetKai(sheetSize, b));
            }

            // With no active dimensions the filter is empty and Select returns all rows, so the
            // first row is used.
            DataRow[] foundRows = D.Select(filter);
            if (foundRows.Count() >= 1)
                setValue(tmpIdx + q, foundRows[0]);
            else
                throw new ArgumentException("单价表求值失败。");
            return res;
        }

        #region 工艺
        /// <summary>
        /// 模切工艺计算
        /// </summary>
        public static Dictionary<string, string> GetFee(
            string pName, DataSet ds,
            out string descStr,
            params Dictionary<string, object>[] input)
        {
            // Taking the declaring type by reflection gives the process class used to name the
            // process in the error message and in the accessory logic.
            Type med = MethodBase.GetCurrentMethod().ReflectedType;
            try
            {
                #region 基础变量
                Dictionary<string, string> output = new Dictionary<string, string>();
                StringBuilder costStr = new StringBuilder(300);
                #region 动态变量
                //版表
                DataTable M = ds.Tables[This_M];
                //版价格表
                DataTable D = ds.Tables[This_D];

                //开机费表
                DataTable M_sb = ds.Tables[SubStartBoardEx.StartEx_M];
                //开机费价格表
                DataTable D_sb = ds.Tables[SubStartBoardEx.StartEx_D];

                //损耗表
                DataTable M_lo = ds.Tables[SubLossEx.LossEx_M];
                //损耗价格表
                DataTable D_lo = ds.Tables[SubLossEx.LossEx_D];

                //版套数（设计版数）关联印张开度
                DataTable M_bd = ds.Tables[SubBoardEx.BoardEx_M];
                //版套数（设计版数）关联印张开度价格表
                DataTable D_bd = ds.Tables[SubBoardEx.BoardEx_D];

                //加工艺加价
                DataTable M_pr = ds.Tables[SubPrice.Price_M];
                //加工艺加价价格表
                DataTable D_pr = ds.Tables[SubPrice.Price_D];

                //辅料
                DataTable M_acc = ds.Tables[SubAccessories.Accessory_M];
                #endregion
                #region 动态输入
                //车头数量
                int sheetQty = ExpondFunc.GetValueFromDicts<int>(input, "车头数量", true);
                //印张开度
                Size sheetKai = ExpondFunc.GetValueFromDicts<Size>(input, "印张开度", true);
                //模压版数
                int dieCutBoardQty = ExpondFunc.GetValueFromDicts<int>(input, pName + "模压版数", true);
                //彩盒材质
                string boxMaterial = ExpondFunc.GetValueFromDicts<string>(input, "彩盒材质", true);
                //彩盒特殊工艺
                string boxCraft = ExpondFunc.GetValueFromDicts<string>(input, "彩盒特殊工艺", true);

                //车头数量（有开机数量的时候可能会更改）
                int sheetQty1 = sheetQty;
                #endregion
                #endregion
                #region I、基础逻辑

                //是否最低计价[版套数（设计模数）] 
                bool hasStartBoard = ExpondFunc.GetB(M_sb, "StartBoard");
                output.Add("有开机数量", hasStartBoard.ToString());
                // When a start quantity is set, smaller runs are priced as that quantity. Example:
                // 800 sheets with a start quantity of 1000 sets sheetQty1 to 1000 and "低于开机数量" to
                // True. Loss and the output quantity still use the original sheetQty.
                if (hasStartBoard)
                {
                    int startedQty = ExpondFunc.GetI(M_sb, "StartBoardQty");
                    output.Add("开机数量", startedQty.ToString());//取数量是用第二个
                    output.Add("低于开机数量", (sheetQty1 < startedQty).ToString());
                    if (sheetQty1 < startedQty) sheetQty1 = startedQty;
                }

                //取工艺名
                string className = ExpondFunc.GetClassName(med.FullName);

                #region 1.基本计算
                //单价：M.开机费
                Dictionary<string, object> tmpBase = new Dictionary<string, object>() 
                {   
                    {"车头数量", sheetQty},
                    {"印张开度", sheetKai},
                    {"彩盒材质", boxMaterial}
                };

                //回带损耗
                var fee = SubLossEx.GetFee(className, tmpBase, M_lo, D_lo, _hasJiao);
                //开机费
                double plusValue = SubStartBoardEx.GetFee(className, tmpBase, M_sb, D_sb);
                //版的单价
                var r = SubBoardEx.GetFee(sheetQty, sheetKai, 0,
                    M_bd, D_bd);
                double prcA = r.Item1;
                output.Add("版单价", prcA.ToString());
                output.Add("版数", dieCutBoardQty.ToString());
                output.Add("版套数", r.Item2.ToString());
                //对应回带加工艺加价
                var tmp = new Dictionary<string, object> { { "彩盒特殊工艺", boxCraft }};
                var price = SubPrice.GetFee(tmp, M_pr, D_pr);
                #endregion

                #region 2、取单价
                //单价
                var prc = GetUnitPrice(sheetQty1, boxMaterial, sheetKai,
                    ExpondFunc.GetB(M_sb, "MinPrintWithPrice"), ExpondFunc.GetB(M_lo, "LossWithPrice"),
                    M, D);
                #endregion

                #region III、处理添加的工艺设置

                costStr.AppendFormat("\r\n损耗：[固定{0},百分比{1}]", fee[0] == null ? 0 : fee[0], fee[2] == null ? 0 : fee[2]);
                costStr.AppendFormat("\r\n开机费：{0}", plusValue);
                costStr.AppendFormat("\r\n版的单价：{0}", prcA);
                costStr.AppendFormat("\r\n加价：上浮%:{0}，上浮值:{1}，固定值:{2}", price[0] == null ? 0 : price[0], price[1] == null ? 0 : price[1], price[2] == null ? 0 : price[2]);
                costStr.AppendFormat("\r\n价格设置：{0}{1}{2}{3}{4}",
                    prc[0] == null ? "" : "  单价:" + prc[0].Value,
                    prc[1] == null ? "" : "  开机费:" + prc[1].Value,
                    prc[2] == null ? "" : "  固定损耗:" + prc[2].Value,
                    prc[3] == null ? "" : "  较版损耗:" + prc[3].Value,
                    prc[4] == null ? "" : "  %损耗:" + prc[4].Value);

                // Board fee is the board unit price × the die-cut board count × the set count
                // truncated to int. Example: 20 × 2 × 3 = 120.
                double cost = prcA * dieCutBoardQty * (int)r.Item2;
                costStr.Append("\r\n===============================================");
                costStr.AppendFormat("\r\n版费=单价{0}*版数{1}*版套数{2}={3}", prcA, dieCutBoardQty, r.Item2, cost);

                //调整单価
                double[] a = { prc[0]==null?0:prc[0].Value, plusValue, 
                               fee[0]==null?0:fee[0].Value,
                               fee[1]==null?0:fee[1].Value,
                               fee[2]==null?0:fee[2].Value };
                // b refers to the same array as a, not a copy, so the overrides below also change
                // a.
                double[] b = a;
                // Prices entered in this form's own grid replace the sub-form values, but only for
                // the parts flagged as priced here and only where the grid cell gave a value.
                if (ExpondFunc.GetB(M_sb, "MinPrintWithPrice") && prc[1] != null) b[1] = prc[1].Value;
                if (ExpondFunc.GetB(M_lo, "LossWithPrice"))
                {
                    if (prc[2] != null) b[2] = prc[2].Value;
                    if (prc[3] != null) b[3] = prc[3].Value;
                    if (prc[4] != null) b[4] = prc[4].Value;
                }


                if (price[0] != null || price[1] != null || price[2] != null)
                {
                    // A fixed value (price[2]) replaces the old amount outright. Otherwise the old
                    // amount is raised by a percent and then a flat amount. Example: 0.5 with 10%
                    // and 0.02 gives 0.5 × 1.1 + 0.02 = 0.57.
                    Func<double, double> raiseProcess = old => price[2] == null
                        ? (old * (1 + (price[0] == null ? 0 : price[0].Value) / 100) + (price[1] == null ? 0 : price[1].Value))
                        : price[2].Value;
                    // Each raise applies only to the parts selected in the price settings: unit
                    // price, start fee, board fee.
                    if (ExpondFunc.GetB(M_pr, "Price"))
                        b[0] = raiseProcess(b[0]);
                    if (ExpondFunc.GetB(M_pr, "StartBoard"))
                        b[1] = raiseProcess(b[1]);
                    if (ExpondFunc.GetB(M_pr, "BoardFee"))
                        cost = raiseProcess(cost);
                }

                output.Add("单价", b[0].ToString());
                output.Add("开机费", b[1].ToString());
                //调整后计算
                costStr.AppendFormat("\r\n调整后:\r\n单价={0}  开机费={1}  固定损耗={2}  %损耗={3}  版费={4}",
                    b[0], b[1], b[2], b[4], cost);
                //计算
                double preCost = b[0] * sheetQty1;
                costStr.Append("\r\n===============================================");
                costStr.AppendFormat("\r\n工费=单价{0}*车头数量{1}", b[0], sheetQty1);

                SubStartBoardEx.DealStartBoardLogic(M_sb, cost, b[1], ref output, ref preCost, ref costStr);

                #region 彩盒材料/工艺，影响的单价

                #region 开机纸
                //纸损，保底自动纳入
                decimal kaiJZS = (decimal)Math.Ceiling((b[2]) + sheetQty * b[4] / 100.0);
                costStr.AppendFormat("\r\n损耗=固定放数{0}+印张正数{1}*百分比损耗{2}={3}", b[2], sheetQty, b[4] / 100.0, kaiJZS);
                #endregion
                #endregion

                #region V、辅料表计算
                // The accessory sample count is boards × sets, floored at 1 so a zero count still
                // gets accessory pricing.
                int sampleCount = dieCutBoardQty*(int) r.Item2;
                //印张数
                if (sampleCount < 1)
                {
                    sampleCount = 1;
                }
                // The sheet area is passed as width × height of the sheet size.
                var r_acc = SubAccessories.DealAccessoryLogicInPcsFee(M_acc, med, pName,
                    Tuple.Create<int, double?, float?, float?>(sampleCount, sheetKai.Width * sheetKai.Height, 0f, 0f), input);
                double accCost = 0;
                if (r_acc != null)
                {
                    accCost = r_acc.Item2;
                    output.Add("辅料明细", r_acc.Item1);
                    output.Add("辅料费", accCost.ToString());
                }
                #endregion
                #endregion
                #region 结果
                descStr = costStr.ToString();

                output.Add("车头数量", sheetQty.ToString());
                // The reported labour includes the accessory cost; the accessory cost is also
                // listed on its own under "辅料费".
                output.Add("工费", (preCost + accCost).ToString());
                output.Add("纸损", kaiJZS.ToString()); 
                #endregion

                return output;
            }
            catch (ArgumentException pe)
            {
                // Only ArgumentException, which includes the failed unit-price lookup, is
                // rewrapped with the process name; other exceptions pass through unchanged.
                throw new ArgumentException(string.Format("[{0}]工序计算出现错误！\r\n{1}", Models.Default.GetPcsName(ExpondFunc.GetProcessIDFromClassName(med),
            Models.Default.QuotCount.UserID, false), pe.Message));
            }
        }
        #endregion        
        #endregion
        #region 开机费
        /// <summary>
        /// Builds the cost formula text from GetFee's output. An empty or null dictionary gives "".
        /// Keys that GetFee writes must be present, or the dictionary indexer throws.
        /// </summary>
        public static string GetCostExpressStr(
            Dictionary<string, string> dic,
            bool addEqual = false)
        {
            if (dic == null || dic.Count == 0)
                return "";
            try
            {
                // Chooses which quantity to show. Example: a start quantity of 1000 with a run
                // below it gives "开机数量1000*单价…". Otherwise the "车头数量" entry is used.
                var g = ExpondFunc.ToBool(dic["有开机数量"]) && ExpondFunc.ToBool(dic["低于开机数量"]) ? "开机数量" : "车头数量";

                string paramStr =
                    string.Format("{0}{1}*单价{2}",
                    g, dic[g], dic["单价"]);
                return BaseProcess.GetCostExpressFromFormular(dic, addEqual, paramStr);
            }
            catch (Exception pe)
            {
                throw pe;
            }
        }
        #endregion
        #region 内部界面事件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// 取默认的可输入参数
        /// </summary>    
        public static List<ProcessParams> GetPcsInputParamsDefault(QuotCode countID, string pcsName)
        {
            // Starts from the base parameter list and removes or adds entries according to the
            // saved modules of this process.
            var res = BaseProcess.GetPcsInputParamsDefault(countID, pcsName);

            var pInfoTuple = Models.Default.GetPcsModularAndParent(pcsName);

            List<Quot_Process_D> modelArr;
            Models.Default.GetPcsModel(countID, pInfoTuple.Item2, pcsName, out modelArr);

            // Starts true and turns false when the board module saves HasBoardFee as true; while
            // it stays true, "模压版数" is removed unless accessory parameters are added.
            bool hasSheetKai = true;
            //有版费时保留模压版数
            var m_bd = modelArr.FirstOrDefault(x => x.Modular == SubBoardEx.BoardEx_M);
            if (m_bd != null)
            {
                // Module details are parsed with '︙' and '§' as separators.
                bool hasFee = ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(m_bd.Detail, "HasBoardFee", '︙', '§'));
                if (hasFee) hasSheetKai = false;
            }
            var m = modelArr.FirstOrDefault(x => x.Modular == This_M);
            var m_lo = modelArr.FirstOrDefault(x => x.Modular == SubLossEx.LossEx_M);
            var m_sb = modelArr.FirstOrDefault(x => x.Modular == SubStartBoardEx.StartEx_M);
            var m_pr = modelArr.FirstOrDefault(x => x.Modular == SubPrice.Price_M);

            // The box material factor is kept only if at least one module uses it. In the loss and
            // start-fee modules this counts only when their advanced setting is on; in this form's
            // own module it is HasBoxMaterial. Without any of these, the parameter is removed.
            RefFactor rfBoxMaterial = "彩盒材质";
            //彩盒材质的处理，不动叠放关系
            bool keepBoxMaterial = true;
            if (m_lo != null)
            {
                if (keepBoxMaterial && SubLossEx.HasLossHighSetting(m_lo.Detail))
                    if (ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(m_lo.Detail, "Has" + rfBoxMaterial.Letter, '︙', '§')))
                        keepBoxMaterial = false;
            }
            if (m_sb != null)
            {
                if (keepBoxMaterial && SubStartBoardEx.HasStartFeeHighSetting(m_sb.Detail))
                    if (ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(m_sb.Detail, "Has" + rfBoxMaterial.Letter, '︙', '§')))
                        keepBoxMaterial = false;
            }
            if (m != null)
            {
                if (keepBoxMaterial && ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(m.Detail, "HasBoxMaterial", '︙', '§')))
                    keepBoxMaterial = false;
            }

            //是否特殊工艺
            if (m_pr == null || !SubPrice.HasPriceAdjustment(m_pr.Detail)) { res.RemoveAll(x => x.ToString().Equals("彩盒特殊工艺")); }
            //是否彩盒材质
            if (keepBoxMaterial) { res.RemoveAll(x => x.ToString().Equals("彩盒材质")); }

            //辅料表设置
            var m_acc = SubAccessories.DealAccLogicInPcsInputParams(MethodBase.GetCurrentMethod().ReflectedType, modelArr);
            // Accessory parameters are merged by Union. Only when there are none is the board
            // count parameter dropped, and then only if no board fee is set.
            if (m_acc != null && m_acc.Count > 0)
                res = res.Union(m_acc).ToList();
            else
            {
                //删除模压版数
                if (hasSheetKai) { res.RemoveAll(x => x.ToString().Equals("模压版数")); }
            }

            return res;
        }

        /// <summary>
        /// Creates and lays out the panels and controls. The docked panels are brought to the front
        /// one by one, from panBasic to panAccessory, so they stack from the top in that order.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DieCutForBox));
            this.panStartBoard = new System.Windows.Forms.Panel();
            this.panLoss = new System.Windows.Forms.Panel();
            this.panBoard = new System.Windows.Forms.Panel();
            this.panUnitPrice = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkHasSheetQty = new System.Windows.Forms.CheckBox();
            this.panPriceWithQty = new System.Windows.Forms.Panel();
            this.linkPriceQty = new System.Windows.Forms.LinkLabel();
            this.txtSheetQty = new System.Windows.Forms.TextBox();
            this.chkHasSheetKai = new System.Windows.Forms.CheckBox();
            this.panSheetKai = new System.Windows.Forms.Panel();
            this.txtSheetKaiGrade = new Belvotra.PackMage.ControlLib.TextBoxEx();
            this.linkSheetKai = new System.Windows.Forms.LinkLabel();
            this.chkHasBoxMaterial = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dgvPrice = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.panUnit = new System.Windows.Forms.Panel();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.panPriceSpecial = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.panAddPrice = new System.Windows.Forms.Panel();
            this.panAccessory = new System.Windows.Forms.Panel();
            this.panBasic.SuspendLayout();
            this.panUnitPrice.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panPriceWithQty.SuspendLayout();
            this.panSheetKai.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.panUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panStartBoard
            // 
            this.panStartBoard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStartBoard.Location = new System.Drawing.Point(0, 54);
            this.panStartBoard.Margin = new System.Windows.Forms.Padding(0);
            this.panStartBoard.Name = "panStartBoard";
            this.panStartBoard.Size = new System.Drawing.Size(819, 10);
            this.panStartBoard.TabIndex = 1;
            // 
            // panLoss
            // 
            this.panLoss.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLoss.Location = new System.Drawing.Point(0, 64);
            this.panLoss.Margin = new System.Windows.Forms.Padding(0);
            this.panLoss.Name = "panLoss";
            this.panLoss.Size = new System.Drawing.Size(819, 10);
            this.panLoss.TabIndex = 2;
            // 
            // panBoard
            // 
            this.panBoard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBoard.Location = new System.Drawing.Point(0, 74);
            this.panBoard.Name = "panBoard";
            this.panBoard.Size = new System.Drawing.Size(819, 10);
            this.panBoard.TabIndex = 3;
            // 
            // panUnitPrice
            // 
            this.panUnitPrice.AutoSize = true;
            this.panUnitPrice.Controls.Add(this.flowLayoutPanel1);
            this.panUnitPrice.Controls.Add(this.label2);
            this.panUnitPrice.Controls.Add(this.label27);
            this.panUnitPrice.Controls.Add(this.panel5);
            this.panUnitPrice.Controls.Add(this.label5);
            this.panUnitPrice.Controls.Add(this.label3);
            this.panUnitPrice.Controls.Add(this.label28);
            this.panUnitPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUnitPrice.Location = new System.Drawing.Point(0, 84);
            this.panUnitPrice.Name = "panUnitPrice";
            this.panUnitPrice.Size = new System.Drawing.Size(819, 103);
            this.panUnitPrice.TabIndex = 4;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.chkHasSheetQty);
            this.flowLayoutPanel1.Controls.Add(this.panPriceWithQty);
            this.flowLayoutPanel1.Controls.Add(this.chkHasSheetKai);
            this.flowLayoutPanel1.Controls.Add(this.panSheetKai);
            this.flowLayoutPanel1.Controls.Add(this.chkHasBoxMaterial);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(163, 45);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(584, 23);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // chkHasSheetQty
            // 
            this.chkHasSheetQty.AutoSize = true;
            this.chkHasSheetQty.Checked = true;
            this.chkHasSheetQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHasSheetQty.Location = new System.Drawing.Point(3, 4);
            this.chkHasSheetQty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkHasSheetQty.Name = "chkHasSheetQty";
            this.chkHasSheetQty.Size = new System.Drawing.Size(72, 16);
            this.chkHasSheetQty.TabIndex = 0;
            this.chkHasSheetQty.Tag = "save";
            this.chkHasSheetQty.Text = "车头数 M";
            this.chkHasSheetQty.UseVisualStyleBackColor = true;
            // 
            // panPriceWithQty
            // 
            this.panPriceWithQty.Controls.Add(this.linkPriceQty);
            this.panPriceWithQty.Controls.Add(this.txtSheetQty);
            this.panPriceWithQty.Location = new System.Drawing.Point(78, 0);
            this.panPriceWithQty.Margin = new System.Windows.Forms.Padding(0);
            this.panPriceWithQty.Name = "panPriceWithQty";
            this.panPriceWithQty.Size = new System.Drawing.Size(148, 21);
            this.panPriceWithQty.TabIndex = 1;
            // 
            // linkPriceQty
            // 
            this.linkPriceQty.AutoSize = true;
            this.linkPriceQty.Location = new System.Drawing.Point(120, 4);
            this.linkPriceQty.Name = "linkPriceQty";
            this.linkPriceQty.Size = new System.Drawing.Size(29, 12);
            this.linkPriceQty.TabIndex = 1;
            this.linkPriceQty.TabStop = true;
            this.linkPriceQty.Text = "应用";
            // 
            // txtSheetQty
            // 
            this.txtSheetQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSheetQty.Location = new System.Drawing.Point(1, 0);
            this.txtSheetQty.Name = "txtSheetQty";
            this.txtSheetQty.Size = new System.Drawing.Size(118, 21);
            this.txtSheetQty.TabIndex = 0;
            this.txtSheetQty.Tag = "save";
            this.txtSheetQty.Text = "3000,10000";
            // 
            // chkHasSheetKai
            // 
            this.chkHasSheetKai.AutoSize = true;
            this.chkHasSheetKai.Location = new System.Drawing.Point(246, 4);
            this.chkHasSheetKai.Margin = new System.Windows.Forms.Padding(20, 4, 3, 3);
            this.chkHasSheetKai.Name = "chkHasSheetKai";
            this.chkHasSheetKai.Size = new System.Drawing.Size(72, 16);
            this.chkHasSheetKai.TabIndex = 2;
            this.chkHasSheetKai.Tag = "save";
            this.chkHasSheetKai.Text = "印张开度";
            this.chkHasSheetKai.UseVisualStyleBackColor = true;
            // 
            // panSheetKai
            // 
            this.panSheetKai.Controls.Add(this.txtSheetKaiGrade);
            this.panSheetKai.Controls.Add(this.linkSheetKai);
            this.panSheetKai.Location = new System.Drawing.Point(321, 0);
            this.panSheetKai.Margin = new System.Windows.Forms.Padding(0);
            this.panSheetKai.Name = "panSheetKai";
            this.panSheetKai.Size = new System.Drawing.Size(151, 21);
            this.panSheetKai.TabIndex = 3;
            this.panSheetKai.Visible = false;
            // 
            // txtSheetKaiGrade
            // 
            this.txtSheetKaiGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSheetKaiGrade.KeyText = "";
            this.txtSheetKaiGrade.Location = new System.Drawing.Point(2, 0);
            this.txtSheetKaiGrade.Name = "txtSheetKaiGrade";
            this.txtSheetKaiGrade.ReadOnly = true;
            this.txtSheetKaiGrade.Size = new System.Drawing.Size(121, 21);
            this.txtSheetKaiGrade.TabIndex = 0;
            this.txtSheetKaiGrade.Tag = "save";
            // 
            // linkSheetKai
            // 
            this.linkSheetKai.AutoSize = true;
            this.linkSheetKai.Location = new System.Drawing.Point(123, 4);
            this.linkSheetKai.Name = "linkSheetKai";
            this.linkSheetKai.Size = new System.Drawing.Size(29, 12);
            this.linkSheetKai.TabIndex = 1;
            this.linkSheetKai.TabStop = true;
            this.linkSheetKai.Text = "选择";
            // 
            // chkHasBoxMaterial
            // 
            this.chkHasBoxMaterial.AutoSize = true;
            this.chkHasBoxMaterial.Location = new System.Drawing.Point(492, 4);
            this.chkHasBoxMaterial.Margin = new System.Windows.Forms.Padding(20, 4, 3, 3);
            this.chkHasBoxMaterial.Name = "chkHasBoxMaterial";
            this.chkHasBoxMaterial.Size = new System.Drawing.Size(72, 16);
            this.chkHasBoxMaterial.TabIndex = 4;
            this.chkHasBoxMaterial.Tag = "save";
            this.chkHasBoxMaterial.Text = "彩盒材质";
            this.chkHasBoxMaterial.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(22, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "5.2> 单价：";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(22, 28);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(71, 12);
            this.label27.TabIndex = 1;
            this.label27.Text = "5.1> 公式：";
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.dgvPrice);
            this.panel5.Controls.Add(this.panUnit);
            this.panel5.Controls.Add(this.panPriceSpecial);
            this.panel5.Location = new System.Drawing.Point(46, 68);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(750, 35);
            this.panel5.TabIndex = 58;
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.AllowUserToDeleteRows = false;
            this.dgvPrice.AllowUserToResizeColumns = false;
            this.dgvPrice.AllowUserToResizeRows = false;
            this.dgvPrice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvPrice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvPrice.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPrice.EnableHeadersVisualStyles = false;
            this.dgvPrice.ExcelButtonPoint = new System.Drawing.Point(0, 0);
            this.dgvPrice.Location = new System.Drawing.Point(0, 22);
            this.dgvPrice.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPrice.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPrice.MergeColumnNames")));
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowHeadersVisible = false;
            this.dgvPrice.RowHeadersWidth = 10;
            this.dgvPrice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(750, 10);
            this.dgvPrice.TabIndex = 0;
            // 
            // panUnit
            // 
            this.panUnit.Controls.Add(this.lblPriceUnit);
            this.panUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUnit.Location = new System.Drawing.Point(0, 0);
            this.panUnit.Name = "panUnit";
            this.panUnit.Size = new System.Drawing.Size(750, 22);
            this.panUnit.TabIndex = 1;
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.AutoSize = true;
            this.lblPriceUnit.ForeColor = System.Drawing.Color.Gray;
            this.lblPriceUnit.Location = new System.Drawing.Point(3, 5);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(83, 12);
            this.lblPriceUnit.TabIndex = 0;
            this.lblPriceUnit.Text = "[单位：元/张]";
            // 
            // panPriceSpecial
            // 
            this.panPriceSpecial.AutoSize = true;
            this.panPriceSpecial.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPriceSpecial.Location = new System.Drawing.Point(0, 0);
            this.panPriceSpecial.Name = "panPriceSpecial";
            this.panPriceSpecial.Size = new System.Drawing.Size(750, 0);
            this.panPriceSpecial.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(95, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "单价*车头数量";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "（5）计价：";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label28.Location = new System.Drawing.Point(95, 50);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 4;
            this.label28.Text = "关联因素：";
            // 
            // panAddPrice
            // 
            this.panAddPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAddPrice.Location = new System.Drawing.Point(0, 187);
            this.panAddPrice.Name = "panAddPrice";
            this.panAddPrice.Size = new System.Drawing.Size(819, 10);
            this.panAddPrice.TabIndex = 5;
            // 
            // panAccessory
            // 
            this.panAccessory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panAccessory.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAccessory.Location = new System.Drawing.Point(0, 197);
            this.panAccessory.Name = "panAccessory";
            this.panAccessory.Size = new System.Drawing.Size(819, 10);
            this.panAccessory.TabIndex = 35;
            // 
            // DieCutForBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 482);
            this.Controls.Add(this.panAccessory);
            this.Controls.Add(this.panAddPrice);
            this.Controls.Add(this.panUnitPrice);
            this.Controls.Add(this.panBoard);
            this.Controls.Add(this.panLoss);
            this.Controls.Add(this.panStartBoard);
            this.Name = "DieCutForBox";
            this.Text = "模压";
            this.Controls.SetChildIndex(this.panBasic, 0);
            this.Controls.SetChildIndex(this.panStartBoard, 0);
            this.Controls.SetChildIndex(this.panLoss, 0);
            this.Controls.SetChildIndex(this.panBoard, 0);
            this.Controls.SetChildIndex(this.panUnitPrice, 0);
            this.Controls.SetChildIndex(this.panAddPrice, 0);
            this.Controls.SetChildIndex(this.panAccessory, 0);
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.panUnitPrice.ResumeLayout(false);
            this.panUnitPrice.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panPriceWithQty.ResumeLayout(false);
            this.panPriceWithQty.PerformLayout();
            this.panSheetKai.ResumeLayout(false);
            this.panSheetKai.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.panUnit.ResumeLayout(false);
            this.panUnit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region 控件申明
        /// <summary>
        /// Host panels into which DieCutForBox_Load places the sub-forms.
        /// </summary>
        private Panel panStartBoard;
        private Panel panLoss;
        private Panel panBoard;
        private Panel panUnitPrice;
        private Panel panAddPrice;
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox chkHasSheetQty;
        private Panel panPriceWithQty;
        private LinkLabel linkPriceQty;
        /// <summary>
        /// Holds the comma-separated quantity grades that GetFixColumns reads.
        /// </summary>
        private TextBox txtSheetQty;
        private CheckBox chkHasSheetKai;
        private Label label2;
        private Label label27;
        private Panel panel5;
        /// <summary>
        /// Price grid whose DataSource is built by InitData and filled by LoadDynData.
        /// </summary>
        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvPrice;
        private Panel panPriceSpecial;
        private Label label5;
        private Label label3;
        private Label label28;
        private Panel panUnit;
        private Label lblPriceUnit;
        private Panel panSheetKai;
        /// <summary>
        /// Read-only box filled through the choice dialog; its key text gives the sheet opening
        /// grades.
        /// </summary>
        private Belvotra.PackMage.ControlLib.TextBoxEx txtSheetKaiGrade;
        private LinkLabel linkSheetKai;
        private Panel panAccessory;
        private CheckBox chkHasBoxMaterial;
        private IContainer components = null;
        #endregion
        /// <summary>
        /// 处理单价单位
        /// </summary>
        protected override string PriceUnit { get { return "[单位：元/张]"; } }
    }
}
