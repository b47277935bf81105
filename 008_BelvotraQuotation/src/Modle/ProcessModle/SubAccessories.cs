/*
 * Edits which accessory materials a process charges for, and whether each material's usage is
 * entered on its own or follows the process's own value, then turns that saved choice into process
 * input parameters and fees. The form keeps the choice in _accessoryState (serial number to true
 * for "custom", false for "follow process") and mirrors it into txtAccessoryList as text. WriteTxt
 * produces that text and ReadTxt, called from RefreshVisible, rebuilds the rows from it. The
 * static side parses the same text through GetPcsRefAccessories, lists input parameters in
 * DealAccLogicInPcsInputParams, and has DealAccessoryLogicInPcsFee build formula elements before
 * GetFee prices each accessory.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.DynamicLogic;
using Belvotra.Quotation.ServiceReference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Belvotra.Quotation.Modle.ProcessModle
{
    public partial class SubAccessories : Form
    {
        #region 初始化上下文

        /// <summary>
        /// Modular value that DealAccLogicInPcsInputParams looks for among a process's detail rows
        /// to find the accessory row.
        /// </summary>
        public static readonly string Accessory_M = "Accessory_M";

        /// <summary>
        /// Supplies the UserID for every accessory, catalog and formula lookup made by the form's
        /// instance methods.
        /// </summary>
        private QuotCode _count;
        /// <summary>
        /// Key is an accessory Serial_No. True means its usage is specified separately, false means
        /// it follows the process. WriteTxt copies every entry into txtAccessoryList, and ReadTxt
        /// rebuilds the dictionary from that text.
        /// </summary>
        private Dictionary<int, bool> _accessoryState;
        /// <summary>
        /// Maps a formula's first custom parameter name to the process's display text for it. Only
        /// when a key matches does DrawOneAccessory offer the "same as process" option.
        /// </summary>
        private Dictionary<string, string> _paramsFromProcess;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubAccessories"/> class.
        /// </summary>
        public SubAccessories(QuotCode count, object form)
        {
            // Must run before the lines below, which set properties on the controls it creates.
            InitializeComponent();
            _count = count;
            // idp may be null, and both branches below handle that case.
            var idp = ExpondFunc.GetProcessMaterialRef(form);
           
            _accessoryState = new Dictionary<int, bool>();
            if (idp == null || idp.ParamsFromProcess == null)
                _paramsFromProcess = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            else
                _paramsFromProcess = idp.ParamsFromProcess;

            // Without an extra parameter, the whole double-sided row (checkbox and value box)
            // stays hidden.
            if (idp == null || string.IsNullOrWhiteSpace(idp.ExtraParam))
                flpOtherRef.Visible = false;
            else
            {
                flpOtherRef.Visible = true;
                // The value box is shown, and the label gets a " *" suffix, only in WhetherOrNot
                // mode. The box is emptied, replacing the designer default of "2".
                txtOtherRef.Visible = idp.ExtraParam.Mode == ProcessParams.ParamValueMode.WhetherOrNot;
                chkHasOtherRef.Text = idp.ExtraParam + (idp.ExtraParam.Mode == ProcessParams.ParamValueMode.WhetherOrNot ? " *" : "");
                txtOtherRef.Text =string.Empty;
            }

            btnAdd.Click += btnAdd_Click;
            // The extra value can be typed only while its checkbox is ticked. RefreshVisible
            // reapplies the same rule after values are loaded.
            chkHasOtherRef.Click += (a, b) => txtOtherRef.ReadOnly = !chkHasOtherRef.Checked;
            // Ticking the fee box reveals both the add row (panel2) and the detail rows.
            chkHasFee.Click += (a, b) =>
            {
                panel2.Visible = chkHasFee.Checked;
                flpDetail.Visible = chkHasFee.Checked;
            };

            // Catalog names come from the user's Accessory_Types string, split on commas.
            // flpDetail is cleared so the designer's sample row never appears alongside real rows.
            this.Load += (a, b) =>
            {
                // Because the SelectedIndexChanged handler is attached only after the items are
                // added, it is wired once per Load.
                cboCatalogs.Items.AddRange(Models.Default.GetAccessoryMByUserID(_count.UserID).Accessory_Types.ToListEx(",").ToArray());
                cboCatalogs.SelectedIndexChanged += (x, y) => BindingAccessoryData();
                flpDetail.Controls.Clear();
                BindingAccessoryData();
                Models.Default.GenerateAndBindTable(M, this);
                SetHeight();

                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(this, new List<Control>() { flpDetail, txtAccessoryList, btnAdd }, 20);
            };
        }
        /// <summary>
        /// 绑定材料数据
        /// </summary>
        private void BindingAccessoryData()
        {
            // Unbinding first means the ValueMember and DisplayMember changes below apply to the
            // new list rather than the old one.
            cboModulars.DataSource = null;
            // Where(x => true) only turns the result into an IEnumerable so it can be reassigned.
            // With no catalog selected, the list ends up empty. Otherwise it keeps accessories of
            // the selected type whose Flag is true.
            var enu = Models.Default.GetAccessoryInfosByUserID(_count.UserID).Where(x => true);
            if (cboCatalogs.SelectedItem != null)
            {
                var catalog = cboCatalogs.SelectedItem as string;
                enu = enu.Where(x => x.Accessory_Type == catalog && x.Flag == true);
            }
            else
                enu = new List<Quot_Accessory_D>();

            // SelectedValue therefore becomes the int Serial_No, which btnAdd_Click checks for.
            cboModulars.ValueMember = "Serial_No";
            cboModulars.DisplayMember = "Name";
            cboModulars.DataSource = enu.ToList();

            // Binding a non-empty list selects its first item, so the selection is reset to leave
            // nothing picked.
            if (cboModulars.SelectedIndex != -1)
                cboModulars.SelectedIndex = -1;
        }

        /// <summary>
        /// Adds the selected accessory as a new row whose usage defaults to custom (true). Nothing
        /// happens when no int value is selected, and a serial number already present is rejected
        /// with a message.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var id = cboModulars.SelectedValue;
            if (id == null || !(id is int))
                return;
            var idint = (int)id;
            if (_accessoryState.ContainsKey(idint))
            {
                MessageBox.Show("已经添加当前材料！");
                return;
            }

            try
            {
                // DrawOneAccessory runs before any state changes. If it throws for an unknown
                // material or an unknown billing formula, neither the panel nor the dictionary is
                // touched.
                var pan = DrawOneAccessory(idint, true);
                flpDetail.Controls.Add(pan);
                _accessoryState.Add(idint, true);


                // The text is rewritten after the dictionary changes so the saved value matches
                // the rows. SetHeight grows the form by the new row.
                WriteTxt();
                SetHeight();
                cboModulars.SelectedIndex = -1;
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 设置整体高度
        /// </summary>
        private void SetHeight()
        {
            // Example: panBasic 24 high and a visible flpDetail 28 high give a height of 52; with
            // flpDetail hidden the height is 24.
            this.Height = this.panBasic.Height + (flpDetail.Visible ? this.flpDetail.Height : 0);
        }
        /// <summary>
        /// 刷新控件显示（外部调用）
        /// </summary>
        public void RefreshVisible()
        {
            // Reapplies the checkbox-driven visibility after values have been put into the
            // controls from outside. ReadTxt then rebuilds the accessory rows from the restored
            // text.
            panel2.Visible = chkHasFee.Checked;
            flpDetail.Visible = chkHasFee.Checked;
            txtOtherRef.ReadOnly = !chkHasOtherRef.Checked;
            ReadTxt();
        }
        /// <summary>
        /// 将材料、参数性质同步至文本框
        /// </summary>
        private void WriteTxt()
        {
            // Each entry becomes ◎key☆value. For example, {12: true} gives "◎12☆True". bool
            // formats as "True" or "False", which bool.TryParse in ReadTxt and
            // GetPcsRefAccessories accepts back.
            var txt = string.Empty;
            foreach (var pair in _accessoryState)
                txt += string.Format("{0}{1}{2}{3}", _splitOuter, pair.Key, _splitInner, pair.Value);
            txtAccessoryList.Text = txt;

        }
        /// <summary>
        /// 将文本框中保存的值还原为材料、参数及其性质。
        /// </summary>
        private void ReadTxt()
        {
            // Both are cleared first so the rows and the dictionary reflect only the text. Empty
            // text leaves no rows at all.
            flpDetail.Controls.Clear();
            _accessoryState.Clear();
            string txt = txtAccessoryList.Text;
            if (string.IsNullOrWhiteSpace(txt))
                return;
            var tempDict = txt.ToDictionaryEx(_splitOuter, _splitInner);
            if (tempDict.Count <= 0)
                return;

            try
            {
                int id = 0;
                bool flag = true;
                foreach (var pair in tempDict)
                {
                    id = 0;
                    flag = true;
                    // Entries whose key is not an int, or whose value is not a bool, are skipped
                    // without a message.
                    if (!int.TryParse(pair.Key, out id) || !bool.TryParse(pair.Value, out flag))
                        continue;
                    var pan = DrawOneAccessory(id, flag);
                    flpDetail.Controls.Add(pan);
                    _accessoryState.Add(id, flag);
                }

            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
            }

            SetHeight();
        }

        /// <summary>
        /// 绘制一个材料对应的控件
        /// </summary>
        /// <param name="serialNo">Serial_No of Accessory_M</param>
        /// <returns></returns>
        private FlowLayoutPanel DrawOneAccessory(int serialNo, bool customValue)
        {

            // Builds one detail row for an accessory. It throws ArgumentException when the serial
            // number matches no accessory, or when its formula resolves to FormulaModel.Unknown.
            Quot_Accessory_D accInfo = Models.Default.GetAccessoryInfosByUserID(_count.UserID).Where(x => x.Serial_No == serialNo)
                                                          .FirstOrDefault();
            if (accInfo == null)
            {
                throw new ArgumentException("添加失败，当前材料未知！");
            }
            FormulaModel calcFormula = Models.Default.GetFormulaInfoFromAccID(_count.UserID, serialNo);
            if (calcFormula.Key == FormulaModel.Unknown.Key)
            {
                throw new ArgumentException("添加失败，获取不到材料的计费方式。");
            }
            // The formula's first custom parameter decides the wording and whether the "same as
            // process" option exists. If there is none, it is an empty string.
            string calcValue = (calcFormula.CustomParams != null && calcFormula.CustomParams.Count > 0) ? calcFormula.CustomParams[0] : string.Empty;
            //为文字提示用
            string wordV = calcValue.IndexOf("面积") != -1 ? "面积" : calcValue.IndexOf("长度") != -1 ? "长度" : "数量";
            //readonly TextBox，用于显示材料信息
            string accName = accInfo.Name;
            var pan = new FlowLayoutPanel();//一整行
            pan.Margin = new Padding(30, 2, 0, 1);
            pan.Size = new System.Drawing.Size(680, 25);
            // The serial number on the row's Tag is what the delete and radio handlers use to find
            // the dictionary entry.
            pan.Tag = serialNo;

            Label lblX = new Label();
            lblX.Cursor = Cursors.Hand;
            lblX.AutoSize = true;
            lblX.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblX.ForeColor = Color.Red;
            lblX.Margin = new Padding(3, 4, 3, 3);
            lblX.Name = "lblDel";
            lblX.Text = "X";
            // Deleting asks for confirmation, then removes the row and its entry, rewrites the
            // saved text and shrinks the form.
            lblX.Click += (a, b) =>
            {
                if (!(a is Label))
                    return;
                if (MessageBox.Show("确定删除当前材料？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;
                if (pan.Tag == null || !(pan.Tag is int))
                    return;
                flpDetail.Controls.Remove(pan);
                _accessoryState.Remove((int)pan.Tag);
                WriteTxt();
                SetHeight();
            };


            var label5 = new Label();
            label5.AutoSize = true;
            label5.ForeColor = System.Drawing.SystemColors.ControlText;
            label5.Margin = new Padding(0, 6, 0, 0);
            label5.Text = "材料名称：";


            var txtName = new TextBox();
            txtName.Name = "txtName";
            txtName.ReadOnly = true;
            txtName.Text = accName;
            txtName.Size = new System.Drawing.Size(146, 21);
            txtName.Margin = new Padding(0, 2, 3, 3);

            var label7 = new Label();
            label7.AutoSize = true;
            label7.ForeColor = System.Drawing.SystemColors.ControlText;
            label7.Margin = new Padding(15, 6, 3, 0);
            label7.Text = "参数设置：";


            // Its Tag of true is the value the shared handler stores. If customValue is false and
            // no "same as process" button is added below, no button in the row is checked.
            var rdoSeperate = new RadioButton();
            
            rdoSeperate.AutoSize = true;
            rdoSeperate.Margin = new Padding(8, 4, 3, 3);
            rdoSeperate.Name = "rdoSeperate";
            rdoSeperate.Text =string.Format("用料{0}单独指定",wordV);
            if (customValue)
                rdoSeperate.Checked = true;
            rdoSeperate.Tag = true;
            rdoSeperate.UseVisualStyleBackColor = true;


            pan.Controls.Add(lblX);
            pan.Controls.Add(label5);
            pan.Controls.Add(txtName);
            pan.Controls.Add(label7);
            pan.Controls.Add(rdoSeperate);

            //用料面积等是否与工序一致
            if (_paramsFromProcess.ContainsKey(calcValue))
            {
                var proValue = _paramsFromProcess[calcValue];
                var rdoRelative = new RadioButton();

                rdoRelative.AutoSize = true;
                rdoRelative.Margin = new Padding(8, 4, 3, 3);
                rdoRelative.Name = "rdoRelative";
                rdoRelative.Text = string.Format("用料{0}与工序的{1}一致", wordV, proValue);
                rdoRelative.Tag = false;
                rdoRelative.UseVisualStyleBackColor = true;
                if (!customValue)
                    rdoRelative.Checked = true;

                pan.Controls.Add(rdoRelative);

                // Stores the clicked button's Tag (true for separate, false for relative) under
                // the row's serial number, adding the entry if it is missing, then rewrites the
                // saved text.
                EventHandler ev = (a, b) =>
                {
                    var rdo = a as RadioButton;
                    bool boolFromTag = rdo.Tag != null && (bool)rdo.Tag;
                    if (pan.Tag == null || !(pan.Tag is int))
                        return;
                    int Id = (int)pan.Tag;
                    if (!_accessoryState.ContainsKey(Id))
                        _accessoryState.Add(Id, boolFromTag);
                    else
                        _accessoryState[Id] = boolFromTag;
                    WriteTxt();
                };

                rdoSeperate.Click += ev;
                rdoRelative.Click += ev;

            }

            return pan;
        }

        /// <summary>
        /// The outer and inner separators of the saved accessory list. WriteTxt, ReadTxt,
        /// GetProcessParamsFromAcc, GetFee and GetPcsRefAccessories all rely on them.
        /// </summary>
        private const char _splitOuter = '◎';
        private const char _splitInner = '☆';


        /// <summary>
        /// 从某辅料选项获取其所需调用的参数
        /// </summary>
        /// <returns></returns>
        public static List<ProcessParams> GetProcessParamsFromAcc(List<int> chosenAcc, string detailDB)
        {
            // Returns null when HasFee is false or AccessoryList is empty in the '︙'/'§' detail
            // string. Otherwise it returns one parameter per custom parameter of each chosen
            // accessory marked true.
            var userID = Models.Default.QuotCount.UserID;
            bool accessoryConsider = ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(detailDB, "HasFee", '︙', '§'));
            if (!accessoryConsider)
                return null;
            string accessoryInfo = ExpondFunc.GetValueFromDBDetail(detailDB, "AccessoryList", '︙', '§');
            if (string.IsNullOrWhiteSpace(accessoryInfo))
                return null;
            var result = new List<ProcessParams>();
            try
            {
                foreach (var accID in chosenAcc)
                {
                    bool customValue = ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(accessoryInfo, accID.ToString(), _splitOuter, _splitInner));

                    var calcFormula = Models.Default.GetFormulaInfoFromAccID(userID, accID);

                    // Accessories that follow the process value need no input of their own, so
                    // they add no parameters.
                    if (!customValue)
                        continue;

                    var r = Models.Default.GetAccessoryInfosByUserID(userID).Where(x => x.Serial_No == accID).FirstOrDefault();
                    if (r == null)
                        continue;

                    foreach (var pm in calcFormula.CustomParams)
                    {
                        ProcessParams pp = pm;
                        // Example: accessory 12 whose name has more than four characters is cut to
                        // its first four. A parameter whose text contains 长度 gets the Text "<first
                        // four>长度" and the Name "12_<param>".
                        var name = r.Name.Length > 4 ? r.Name.Substring(0, 4) : r.Name;

                        pp.Name = string.Format("{0}_{1}", accID, pm);
                        pp.Text = name + (pp.Text.Contains("长度") ? "长度" : pp.Text.Contains("面积") ? "面积" : "用量");

                        result.Add(pp);
                    }

                }
                return result;

            }
            catch (Exception ex)
            {
                // Any failure in the loop is rethrown as ArgumentException with the original
                // message appended.
                throw new System.ArgumentException("辅料设置参数获取错误！明细：\r\n" + ex.Message);
            }

        }

        /// <summary>
        /// 获取价格影响值
        /// </summary>
        /// <param name="input">字典结构参数传入</param>
        /// <param name="M">DataTable(Accessory_M)</param>
        /// <returns></returns>
        private static Dictionary<int, FormulaElement> GetFee(Dictionary<string, object> input, DataTable M)
        {
            // Prices each accessory in "计价辅料" from the formula elements under "材料参数". Returns null
            // when HasFee is off or AccessoryList is empty in M.
            var userID = Models.Default.QuotCount.UserID;
            bool accessoryConsider = M.GetB("HasFee");
            if (!accessoryConsider)
                return null;
            string accessoryInfo = M.GetS("AccessoryList");
            if (string.IsNullOrWhiteSpace(accessoryInfo))
                return null;
            var dictIn = new Dictionary<string, object>[] { input };

            Dictionary<int, FormulaElement> result = new Dictionary<int, FormulaElement>();

            var modelF = dictIn.GetValueFromDicts<List<FormulaElement>>("材料参数", true);
            //公式前置变量
            if (modelF == null)
                modelF = new List<FormulaElement>();

            FormulaElement modelOtherRef = new FormulaElement();

            //当工序引发的双面加工
            if (M.GetB("HasOtherRef"))
            {
                var otherRefProcName = dictIn.GetValueFromDicts<string>("辅料调整参数", true);
                var otherRefPara = dictIn.GetValueFromDicts<object>("辅料调整值", true);

                float? oRF = null;
                if (otherRefPara is bool)
                {
                    if (Convert.ToBoolean(otherRefPara))
                        oRF = M.GetF("OtherRef");
                }
                else if (otherRefPara is float)
                    oRF = Convert.ToSingle(otherRefPara);

                if (oRF != null)
                {
                    modelOtherRef.Name = "其它";
                    modelOtherRef.DisplayText = otherRefProcName;
                    modelOtherRef.Value = oRF.Value;
                }
            }

            List<int> valids = dictIn.GetValueFromDicts<List<int>>("计价辅料", true);
            try
            {
                foreach (var id in valids)
                {
                    bool customValue = ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(accessoryInfo, id.ToString(), _splitOuter, _splitInner));
                    var calcFormula = Models.Default.GetFormulaInfoFromAccID(userID, id);

                    // Each fee is computed from the same shared element list. When a factor
                    // exists, it is then combined with modelOtherRef through FormulaElement's *
                    // operator.
                    var tempFee = calcFormula.Calc(userID, id, modelF.ToArray());

                    if (!string.IsNullOrWhiteSpace(modelOtherRef.Name))
                        tempFee = tempFee * modelOtherRef;

                    // A serial number that appears twice in "计价辅料" makes Add throw, and that error
                    // is rewrapped below like any other.
                    result.Add(id, tempFee);
                }

                return result;

            }
            catch (Exception ex)
            {
                throw new System.ArgumentException("辅料费计算错误！明细：\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 处理工序与相关辅料的交互
        /// </summary>
        /// <returns></returns>
        public static Tuple<string, double> DealAccessoryLogicInPcsFee(DataTable Accessory_M, Type pcsClass, string pcsName,
            Tuple<int, double?, float?, float?> dataFromPcs, params Dictionary<string, object>[] input)
        {
            // Returns null when Accessory_M has no fee or no saved accessories. Otherwise it
            // returns the detail text and the summed fee.
            string detail = "";
            double resultFee = 0;


            bool hasOtherRef = false;
            var sourceDict = GetPcsRefAccessories<DataTable>(Accessory_M, ExpondFunc.GetB, ExpondFunc.GetS, out hasOtherRef);
            if (sourceDict == null || sourceDict.Count <= 0)
                return null;
            // Accessories arrive by name under "<pcsName>计价辅料" and are mapped to serial numbers.
            // Names with no match are dropped.
            var accessoryValids = input.GetValueFromDicts<List<string>>(pcsName + "计价辅料", true);
            var idList = new List<int>();
            foreach (var acc in accessoryValids)
            {
                var r = Models.Default.GetAccessoryInfosByUserID(Models.Default.QuotCount.UserID).Where(x => x.Name == acc)
                                                              .FirstOrDefault();
                if(r != null)
                 idList.Add(r.Serial_No);
            }

            var idp = ExpondFunc.GetProcessMaterialRef(pcsClass);
            // d is the single input dictionary GetFee reads. mList is added by reference and
            // filled in the loop below, so the elements must exist before GetFee runs.
            Dictionary<string, object> d = new Dictionary<string, object>();
            var mList = new List<FormulaElement>();
           
            d.Add("计价辅料", idList);
            d.Add("材料参数", mList);

            //提取条件字段
            var userDefine = "";
            // The adjustment value stays false unless the process defines an extra parameter. It
            // is then read as bool or float according to its Mode.
            object condition = false;
            if (idp != null && !string.IsNullOrWhiteSpace(idp.ExtraParam))
            {
                userDefine = idp.ExtraParam;
                if (idp.ExtraParam.Mode == ProcessParams.ParamValueMode.WhetherOrNot)
                    condition = input.GetValueFromDicts<bool>(pcsName + userDefine, true);
                else if (idp.ExtraParam.Mode == ProcessParams.ParamValueMode.FloatNumeric)
                    condition = input.GetValueFromDicts<float>(pcsName + userDefine, true);
            }
            d.Add("辅料调整参数", userDefine);
            d.Add("辅料调整值", condition);



            // Only accessories present in the saved map, and whose formula has a first custom
            // parameter, get formula elements.
            foreach (var serialNo in idList)
            {
                if (!sourceDict.ContainsKey(serialNo))
                    continue;
                FormulaModel calcFormula = Models.Default.GetFormulaInfoFromAccID(Models.Default.QuotCount.UserID, serialNo);
                if (calcFormula.Key == FormulaModel.Unknown.Key)
                {
                    throw new ArgumentException("获取不到材料的计费方式。");
                }
                string calcValue = (calcFormula.CustomParams != null && calcFormula.CustomParams.Count > 0) ? calcFormula.CustomParams[0] : string.Empty;
                if (string.IsNullOrWhiteSpace(calcValue))
                    continue;
                // dataFromPcs.Item1 is the process quantity, named "<serial>_数量". Its display text
                // comes from the process mapping when idp exists.
                FormulaElement user = new FormulaElement(serialNo + "_数量", idp != null ? idp.GetMapParamsValue("数量") : "数量", dataFromPcs.Item1);
                mList.Add(user);

                if (calcValue == "面积" || calcValue == "指定用量" || calcValue == "指定长度")
                {
                    double ua = 0d;

                    // Default usage comes from the process: Item2 for area, Item3 for length,
                    // Item4 for usage. A null value counts as 0.
                    if (calcValue == "面积")
                        ua = dataFromPcs.Item2 ?? 0d;
                    if (calcValue == "指定长度")
                        ua = dataFromPcs.Item3 ?? 0f;
                    if (calcValue == "指定用量")
                        ua = dataFromPcs.Item4 ?? 0f;

                    // For an accessory marked custom, the value is read from the input under
                    // "<pcsName><serial>_<calcValue>" instead. An area is width times height; for
                    // example, a SizeF of 0.5 by 0.4 gives 0.2.
                    if (sourceDict[serialNo])
                    {
                        if (calcValue == "面积")
                        {
                            var size = input.GetValueFromDicts<SizeF>(string.Format("{0}{1}_{2}", pcsName, serialNo, calcValue), true);
                            ua = size.Width * size.Height;
                        }
                        else if (calcValue == "指定用量" || calcValue == "指定长度")
                            ua = input.GetValueFromDicts<float>(string.Format("{0}{1}_{2}", pcsName, serialNo, calcValue), true);

                    }

                    FormulaElement area = new FormulaElement(serialNo + "_" + calcValue, idp != null ? idp.GetMapParamsValue(calcValue) : calcValue, ua);
                    mList.Add(area);

                }



            }

            // Each priced accessory adds "︙id§text_value" to the detail and its Value to the sum.
            // With no matched names, the result is an empty detail and a fee of 0.
            if (idList.Count > 0)
            {
                var result = GetFee(d, Accessory_M);
                detail = string.Join("",result.Select(x => string.Format("︙{0}§{1}_{2}", x.Key, x.Value.DisplayText, x.Value.Value)));
                resultFee =result.Sum(x => x.Value.Value);
            }



            return Tuple.Create(detail, resultFee);
        }
        /// <summary>
        /// 处理工序输入值的相关辅料
        /// </summary>
        /// <returns></returns>
        public static List<ProcessParams> DealAccLogicInPcsInputParams( Type pcsClass,List<Quot_Process_D> ds)
        {
            // Returns the input parameter names a process needs for its accessories. The list is
            // empty when there is no accessory row or no saved accessories.
            List<ProcessParams> result = new List<ProcessParams>();

            var m = ds.Where(x => x.Modular == Accessory_M)
                                              .FirstOrDefault();
            if (m == null)
                return result;
            bool hasOtherRef = false;
            var sourceDict = GetPcsRefAccessories(m.Detail, (x, y) => ExpondFunc.ToBool(ExpondFunc.GetValueFromDBDetail(x, y, '︙', '§')),
                (x, y) => ExpondFunc.GetValueFromDBDetail(x, y, '︙', '§'), out hasOtherRef);
            if (sourceDict == null || sourceDict.Count <= 0)
                return result;

            var idp = ExpondFunc.GetProcessMaterialRef(pcsClass);
            // The process's extra parameter is requested only when the double-sided option was
            // saved. "计价辅料" always follows once any accessory exists.
            if (hasOtherRef&& !string.IsNullOrWhiteSpace(idp.ExtraParam))
                result.Add(idp.ExtraParam);

            result.Add("计价辅料");
          
            return result;
        }

        /// <summary>
        /// 获取工序的相关辅料信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="acc_M">辅料信息</param>
        /// <param name="castBool">类型T中获取bool值的方法</param>
        /// <param name="castString">类型T中获取string值的方法</param>
        /// <returns></returns>
        public static Dictionary<int, bool> GetPcsRefAccessories<T>(T acc_M, Func<T, string, bool> castBool, Func<T, string, string> castString, out bool hasOtherRef)
        {
            // Parses the saved accessory map for both DataTable callers and detail-string callers
            // through the supplied readers. hasOtherRef is assigned before the early returns, so
            // it is always set.
            hasOtherRef = castBool(acc_M, "HasOtherRef");
            var hasFee = castBool(acc_M, "HasFee");
            if (!hasFee)
                return null;
            var valueFromMemory = castString(acc_M, "AccessoryList");
            if (string.IsNullOrWhiteSpace(valueFromMemory))
                return null;

            var tempDict = Belvotra.PackMage.Common.DataTableAndControl.ToDictionaryEx(valueFromMemory, _splitOuter, _splitInner);


            //若含相关辅料
            var result = new Dictionary<int, bool>();
            try
            {
                int key = 0;
                bool value = true;
                // Example: "◎12☆True◎7☆x" yields {12: true}; the entry with a non-bool value is
                // skipped.
                foreach (var pair in tempDict)
                {
                    key = 0;
                    value = true;
                    if (int.TryParse(pair.Key, out key) && bool.TryParse(pair.Value, out value))
                        result.Add(key, value);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new System.ArgumentException("工序的相关辅料列表获取错误！明细：\r\n" + ex.Message);
            }
        }
        #endregion
    }
}
