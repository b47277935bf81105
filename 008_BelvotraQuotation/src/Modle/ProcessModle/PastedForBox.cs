/*
 * Implements the box-pasting process page and its pricing rule. The form builds a unit-price grid
 * from two inputs: row dimensions (box material, spread area, tie length) chosen by checkboxes,
 * and quantity-grade column groups read from comma-separated text boxes. It also embeds
 * start-board, loss, price-adjustment and accessory sub-forms, and their with-price flags widen
 * every grade group. The M/D tables are named through parallel arrays, so the static GetFee can
 * find them later in a DataSet without the form. GetFee finds the unit price through GetUnitPrice
 * using the same column layout, applies start quantity, loss and price adjustments, and returns
 * labelled values and a description text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Belvotra.Quotation.ServiceReference;
using Belvotra.PackMage.DynamicLogic;
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;

namespace Belvotra.Quotation.Modle.ProcessModle {
	public partial class PastedForBox : BaseProcess {
		/// <summary>
		/// Sub-forms are created in the Load handler, not the constructor, so they are null until
		/// the form has loaded.
		/// </summary>
		private SubStartBoardEx formStartBoard;
		private SubLossEx formLoss;
		private SubPrice formPrice;
		private SubAccessories formAccessory;

		protected override string PriceUnit { get { return "[单位：元/个]"; } }
		/// <summary>
		/// Master settings table bound to this form's controls; D is the unit-price detail table
		/// shown in dgvPrice.
		/// </summary>
		private DataTable M = new DataTable();
		private DataTable D = new DataTable();
		/// <summary>
		/// These two flags mirror the with-price switches of the start-board and loss sub-forms and
		/// decide which extra columns each quantity grade gets.
		/// </summary>
		private bool _startBoardWithPrice = false;
		private bool _lossWithPrice = false;
		/// <summary>
		/// Table names saved with the quotation; GetFee uses them to find this process's tables in
		/// the DataSet.
		/// </summary>
		private static readonly string This_M = "BoxPasted_M";
		private static readonly string This_D = "BoxPasted_D";
		/// <summary>
		/// Chooses between the fixed-loss and the proofing-loss column/slot in the grid, in
		/// GetUnitPrice and in SubLossEx.GetFee.
		/// </summary>
		private static bool _hasJiao = false;

		#region 构造函数
		public PastedForBox() {
			InitializeComponent();
			// Binds M to the form before any handler runs, so checkbox and text-box values can be
			// stored and restored.
			Models.Default.GenerateAndBindTable(M, this);

			panAccessory.AutoSize = true;
			pnlPlateN.AutoSize = true;
			pnlWasteSet.AutoSize = true;
			panAddPrice.AutoSize = true;

			// Limits grid cell editing to unsigned decimals; the grade boxes below also accept
			// commas because they hold lists such as "3000,10000".
			dgvPrice.EditingControlShowing +=
				(a, b) => InputFormatMgr.BindingKeyPress(b.Control,
					DigitType.UFloat, null, null);
			List<TextBox> twint = new List<TextBox>();
			twint.Add(txtPartQty);
			twint.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt, ",", null));
			List<TextBox> flt = new List<TextBox> { txtSpreadArea, txtTieLength, };
			flt.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat, ",", null));

			// Shared by all four checkboxes: syncs each value panel with its checkbox, then
			// rebuilds the grid columns and rows. The "应用" links only rebuild, so a typed grade
			// list takes effect on click.
			EventHandler func = (a, b) => {
				panPartQty.Visible = chkHasPartQty.Checked;
				panSpreadArea.Visible = chkHasSpreadArea.Checked;
				panTieLength.Visible = chkHasTieLength.Checked;
				LoadDynData();
			};
			chkHasPartQty.Click += func;
			chkHasSpreadArea.Click += func;
			chkHasTieLength.Click += func;
			chkHasBoxMaterial.Click += func;
			linkPartQty.LinkClicked += (a, b) => LoadDynData();
			linkSpreadArea.LinkClicked += (a, b) => LoadDynData();
			linkTieLength.LinkClicked += (a, b) => LoadDynData();

			// Gives the base class the label where it shows the pricing unit.
			lblUnit = lblPriceUnit;//为父类提供UI上现实计价单位的label
			// Wrapping of the option flow panel changes its height, which has to flow up through
			// the fixed-height parents.
			flpPriceOption.SizeChanged += (a, b) => ResetHeight();
			dgvPrice.Scroll += (obj, newE) => { dgvPrice.ReDrawHead(); };

			this.Load += PastedForBox_Load;
		}
		#endregion

		#region 加载处理
		private void PastedForBox_Load(object sender, EventArgs e) {
			BaseLoad();

			//开机费用
			formStartBoard = new SubStartBoardEx(CountSet, this, false, true, false);
			formStartBoard.LblTitle.Text = "（2）" + formStartBoard.LblTitle.Text;
			formStartBoard.TopLevel = false;
			// Rebuilds the grid only when the flag really changes, because LoadDynData clears the
			// grid rows.
			formStartBoard.SetWithPrice = b => {
				if (_startBoardWithPrice != b) {
					_startBoardWithPrice = b;
					LoadDynData(); ;
				}
			};
			pnlPlateN.Controls.Add(formStartBoard);
			formStartBoard.Show();
			//损耗成本
			formLoss = new SubLossEx(CountSet, this, _hasJiao, true);
			formLoss.LblTitle.Text = "（3）" + formLoss.LblTitle.Text;
			formLoss.TopLevel = false;
			formLoss.SetWithPrice = b => {
				if (_lossWithPrice != b) {
					_lossWithPrice = b;
					LoadDynData(); ;
				}
			};
			pnlWasteSet.Controls.Add(formLoss);
			formLoss.Show();

			//价格设置
			formPrice = new SubPrice(CountSet, this);
			formPrice.lblTitle.Text = "（5）" + formPrice.lblTitle.Text;
			// The board-fee adjustment box is unchecked and hidden on this page.
			formPrice.chkBoardFee.Checked = false;
			formPrice.chkBoardFee.Visible = false;
			formPrice.TopLevel = false;
			panAddPrice.Controls.Add(formPrice);
			formPrice.Show();

			//辅料信息
			formAccessory = new SubAccessories(CountSet, this);
			formAccessory.LblTitle.Text = "（6）材料：";
			formAccessory.TopLevel = false;
			panAccessory.Controls.Add(formAccessory);
			formAccessory.Show();

			Models.Default.SetTextBox(this);
			Models.Default.SetGridStyle(dgvPrice, 23, 25);
			// Builds the grid only after the sub-forms exist, because GetFixColumns depends on
			// their with-price flags.
			LoadDynData();
			ResetHeight();

			// Tables and arrayName are matched by index, so any table added to one must be added
			// at the same position in the other. The accessory sub-form contributes only its M
			// table.
			Tables = new DataTable[] { formStartBoard.M, formLoss.M, M, formPrice.M, formAccessory.M, formStartBoard.D, formLoss.D, D, formPrice.D };
			string[] arrayName = { SubStartBoardEx.StartEx_M, SubLossEx.LossEx_M, This_M, SubPrice.Price_M, SubAccessories.Accessory_M, SubStartBoardEx.StartEx_D, SubLossEx.LossEx_D, This_D, SubPrice.Price_D };
			Models.Default.SetTablesName(Tables, arrayName);

			// Existing quotations are read from storage; new ones start editing with the defaults.
			if (!IsNew)
				btnRead_Click(null, null);
			else
				TablesBindingEditting();
		}

		/// <summary>
		/// Copies heights from the inner flow panel outward. The grid height counts only when the
		/// grid is visible.
		/// </summary>
		private void ResetHeight() {
			panFLP.Height = flpPriceOption.Height;
			panel2.Height = panFLP.Height;
			panUnitPrice.Height = panel2.Height + panUnit.Height + (dgvPrice.Visible ? dgvPrice.Height : 0);
		}

		/// <summary>
		/// Builds one column group per quantity grade: 单价, then 开机费 if start-board is priced here,
		/// then a loss column and 损耗% if loss is priced here. For example, grades 3000,10000 with
		/// both flags on give 2×4 = 8 columns. As a side effect it refills _listQty, and leaves it
		/// empty when part quantity is off.
		/// </summary>
		private List<string> GetFixColumns {
			get {
				List<string> res = new List<string>();
				Action func = () => {
					res.Add("单价");
					if (_startBoardWithPrice) res.Add("开机费");
					if (_lossWithPrice) {
						if (!_hasJiao)
							res.Add("固定损耗");
						else
							res.Add("校版损耗");
						res.Add("损耗%");
					}
				};
				_listQty.Clear();
				if (chkHasPartQty.Checked) {
					_listQty = Models.Default.GetGradeFromTextBox(txtPartQty, "M", new int[] { 3000 });
					foreach (string s in _listQty) {
						func();
					}
				} else {
					func();
				}
				return res;
			}
		}
		/// <summary>
		/// Grade labels from the last GetFixColumns call, used by InitData for header text.
		/// </summary>
		private List<string> _listQty = new List<string>();

		private void InitData() {
			// Dimension columns, in the same order that GetUnitPrice uses for its D0, D1… filter.
			List<string> clo多型号 = new List<string>();
			if (chkHasBoxMaterial.Checked) clo多型号.Add("彩盒材质");
			if (chkHasSpreadArea.Checked) clo多型号.Add("展开面积");
			if (chkHasTieLength.Checked) clo多型号.Add("贴边长度");
			Models.Default.GenerateGrid(dgvPrice, D, clo多型号, GetFixColumns, "0");
			int idx = 0;
			// Only the box-material column, which is always first when present, gets merged cells.
			if (chkHasBoxMaterial.Checked) dgvPrice.MergeColumnByIndex(idx++);
			dgvPrice.ColumnHeadersHeight = 25;

			//数量档位跨列
			int tmpIdx = 0;
			dgvPrice.ClearSelection();
			dgvPrice.ClearSpanInfo();
			if (chkHasPartQty.Checked) {
				// GetFixColumns runs before _listQty.Count is read, so the list is fresh. Example:
				// 8 columns / 2 grades = span 4, with spans starting at dimension count + 0 and +
				// 4.
				int spanCount = GetFixColumns.Count / _listQty.Count;
				if (spanCount != 1) {
					foreach (string header in _listQty) {
						dgvPrice.AddSpanHeader(clo多型号.Count + (tmpIdx++) * spanCount, spanCount, header);
					}
					dgvPrice.ColumnHeadersHeight = 40;
				} else {
					for (int i = 0; i < GetFixColumns.Count; i++) {
						dgvPrice.Columns[clo多型号.Count + i].HeaderText = _listQty[i];
						dgvPrice.Columns[clo多型号.Count + i].Width = 100;
					}
				}
			}
			dgvPrice.ReDrawHead();
		}

		/// <summary>
		/// Rebuilds the columns, then refills the rows from the checked dimensions. When no
		/// dimension is checked, the rows are left as GenerateGrid created them.
		/// </summary>
		private void LoadDynData() {
			InitData();
			if (!chkHasBoxMaterial.Checked && !chkHasSpreadArea.Checked && !chkHasTieLength.Checked) return;
			DataTable destTable = (DataTable)dgvPrice.DataSource;
			destTable.Rows.Clear();
			DataTable table = new DataTable();
			// Each checked dimension is fed into GetNewDataTable in the same order as the columns.
			// The N and K letters match the labels shown on the checkboxes.
			if (chkHasBoxMaterial.Checked)
				table = Models.Default.GetNewDataTable(table, Models.GetItemsFromKey("", "彩盒材质"));
			if (chkHasSpreadArea.Checked)
				table = Models.Default.GetNewDataTable(table, Models.Default.GetGradeFromTextBox(txtSpreadArea, "N", new int[] { 600 }));
			if (chkHasTieLength.Checked)
				table = Models.Default.GetNewDataTable(table, Models.Default.GetGradeFromTextBox(txtTieLength, "K", new int[] { 300 }));
			Models.Default.Copy(destTable, table, "0");
			// Guarantees at least one row, so a price can be typed even when no dimension values
			// are produced.
			if (destTable.Rows.Count == 0) destTable.Rows.Add(); ;
		}
		#endregion

		#region 父类实现
		/// <summary>
		/// Commits pending cell edits in the sub-forms and the grid so the values reach the bound
		/// tables before saving.
		/// </summary>
		protected override void DoSubmitChanges() {
			formStartBoard.EndEdit();
			formLoss.EndEdit();
			formPrice.EndEdit();
			dgvPrice.EndEdit();
		}

		/// <summary>
		/// Bound values change the checkboxes without raising Click, so the panel visibility and
		/// sub-form state are synced here by hand.
		/// </summary>
		protected override void DoAfterLoadM() {//被父类的读取方法调用，在读取完M表并呈现之后调用
			base.DoAfterLoadM();
			formStartBoard.RefreshVisible();
			formStartBoard.chkOrLink_Click(null, null);
			formLoss.RefreshVisible();
			formLoss.chkOrLink_Click(null, null);
			formAccessory.RefreshVisible();

			panSpreadArea.Visible = chkHasSpreadArea.Checked;
			panPartQty.Visible = chkHasPartQty.Checked;
			panTieLength.Visible = chkHasTieLength.Checked;

			bool minPrintWithPrice = false, lossWithPrice = false;
			DataTable dtStartEx = Tables.FirstOrDefault(x => x.TableName == SubStartBoardEx.StartEx_M);
			// Reads the saved with-price flags from row 0. bool.Parse throws if the stored text is
			// not a boolean.
			if (dtStartEx != null) minPrintWithPrice = bool.Parse(dtStartEx.Rows[0]["MinPrintWithPrice"].ToString());
			DataTable dtLossEx = Tables.FirstOrDefault(x => x.TableName == SubLossEx.LossEx_M);
			if (dtLossEx != null) lossWithPrice = bool.Parse(dtLossEx.Rows[0]["LossWithPrice"].ToString());
			// The flags are set directly and InitData rebuilds only the columns, so the rows just
			// read into D are not cleared as LoadDynData would do.
			_startBoardWithPrice = minPrintWithPrice;
			_lossWithPrice = lossWithPrice;
			InitData();
		}

		protected override void DoAfterRead() {
			formPrice.ReadXml();
		}

		protected override void DoTest() {
			// Test inputs are created once and reused on later calls.
			if (TestElements == null) TestElements = new TestElement[] {
					new TestElement("部件数量","3000",null,ProcessParams.ParamValueMode.IntNumberic),
					new TestElement("彩盒展开尺寸(mm)","","部件展开尺寸","300x200","",ProcessParams.ParamValueMode.SizeF),
					new TestElement("贴边长度(mm)","","贴边长度","300",txtName.Text,ProcessParams.ParamValueMode.FloatNumeric),
					new TestElement("彩盒材质",null,null,ProcessParams.ParamValueMode.SingleRequired),
					new TestElement("彩盒类型",null,null,ProcessParams.ParamValueMode.SingleRequired),
					new TestElement("彩盒粘盒方式",null,txtName.Text,ProcessParams.ParamValueMode.SingleRequired),
				};
			// The test harness receives only the description text of GetFee.
			if (FuncGetFee == null)
				FuncGetFee = (pName, ds, input) => {
					string descStr;
					GetFee(pName, ds, out descStr, input);
					return descStr;
				};
			base.DoTest();
		}
		#endregion

		#region 报价解析处理
		//for unit price
		private static double?[] GetUnitPrice(int partQty, string boxMaterial, double spreadArea, double tieLength, bool hasStartWith, bool hasLossWith, DataTable M, DataTable D) {
			// Result slots: 0 unit price, 1 start fee, 2 fixed loss, 3 proofing loss, 4 loss %.
			// Slots that are not read stay null.
			double?[] res = new double?[5];
			bool hasPartQty = M.GetB("HasPartQty"), hasBoxMaterial = M.GetB("HasBoxMaterial"),
				hasSpreadArea = M.GetB("HasSpreadArea"), hasTieLength = M.GetB("HasTieLength");
			int gradeNum = 0;
			if (hasPartQty) {
				gradeNum = Models.Default.GetIndex(partQty, Models.Default.GetGrade(M.GetS("PartQty")));
			}
			// Turns the grade index into a column offset by multiplying it by the group width from
			// GetFixColumns (1, +1 for start fee, +2 for loss). For example, grade index 1 with
			// both flags gives offset 4.
			gradeNum *= 1 + (hasStartWith ? 1 : 0) + (hasLossWith ? 2 : 0);//投机取巧
			// Reads consecutive cells from column i, in the same order as the group that
			// GetFixColumns built.
			Action<int, DataRow> cal = (i, row) => {
				res[0] = row[i++].ToString().ToDouble();
				if (hasStartWith) res[1] = row[i++].ToString().ToDouble();
				if (hasLossWith) {
					if (!_hasJiao)
						res[2] = row[i++].ToString().ToDouble();
					else
						res[3] = row[i++].ToString().ToDouble();
					res[4] = row[i++].ToString().ToDouble();
				}
			};
			string filter = "";
			int tmpIdx = 0;
			// Builds a filter such as "D0='x' and D1='y'" over the dimension columns. Single
			// quotes are doubled for DataTable.Select, and tmpIdx ends equal to the number of
			// dimension columns.
			Action<string> addFilter = s => filter += string.Format("{0}D{1}='{2}'", tmpIdx == 0 ? "" : " and ", tmpIdx++, (s ?? "").Replace("'", "''"));
			if (hasBoxMaterial) addFilter(boxMaterial);
			// Area and length are turned into the same grade labels that LoadDynData wrote into
			// the rows.
			if (hasSpreadArea) addFilter(Models.Default.GetGradeDesc(spreadArea, Models.Default.GetGrade(M.GetS("SpreadArea")), "N"));
			if (hasTieLength) addFilter(Models.Default.GetGradeDesc(tieLength, Models.Default.GetGrade(M.GetS("TieLength")), "K"));

			DataRow[] rows = D.Select(filter);
			// The first price column is the dimension count plus the grade offset. With two
			// dimensions and offset 4, reading starts at column 6. An empty filter matches every
			// row, so the first row is used.
			if (rows.Count() >= 1) cal(tmpIdx + gradeNum, rows.First());
			else throw new ArgumentException("单价表求值失败。");
			return res;
		}

		public static Dictionary<string, string> GetFee(string pName, DataSet ds, out string descStr, params Dictionary<string, object>[] input) {
			Type type = MethodInfo.GetCurrentMethod().ReflectedType;
			try {
				Dictionary<string, string> res = new Dictionary<string, string>();
				StringBuilder sb = new StringBuilder(300);

				#region 准备参数
				// Tables are looked up by the names set in the Load handler's arrayName.
				DataTable tbMasterSelf = ds.Tables[This_M];
				DataTable tbDetailSelf = ds.Tables[This_D];
				DataTable tbMasterStart = ds.Tables[SubStartBoardEx.StartEx_M];
				DataTable tbDetailStart = ds.Tables[SubStartBoardEx.StartEx_D];
				DataTable tbMasterLoss = ds.Tables[SubLossEx.LossEx_M];
				DataTable tbDetailLoss = ds.Tables[SubLossEx.LossEx_D];
				DataTable tbMasterPrice = ds.Tables[SubPrice.Price_M];
				DataTable tbDetailPrice = ds.Tables[SubPrice.Price_D];
				DataTable tbMasterAccessory = ds.Tables[SubAccessories.Accessory_M];

				int partQty = ExpondFunc.GetValueFromDicts<int>(input, "部件数量", true);
				SizeF sf = ExpondFunc.GetValueFromDicts<SizeF>(input, "部件展开尺寸", true);
				// Tie length and pasting method are keyed with the process name prefix; the other
				// inputs are shared.
				double tieLength = ExpondFunc.GetValueFromDicts<double>(input, pName + "贴边长度", true);
				string boxMaterial = ExpondFunc.GetValueFromDicts<string>(input, "彩盒材质", true);
				string boxType = ExpondFunc.GetValueFromDicts<string>(input, "彩盒类型", true);
				string pastedWay = ExpondFunc.GetValueFromDicts<string>(input, pName + "彩盒粘盒方式", true);

				// Size is in millimetres; dividing by 100 gives cm². For example, 300×200 gives
				// 600.
				double area = sf.Width * sf.Height / 100f;//cm²单位
				int tmpPartQty = partQty;
				bool hasSpreadStart = tbMasterStart.GetB("StartBoard");
				res.Add("有开机数量", hasSpreadStart.ToString());
				if (hasSpreadStart) {
					int startNum = tbMasterStart.GetI("StartBoardQty");
					res.Add("开机数量", startNum.ToString());
					res.Add("低于开机数量", (tmpPartQty < startNum).ToString());
					// Below the start quantity, the start quantity is billed; for example, 2000
					// against 3000 bills 3000. Only the unit-price lookup and the labour fee use
					// tmpPartQty. Loss and accessories use the real partQty.
					if (tmpPartQty < startNum) tmpPartQty = startNum;
				}


				#endregion

				#region 求值计算
				string className = ExpondFunc.GetClassName(type.FullName);
				Dictionary<string, object> subInput = new Dictionary<string, object>();
				subInput.Add("部件数量", partQty);
				subInput.Add("彩盒展开面积", area);
				subInput.Add("贴边长度", tieLength);
				subInput.Add("彩盒粘盒方式", pastedWay);
				subInput.Add("彩盒材质", boxMaterial);
				double?[] lossValue = SubLossEx.GetFee(className, subInput, tbMasterLoss, tbDetailLoss, _hasJiao);
				double startValue = SubStartBoardEx.GetFee(className, subInput, tbMasterStart, tbDetailStart);

				//按起印数读取单价与损耗
				double?[] unitPriceValue = GetUnitPrice(tmpPartQty, boxMaterial, area, tieLength, tbMasterStart.GetB("MinPrintWithPrice"), tbMasterLoss.GetB("LossWithPrice"), tbMasterSelf, tbDetailSelf);

				Dictionary<string, object> priceCV = new Dictionary<string, object>();
				priceCV.Add("彩盒粘盒方式", pastedWay);
				priceCV.Add("彩盒类型", boxType);
				double?[] priceValue = SubPrice.GetFee(priceCV, tbMasterPrice, tbDetailPrice);

				sb.AppendFormat("\r\n损耗：[固定{0},百分比{1}]", lossValue[0] ?? 0, lossValue[2] ?? 0);
				sb.AppendFormat("\r\n开机费：{0}", startValue);
				sb.AppendFormat("\r\n加价：上浮%:{0}，上浮值:{1}，固定值:{2}", priceValue[0] ?? 0, priceValue[1] ?? 0, priceValue[2] ?? 0);
				sb.AppendFormat("\r\n价格设置：{0}{1}{2}{3}{4}"
					, unitPriceValue[0] == null ? "" : "  单价:" + unitPriceValue[0].Value
					, unitPriceValue[1] == null ? "" : "  开机费:" + unitPriceValue[1].Value
					, unitPriceValue[2] == null ? "" : "  固定损耗:" + unitPriceValue[2].Value
					, unitPriceValue[3] == null ? "" : "  较版损耗:" + unitPriceValue[3].Value
					, unitPriceValue[4] == null ? "" : "  %损耗:" + unitPriceValue[4].Value);

				#region 价格调整
				double[] arrs = new double[] { unitPriceValue[0] ?? 0, startValue,
				lossValue[0] ?? 0, lossValue[1] ?? 0, lossValue[2] ?? 0 };
				// value is the same array as arrs, not a copy.
				double[] value = arrs;
				// When a sub-form is priced in the grid, the grid's value replaces the sub-form's
				// result.
				if (tbMasterStart.GetB("MinPrintWithPrice") && unitPriceValue[1] != null) value[1] = unitPriceValue[1].Value;
				if (tbMasterLoss.GetB("LossWithPrice")) {
					if (unitPriceValue[2] != null) value[2] = unitPriceValue[2].Value;
					if (unitPriceValue[3] != null) value[3] = unitPriceValue[3].Value;
					if (unitPriceValue[4] != null) value[4] = unitPriceValue[4].Value;
				}
				if (priceValue[0] != null || priceValue[1] != null || priceValue[2] != null) {
					// A fixed value (slot 2) replaces the price. Otherwise the price is raised by
					// a percentage and then an amount; for example, 0.05 with 10% and 0.01 gives
					// 0.065.
					Func<double, double> adjust = old => priceValue[2] ?? (old * (1 + (priceValue[0] ?? 0) / 100d) + (priceValue[1] ?? 0));
					if (tbMasterPrice.GetB("Price")) value[0] = adjust(value[0]);
					if (tbMasterPrice.GetB("StartBoard")) value[1] = adjust(value[1]);
				}
				res.Add("单价", value[0].ToString());
				res.Add("开机费", value[1].ToString());
				sb.Append("\r\n===============================================");
				sb.AppendFormat("\r\n调整后:\r\n单价={0}  开机费={1}  固定损耗={2}  %损耗={3}"
					, value[0], value[1], value[2], value[4]);
				#endregion

				// Labour fee is the unit price times the billed quantity. DealStartBoardLogic may
				// then change fee, res and sb through ref.
				double fee = value[0] * tmpPartQty;
				sb.Append("\r\n===============================================");
				sb.AppendFormat("\r\n工费=部件数量{0}*单价{1}", tmpPartQty, value[0]);
				SubStartBoardEx.DealStartBoardLogic(tbMasterStart, value[1], ref res, ref fee, ref sb);

				// Waste is rounded up. For example, 50 fixed + 3000 × 2% = 110.
				int waste = (int)Math.Ceiling(value[2] + partQty * value[4] / 100d);
				sb.AppendFormat("\r\n损耗=固定放数{0}+部件数量{1}*百分比损耗{2}={3}", value[2], partQty, value[4] / 100, waste);
				// Accessories are evaluated for the ordered quantity plus waste.
				int acNum = partQty + waste;//辅料明细求值数量
				Tuple<string, double> accTxt = SubAccessories.DealAccessoryLogicInPcsFee(tbMasterAccessory, type, pName, Tuple.Create(acNum, default(double?),(float?)tieLength,default(float?)), input);
				double acc = 0d;
				if (accTxt != null) { acc = accTxt.Item2; res.Add("辅料明细", accTxt.Item1); res.Add("辅料费", acc.ToString()); }

				descStr = sb.ToString();

				res.Add("部件数量", partQty.ToString());
				res.Add("工费", (fee + acc).ToString());
				res.Add("纸损", waste.ToString());
				return res;
				#endregion
			} catch (ArgumentException e) {
				throw new ArgumentException(string.Format("[{0}]工序计算出现错误！\r\n{1}"
					,Models.Default.GetPcsName(type.GetProcessIDFromClassName(),Models.Default.QuotCount.UserID, false),e.Message));
			}
		}


		public static string GetCostExpressStr(Dictionary<string, string> dic, bool addEqual = false) {
			if (dic == null || dic.Count == 0) return "";
			try {
				// Matches GetFee: the start quantity is shown only when it replaced a smaller part
				// quantity.
				string deal = (dic["有开机数量"].ToBool() && dic["低于开机数量"].ToBool()) ? "开机数量" : "部件数量";
				string detail = string.Format("{0}{1}*单价{2}", deal, dic[deal], dic["单价"]);
				return GetCostExpressFromFormular(dic, addEqual, detail);
			} catch (Exception ex) { throw ex; }
		}
		#endregion

		#region 参数输入设置
		/// <summary>
		/// Starts from the base parameter list and removes inputs that no module of this process
		/// reads.
		/// </summary>
		public static List<ProcessParams> GetPcsInputParamsDefault(QuotCode countID, string pcsName) {
			List<ProcessParams> res = BaseProcess.GetPcsInputParamsDefault(countID, pcsName);
			Tuple<string, string> pcsInfo = Models.Default.GetPcsModularAndParent(pcsName);
			List<Quot_Process_D> detail;
			Models.Default.GetPcsModel(countID, pcsInfo.Item2, pcsName, out detail);
			Quot_Process_D self = detail.FirstOrDefault(x => x.Modular == This_M);
			Quot_Process_D ls = detail.FirstOrDefault(x => x.Modular == SubLossEx.LossEx_M);
			Quot_Process_D stEx = detail.FirstOrDefault(x => x.Modular == SubStartBoardEx.StartEx_M);
			Quot_Process_D pc = detail.FirstOrDefault(x => x.Modular == SubPrice.Price_M);
			RefFactor rfBoxType = (RefFactor)"彩盒材质";
			RefFactor rfTieLength = (RefFactor)"贴边长度";
			RefFactor rfPastedWay = (RefFactor)"彩盒粘盒方式";
			// True means "not needed yet, remove". A flag becomes false once the loss, start-board
			// or own settings show that the input is used.
			bool hasBox = true, hasTieLength = true, hasPastWay = true;
			if (ls != null) {
				if (hasTieLength && SubLossEx.HasLossHighSetting(ls.Detail))
					if (ls.Detail.GetValueFromDBDetail("Has" + rfTieLength.Letter, '︙', '§').ToBool()) hasTieLength = false;
			}
			if (stEx != null) {
				if (SubStartBoardEx.HasStartFeeHighSetting(stEx.Detail)) {
					if (hasBox && stEx.Detail.GetValueFromDBDetail("Has" + rfBoxType.Letter, '︙', '§').ToBool()) hasBox = false;
					if (hasPastWay && stEx.Detail.GetValueFromDBDetail("Has" + rfPastedWay.Letter, '︙', '§').ToBool()) hasPastWay = false;
				}
			}
			if (self != null) {
				if (hasBox && self.Detail.GetValueFromDBDetail("HasBoxMaterial", '︙', '§').ToBool()) hasBox = false;
				if (hasTieLength && self.Detail.GetValueFromDBDetail("HasTieLength", '︙', '§').ToBool()) hasTieLength = false;
			}
			// Without price adjustment, box type is always removed, and pasting method is removed
			// unless start-board needs it.
			if (pc == null || !SubPrice.HasPriceAdjustment((pc.Detail))) {
				if (hasPastWay) res.RemoveAll(x => x.ToString().Equals("彩盒粘盒方式"));
				res.RemoveAll(x => x.ToString().Equals("彩盒类型"));
			}
			if (hasBox) res.RemoveAll(x => x.ToString().Equals("彩盒材质"));
			
			Type type = MethodInfo.GetCurrentMethod().ReflectedType;
			var accpp = SubAccessories.DealAccLogicInPcsInputParams(type, detail);
			// When accessories add parameters, tie length is kept whatever the other modules say.
			if (accpp != null && accpp.Count > 0) {
				res = res.Union(accpp).ToList();
			} else {
				if(hasTieLength) res.RemoveAll(x => x.ToString().Equals("贴边长度"));
			}
			return res;
		}
		#endregion
	}
}
