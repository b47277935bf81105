/*
 * Prices a double-sided-tape pasting process in two halves: a form that edits the price settings,
 * and a static routine that turns those saved settings plus order inputs into fees. The
 * constructor wires input filters and checkbox handlers. Load embeds the start-fee, loss and
 * accessory sub-forms and names seven tables. LoadDynData rebuilds the price grid whenever a
 * dimension, grade list or priced option changes. GetFee reads the same named tables from a
 * DataSet, gets one unit price per tape length through GetUnitPrice and prices the strips through
 * GetProcessFee, then adds start fee, loss and accessories.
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
using Belvotra.PackMage.DynamicLogic;
using Belvotra.Quotation.ServiceReference;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.Quotation.Modle.ProcessModle {
    public class Past2SidedTape : BaseProcess {

        #region 变量1
        /// <summary>
        /// Names under which M and D are registered in Load and found again by DoAfterLoadM-style
        /// lookups and GetFee; the fee routine locates these tables only by name.
        /// </summary>
        private static readonly string This_M = "Past2SidedTape_M";
        private static readonly string This_D = "Past2SidedTape_D";

        /// <summary>
        /// M is the settings table handed to GenerateAndBindTable with this form; D is the price
        /// grid's source table passed to GenerateGrid.
        /// </summary>
        private System.Data.DataTable M = new System.Data.DataTable();
        private System.Data.DataTable D = new System.Data.DataTable();

        private SubStartBoardEx formStartBoard;
        private SubLossEx formLoss;
        private SubAccessories formAccessory;
        /// <summary>
        /// Never assigned after its initializer in this class; it picks between the two loss column
        /// names in GetFixColumns and is passed to SubLossEx by both the form and GetFee.
        /// </summary>
        private static bool _hasJiao = false;

        /// <summary>
        /// Whether the start-fee and loss sub-forms want priced columns; each true flag adds
        /// columns to every quantity grade in GetFixColumns, and DoAfterLoadM restores both from
        /// saved tables.
        /// </summary>
        private bool _startBoardWithPrice = false;
        private bool _lossWithPrice = false;
        #endregion

        #region 变量2
        /// <summary>
        /// Quantity grades parsed from txtPartQty, cleared and refilled on every read of
        /// GetFixColumns; InitData divides by its count, so it is only valid after GetFixColumns
        /// has been read.
        /// </summary>
        private List<string> _listQty = new List<string>();
        #endregion

        protected override string PriceUnit {
            get { return "[单位：元/个·单元]"; }
        }

        #region 构造函数
        public Past2SidedTape() {
            InitializeComponent();
            panStartBoard.AutoSize = true;
            panLoss.AutoSize = true;
            panAccessory.AutoSize = true;
            Models.Default.GenerateAndBindTable(M, this);

            #region 文本框的引用
            //factor:float
            List<TextBox> userFloatText = new List<TextBox>();
            // The factor accepts an unsigned float; the quantity, spread-area and tape-length
            // boxes also allow commas so several grade boundaries can be typed in one box.
            userFloatText.Add(this.txtFactorForAuto);
            userFloatText.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
            //qty:noName
            List<TextBox> userUintText = new List<TextBox>();
            userUintText.Add(this.txtPartQty);
            userUintText.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt, ","));
            //floats:,
            List<TextBox> userFloatsText = new List<TextBox>() { this.txtSpreadArea, this.txt2SideLength };
            userFloatsText.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat, ","));
            //float:null
            this.dgvPrice.EditingControlShowing += (a, b) => InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat);
            #endregion

            #region 复选框控制部分动态数据
            // Hooked to Click, which setting Checked from code does not raise, so DoAfterLoadM
            // syncs these panels itself after loading.
            EventHandler chkChanged = (a, b) => {
                this.panPartQty.Visible = this.chkHasPartQty.Checked;
                this.panSpreadArea.Visible = this.chkHasSpreadArea.Checked;
                this.pan2SideLength.Visible = this.chkHas2SideLength.Checked;
                this.LoadDynData();
            };
            this.chkHasPartQty.Click += chkChanged;
            this.chkHasSpreadArea.Click += chkChanged;
            this.chkHas2SideLength.Click += chkChanged;
            // The links re-run LoadDynData so an edited grade list takes effect without toggling
            // its checkbox.
            this.linkPartQty.LinkClicked += new LinkLabelLinkClickedEventHandler((a, b) => { this.LoadDynData(); });
            this.linkSpreadArea.LinkClicked += new LinkLabelLinkClickedEventHandler((a, b) => { this.LoadDynData(); });
            this.link2SideLength.LinkClicked += new LinkLabelLinkClickedEventHandler((a, b) => { this.LoadDynData(); });
            #endregion

            this.lblUnit = lblPriceUnit;
            // Merged headers are redrawn on scroll so the span headers from InitData follow the
            // columns.
            this.dgvPrice.Scroll += new ScrollEventHandler((obj, newE) => { this.dgvPrice.ReDrawHead(); });
            Load += new EventHandler(Past2SidedTape_Load);
        }

        /// <summary>
        /// Order matters: the sub-forms must exist before Tables can collect their M and D tables,
        /// and the grid is built before saved data is read or bindings are set up.
        /// </summary>
        private void Past2SidedTape_Load(object sender, EventArgs e) {
            BaseLoad();
            formStartBoard = new SubStartBoardEx(CountSet, this, true, true, false);
            formStartBoard.LblTitle.Text = "     " + formStartBoard.LblTitle.Text;
            formStartBoard.TopLevel = false;
            // Rebuilds the grid only when the priced flag really changes, so repeated
            // notifications with the same value leave it alone; the loss callback below works the
            // same way.
            formStartBoard.SetWithPrice = (b) => {
                if (_startBoardWithPrice != b) {
                    _startBoardWithPrice = b;
                    this.LoadDynData();
                }
            };
            formStartBoard.NoStartWithPrice();
            panStartBoard.Controls.Add(formStartBoard);
            formStartBoard.Show();

            // Receives the same static _hasJiao that GetFee later passes to SubLossEx.GetFee.
            formLoss = new SubLossEx(CountSet, this, Past2SidedTape._hasJiao, true);
            this.formLoss.LblTitle.Text = "（3）" + this.formLoss.LblTitle.Text;
            this.formLoss.TopLevel = false;
            formLoss.SetWithPrice = (b) => {
                if (_lossWithPrice != b) {
                    _lossWithPrice = b;
                    this.LoadDynData();
                }
            };
            formLoss.NoLossWithPrice();
            panLoss.Controls.Add(this.formLoss);
            this.formLoss.Show();


            formAccessory = new SubAccessories(CountSet, this);
            this.formAccessory.LblTitle.Text = "（5）材料：";
            this.formAccessory.TopLevel = false;
            panAccessory.Controls.Add(formAccessory);
            formAccessory.Show();

            // Tables and tableNames pair by position, and later code finds tables by these names,
            // so both arrays must change together; the accessory sub-form contributes only its M
            // table.
            Tables = new DataTable[] { M, formStartBoard.M, formLoss.M, formAccessory.M, D, formStartBoard.D, formLoss.D };
            string[] tableNames = new string[] { This_M, SubStartBoardEx.StartEx_M, SubLossEx.LossEx_M, SubAccessories.Accessory_M, This_D, SubStartBoardEx.StartEx_D, SubLossEx.LossEx_D };
            Models.Default.SetTablesName(Tables, tableNames);
            Models.Default.SetTextBox(this);
            Models.Default.SetGridStyle(this.dgvPrice, 23, 25);

            // An existing record is read through btnRead_Click after the grid exists; a new one
            // only gets its table bindings.
            LoadDynData();
            if (!IsNew) btnRead_Click(null, null);
            else TablesBindingEditting();
        }
        #endregion

        #region 动态数据处理
        /// <summary>
        /// Price column names, one set per quantity grade: 单价, then 开机费 when the start fee is
        /// priced, then a loss column and 损耗% when loss is priced. Example: both priced with two
        /// grades gives four names twice, eight in all. With quantity unchecked, _listQty stays
        /// empty and one set is returned.
        /// </summary>
        private List<string> GetFixColumns {
            get {
                List<string> res = new List<string>();
                Action act = () => {
                    res.Add("单价");
                    if (_startBoardWithPrice) res.Add("开机费");
                    if (_lossWithPrice) {
                        if (!Past2SidedTape._hasJiao) res.Add("固定损耗");
                        else res.Add("校版损耗");
                        res.Add("损耗%");
                    }
                };
                _listQty.Clear();
                if (this.chkHasPartQty.Checked) {
                    _listQty = Models.Default.GetGradeFromTextBox(txtPartQty, "M", 3000);
                    foreach (string s in _listQty) act();
                }
                else act();
                return res;
            }
        }
        /// <summary>
        /// Dimension columns come first (spread area, then tape length), followed by GetFixColumns.
        /// If each grade has several columns, each grade gets a span header over its block and the
        /// header grows to 40. If each grade has only 单价, each column header is renamed to its
        /// grade text instead.
        /// </summary>
        private void InitData() {
            List<string> fixDyn = new List<string>();
            if (this.chkHasSpreadArea.Checked) fixDyn.Add("展开面积");
            if (this.chkHas2SideLength.Checked) fixDyn.Add("双面胶长度");
            Models.Default.GenerateGrid(this.dgvPrice, D, fixDyn, this.GetFixColumns);
            this.dgvPrice.ColumnHeadersHeight = 25;
            int idx = 0;
            this.dgvPrice.ClearSelection();
            this.dgvPrice.ClearSpanInfo();
            if (this.chkHasPartQty.Checked) {
                // GetFixColumns repeats one set per grade, so this divides exactly. Example: 8
                // columns over 2 grades gives 4, and with 2 dimension columns the second grade's
                // span starts at 2 + 1*4 = 6.
                int count = GetFixColumns.Count / _listQty.Count;
                if (count != 1) {
                    foreach (string s in _listQty) this.dgvPrice.AddSpanHeader(fixDyn.Count + (idx++) * count, count, s);
                    this.dgvPrice.ColumnHeadersHeight = 40;
                } else {//GetFixColumns只等于部件数量
                    for (int i = 0; i < GetFixColumns.Count; i++) {
                        this.dgvPrice.Columns[fixDyn.Count + i].HeaderText = _listQty[i];
                        this.dgvPrice.Columns[fixDyn.Count + i].Width = 100;
                    }

                }
            }
            this.dgvPrice.ReDrawHead();
        }
        /// <summary>
        /// With neither dimension checked it returns after InitData and keeps the rows GenerateGrid
        /// made. Otherwise rows are replaced by the table GetNewDataTable builds from each grade
        /// list in turn. An empty result still gets one blank row for price entry.
        /// </summary>
        private void LoadDynData() {
            InitData();
            if (!chkHasSpreadArea.Checked && !chkHas2SideLength.Checked) return;

            DataTable dt = (DataTable)dgvPrice.DataSource;
            dt.Rows.Clear();
            DataTable dtMerge = new DataTable();
            if (chkHasSpreadArea.Checked)
                dtMerge = Models.Default.GetNewDataTable(dtMerge, Models.Default.GetGradeFromTextBox(txtSpreadArea, "N", 600));
            if (chkHas2SideLength.Checked)
                dtMerge = Models.Default.GetNewDataTable(dtMerge, Models.Default.GetGradeFromTextBox(txt2SideLength, "K", 20));
            Models.Default.Copy(dt, dtMerge);
            dtMerge.Dispose();

            if (dt.Rows.Count == 0) dt.Rows.Add();
        }
        #endregion

        #region 窗体数据处理
        /// <summary>
        /// Commits pending cell edits in the start-fee and loss sub-forms and in the price grid, so
        /// typed values reach their tables.
        /// </summary>
        protected override void DoSubmitChanges() {
            formStartBoard.EndEdit();
            formLoss.EndEdit();
            dgvPrice.EndEdit();
        }

        /// <summary>
        /// After the base class loads M, sub-form state and panel visibility are synced to the
        /// loaded values. Next, the priced flags are read from the first row of the saved start-fee
        /// and loss M tables. They must be set before InitData, because GetFixColumns uses them to
        /// choose the grid's price columns; bool.Parse needs Boolean text in those cells.
        /// </summary>
        protected override void DoAfterLoadM() {
            base.DoAfterLoadM();
            formStartBoard.RefreshVisible();
            formStartBoard.chkOrLink_Click(null, null);
            formLoss.RefreshVisible();
            formLoss.chkOrLink_Click(null, null);
            formAccessory.RefreshVisible();
            this.panPartQty.Visible = this.chkHasPartQty.Checked;
            this.panSpreadArea.Visible = this.chkHasSpreadArea.Checked;
            this.pan2SideLength.Visible = this.chkHas2SideLength.Checked;

            bool startWithPrice = false;
            bool lossWithPrice = false;
            DataTable startM = Tables.FirstOrDefault(x => x.TableName == SubStartBoardEx.StartEx_M);
            if (startM != null) startWithPrice = bool.Parse(startM.Rows[0]["MinPrintWithPrice"].ToString());
            DataTable lossM = Tables.FirstOrDefault(x => x.TableName == SubLossEx.LossEx_M);
            if (lossM != null) lossWithPrice = bool.Parse(lossM.Rows[0]["LossWithPrice"].ToString());
            _startBoardWithPrice = startWithPrice;
            _lossWithPrice = lossWithPrice;
            InitData();
        }

        /// <summary>
        /// Test inputs and the fee delegate are created once; the delegate adapts GetFee so the
        /// test gets the description text.
        /// </summary>
        protected override void DoTest() {
            if (TestElements == null) TestElements = new TestElement[] {
                new TestElement("部件数量", "3000", (string)null, ProcessParams.ParamValueMode.IntNumberic),
                new TestElement("彩盒展开尺寸(mm)：", "", "部件展开尺寸", "300x200", "", ProcessParams.ParamValueMode.SizeF),
                new TestElement("双面胶长度(cm)：", "", "双面胶长度", "", txtName.Text, ProcessParams.ParamValueMode.MultiFloat),
                new TestElement("贴胶方式：", "贴双面胶方式", "贴双面胶方式", "", txtName.Text, ProcessParams.ParamValueMode.SingleRequired)
            };
            if (FuncGetFee == null) FuncGetFee = (pName, ds, input) => {
                string desc;
                GetFee(pName, ds, out desc, input);
                return desc;
            };
            base.DoTest();
        }
        #endregion

        #region 业务处理
        public static Dictionary<string, string> GetFee(string pName, DataSet ds, out string descStr, params Dictionary<string, object>[] input) {
            // The reflected type supplies the class name passed to the sub-form fee routines and
            // the process id used in the error message.
            Type tp = MethodBase.GetCurrentMethod().ReflectedType;

            try {
                #region 数据加载和验证
                DataTable M = ds.Tables[This_M];
                DataTable D = ds.Tables[This_D];
                DataTable M_S = ds.Tables[SubStartBoardEx.StartEx_M];
                DataTable D_S = ds.Tables[SubStartBoardEx.StartEx_D];
                DataTable M_L = ds.Tables[SubLossEx.LossEx_M];
                DataTable D_L = ds.Tables[SubLossEx.LossEx_D];
                DataTable M_A = ds.Tables[SubAccessories.Accessory_M];

                // The spread size comes as width x height in mm, as the test's 300x200 shows; tape
                // lengths come as one ";"-separated string keyed by process name, one value per
                // strip.
                int partQty = input.GetValueFromDicts<int>("部件数量", true);
                System.Drawing.SizeF size = input.GetValueFromDicts<SizeF>("部件展开尺寸", true);
                string lenStr = input.GetValueFromDicts<string>(pName + "双面胶长度", true);
                string method = input.GetValueFromDicts<string>(pName + "贴双面胶方式", true);
                // Only the exact text 手贴 selects hand pasting; any other method is priced as
                // machine pasting.
                bool isHandle = method == "手贴";
                List<float> dSideLengs = new List<float>();
                List<string> dlengStr = lenStr.ToListEx(";");
                foreach (string s in dlengStr) dSideLengs.Add(s.ToFloat());
                #endregion

                Dictionary<string, string> res = new Dictionary<string, string>();
                StringBuilder sb = new StringBuilder(300);

                #region 开机费数量部分
                // The quantity for the unit-price grade is raised to the start board quantity when
                // the order is smaller: 500 parts with a start quantity of 1000 look up the price
                // for 1000, while the process fee still uses the real 500.
                int pcsQtyStart = partQty;
                bool hasStart = M_S.GetB("StartBoard");
                res.Add("有开机数量", hasStart.ToString());
                if (hasStart) {
                    int startBoardQty = M_S.GetI("StartBoardQty");
                    res.Add("开机数量", startBoardQty.ToString());
                    res.Add("低于开机数量", (pcsQtyStart < startBoardQty).ToString());
                    if (pcsQtyStart < startBoardQty) pcsQtyStart = startBoardQty;
                }
                #endregion

                #region 计算数据
                string className = ExpondFunc.GetClassName(tp.FullName);
                // Width * height / 100 turns mm² into cm², the unit of the spread-area grades;
                // 300x200 gives 600.
                Dictionary<string, object> valueDic = new Dictionary<string, object>() { { "部件数量", partQty }, { "彩盒展开面积", size.Width * size.Height / 100.0f } };
                // Only loss[0] and loss[2] are used below, as the fixed count and the percentage,
                // each treated as 0 when null.
                double?[] loss = SubLossEx.GetFee(className, valueDic, M_L, D_L, _hasJiao);
                double startFee = SubStartBoardEx.GetFee(className, valueDic, M_S, D_S);

                var units = GetUnitPrice(pcsQtyStart, size.Width * size.Height / 100.0f, dSideLengs, M, D);
                sb.AppendFormat("\r\n损耗：[固定{0},百分比{1}]", loss[0] ?? 0, loss[2] ?? 0);
                sb.AppendFormat("\r\n单价(根据双面胶长度不同)：{0}", String.Join("", units.Select(x => string.Format("\r\n    {0} --> {1}", x.Key, x.Value))));
                // Hand pasting charges the start fee once per strip: a fee of 50 with 3 strips
                // becomes 150; machine pasting keeps the single fee.
                if (isHandle) {
                    double tmpStartFee = startFee;
                    startFee = startFee * dSideLengs.Count;
                    sb.AppendFormat("\r\n开机费：[手贴]{0}*{1}条={2}", tmpStartFee, dSideLengs.Count, startFee);
                }
                else
                    sb.AppendFormat("\r\n开机费：[机贴]{0}", startFee);

                res.Add("开机费", startFee.ToString());
                string formulaExpr;
                double processFee = GetProcessFee(isHandle, partQty, dSideLengs, units, M, out formulaExpr);
                sb.Append("\r\n===============================================");
                sb.AppendFormat("\r\n工费={0}", formulaExpr);
                res.Add("公式表达式", formulaExpr);

                // Gets processFee, res and sb by ref, so the start-fee rules can change the fee,
                // the result keys and the description.
                SubStartBoardEx.DealStartBoardLogic(M_S, startFee, ref res, ref processFee, ref sb);

                // Loss in pieces, rounded up: fixed 20 plus 3000 parts at 2% gives 20 + 60 = 80.
                int materialQty = (int)Math.Ceiling((loss[0] ?? 0) + partQty * (loss[2] ?? 0) / 100);
                sb.AppendFormat("\r\n损耗=固定放数{0}+部件数量{1}*百分比损耗{2}={3}", loss[0] ?? 0, partQty, (loss[2] ?? 0) / 100, materialQty);

                // Accessories are priced for parts plus loss, at least 1, and the tuple also
                // carries the summed length of all strips; a null result keeps the accessory fee
                // at 0 and omits its two keys.
                int accQty = partQty + materialQty;//辅料是否加格子损耗
                if (accQty < 1) accQty = 1;
                var accFeeAndDesc = SubAccessories.DealAccessoryLogicInPcsFee(M_A, tp, pName, Tuple.Create<int, double?, float?, float?>(accQty, null, dSideLengs.Sum(), null), input);
                double accFee = 0;
                if (accFeeAndDesc != null) {
                    accFee = accFeeAndDesc.Item2;
                    res.Add("辅料明细", accFeeAndDesc.Item1);
                    res.Add("辅料费", accFee.ToString());
                }
                #endregion

                #region 返回数据
                descStr = sb.ToString();
                res.Add("部件数量", partQty.ToString());
                // 工费 includes the accessory fee; 开机费 and 公式表达式 were added earlier.
                res.Add("工费", (processFee + accFee).ToString());
                res.Add("纸损", materialQty.ToString());

                return res;
                #endregion
            }
            catch (ArgumentException ex) {
                throw new ArgumentException(string.Format("[{0}]工序计算出现错误！\r\n{1}",
                    Models.Default.GetPcsName(ExpondFunc.GetProcessIDFromClassName(tp), Models.Default.QuotCount.UserID, false), ex.Message));
            }
        }
        #endregion

        #region 计算单个单位的价格
        /// <summary>
        /// Returns one price per distinct strip length. Each checked dimension adds one
        /// D&lt;n&gt;='grade' clause, so the price sits in column tmpIdx + quantity-grade index times
        /// columns per grade. Example: both dimensions checked, one column per grade and the second
        /// quantity grade give column 2 + 1.
        /// </summary>
        private static Dictionary<float, double> GetUnitPrice(int partQty, float boxSpreadSize, List<float> dSideLengs, DataTable M, DataTable D) {
            Dictionary<float, double> dic = new Dictionary<float, double>();

            bool hasPartQty = M.GetB("HasPartQty");
            bool hasSpan = M.GetB("HasSpreadArea");
            bool hasDSidelen = M.GetB("Has2SideLength");

            // Offset to the first column of the matching quantity grade; it stays 0 when quantity
            // grading is off.
            int indexOffsetForQty = 0;
            if (hasPartQty) {
                var qtyGrades = Models.Default.GetGrade(M.GetS("PartQty"));
                // Columns left after the dimension columns are shared equally among
                // qtyGrades.Count()+1 blocks. Example: 2 dimension columns, 8 price columns and
                // one grade value give 4 per block, and GetIndex returning 1 makes the offset 4.
                int colsPerGrade = (D.Columns.Count - (hasSpan ? 1 : 0) - (hasDSidelen ? 1 : 0)) / (qtyGrades.Count() + 1);
                indexOffsetForQty = Models.Default.GetIndex(partQty, qtyGrades) * colsPerGrade;
            }


            var cellToDouble = new Func<int, DataRow, double>((i, row) => {
                return row[i++].ToString().ToDouble();
            });
            // Repeated lengths reuse the first lookup; the key is the float value itself.
            foreach (float f in dSideLengs) {
                float size = (float)f;
                if (dic.ContainsKey(size)) continue;
                string filter = "";
                int tmpIdx = 0;

                // Both calls share tmpIdx, so afterwards it equals the number of checked
                // dimensions, which is where the price columns begin.
                var act = new Action<string>(s => {
                    filter += string.Format("{0}D{1}='{2}'", tmpIdx == 0 ? "" : " and ", tmpIdx++, s);
                });
                if (hasSpan) act(Models.Default.GetGradeDesc(boxSpreadSize, Models.Default.GetGrade(M.GetS("SpreadArea")), "N"));
                if (hasDSidelen) act(Models.Default.GetGradeDesc(size, Models.Default.GetGrade(M.GetS("2SideLength")), "K"));

                // With no dimension checked the filter is empty, DataTable.Select returns every
                // row, and the first row is used.
                var rows = D.Select(filter);
                if (rows.Count() < 1) throw new ArgumentException("单价表求值失败。");
                else dic.Add(size, cellToDouble(tmpIdx + indexOffsetForQty, rows[0]));
            }

            return dic;
        }
        #endregion

        #region 计算单价后的件价
        /// <summary>
        /// Builds partQty times a per-part cost from each strip's unit price. A length missing from
        /// units counts as 0, and repeated lengths are charged once per strip. Hand pasting sums
        /// all prices; machine pasting takes the first strip in input order at full price and the
        /// rest times FactorForAuto. Example with prices 0.02, 0.03, 0.01, factor 0.5 and 3000
        /// parts: machine gives 3000*(0.02+0.5*0.04)=120 and hand gives 3000*0.06=180.
        /// </summary>
        private static double GetProcessFee(bool isHandle, int partQty, List<float> lengths, Dictionary<float, double> units, DataTable M, out string expr) {
            double unit = 0;
            List<double> costs = lengths.Select(x => { if (units.ContainsKey(x)) return units[x]; else return (double)0; }).ToList();
            if (isHandle)
            {
                double dSideCost = costs.Sum();
                unit = partQty * dSideCost;
                expr = string.Format("部件数量{0}*SUM(各贴单价){1}", partQty, dSideCost);
            }
            else
            {
                float factor = M.GetF("FactorForAuto");
                double 首 = 0, 余 = 0, 总 = 0;
                int count = 0;
                //从[0]取出首贴
                for (; count < costs.Count; count++)
                {
                    if (count == 0) 首 = costs[count];
                    else 余 += costs[count];

                    总 += costs[count] * (count == 0 ? 1 : factor);
                }
                unit = partQty * 总;
                expr = string.Format("部件数量{0}*(首贴单价{1}+系数{2}*SUM(余贴单价){3})", 
                    partQty, 首, factor, 余);
            }
            return unit;
        }
        /// <summary>
        /// Returns "" for null or empty input; otherwise the 公式表达式 key that GetFee adds must exist,
        /// or the Dictionary indexer raises KeyNotFoundException.
        /// </summary>
        public static string GetCostExpressStr(Dictionary<string, string> dic, bool addEqual = false) 
        {
            if (dic == null || dic.Count == 0) return "";
            try
            {
                return BaseProcess.GetCostExpressFromFormular(dic, addEqual, dic["公式表达式"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Starts from the base default input parameters and adds the accessory parameters built
        /// from this process's model detail rows; Union drops entries equal under the type's
        /// default equality.
        /// </summary>
        public static List<ProcessParams> GetPcsInputParamsDefault(QuotCode countID, string pcsName) {
            List<ProcessParams> res = BaseProcess.GetPcsInputParamsDefault(countID, pcsName);

            Tuple<string, string> modularAndParent = Models.Default.GetPcsModularAndParent(pcsName);
            List<Quot_Process_D> dDesc;
            Models.Default.GetPcsModel(countID, modularAndParent.Item2, pcsName, out dDesc);
            Type tp = MethodBase.GetCurrentMethod().ReflectedType;
            List<ProcessParams> lstAcc = SubAccessories.DealAccLogicInPcsInputParams(tp, dDesc);
            if (lstAcc != null && lstAcc.Count > 0) res = res.Union(lstAcc).ToList();

            return res;
        }

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Its defaults are the grade lists 3000,10000 parts, 600,1500 area and
        /// 20,60 length, plus factor 0.5. Only the part-quantity option is checked, with the other
        /// two dimension panels hidden to match.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Past2SidedTape));
            this.panStartBoard = new System.Windows.Forms.Panel();
            this.panAccessory = new System.Windows.Forms.Panel();
            this.panLoss = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.panPrice = new System.Windows.Forms.Panel();
            this.chkHasSpreadArea = new System.Windows.Forms.CheckBox();
            this.panSpreadArea = new System.Windows.Forms.Panel();
            this.linkSpreadArea = new System.Windows.Forms.LinkLabel();
            this.txtSpreadArea = new System.Windows.Forms.TextBox();
            this.chkHasPartQty = new System.Windows.Forms.CheckBox();
            this.panPartQty = new System.Windows.Forms.Panel();
            this.linkPartQty = new System.Windows.Forms.LinkLabel();
            this.txtPartQty = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFactorForAuto = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvPrice = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.panUnit = new System.Windows.Forms.Panel();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.panPriceSpecial = new System.Windows.Forms.Panel();
            this.panUnitPrice = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.lblStartBoard = new System.Windows.Forms.Label();
            this.panBoard = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkHas2SideLength = new System.Windows.Forms.CheckBox();
            this.pan2SideLength = new System.Windows.Forms.Panel();
            this.link2SideLength = new System.Windows.Forms.LinkLabel();
            this.txt2SideLength = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panBasic.SuspendLayout();
            this.panPrice.SuspendLayout();
            this.panSpreadArea.SuspendLayout();
            this.panPartQty.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.panUnit.SuspendLayout();
            this.panBoard.SuspendLayout();
            this.pan2SideLength.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBasic
            // 
            this.panBasic.Size = new System.Drawing.Size(824, 54);
            // 
            // panStartBoard
            // 
            this.panStartBoard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStartBoard.Location = new System.Drawing.Point(0, 78);
            this.panStartBoard.Margin = new System.Windows.Forms.Padding(0);
            this.panStartBoard.Name = "panStartBoard";
            this.panStartBoard.Size = new System.Drawing.Size(824, 10);
            this.panStartBoard.TabIndex = 32;
            // 
            // panAccessory
            // 
            this.panAccessory.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAccessory.Location = new System.Drawing.Point(0, 224);
            this.panAccessory.Name = "panAccessory";
            this.panAccessory.Size = new System.Drawing.Size(824, 10);
            this.panAccessory.TabIndex = 3;
            // 
            // panLoss
            // 
            this.panLoss.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLoss.Location = new System.Drawing.Point(0, 88);
            this.panLoss.Margin = new System.Windows.Forms.Padding(0);
            this.panLoss.Name = "panLoss";
            this.panLoss.Size = new System.Drawing.Size(824, 10);
            this.panLoss.TabIndex = 33;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(22, 30);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(71, 12);
            this.label27.TabIndex = 3;
            this.label27.Text = "4.1> 公式：";
            // 
            // panPrice
            // 
            this.panPrice.AutoSize = true;
            this.panPrice.Controls.Add(this.label28);
            this.panPrice.Controls.Add(this.flowLayoutPanel1);
            this.panPrice.Controls.Add(this.panel7);
            this.panPrice.Controls.Add(this.label1);
            this.panPrice.Controls.Add(this.label4);
            this.panPrice.Controls.Add(this.panel3);
            this.panPrice.Controls.Add(this.label8);
            this.panPrice.Controls.Add(this.label3);
            this.panPrice.Controls.Add(this.label2);
            this.panPrice.Controls.Add(this.label27);
            this.panPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPrice.Location = new System.Drawing.Point(0, 98);
            this.panPrice.Name = "panPrice";
            this.panPrice.Size = new System.Drawing.Size(824, 126);
            this.panPrice.TabIndex = 2;
            // 
            // chkHasSpreadArea
            // 
            this.chkHasSpreadArea.AutoSize = true;
            this.chkHasSpreadArea.Location = new System.Drawing.Point(218, 3);
            this.chkHasSpreadArea.Margin = new System.Windows.Forms.Padding(18, 3, 0, 3);
            this.chkHasSpreadArea.Name = "chkHasSpreadArea";
            this.chkHasSpreadArea.Size = new System.Drawing.Size(126, 16);
            this.chkHasSpreadArea.TabIndex = 15;
            this.chkHasSpreadArea.Tag = "save";
            this.chkHasSpreadArea.Text = "彩盒展开面积c㎡ N";
            this.chkHasSpreadArea.UseVisualStyleBackColor = true;
            // 
            // panSpreadArea
            // 
            this.panSpreadArea.Controls.Add(this.linkSpreadArea);
            this.panSpreadArea.Controls.Add(this.txtSpreadArea);
            this.panSpreadArea.Location = new System.Drawing.Point(344, 0);
            this.panSpreadArea.Margin = new System.Windows.Forms.Padding(0);
            this.panSpreadArea.Name = "panSpreadArea";
            this.panSpreadArea.Size = new System.Drawing.Size(100, 21);
            this.panSpreadArea.TabIndex = 16;
            this.panSpreadArea.Visible = false;
            // 
            // linkSpreadArea
            // 
            this.linkSpreadArea.AutoSize = true;
            this.linkSpreadArea.Location = new System.Drawing.Point(70, 4);
            this.linkSpreadArea.Name = "linkSpreadArea";
            this.linkSpreadArea.Size = new System.Drawing.Size(29, 12);
            this.linkSpreadArea.TabIndex = 1;
            this.linkSpreadArea.TabStop = true;
            this.linkSpreadArea.Text = "应用";
            // 
            // txtSpreadArea
            // 
            this.txtSpreadArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSpreadArea.Location = new System.Drawing.Point(0, 0);
            this.txtSpreadArea.Name = "txtSpreadArea";
            this.txtSpreadArea.Size = new System.Drawing.Size(70, 21);
            this.txtSpreadArea.TabIndex = 0;
            this.txtSpreadArea.Tag = "save";
            this.txtSpreadArea.Text = "600,1500";
            // 
            // chkHasPartQty
            // 
            this.chkHasPartQty.AutoSize = true;
            this.chkHasPartQty.Checked = true;
            this.chkHasPartQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHasPartQty.Location = new System.Drawing.Point(18, 3);
            this.chkHasPartQty.Margin = new System.Windows.Forms.Padding(18, 3, 0, 3);
            this.chkHasPartQty.Name = "chkHasPartQty";
            this.chkHasPartQty.Size = new System.Drawing.Size(72, 16);
            this.chkHasPartQty.TabIndex = 13;
            this.chkHasPartQty.Tag = "save";
            this.chkHasPartQty.Text = "部件数 M";
            this.chkHasPartQty.UseVisualStyleBackColor = true;
            // 
            // panPartQty
            // 
            this.panPartQty.Controls.Add(this.linkPartQty);
            this.panPartQty.Controls.Add(this.txtPartQty);
            this.panPartQty.Location = new System.Drawing.Point(90, 0);
            this.panPartQty.Margin = new System.Windows.Forms.Padding(0);
            this.panPartQty.Name = "panPartQty";
            this.panPartQty.Size = new System.Drawing.Size(110, 21);
            this.panPartQty.TabIndex = 14;
            // 
            // linkPartQty
            // 
            this.linkPartQty.AutoSize = true;
            this.linkPartQty.Location = new System.Drawing.Point(80, 4);
            this.linkPartQty.Name = "linkPartQty";
            this.linkPartQty.Size = new System.Drawing.Size(29, 12);
            this.linkPartQty.TabIndex = 1;
            this.linkPartQty.TabStop = true;
            this.linkPartQty.Text = "应用";
            // 
            // txtPartQty
            // 
            this.txtPartQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartQty.Location = new System.Drawing.Point(0, 0);
            this.txtPartQty.Name = "txtPartQty";
            this.txtPartQty.Size = new System.Drawing.Size(80, 21);
            this.txtPartQty.TabIndex = 0;
            this.txtPartQty.Tag = "save";
            this.txtPartQty.Text = "3000,10000";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label7);
            this.panel7.Controls.Add(this.txtFactorForAuto);
            this.panel7.Location = new System.Drawing.Point(380, 26);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(81, 21);
            this.panel7.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.label7.Location = new System.Drawing.Point(3, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "系数：";
            // 
            // txtFactorForAuto
            // 
            this.txtFactorForAuto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFactorForAuto.Location = new System.Drawing.Point(44, 0);
            this.txtFactorForAuto.Name = "txtFactorForAuto";
            this.txtFactorForAuto.Size = new System.Drawing.Size(37, 21);
            this.txtFactorForAuto.TabIndex = 11;
            this.txtFactorForAuto.Tag = "save";
            this.txtFactorForAuto.Text = "0.5";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(95, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(22, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "4.2> 单价：";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label28.Location = new System.Drawing.Point(95, 75);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 6;
            this.label28.Text = "关联因素：";
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.dgvPrice);
            this.panel3.Controls.Add(this.panUnit);
            this.panel3.Controls.Add(this.panPriceSpecial);
            this.panel3.Controls.Add(this.panUnitPrice);
            this.panel3.Location = new System.Drawing.Point(46, 93);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(761, 33);
            this.panel3.TabIndex = 5;
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.AllowUserToDeleteRows = false;
            this.dgvPrice.AllowUserToResizeColumns = false;
            this.dgvPrice.AllowUserToResizeRows = false;
            this.dgvPrice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvPrice.ColumnHeadersDefaultCellStyle = headerCellStyle;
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
            this.dgvPrice.Size = new System.Drawing.Size(761, 10);
            this.dgvPrice.TabIndex = 3;
            // 
            // panUnit
            // 
            this.panUnit.Controls.Add(this.lblPriceUnit);
            this.panUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUnit.Location = new System.Drawing.Point(0, 0);
            this.panUnit.Name = "panUnit";
            this.panUnit.Size = new System.Drawing.Size(761, 22);
            this.panUnit.TabIndex = 2;
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.AutoSize = true;
            this.lblPriceUnit.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblPriceUnit.ForeColor = System.Drawing.Color.Gray;
            this.lblPriceUnit.Location = new System.Drawing.Point(3, 5);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(119, 12);
            this.lblPriceUnit.TabIndex = 0;
            this.lblPriceUnit.Text = "[单位：元/个·单元]";
            // 
            // panPriceSpecial
            // 
            this.panPriceSpecial.AutoSize = true;
            this.panPriceSpecial.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPriceSpecial.Location = new System.Drawing.Point(0, 0);
            this.panPriceSpecial.Name = "panPriceSpecial";
            this.panPriceSpecial.Size = new System.Drawing.Size(761, 0);
            this.panPriceSpecial.TabIndex = 1;
            // 
            // panUnitPrice
            // 
            this.panUnitPrice.AutoSize = true;
            this.panUnitPrice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panUnitPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUnitPrice.Location = new System.Drawing.Point(0, 0);
            this.panUnitPrice.Margin = new System.Windows.Forms.Padding(0);
            this.panUnitPrice.Name = "panUnitPrice";
            this.panUnitPrice.Size = new System.Drawing.Size(761, 0);
            this.panUnitPrice.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "（4）工费：";
            // 
            // lblStartBoard
            // 
            this.lblStartBoard.AutoSize = true;
            this.lblStartBoard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartBoard.Location = new System.Drawing.Point(3, 6);
            this.lblStartBoard.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblStartBoard.Name = "lblStartBoard";
            this.lblStartBoard.Size = new System.Drawing.Size(149, 12);
            this.lblStartBoard.TabIndex = 0;
            this.lblStartBoard.Text = "（2）开机费设置： 公式：";
            // 
            // panBoard
            // 
            this.panBoard.AutoSize = true;
            this.panBoard.Controls.Add(this.label5);
            this.panBoard.Controls.Add(this.label6);
            this.panBoard.Controls.Add(this.lblStartBoard);
            this.panBoard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBoard.Location = new System.Drawing.Point(0, 54);
            this.panBoard.Name = "panBoard";
            this.panBoard.Size = new System.Drawing.Size(824, 24);
            this.panBoard.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(99, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(281, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "机贴时：部件数量*(首贴单价+系数*SUM(余贴单价))";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(99, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(185, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "手贴时：部件数量*SUM(各贴单价)";
            // 
            // chkHas2SideLength
            // 
            this.chkHas2SideLength.AutoSize = true;
            this.chkHas2SideLength.Location = new System.Drawing.Point(462, 3);
            this.chkHas2SideLength.Margin = new System.Windows.Forms.Padding(18, 3, 0, 3);
            this.chkHas2SideLength.Name = "chkHas2SideLength";
            this.chkHas2SideLength.Size = new System.Drawing.Size(108, 16);
            this.chkHas2SideLength.TabIndex = 17;
            this.chkHas2SideLength.Tag = "save";
            this.chkHas2SideLength.Text = "双面胶长度cm K";
            this.chkHas2SideLength.UseVisualStyleBackColor = true;
            // 
            // pan2SideLength
            // 
            this.pan2SideLength.Controls.Add(this.link2SideLength);
            this.pan2SideLength.Controls.Add(this.txt2SideLength);
            this.pan2SideLength.Location = new System.Drawing.Point(570, 0);
            this.pan2SideLength.Margin = new System.Windows.Forms.Padding(0);
            this.pan2SideLength.Name = "pan2SideLength";
            this.pan2SideLength.Size = new System.Drawing.Size(100, 21);
            this.pan2SideLength.TabIndex = 18;
            this.pan2SideLength.Visible = false;
            // 
            // link2SideLength
            // 
            this.link2SideLength.AutoSize = true;
            this.link2SideLength.Location = new System.Drawing.Point(70, 4);
            this.link2SideLength.Name = "link2SideLength";
            this.link2SideLength.Size = new System.Drawing.Size(29, 12);
            this.link2SideLength.TabIndex = 1;
            this.link2SideLength.TabStop = true;
            this.link2SideLength.Text = "应用";
            // 
            // txt2SideLength
            // 
            this.txt2SideLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt2SideLength.Location = new System.Drawing.Point(0, 0);
            this.txt2SideLength.Name = "txt2SideLength";
            this.txt2SideLength.Size = new System.Drawing.Size(70, 21);
            this.txt2SideLength.TabIndex = 0;
            this.txt2SideLength.Tag = "save";
            this.txt2SideLength.Text = "20,60";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(305, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "手贴时：条数*开机费";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(158, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "机贴时：单个开机费";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.chkHasPartQty);
            this.flowLayoutPanel1.Controls.Add(this.panPartQty);
            this.flowLayoutPanel1.Controls.Add(this.chkHasSpreadArea);
            this.flowLayoutPanel1.Controls.Add(this.panSpreadArea);
            this.flowLayoutPanel1.Controls.Add(this.chkHas2SideLength);
            this.flowLayoutPanel1.Controls.Add(this.pan2SideLength);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(142, 71);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(673, 21);
            this.flowLayoutPanel1.TabIndex = 35;
            // 
            // Past2SidedTape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(824, 482);
            this.Controls.Add(this.panAccessory);
            this.Controls.Add(this.panPrice);
            this.Controls.Add(this.panLoss);
            this.Controls.Add(this.panStartBoard);
            this.Controls.Add(this.panBoard);
            this.Name = "Past2SidedTape";
            this.Text = "贴双面胶";
            this.Controls.SetChildIndex(this.panBasic, 0);
            this.Controls.SetChildIndex(this.panBoard, 0);
            this.Controls.SetChildIndex(this.panStartBoard, 0);
            this.Controls.SetChildIndex(this.panLoss, 0);
            this.Controls.SetChildIndex(this.panPrice, 0);
            this.Controls.SetChildIndex(this.panAccessory, 0);
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.panPrice.ResumeLayout(false);
            this.panPrice.PerformLayout();
            this.panSpreadArea.ResumeLayout(false);
            this.panSpreadArea.PerformLayout();
            this.panPartQty.ResumeLayout(false);
            this.panPartQty.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.panUnit.ResumeLayout(false);
            this.panUnit.PerformLayout();
            this.panBoard.ResumeLayout(false);
            this.panBoard.PerformLayout();
            this.pan2SideLength.ResumeLayout(false);
            this.pan2SideLength.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panStartBoard;
        private System.Windows.Forms.Panel panAccessory;
        private System.Windows.Forms.Panel panLoss;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panPrice;
        public System.Windows.Forms.Label lblStartBoard;
        private System.Windows.Forms.Panel panBoard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panPartQty;
        private System.Windows.Forms.LinkLabel linkPartQty;
        private System.Windows.Forms.TextBox txtPartQty;
        private System.Windows.Forms.CheckBox chkHasSpreadArea;
        private System.Windows.Forms.Panel panSpreadArea;
        private System.Windows.Forms.LinkLabel linkSpreadArea;
        private System.Windows.Forms.TextBox txtSpreadArea;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtFactorForAuto;
        private System.Windows.Forms.CheckBox chkHasPartQty;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Grid control whose span headers and ReDrawHead are used by InitData and the scroll
        /// handler.
        /// </summary>
        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvPrice;
        private System.Windows.Forms.Panel panUnit;
        private System.Windows.Forms.Label lblPriceUnit;
        private System.Windows.Forms.Panel panPriceSpecial;
        private System.Windows.Forms.Panel panUnitPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkHas2SideLength;
        private System.Windows.Forms.Panel pan2SideLength;
        private System.Windows.Forms.LinkLabel link2SideLength;
        private System.Windows.Forms.TextBox txt2SideLength;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        #endregion
    }
}
