/*
 * Sets up and prices a note pad process. The editor builds a unit price grid whose key columns
 * come from the checked factors (product P count N, product kai, book core thickness K) and whose
 * price columns repeat once per product quantity grade when that option is checked. It hosts three
 * sub forms (start board, loss and price adjustment) in docked panels. Every checkbox, link and
 * sub form toggle funnels into LoadDynData, which rebuilds the grid columns through InitData and
 * then refills its rows. The static GetFee reads the saved tables back by name from a DataSet,
 * looks up the unit price row with GetUnitPrice, applies the sub forms' fees and markups, and
 * returns labour cost, start fee and loss sheets.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.FSharp;
using Belvotra.Quotation.Modle;
namespace Belvotra.Quotation.Modle.ProcessModle
{
    public partial class NotePad : BaseProcess
    {
        /// <summary>
        /// M holds this form's own settings and is bound to its controls in the constructor; D is
        /// the price table that InitData generates the grid from. They are saved under This_M and
        /// This_D.
        /// </summary>
        private readonly DataTable M = new DataTable();
        private readonly DataTable D = new DataTable();
        /// <summary>
        /// GetFee finds the saved tables in the quotation DataSet by these names, so they must stay
        /// identical to the names registered in NotePad_Load.
        /// </summary>
        private readonly static string This_M = "NotePad_M";
        private readonly static string This_D = "NotePad_D";
        /// <summary>
        /// 开本显示
        /// </summary>
        private static KaiStyle _kaiStyle = KaiStyle.KaiProduct;
        /// <summary>
        /// Static so that the grid layout (GetFixColumns) and the static pricing code
        /// (GetUnitPrice, GetFee) agree on whether the loss column is fixed loss or proofing loss.
        /// </summary>
        private static bool _hasJiao = false;
        private SubStartBoardEx formStartBoard;
        private SubLossEx formLoss;
        private SubPrice formPrice;
        /// <summary>
        /// Mirror whether the start board and loss sub forms take their fee from this grid; each
        /// one that is true widens every quantity group by its columns.
        /// </summary>
        private bool _startBoardWithPrice = false;
        private bool _lossWithPrice = false;
        /// <summary>
        /// Quantity grades last read by GetFixColumns; InitData uses them as the group header
        /// texts.
        /// </summary>
        private List<string> _listQty = new List<string>();
        protected override string PriceUnit
        {
            get { return "[单位：元/本]"; }
        }
        public NotePad()
        {
            InitializeComponent();
            // Binding must run before the events below are wired so that loaded values drive the
            // checkboxes.
            Models.Default.GenerateAndBindTable(M, this);

            // Shows the stored kai format keys as readable text from the user's settings,
            // formatted in the current _kaiStyle.
            this.txtPdtKaiGrade.FuncGetTextFromKey = (x) => { return Models.Default.GetFormatTextFromFormatID(x, CountSet.UserID, _kaiStyle); };
            this.dgvPrice.EditingControlShowing += (a, b) => InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat);
            var list = new List<TextBox> { this.txtProductQty, this.txtPdtPGrade, this.txtBookCal };
            // Grade boxes accept unsigned integers separated by commas, as in the default
            // "3000,10000".
            list.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt, ","));
            // One shared handler: each grade editor is visible only while its checkbox is checked,
            // then the grid is rebuilt because its key and price columns depend on those checks.
            EventHandler v = (a, b) =>
            {
                this.panPriceWithQty.Visible = this.chkHasProductQty.Checked;
                panPdtPGrade.Visible = this.chkHasPdtPGrade.Checked;
                panBookCalGrade.Visible = this.chkHasBookCal.Checked;
                panProductKai.Visible = this.chkHasProductKai.Checked;
                LoadDynData();
            };
            this.chkHasProductKai.Click += v;
            this.chkHasProductQty.Click += v;
            this.chkHasPdtPGrade.Click += v;
            this.chkHasBookCal.Click += v;
            // The links re-read the edited grade text and rebuild the grid without changing
            // visibility.
            this.linkProductQty.LinkClicked += (a, b) => LoadDynData();
            this.linkPdtPGrade.LinkClicked += (a, b) => LoadDynData();
            this.linkBookCal.LinkClicked += (a, b) => LoadDynData();
            this.linkProductKai.LinkClicked += (a, b) =>
            {
                // The dialog writes the chosen kai entries into txtPdtKaiGrade; on Cancel the grid
                // is left as it is.
                var dr = ChooseFromList.ShowDialogEx("选择产品开本", Models.Default.GetUserSettingByUserID(CountSet.UserID).DicKaiProduct, txtPdtKaiGrade, 70, true);
                if (dr == System.Windows.Forms.DialogResult.Cancel) return;
                LoadDynData();
            };
            this.lblUnit = this.lblPriceUnit;

            // The flow panel wraps its options onto more rows as they show or hide, so the
            // enclosing panels must be resized.
            this.panPriceOption.SizeChanged += (a, b) => ResetHeight();
            // Merged and spanned headers are drawn by the grid itself and need redrawing after a
            // scroll.
            dgvPrice.Scroll += (obj, newE) => dgvPrice.ReDrawHead();
            this.Load += NotePad_Load;
        }

        /// <summary>
        /// Sub forms are created here rather than in the constructor; they must exist before Tables
        /// is built, because Tables holds their M and D tables.
        /// </summary>
        void NotePad_Load(object sender, EventArgs e)
        {
            base.BaseLoad();

            formStartBoard = new SubStartBoardEx(this.CountSet, this, false, true, false);
            formStartBoard.LblTitle.Text = "（2）" + formStartBoard.LblTitle.Text;
            formStartBoard.TopLevel = false;
            formStartBoard.TopMost = false;
            // Returning early when the flag is unchanged avoids rebuilding the grid and clearing
            // its rows for nothing.
            formStartBoard.SetWithPrice = (b) =>
            {
                if (_startBoardWithPrice == b) return;
                _startBoardWithPrice = b;
                LoadDynData();
            };
            pan1.Controls.Add(formStartBoard);
            formStartBoard.Show();

            formLoss = new SubLossEx(this.CountSet, this, _hasJiao, false);
            formLoss.LblTitle.Text = "（3）" + formLoss.LblTitle.Text;
            formLoss.TopLevel = false;
            formLoss.TopMost = false;
            formLoss.SetWithPrice = (b) =>
            {
                if (_lossWithPrice == b) return;
                _lossWithPrice = b;
                LoadDynData();
            };
            pan2.Controls.Add(formLoss);
            formLoss.Show();

            formPrice = new SubPrice(this.CountSet, this);
            formPrice.lblTitle.Text = "（5）" + formPrice.lblTitle.Text;
            // The board fee option of the price sub form is switched off and hidden for this
            // process.
            formPrice.chkBoardFee.Checked = false;
            formPrice.chkBoardFee.Visible = false;
            formPrice.TopLevel = false;
            pan5.Controls.Add(formPrice);
            formPrice.Show();

            // Tables and names are parallel arrays: the name at each index is given to the table
            // at the same index, and GetFee later looks them up by those names.
            Tables = new DataTable[] { formLoss.M, formStartBoard.M, formPrice.M, this.M, formPrice.D, formStartBoard.D, formLoss.D, D };
            string[] names = new string[] { SubLossEx.LossEx_M, SubStartBoardEx.StartEx_M, SubPrice.Price_M, This_M, SubPrice.Price_D, SubStartBoardEx.StartEx_D, SubLossEx.LossEx_D, This_D };
            Models.Default.SetTablesName(Tables, names);
            Models.Default.SetTextBox(this);
            Models.Default.SetGridStyle(dgvPrice, 23, 25);
            Models.Default.SetGridCellFormatEvent(dgvPrice, CountSet.UserID, _kaiStyle);
            // The grid is filled before ResetHeight so that the height includes its final size.
            LoadDynData();
            ResetHeight();
            // An existing quotation reads its saved data; a new one only binds the tables for
            // editing.
            if (!IsNew) btnRead_Click(null, null);
            else TablesBindingEditting();
        }

        /// <summary>
        /// Heights are chained from the inner flow panel outwards; with the designer sizes, 52 + 22
        /// + a visible 10-pixel grid gives panUnitPrice 84.
        /// </summary>
        void ResetHeight()
        {
            this.panFLP.Height = this.panPriceOption.Height;
            this.panel2.Height = this.panFLP.Height;
            this.panUnitPrice.Height = this.panel2.Height + this.panUnit.Height + (this.dgvPrice.Visible ? this.dgvPrice.Height : 0);
        }
        /// <summary>
        /// Builds one group of price column names per quantity grade. It also reassigns _listQty on
        /// every read. With start fee and loss both in the grid and "3000,10000", each of the two
        /// groups is 单价, 开机费, 固定损耗, 损耗%, giving eight columns.
        /// </summary>
        List<string> GetFixColumns
        {
            get
            {
                var res = new List<string>();
                Action func = () =>
                {
                    res.Add("单价");
                    if (_startBoardWithPrice) res.Add("开机费");
                    if (_lossWithPrice)
                    {
                        if (!_hasJiao) res.Add("固定损耗");
                        else res.Add("校版损耗");
                        res.Add("损耗%");
                    }
                };
                if (chkHasProductQty.Checked)
                {
                    // Reading the grades here keeps _listQty in step with the text box each time
                    // the columns are computed.
                    _listQty = Models.Default.GetGradeFromTextBox(this.txtProductQty, "M", 3000);
                    foreach (var _ in _listQty) func();
                }
                else func();
                return res;
            }
        }
        /// <summary>
        /// Key columns come first, in the order P count, kai, book thickness; GetUnitPrice builds
        /// its D0, D1… filter in the same order, so the two must change together.
        /// </summary>
        void InitData()
        {
            List<string> listKey = new List<string>();
            if (chkHasPdtPGrade.Checked) listKey.Add("产品P数N");
            if (chkHasProductKai.Checked) listKey.Add("印张开度");
            if (chkHasBookCal.Checked) listKey.Add("书芯厚度K");
            Models.Default.GenerateGrid(dgvPrice, D, listKey, GetFixColumns, "0");
            int index = 0;
            // Only the leading P count and kai columns are merged; index tracks which of them is
            // present.
            if (chkHasPdtPGrade.Checked) dgvPrice.MergeColumnByIndex(index++);
            if (chkHasProductKai.Checked) dgvPrice.MergeColumnByIndex(index++);
            dgvPrice.ColumnHeadersHeight = 25;
            int tmp = 0;
            dgvPrice.ClearSelection();
            dgvPrice.ClearSpanInfo();
            if (chkHasProductQty.Checked)
            {
                // num is the group width. For example, 8 fixed columns over 2 quantities gives 4.
                int num = GetFixColumns.Count / _listQty.Count;
                if (num != 1)
                {
                    // Each quantity spans its group, starting after the key columns at
                    // listKey.Count + group index * num; the taller header makes room for the two
                    // header rows.
                    foreach (var qty in _listQty) dgvPrice.AddSpanHeader(listKey.Count + tmp++ * num, num, qty);
                    dgvPrice.ColumnHeadersHeight = 40;
                }
                else
                {
                    // With one column per quantity, no span is needed: each price column is simply
                    // titled with its quantity.
                    for (int i = 0; i < GetFixColumns.Count; i++)
                    {
                        dgvPrice.Columns[listKey.Count + i].HeaderText = _listQty[i];
                        dgvPrice.Columns[listKey.Count + i].Width = 100;
                    }
                }
            }
            dgvPrice.ReDrawHead();
        }

        /// <summary>
        /// InitData always runs first, so the columns follow the current checkboxes even when the
        /// method returns early.
        /// </summary>
        void LoadDynData()
        {
            InitData();
            // With no key factor checked, the grid keeps whatever rows the regeneration left.
            if (!chkHasPdtPGrade.Checked && !chkHasProductKai.Checked && !chkHasBookCal.Checked) return;
            DataTable tmpGrid = (DataTable)dgvPrice.DataSource;
            tmpGrid.Rows.Clear();
            DataTable tmp = new DataTable();
            // Factors are added to tmp in the same order as the key columns in InitData, so the
            // copied values land in matching columns.
            if (chkHasPdtPGrade.Checked) tmp = Models.Default.GetNewDataTable(tmp, Models.Default.GetGradeFromTextBox(this.txtPdtPGrade, "N", 40));
            if (chkHasProductKai.Checked)
            {
                var listStrFormat = Models.Default.GetSizeGrade(txtPdtKaiGrade, Models.Default.GetUserSettingByUserID(CountSet.UserID).DicKaiProduct, true);
                tmp = Models.Default.GetNewDataTable(tmp, listStrFormat);
            }
            if (chkHasBookCal.Checked) tmp = Models.Default.GetNewDataTable(tmp, Models.Default.GetGradeFromTextBox(this.txtBookCal, "K", 10));
            // Copies the factor rows into the grid's bound table, filling the other cells with
            // "0".
            Models.Default.Copy(tmpGrid, tmp, "0");
            // Keeps at least one editable row so that a price can always be entered.
            if (tmpGrid.Rows.Count == 0) tmpGrid.Rows.Add();
        }

        /// <summary>
        /// Commits pending cell edits in the three sub forms and in this grid before the base class
        /// saves the tables.
        /// </summary>
        protected override void DoSubmitChanges()
        {
            this.formStartBoard.EndEdit();
            this.formLoss.EndEdit();
            this.formPrice.EndEdit();
            dgvPrice.EndEdit();
        }

        /// <summary>
        /// Runs after M is loaded, so the checkboxes hold the saved values that visibility and
        /// columns must follow.
        /// </summary>
        protected override void DoAfterLoadM()
        {
            base.DoAfterLoadM();
            formStartBoard.RefreshVisible();
            formStartBoard.chkOrLink_Click(null, null);
            formLoss.RefreshVisible();
            formLoss.chkOrLink_Click(null, null);
            panPriceWithQty.Visible = chkHasProductQty.Checked;
            panPdtPGrade.Visible = chkHasPdtPGrade.Checked;
            panBookCalGrade.Visible = chkHasBookCal.Checked;
            panProductKai.Visible = chkHasProductKai.Checked;
            #region Old Save
            // Reads the with-price flags from the first row of the sub forms' saved tables. That
            // row must exist, and bool.Parse throws on text other than True or False.
            bool startBoard = false, loss_hasWith = false;
            var startBoardM = Tables.FirstOrDefault(x => x.TableName == SubStartBoardEx.StartEx_M);
            if (startBoardM != null) startBoard = bool.Parse(startBoardM.Rows[0]["MinPrintWithPrice"].ToString());
            var lossM = Tables.FirstOrDefault(x => x.TableName == SubLossEx.LossEx_M);
            if (lossM != null) loss_hasWith = bool.Parse(lossM.Rows[0]["LossWithPrice"].ToString());
            _startBoardWithPrice = startBoard;
            _lossWithPrice = loss_hasWith;
            #endregion
            // Rebuilds the columns in the saved layout without refilling rows, so loaded prices
            // are kept.
            InitData();
        }

        protected override void DoAfterRead()
        {
            // The price sub form reloads its own saved data after a read.
            formPrice.ReadXml();
        }
        #region 计算价格方法 ===============
        /// <summary> 取得单价结果
        /// 
        /// </summary>
        /// <param name="pdtQty">产品数量</param>
        /// <param name="pdtP">产品P数</param>
        /// <param name="pdtSize">产品开本</param>
        /// <param name="bookCal">书芯厚度</param>
        /// <param name="hasStartWith">是否有开机费</param>
        /// <param name="hasLossWith">是否有损耗</param>
        /// <returns>单价,开机费,固定损耗,校版损耗,百分比损耗</returns>
        static double?[] GetUnitPrice(int pdtQty, int pdtP, SizeF pdtSize, double bookCal, bool hasStartWith, bool hasLossWith, DataTable M, DataTable D)
        {
            // Flags come from the saved M table, not the form, so this can run without an open
            // editor.
            bool hasQty = M.GetB("HasProductQty"), hasKai = M.GetB("HasProductKai"), hasPGrade = M.GetB("HasPdtPGrade"), hasBook = M.GetB("HasBookCal");
            double?[] res = new double?[5];
            int qtyIndex = 0;
            // qtyIndex is the position of pdtQty among the saved quantity grades.
            if (hasQty) qtyIndex = Models.Default.GetIndex(pdtQty, Models.Default.GetGrade(M.GetS("ProductQty"))); //计算序号
            // Group stride is 1 + 1 for a start fee + 2 for loss. For example, quantity index 1
            // with both set starts 4 columns into the price columns.
            qtyIndex *= 1 + (hasStartWith ? 1 : 0) + (hasLossWith ? 2 : 0); //跨度为每组列数
            // Reads consecutive cells starting at i, in the same order as the GetFixColumns
            // layout.
            Action<int, DataRow> func = (i, row) =>
            {
                res[0] = row[i++].ToString().ToDouble();
                if (hasStartWith)
                    res[1] = row[i++].ToString().ToDouble();
                if (hasLossWith)
                {
                    if (!_hasJiao) res[2] = row[i++].ToString().ToDouble();
                    else res[3] = row[i++].ToString().ToDouble();
                    res[4] = row[i++].ToString().ToDouble();
                }
            };
            string filter = ""; int tmpIdx = 0;
            // Builds "D0='…' and D1='…'"; after the calls tmpIdx equals the number of key columns,
            // which is where price columns begin.
            Action<string> funcAddFilter = (s) => filter += string.Format("{0}D{1}='{2}'", tmpIdx == 0 ? "" : " and ", tmpIdx++, s);
            if (hasPGrade) funcAddFilter(Models.Default.GetGradeDesc(pdtP, Models.Default.GetGrade(M.GetS("PdtPGrade")), "N"));
            if (hasKai)
            {
                var listStrFormat = Models.Default.GetFormatLstFromInputStr(M.GetS("PdtKaiGrade"), Models.Default.GetUserSettingByUserID(Models.Default.QuotCount.UserID).DicKaiProduct);
                funcAddFilter(Models.Default.GetKai(pdtSize, listStrFormat));
            }
            if (hasBook) funcAddFilter(Models.Default.GetGradeDesc(bookCal, Models.Default.GetGrade(M.GetS("BookCal")), "K"));
            // With no key factor, the filter is empty and DataTable.Select returns all rows, so
            // the first row is used.
            var tmpFind = D.Select(filter);
            // Example: P count and thickness checked (tmpIdx 2), stride 2, quantity index 1, so
            // reading starts at column 4.
            if (tmpFind.Count() >= 1) func(tmpIdx + qtyIndex, tmpFind[0]);
            else throw new ArgumentException("单价表求值失败。");
            return res;
        }
        /// <summary>
        /// 计算得到最终单价与费用构成及费用明细表达式
        /// </summary>
        /// <param name="pName">工序</param>
        /// <param name="ds">报价单所有表格集合</param>
        /// <param name="input">字典输入值，键：产品数量，产品开本，内文克重，产品P数，书芯厚度</param>
        /// <returns>价格参数字符串及价格明细</returns>
        public static Dictionary<string, string> GetFee(string pName, DataSet ds, out string descStr, params Dictionary<string, object>[] input)
        {
            // The reflected type supplies both the class name passed to the sub forms and the
            // process name used in error messages.
            Type nowType = MethodInfo.GetCurrentMethod().ReflectedType;
            try
            {
                int productQty = ExpondFunc.GetValueFromDicts<int>(input, "产品数量", true);
                SizeF kaiStyle = ExpondFunc.GetValueFromDicts<SizeF>(input, "产品开本", true);
                double mainStyleGrade = ExpondFunc.GetValueFromDicts<double>(input, "内文克重", true);
                int pdtP = ExpondFunc.GetValueFromDicts<int>(input, "产品P数", true);
                double textStyle = ExpondFunc.GetValueFromDicts<double>(input, "书芯厚度", true);
                var dic = new Dictionary<string, string>();
                var descSb = new StringBuilder(300);
                DataTable M = ds.Tables[This_M];
                DataTable D = ds.Tables[This_D];
                DataTable startM = ds.Tables[SubStartBoardEx.StartEx_M], startD = ds.Tables[SubStartBoardEx.StartEx_D];
                DataTable lossM = ds.Tables[SubLossEx.LossEx_M], lossD = ds.Tables[SubLossEx.LossEx_D];
                DataTable priceM = ds.Tables[SubPrice.Price_M], priceD = ds.Tables[SubPrice.Price_D];

                #region 最低开机
                // qty may be raised to the start board quantity. For example, 2000 ordered against
                // a 3000 start gives qty 3000 and 低于开机数量 True.
                int qty = productQty; //真正用来计算的产品数量
                bool hasMinPrint = startM.GetB("StartBoard");
                dic.Add("有开机数量", hasMinPrint.ToString());
                if (hasMinPrint)
                {
                    int qtySB = startM.GetI("StartBoardQty");
                    dic.Add("开机数量", qtySB.ToString());
                    dic.Add("低于开机数量", (qty < qtySB).ToString());
                    if (qty < qtySB) qty = qtySB;
                }
                #endregion

                #region 计算开机费与单价以及固定损耗与百分比费
                string className = nowType.FullName.GetClassName();
                var tmpInput = new Dictionary<string, object>
                {
                    {"产品数量",productQty},{"产品P数",pdtP},{"产品开本",kaiStyle},{"书芯厚度",textStyle}
                };
                // The sub forms compute their loss and start fee from their own tables; the start
                // fee is stored in pdtQty.
                var lossFrac = SubLossEx.GetFee(className, tmpInput, lossM, lossD, _hasJiao);
                var pdtQty = SubStartBoardEx.GetFee(className, tmpInput, startM, startD);
                var inputMainStyleGrade = new Dictionary<string, object> { { "内文克重", mainStyleGrade } };
                var costFormula = SubPrice.GetFee(inputMainStyleGrade, priceM, priceD); //加价%、加价值、固定值
                // The unit price lookup uses the possibly raised qty, so it can fall into a higher
                // quantity grade.
                var orignUnitPrice = GetUnitPrice(qty, pdtP, kaiStyle, textStyle, startM.GetB("MinPrintWithPrice"), lossM.GetB("LossWithPrice"), M, D);
                descSb.AppendFormat("\r\n损耗：[固定{0},百分比{1}]", lossFrac[0] ?? 0, lossFrac[2] ?? 0);
                descSb.AppendFormat("\r\n开机费：{0}", pdtQty);
                descSb.AppendFormat("\r\n加价：上浮%:{0}，上浮值:{1}，固定值:{2}", costFormula[0] ?? 0, costFormula[1] ?? 0, costFormula[2] ?? 0);
                descSb.AppendFormat("\r\n价格设置：{0}{1}{2}{3}{4}", orignUnitPrice[0] == null ? "" : "  单价:" + orignUnitPrice[0].Value,
                    orignUnitPrice[1] == null ? "" : "  开机费:" + orignUnitPrice[1].Value,
                    orignUnitPrice[2] == null ? "" : "  固定损耗:" + orignUnitPrice[2].Value,
                    orignUnitPrice[3] == null ? "" : "  较版损耗:" + orignUnitPrice[3].Value,
                    orignUnitPrice[4] == null ? "" : "  %损耗:" + orignUnitPrice[4].Value);
                // Slots are unit price, start fee, fixed loss, proofing loss and % loss. They
                // start from the sub form results and are replaced by grid values below when each
                // sub form has its with-price flag set.
                var tmpPriceValue = new double[] { orignUnitPrice[0] ?? 0, pdtQty, lossFrac[0] ?? 0, lossFrac[1] ?? 0, lossFrac[2] ?? 0 };
                if (startM.GetB("MinPrintWithPrice") && orignUnitPrice[1].HasValue) tmpPriceValue[1] = orignUnitPrice[1].Value;
                if (lossM.GetB("LossWithPrice"))
                {
                    if (orignUnitPrice[2].HasValue) tmpPriceValue[2] = orignUnitPrice[2].Value;
                    if (orignUnitPrice[3].HasValue) tmpPriceValue[3] = orignUnitPrice[3].Value;
                    if (orignUnitPrice[4].HasValue) tmpPriceValue[4] = orignUnitPrice[4].Value;
                }
                //价格调整
                if ((costFormula[0] != null) || (costFormula[1] != null) || (costFormula[2] != null))
                {
                    // A fixed value replaces the price; otherwise old*(1+pct/100)+add. For
                    // example, 0.5 with 10% and 0.2 gives 0.75.
                    Func<double, double> func = (old) => costFormula[2] ?? old * (1 + (costFormula[0] ?? 0) / 100) + (costFormula[1] ?? 0);
                    // Markup applies only to the unit price and start fee, and only where the
                    // price sub form enables it.
                    if (priceM.GetB("Price")) tmpPriceValue[0] = func(tmpPriceValue[0]);
                    if (priceM.GetB("StartBoard")) tmpPriceValue[1] = func(tmpPriceValue[1]);
                }
                descSb.Append("\r\n===============================================");
                descSb.AppendFormat("\r\n调整后:\r\n单价={0}  开机费={1}  固定损耗={2}  %损耗={3}",
                    tmpPriceValue[0], tmpPriceValue[1], tmpPriceValue[2], tmpPriceValue[4]);
                #endregion
                // Labour cost is charged on qty, so orders below the start quantity pay for the
                // start quantity.
                double totalCost = tmpPriceValue[0] * qty;
                descSb.Append("\r\n===============================================");
                descSb.AppendFormat("\r\n工费=产品数量{0}*单价{1}", qty, tmpPriceValue[0]);
                // The start board logic receives the start fee and may change dic, totalCost and
                // the description through the ref arguments.
                SubStartBoardEx.DealStartBoardLogic(startM, tmpPriceValue[1], ref dic, ref totalCost, ref descSb);
                // Loss sheets use the ordered productQty and are rounded up. For example, fixed 50
                // + 3000*2/100 gives 110.
                double numberOfSheets = Math.Ceiling(tmpPriceValue[2] + productQty * tmpPriceValue[4] / 100);
                descSb.AppendFormat("\r\n损耗=固定放数{0}+产品数量{1}*百分比损耗{2}={3}", tmpPriceValue[2], productQty, tmpPriceValue[4] / 100, numberOfSheets);
                descStr = descSb.ToString();
                // GetCostExpressStr reads these keys, together with 有开机数量 and 低于开机数量 added above.
                dic.Add("产品数量", productQty.ToString());
                dic.Add("单价", tmpPriceValue[0].ToString());
                dic.Add("工费", totalCost.ToString());
                dic.Add("开机费", tmpPriceValue[1].ToString());
                dic.Add("纸损", numberOfSheets.ToString());
                return dic;
            }
            catch (ArgumentException ax)
            {
                // Lookup failures such as a missing price row are rethrown prefixed with the
                // process name.
                throw new ArgumentException(string.Format("[{0}]工序计算出现错误！\r\n{1}", Models.Default.GetPcsName(ExpondFunc.GetProcessIDFromClassName(nowType), Models.Default.QuotCount.UserID, false), ax.Message));
            }
        }
        /// <summary>
        /// 获取费用构成及计算明细表达式
        /// </summary>
        public static string GetCostExpressStr(Dictionary<string, string> dic, bool addEqual = false)
        {
            // An empty or null dictionary yields an empty expression.
            if (dic == null || dic.Count == 0) return "";
            //dic中相关key存入GetFee中
            try
            {
                #region 组装式样
                // Example: 开机数量 3000 and 单价 0.5, with the start applied and the order below it,
                // give "开机数量3000*单价0.5".
                string valueOfProduct = ExpondFunc.ToBool(dic["有开机数量"]) && ExpondFunc.ToBool(dic["低于开机数量"]) ? "开机数量" : "产品数量";
                string formula = string.Format("{0}{1}*单价{2}", valueOfProduct, dic[valueOfProduct], dic["单价"]);
                return GetCostExpressFromFormular(dic, addEqual, formula);
                #endregion
            }
            catch (Exception ec)
            {
                throw ec;
            }
        }
        #region 扩展接口
        protected override void DoTest()
        {
            // Default test inputs are created only once, keyed by the same names GetFee reads.
            if (TestElements == null)
            {
                //设置关联因素输入值
                TestElements = new TestElement[]
            {
                new TestElement("产品数量","3000",null,ProcessParams.ParamValueMode.IntNumberic),
                new TestElement("产品尺寸(mm)：","","产品开本","210x297",null,ProcessParams.ParamValueMode.SizeF),
                new TestElement("产品P数","44",null,ProcessParams.ParamValueMode.IntNumberic),
                new TestElement("内文克重(g)：","","内文克重","157",null,ProcessParams.ParamValueMode.FloatNumeric),
                new TestElement("书芯厚度","1.5",null,ProcessParams.ParamValueMode.FloatNumeric)
            };
            }
            // The test hook returns only the description text from GetFee.
            if (FuncGetFee == null)
                FuncGetFee = (pName, ds, input) =>
                {
                    string descStr;
                    GetFee(pName, ds, out descStr, input);
                    return descStr;
                };
            base.DoTest();
        }
        #endregion
        #endregion

        /// <summary>
        /// Disposes the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
