/*
 * A process form whose settings table M and price table D drive an editable unit-price grid,
 * paired with static methods that read the same two tables back from a DataSet to price a job.
 * Checkbox clicks and the "应用" link call LoadDynData, which rebuilds the grid columns through
 * InitData and, when the type option is on, refills the rows. On load, the tables are named Corn_M
 * and Corn_D, the grid is built, and saved data is read unless the form is new. GetFee finds the
 * unit price by quantity grade and type, then multiplies product quantity × unit price × 鸡眼数量.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Belvotra.Quotation.Modle;
namespace Belvotra.Quotation.Modle.ProcessModle
{
    public partial class PlayingCorn : Belvotra.Quotation.Modle.ProcessModle.BaseProcess
    {
        /// <summary>
        /// Filled and bound to this form by GenerateAndBindTable in the constructor; GetUnitPrice
        /// later reads HasProductQty, HasCornType and ProductQty from it.
        /// </summary>
        private System.Data.DataTable M = new System.Data.DataTable();
        private System.Data.DataTable D = new System.Data.DataTable();

        /// <summary>
        /// GetFee looks tables up by these names, and GetPcsInputParamsDefault matches the literal
        /// "Corn_M", so all three must stay in step.
        /// </summary>
        private const string This_M = "Corn_M";
        private const string This_D = "Corn_D";

        protected override string PriceUnit
        {
            get { return "[单位：元/个·鸡眼数]"; }
        }

        public PlayingCorn()
        {
            InitializeComponent();

            Models.Default.GenerateAndBindTable(this.M, this);
            // Grid editors accept unsigned decimals; the quantity box accepts unsigned integers
            // plus commas, because it holds a grade list such as "3000,10000".
            this.dgvPrice.EditingControlShowing += (a, b) => InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat, null);
            
            var ctrlsPrice = new List<TextBox>() { this.txtProductQty };
            ctrlsPrice.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt, ","));

            // Either checkbox shows or hides the quantity panel and rebuilds the grid at once;
            // edits to txtProductQty take effect only when the link is clicked.
            EventHandler funcRefreshGrid = (a, b) =>
            {
                this.panPriceWithQty.Visible = this.chkHasProductQty.Checked;
                this.LoadDynData();
            };
            this.chkHasProductQty.Click += funcRefreshGrid;
            this.chkHasCornType.Click += funcRefreshGrid;

            this.linkProductQty.LinkClicked += (a, b) => this.LoadDynData();
            this.lblUnit = this.lblPriceUnit;
            this.dgvPrice.Scroll += (obj, newE) => this.dgvPrice.ReDrawHead();

            this.Load += PlayingCorn_Load;
        }

        void PlayingCorn_Load(object sender, EventArgs e)
        {
            BaseLoad();

            // The order of Tables must match tableNames, since the two arrays are paired by
            // position.
            this.Tables = new DataTable[] { this.M, this.D };
            string[] tableNames = { This_M, This_D, };
            Models.Default.SetTablesName(this.Tables as DataTable[], tableNames);

            Models.Default.SetTextBox(this);
            Models.Default.SetGridStyle(this.dgvPrice, 23, 25);

            // Columns are built before reading, so saved data has a grid to fill.
            this.LoadDynData();

            if (!this.IsNew) { this.btnRead_Click(null, null); }
            else { base.TablesBindingEditting(); }
        }

        private void InitData()
        {
            List<string> gridLevelGrade;
            // With quantity grades on, the price columns come from the textbox, e.g. "3000,10000"
            // gives two grades; otherwise there is one "单价" column.
            if (this.chkHasProductQty.Checked)
                gridLevelGrade = Models.Default.GetGradeFromTextBox(this.txtProductQty, "M", 3000);
            else
                gridLevelGrade = new List<string>() { "单价" };

            var gridLevelItem = new List<string>(); //放CornType
            if (this.chkHasCornType.Checked)
                gridLevelItem.Add("鸡眼类型");
            Models.Default.GenerateGrid(this.dgvPrice, this.D as DataTable, gridLevelItem, gridLevelGrade, "0");
            this.dgvPrice.ReDrawHead();
        }

        private void LoadDynData()
        {
            this.InitData();
            // Without the type option, the columns from InitData are kept and no rows are
            // refilled.
            if (!this.chkHasCornType.Checked) return;

            var dt = this.dgvPrice.DataSource as DataTable;
            // Rows are rebuilt from the "鸡眼类型" items; if there are none, one empty row is added so
            // the grid always has a row to edit.
            dt.Rows.Clear();

            var dtNew = new DataTable();
            if (this.chkHasCornType.Checked)
                dtNew = Models.Default.GetNewDataTable(dtNew, Models.GetItemsFromKey("", "鸡眼类型"));
            Models.Default.Copy(dt, dtNew, "0");

            if (dt.Rows.Count == 0) dt.Rows.Add(new object[] { });
        }

        protected override void DoSubmitChanges()
        {
            // Commits any cell still being edited so its value reaches D before saving.
            this.dgvPrice.EndEdit();
        }

        protected override void DoAfterLoadM()
        {
            base.DoAfterLoadM();
            // Rebuilds the columns and the panel state to match the settings just loaded into M.
            this.InitData();
            this.panPriceWithQty.Visible = this.chkHasProductQty.Checked;
        }

        protected override void DoTest()
        {
            // Test inputs are built only once; FuncGetFee wraps GetFee so the tester receives only
            // the description text.
            if (this.TestElements == null)
            {
                this.TestElements = new TestElement[]{
                    new TestElement("产品数量", "3000",null, ProcessParams.ParamValueMode.IntNumberic),
                    new TestElement("鸡眼数量","5",this.txtName.Text, ProcessParams.ParamValueMode.IntNumberic),
                    new TestElement("鸡眼类型",null,this.txtName.Text, ProcessParams.ParamValueMode.SingleRequired),
                };
            }

            if (this.FuncGetFee == null)
                this.FuncGetFee = (pName, ds, input) =>
                {
                    string descStr;
                    GetFee(pName, ds, out descStr, input);
                    return descStr;
                };
            base.DoTest();
        }

        private static double GetUnitPrice(int pdtQty, string cornType, DataTable M, DataTable D)
        {
            var unitPrice = 0.0;
            var hasPdtQty = M.GetB("HasProductQty");
            var hasCornType = M.GetB("HasCornType");

            var idxPdtQty = 0;
            // The type filter doubles single quotes so the value stays a valid Select literal.
            // Column D0 holds the type, so price columns shift right by one: with the type on and
            // grade index 1, the price is read from column 2. Without the type, the empty filter
            // keeps every row and the first is used; no matching row throws.
            if (hasPdtQty) idxPdtQty = Models.Default.GetIndex(pdtQty, M.GetS("ProductQty").GetGrade());

            var sln = "";
            if (hasCornType) sln += string.Format("D0='{0}'", (cornType ?? "").Replace("'", "''"));
            var rows = D.Select(sln);

            if (rows.Count() >= 1)
                unitPrice = (rows[0][idxPdtQty + (hasCornType ? 1 : 0)].ToString()).ToDouble();
            else
                throw new ArgumentException("单价表求值失败。");

            return unitPrice;
        }

        /// <summary>
        /// pName prefixes the count and type keys but not "产品数量". Example: quantity 3000, unit
        /// price 0.02 and count 5 give a fee of 3000*0.02*5=300, with "纸损" always "0". Lookup
        /// ArgumentExceptions are rethrown with the process name added.
        /// </summary>
        public static Dictionary<string, string> GetFee(string pName, DataSet ds, out string descStr, params Dictionary<string, object>[] input)
        {
            var currentType = MethodInfo.GetCurrentMethod().ReflectedType;
            try
            {
                var dic = new Dictionary<string, string>();
                var str = new StringBuilder(300);

                var M = ds.Tables[This_M];
                var D = ds.Tables[This_D];

                var pdtQty = input.GetValueFromDicts<int>("产品数量", true);
                var cornCount = input.GetValueFromDicts<int>(pName + "鸡眼数量", true);
                var cornType = input.GetValueFromDicts<string>(pName + "鸡眼类型", true);
                var unitPrice = GetUnitPrice(pdtQty, cornType, M, D);
                dic.Add("单价", unitPrice.ToString());
                str.AppendFormat("\r\n价格设置：单价:{0}", unitPrice);

                var diaoPrice = pdtQty * unitPrice * cornCount;
                str.Append("\r\n===============================================");
                str.AppendFormat("\r\n工费=产品数量{0}*单价{1}*鸡眼数量{2}={3}", pdtQty, unitPrice, cornCount, diaoPrice);

                descStr = str.ToString();
                dic.Add("产品数量", pdtQty.ToString());
                dic.Add("鸡眼数量", cornCount.ToString());
                dic.Add("工费", diaoPrice.ToString());
                dic.Add("纸损", "0");
                return dic;
            }
            catch (ArgumentException ex)
            {
                throw new ArgumentException(string.Format("[{0}]工序计算出现错误！\r\n{1}", Models.Default.GetPcsName(currentType.GetProcessIDFromClassName(), Models.Default.QuotCount.UserID), ex.Message));
            }
        }

        //工费=产品数量*单价*鸡眼数量
        public static string GetCostExpressStr(Dictionary<string, string> dic, bool addEqual = false)
        {
            // An empty or null dictionary gives ""; a missing key throws. With addEqual, the
            // example above reads "产品数量3000*单价0.02*鸡眼数量5=300".
            if (dic == null || dic.Count == 0) return "";
            try
            {
                return string.Format("产品数量{0}*单价{1}*鸡眼数量{2}{3}", dic["产品数量"], dic["单价"],dic["鸡眼数量"], addEqual ? "=" + dic["工费"] : "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static List<ProcessParams> GetPcsInputParamsDefault(Belvotra.Quotation.ServiceReference.QuotCode countID, string pcsName)
        {
            var paramLst = BaseProcess.GetPcsInputParamsDefault(countID, pcsName);
            var pms = Models.Default.GetPcsModularAndParent(pcsName);
            List<Belvotra.Quotation.ServiceReference.Quot_Process_D> models;
            Models.Default.GetPcsModel(countID, pms.Item2, pcsName, out models);

            // The "鸡眼类型" parameter is removed when there is no Corn_M model or its Detail, split
            // on '︙' and '§', does not mark HasCornType as true.
            var md = models.FirstOrDefault(x => x.Modular == "Corn_M");
            if (md == null || !md.Detail.GetValueFromDBDetail("HasCornType", '︙', '§').ToBool())
                paramLst.RemoveAll(x => x.ToString().Equals("鸡眼类型"));

            return paramLst;
        }
    }
}
