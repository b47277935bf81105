/*
 * A borderless WinForms sub-form that collects packaging and transport charges for one quote part
 * and turns them into cost rows. The outer check boxes chkPack and chkTransport show or hide their
 * panels. The inner boxes chkPack2 and chkTransport2 hide a panel again and clear the matching
 * outer box. Validating events recompute the packaging total from piece count, piece price and
 * label price, and the transport total as a product of three inputs, while combo boxes switch each
 * section between a per-piece layout and a fixed-fee layout. CalcPackCost reads the totals of the
 * checked sections, appends a DataTable row for each and adds their sum to processFee.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Belvotra.Quotation.Modle.ProductModle
{
    public class SubPackTransport : Form
    {
        int _productQty;
        /// <summary>
        /// Setting the quantity reruns the packaging calculation as if txtPackUnit1 had been
        /// validated, which clears _lockJian so the piece count is derived again; e.g. quantity 25
        /// with 10 per piece gives Ceiling(2.5) = 3 pieces.
        /// </summary>
        public int ProductQty
        {
            get { return _productQty; }
            set { _productQty = value; Event_ReCalcPack(txtPackUnit1, new System.ComponentModel.CancelEventArgs()); }
        }

        /// <summary>
        /// True once the user edits the piece count directly, so later recalculations keep the
        /// typed count; editing txtPackUnit1 clears it.
        /// </summary>
        bool _lockJian;
        public SubPackTransport()
        {
            _productQty = 0;
            _lockJian = false;

            InitializeComponent();
            Models.Default.SetTextBox(this);
            // These initial selections are made before the SelectedIndexChanged handlers below are
            // attached, so they do not toggle visibility or rewrite lblTranUnit, and the designer
            // state stands.
            comLabel.SelectedIndex = 0;
            comTransMode.SelectedIndex = 0;
            comPackMode.SelectedIndex = 0;
            comPackModeSub.SelectedIndex = 0;
            comTransSub.SelectedIndex = 0;

            // Currency labels are rewritten at load, after construction, through
            // Models.Default.GetNewCurrencyExpression.
            this.Load += (a, b) =>
            {
                panPack.BackColor = panTransport.BackColor = this.BackColor;
                ReCorrectCurrency();
                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(this);
            };

            //切换后费用包装
            SetComEvent(comPackMode, 1, flpPackSub);
            // Choosing the fixed-fee item (index 1) hides distance, quantity, unit and price
            // inputs, leaving only the total to type in.
            SetComEvent(comTransMode, 1, txtTranLong, lblTranLong, txtTranUnit1, comTransSub, txtTranUnit2, lblTranUnit);
            // Index 2 of comLabel hides the label price; its VisibleChanged hook below then
            // recalculates so the total drops that price.
            SetComEvent(comLabel, 2, txtLabelPrice, lblUnit2);
            comTransSub.SelectedIndexChanged += (a, b) => lblTranUnit.Text = string.Format("元/({0}*Km)", comTransSub.SelectedItem);

            //自动计算
            txtPackUnit1.Validating += Event_ReCalcPack;
            txtPackUnit2.Validating += Event_ReCalcPack;
            txtPackJian.Validating += Event_ReCalcPack;
            txtLabelPrice.Validating += Event_ReCalcPack;
            // Showing or hiding the label price raises no Validating event, so the recalculation
            // is triggered here instead.
            txtLabelPrice.VisibleChanged += (a, b) => Event_ReCalcPack(txtLabelPrice, new System.ComponentModel.CancelEventArgs());
            

            txtTranLong.Validating += Event_ReCalcTrans;
            txtTranUnit1.Validating += Event_ReCalcTrans;
            txtTranUnit2.Validating += Event_ReCalcTrans;


            //输入框整数类型
            List<TextBox> lstDipint = new List<TextBox>() { txtPackUnit1, txtPackJian };
            // Pieces per package and piece count accept unsigned integers only; all other numeric
            // boxes accept unsigned decimals.
            lstDipint.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UInt));

            //输入框浮点数类型
            List<TextBox> lstDip = new List<TextBox>() { txtPackUnit2, txtLabelPrice, txtPackTotal, 
                txtTranLong, txtTranUnit1, txtTranUnit2, txtTranTotal };
            lstDip.ForEach(x => InputFormatMgr.BindingKeyPress(x, DigitType.UFloat));
        }

        void ReCorrectCurrency()
        {
            Action<System.Windows.Forms.Label> doSth = lbl => lbl.Text =
                   Models.Default.GetNewCurrencyExpression(Models.OperateUserID, lbl.Text);
            new List<Label>() { lblUnit1, lblUnit2, lblUnit3, lblUnit4, lblTranUnit }.ForEach(x => doSth(x));
        }

        /// <summary>
        /// 计算包装费
        /// </summary>
        void Event_ReCalcPack(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In fixed-fee mode txtPackTotal is typed by the user and must not be overwritten.
            if (comPackMode.SelectedIndex == 1)
                return;

            try
            {
                double inBag = ExpondFunc.ToDouble(txtPackUnit1.Text);
                double ExBag = ExpondFunc.ToDouble(txtPackUnit2.Text);
                double JianNum = 0;

                // The sender decides the lock: editing pieces-per-package unlocks the count,
                // editing the count itself locks it, and other senders keep the current state.
                if (sender == txtPackUnit1)
                    _lockJian = false;
                else if (sender == txtPackJian)
                    _lockJian = true;

                if (_lockJian)
                {
                    JianNum = ExpondFunc.ToDouble(txtPackJian.Text);
                }
                else
                {
                    // The int quantity is divided by a double, so the division is fractional and
                    // rounds up to whole pieces; the result is written back so the box shows the
                    // count used.
                    JianNum = Math.Ceiling(_productQty / inBag);
                    txtPackJian.Text = JianNum.ToString();
                }

                // With the designer defaults this is 30 per package × 10 packages + 10 label price
                // = 310, which matches the initial total. The label price counts only while
                // comLabel is not on its last item.
                txtPackTotal.Text = (ExBag * JianNum + (comLabel.SelectedIndex != 2 ? ExpondFunc.ToDouble(txtLabelPrice.Text) : 0)).ToString();
            }
            catch
            {
                // On a failed conversion the sender's text is selected so it can be retyped; every
                // caller passes a TextBox.
                var senderObj = sender as TextBox;
                senderObj.SelectAll();
            }
        }

        /// <summary>
        /// 计算运输费
        /// </summary>
        void Event_ReCalcTrans(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double long0 = ExpondFunc.ToDouble(txtTranLong.Text);
                double unit1 = ExpondFunc.ToDouble(txtTranUnit1.Text);
                double unit2 = ExpondFunc.ToDouble(txtTranUnit2.Text);

                // With the designer defaults this is 10 × 10 × 10 = 1000, the initial transport
                // total.
                txtTranTotal.Text = (long0 * unit1 * unit2).ToString();
            }
            catch
            {
                var senderObj = sender as TextBox;
                senderObj.SelectAll();
            }
        }

        /// <summary>
        /// 设置下拉框选择事件
        /// </summary>
        void SetComEvent(ComboBox com, int swithInt, params Control[] lst)
        {
            com.SelectedIndexChanged += (a, b) =>
            {
                // A control is visible whenever the selected index differs from swithInt.
                Array.ForEach(lst, x => x.Visible = !((a as ComboBox).SelectedIndex == swithInt));
            };
        }

        //包装加工费
        void Event_CheckBoxClick(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // Stripping "chk" turns chkPack into "Pack", which finds panPack and chkPack2 anywhere
            // under flowLayoutPanel2; the inner box is set to match the outer one.
            string ctrName = chk.Name.Substring(3);
            var p = flowLayoutPanel2.Controls.Find("pan" + ctrName, true);
            if (p.Count() >= 1)
                p[0].Visible = chk.Checked;

            var chk2 = flowLayoutPanel2.Controls.Find("chk" + ctrName + "2", true);
            if (chk2.Count() >= 1)
                ((CheckBox)chk2[0]).Checked = chk.Checked;
        }

        //包装加工费隐藏按钮事件
        void Event_CheckBoxClickHidd(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // Hides the enclosing panel, then drops the trailing "2" (chkPack2 to chkPack) to find
            // the outer box among the form's direct controls and uncheck it. Setting Checked in
            // code raises no Click, so Event_CheckBoxClick does not run again.
            chk.Parent.Visible = false;

            var tag = this.Controls.Find(chk.Name.Remove(chk.Name.Length - 1), false);
            if (tag.Count() >= 1)
                ((CheckBox)tag[0]).Checked = false;
        }

        //重新根据选中情况，进行显示
        public void RefreshVisible()
        {
            // Inner boxes may have been unchecked by Event_CheckBoxClickHidd, so they are reset
            // before panel visibility is taken from the outer boxes.
            chkPack2.Checked = true;
            chkTransport2.Checked = true;

            panPack.Visible = chkPack.Checked;
            panTransport.Visible = chkTransport.Checked;
        }

        /// <summary>
        /// 计算包装运输增加的成本
        /// </summary>
        public void CalcPackCost(string partName, ref double processFee, ref DataTable D2)
        {
            // processFee is increased rather than replaced, and rows are appended to D2, so
            // repeated calls accumulate.
            double parksum = 0;

            if (chkPack.Checked)
            {
                parksum += ExpondFunc.ToDouble(txtPackTotal.Text);

                string sc = "";
                if (comPackMode.SelectedIndex == 0)
                {
                    sc = string.Format("[{0}][{1}]件数{2}*单价{3}", comPackMode.Text, comPackModeSub.Text, txtPackJian.Text, txtPackUnit2.Text);
                    if (comLabel.SelectedIndex != 2)
                        sc += string.Format("+[{0}]{1}", comLabel.Text, txtLabelPrice.Text);
                }
                else if (comPackMode.SelectedIndex == 1)
                    sc = string.Format("[{0}]{1}", comPackMode.Text, txtPackTotal.Text);

                // Each row holds six values: part name, an empty value, "工", the section caption,
                // the description and the total text, so D2 must accept six values in that order.
                D2.Rows.Add(partName, "", "工", chkPack.Text, sc, txtPackTotal.Text);
            }

            if (chkTransport.Checked)
            {
                parksum += ExpondFunc.ToDouble(txtTranTotal.Text);

                string sc = "";
                if (comTransMode.SelectedIndex == 0)
                    sc = string.Format("[{0}]{1}Km*{2}{3}*单价{4}", comTransMode.Text, txtTranLong.Text, txtTranUnit1.Text, comTransSub.Text, txtTranUnit2.Text);
                else if (comTransMode.SelectedIndex == 1)
                    sc = string.Format("[{0}]{1}", comTransMode.Text, txtTranTotal.Text);

                D2.Rows.Add(partName, "", "工", chkTransport.Text, sc, txtTranTotal.Text);
            }
            // Only totals of checked sections were added; with neither checked processFee is
            // unchanged.
            processFee += parksum;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults keep the computed totals consistent with their inputs, and
        /// panTransport starts hidden because chkTransport starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panPack = new System.Windows.Forms.FlowLayoutPanel();
            this.chkPack2 = new System.Windows.Forms.CheckBox();
            this.comPackMode = new System.Windows.Forms.ComboBox();
            this.flpPackSub = new System.Windows.Forms.FlowLayoutPanel();
            this.comPackModeSub = new System.Windows.Forms.ComboBox();
            this.txtPackUnit1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPackJian = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPackUnit2 = new System.Windows.Forms.TextBox();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.comLabel = new System.Windows.Forms.ComboBox();
            this.txtLabelPrice = new System.Windows.Forms.TextBox();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPackTotal = new System.Windows.Forms.TextBox();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.panTransport = new System.Windows.Forms.FlowLayoutPanel();
            this.chkTransport2 = new System.Windows.Forms.CheckBox();
            this.comTransMode = new System.Windows.Forms.ComboBox();
            this.txtTranLong = new System.Windows.Forms.TextBox();
            this.lblTranLong = new System.Windows.Forms.Label();
            this.txtTranUnit1 = new System.Windows.Forms.TextBox();
            this.comTransSub = new System.Windows.Forms.ComboBox();
            this.txtTranUnit2 = new System.Windows.Forms.TextBox();
            this.lblTranUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTranTotal = new System.Windows.Forms.TextBox();
            this.lblUnit4 = new System.Windows.Forms.Label();
            this.chkTransport = new System.Windows.Forms.CheckBox();
            this.chkPack = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2.SuspendLayout();
            this.panPack.SuspendLayout();
            this.flpPackSub.SuspendLayout();
            this.panTransport.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel2.Controls.Add(this.panPack);
            this.flowLayoutPanel2.Controls.Add(this.panTransport);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 29);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(798, 48);
            this.flowLayoutPanel2.TabIndex = 4;
            // 
            // panPack
            // 
            this.panPack.Controls.Add(this.chkPack2);
            this.panPack.Controls.Add(this.comPackMode);
            this.panPack.Controls.Add(this.flpPackSub);
            this.panPack.Controls.Add(this.label4);
            this.panPack.Controls.Add(this.txtPackTotal);
            this.panPack.Controls.Add(this.lblUnit3);
            this.panPack.Location = new System.Drawing.Point(0, 0);
            this.panPack.Margin = new System.Windows.Forms.Padding(0);
            this.panPack.Name = "panPack";
            this.panPack.Size = new System.Drawing.Size(798, 24);
            this.panPack.TabIndex = 0;
            // 
            // chkPack2
            // 
            this.chkPack2.AutoSize = true;
            this.chkPack2.Checked = true;
            this.chkPack2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPack2.Location = new System.Drawing.Point(3, 3);
            this.chkPack2.Name = "chkPack2";
            this.chkPack2.Size = new System.Drawing.Size(60, 16);
            this.chkPack2.TabIndex = 0;
            this.chkPack2.Text = "包装费";
            this.chkPack2.UseVisualStyleBackColor = true;
            this.chkPack2.Click += new System.EventHandler(this.Event_CheckBoxClickHidd);
            // 
            // comPackMode
            // 
            this.comPackMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPackMode.FormattingEnabled = true;
            this.comPackMode.Items.AddRange(new object[] {
            "按件计费",
            "指定费用"});
            this.comPackMode.Location = new System.Drawing.Point(69, 0);
            this.comPackMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comPackMode.Name = "comPackMode";
            this.comPackMode.Size = new System.Drawing.Size(75, 20);
            this.comPackMode.TabIndex = 1;
            this.comPackMode.Tag = "save";
            // 
            // flpPackSub
            // 
            this.flpPackSub.AutoSize = true;
            this.flpPackSub.Controls.Add(this.comPackModeSub);
            this.flpPackSub.Controls.Add(this.txtPackUnit1);
            this.flpPackSub.Controls.Add(this.label2);
            this.flpPackSub.Controls.Add(this.txtPackJian);
            this.flpPackSub.Controls.Add(this.label3);
            this.flpPackSub.Controls.Add(this.txtPackUnit2);
            this.flpPackSub.Controls.Add(this.lblUnit1);
            this.flpPackSub.Controls.Add(this.comLabel);
            this.flpPackSub.Controls.Add(this.txtLabelPrice);
            this.flpPackSub.Controls.Add(this.lblUnit2);
            this.flpPackSub.Location = new System.Drawing.Point(147, 0);
            this.flpPackSub.Margin = new System.Windows.Forms.Padding(0);
            this.flpPackSub.Name = "flpPackSub";
            this.flpPackSub.Size = new System.Drawing.Size(508, 25);
            this.flpPackSub.TabIndex = 2;
            // 
            // comPackModeSub
            // 
            this.comPackModeSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPackModeSub.FormattingEnabled = true;
            this.comPackModeSub.Items.AddRange(new object[] {
            "牛皮纸包装",
            "纸箱包装",
            "捆扎/堆板",
            "收缩包装"});
            this.comPackModeSub.Location = new System.Drawing.Point(5, 0);
            this.comPackModeSub.Margin = new System.Windows.Forms.Padding(5, 0, 3, 3);
            this.comPackModeSub.Name = "comPackModeSub";
            this.comPackModeSub.Size = new System.Drawing.Size(85, 20);
            this.comPackModeSub.TabIndex = 0;
            this.comPackModeSub.Tag = "save";
            // 
            // txtPackUnit1
            // 
            this.txtPackUnit1.Location = new System.Drawing.Point(98, 1);
            this.txtPackUnit1.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.txtPackUnit1.Name = "txtPackUnit1";
            this.txtPackUnit1.Size = new System.Drawing.Size(47, 21);
            this.txtPackUnit1.TabIndex = 1;
            this.txtPackUnit1.Tag = "save";
            this.txtPackUnit1.Text = "10";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(145, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "个/件，总计";
            // 
            // txtPackJian
            // 
            this.txtPackJian.Location = new System.Drawing.Point(216, 1);
            this.txtPackJian.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.txtPackJian.Name = "txtPackJian";
            this.txtPackJian.Size = new System.Drawing.Size(35, 21);
            this.txtPackJian.TabIndex = 3;
            this.txtPackJian.Tag = "save";
            this.txtPackJian.Text = "10";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(251, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "件，";
            // 
            // txtPackUnit2
            // 
            this.txtPackUnit2.Location = new System.Drawing.Point(280, 1);
            this.txtPackUnit2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.txtPackUnit2.Name = "txtPackUnit2";
            this.txtPackUnit2.Size = new System.Drawing.Size(47, 21);
            this.txtPackUnit2.TabIndex = 5;
            this.txtPackUnit2.Tag = "save";
            this.txtPackUnit2.Text = "30";
            // 
            // lblUnit1
            // 
            this.lblUnit1.AutoSize = true;
            this.lblUnit1.Location = new System.Drawing.Point(327, 5);
            this.lblUnit1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(47, 12);
            this.lblUnit1.TabIndex = 6;
            this.lblUnit1.Text = "元/件；";
            // 
            // comLabel
            // 
            this.comLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comLabel.FormattingEnabled = true;
            this.comLabel.Items.AddRange(new object[] {
            "贴标签",
            "印箱唛",
            "无"});
            this.comLabel.Location = new System.Drawing.Point(379, 0);
            this.comLabel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 3);
            this.comLabel.Name = "comLabel";
            this.comLabel.Size = new System.Drawing.Size(60, 20);
            this.comLabel.TabIndex = 7;
            this.comLabel.Tag = "save";
            // 
            // txtLabelPrice
            // 
            this.txtLabelPrice.Location = new System.Drawing.Point(442, 1);
            this.txtLabelPrice.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.txtLabelPrice.Name = "txtLabelPrice";
            this.txtLabelPrice.Size = new System.Drawing.Size(47, 21);
            this.txtLabelPrice.TabIndex = 8;
            this.txtLabelPrice.Tag = "save";
            this.txtLabelPrice.Text = "10";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(489, 5);
            this.lblUnit2.Margin = new System.Windows.Forms.Padding(0, 5, 2, 0);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(17, 12);
            this.lblUnit2.TabIndex = 9;
            this.lblUnit2.Text = "元";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(660, 5);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "包装总费：";
            // 
            // txtPackTotal
            // 
            this.txtPackTotal.Location = new System.Drawing.Point(725, 1);
            this.txtPackTotal.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.txtPackTotal.Name = "txtPackTotal";
            this.txtPackTotal.Size = new System.Drawing.Size(47, 21);
            this.txtPackTotal.TabIndex = 3;
            this.txtPackTotal.Tag = "save";
            this.txtPackTotal.Text = "310";
            // 
            // lblUnit3
            // 
            this.lblUnit3.AutoSize = true;
            this.lblUnit3.Location = new System.Drawing.Point(772, 5);
            this.lblUnit3.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.lblUnit3.Name = "lblUnit3";
            this.lblUnit3.Size = new System.Drawing.Size(17, 12);
            this.lblUnit3.TabIndex = 4;
            this.lblUnit3.Text = "元";
            // 
            // panTransport
            // 
            this.panTransport.Controls.Add(this.chkTransport2);
            this.panTransport.Controls.Add(this.comTransMode);
            this.panTransport.Controls.Add(this.txtTranLong);
            this.panTransport.Controls.Add(this.lblTranLong);
            this.panTransport.Controls.Add(this.txtTranUnit1);
            this.panTransport.Controls.Add(this.comTransSub);
            this.panTransport.Controls.Add(this.txtTranUnit2);
            this.panTransport.Controls.Add(this.lblTranUnit);
            this.panTransport.Controls.Add(this.label1);
            this.panTransport.Controls.Add(this.txtTranTotal);
            this.panTransport.Controls.Add(this.lblUnit4);
            this.panTransport.Location = new System.Drawing.Point(0, 24);
            this.panTransport.Margin = new System.Windows.Forms.Padding(0);
            this.panTransport.Name = "panTransport";
            this.panTransport.Size = new System.Drawing.Size(798, 24);
            this.panTransport.TabIndex = 1;
            this.panTransport.Visible = false;
            // 
            // chkTransport2
            // 
            this.chkTransport2.AutoSize = true;
            this.chkTransport2.Checked = true;
            this.chkTransport2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransport2.Location = new System.Drawing.Point(3, 3);
            this.chkTransport2.Name = "chkTransport2";
            this.chkTransport2.Size = new System.Drawing.Size(60, 16);
            this.chkTransport2.TabIndex = 0;
            this.chkTransport2.Text = "运输费";
            this.chkTransport2.UseVisualStyleBackColor = true;
            this.chkTransport2.Click += new System.EventHandler(this.Event_CheckBoxClickHidd);
            // 
            // comTransMode
            // 
            this.comTransMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comTransMode.FormattingEnabled = true;
            this.comTransMode.Items.AddRange(new object[] {
            "按件计费",
            "指定费用"});
            this.comTransMode.Location = new System.Drawing.Point(69, 0);
            this.comTransMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comTransMode.Name = "comTransMode";
            this.comTransMode.Size = new System.Drawing.Size(75, 20);
            this.comTransMode.TabIndex = 1;
            this.comTransMode.Tag = "save";
            // 
            // txtTranLong
            // 
            this.txtTranLong.Location = new System.Drawing.Point(152, 1);
            this.txtTranLong.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.txtTranLong.Name = "txtTranLong";
            this.txtTranLong.Size = new System.Drawing.Size(47, 21);
            this.txtTranLong.TabIndex = 2;
            this.txtTranLong.Tag = "save";
            this.txtTranLong.Text = "10";
            // 
            // lblTranLong
            // 
            this.lblTranLong.AutoSize = true;
            this.lblTranLong.Location = new System.Drawing.Point(199, 4);
            this.lblTranLong.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblTranLong.Name = "lblTranLong";
            this.lblTranLong.Size = new System.Drawing.Size(17, 12);
            this.lblTranLong.TabIndex = 3;
            this.lblTranLong.Text = "Km";
            // 
            // txtTranUnit1
            // 
            this.txtTranUnit1.Location = new System.Drawing.Point(226, 1);
            this.txtTranUnit1.Margin = new System.Windows.Forms.Padding(10, 1, 0, 3);
            this.txtTranUnit1.Name = "txtTranUnit1";
            this.txtTranUnit1.Size = new System.Drawing.Size(47, 21);
            this.txtTranUnit1.TabIndex = 4;
            this.txtTranUnit1.Tag = "save";
            this.txtTranUnit1.Text = "10";
            // 
            // comTransSub
            // 
            this.comTransSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comTransSub.FormattingEnabled = true;
            this.comTransSub.Items.AddRange(new object[] {
            "Kg",
            "立方",
            "吨"});
            this.comTransSub.Location = new System.Drawing.Point(276, 0);
            this.comTransSub.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comTransSub.Name = "comTransSub";
            this.comTransSub.Size = new System.Drawing.Size(50, 20);
            this.comTransSub.TabIndex = 5;
            this.comTransSub.Tag = "save";
            // 
            // txtTranUnit2
            // 
            this.txtTranUnit2.Location = new System.Drawing.Point(339, 1);
            this.txtTranUnit2.Margin = new System.Windows.Forms.Padding(10, 1, 0, 3);
            this.txtTranUnit2.Name = "txtTranUnit2";
            this.txtTranUnit2.Size = new System.Drawing.Size(47, 21);
            this.txtTranUnit2.TabIndex = 6;
            this.txtTranUnit2.Tag = "save";
            this.txtTranUnit2.Text = "10";
            // 
            // lblTranUnit
            // 
            this.lblTranUnit.AutoSize = true;
            this.lblTranUnit.Location = new System.Drawing.Point(386, 4);
            this.lblTranUnit.Margin = new System.Windows.Forms.Padding(0, 4, 2, 0);
            this.lblTranUnit.Name = "lblTranUnit";
            this.lblTranUnit.Size = new System.Drawing.Size(65, 12);
            this.lblTranUnit.TabIndex = 7;
            this.lblTranUnit.Text = "元/(Kg*Km)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(458, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 4, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "运输总费：";
            // 
            // txtTranTotal
            // 
            this.txtTranTotal.Location = new System.Drawing.Point(523, 1);
            this.txtTranTotal.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.txtTranTotal.Name = "txtTranTotal";
            this.txtTranTotal.Size = new System.Drawing.Size(47, 21);
            this.txtTranTotal.TabIndex = 9;
            this.txtTranTotal.Tag = "save";
            this.txtTranTotal.Text = "1000";
            // 
            // lblUnit4
            // 
            this.lblUnit4.AutoSize = true;
            this.lblUnit4.Location = new System.Drawing.Point(570, 4);
            this.lblUnit4.Margin = new System.Windows.Forms.Padding(0, 4, 3, 0);
            this.lblUnit4.Name = "lblUnit4";
            this.lblUnit4.Size = new System.Drawing.Size(17, 12);
            this.lblUnit4.TabIndex = 10;
            this.lblUnit4.Text = "元";
            // 
            // chkTransport
            // 
            this.chkTransport.AutoSize = true;
            this.chkTransport.Location = new System.Drawing.Point(149, 3);
            this.chkTransport.Name = "chkTransport";
            this.chkTransport.Size = new System.Drawing.Size(60, 16);
            this.chkTransport.TabIndex = 1;
            this.chkTransport.Tag = "save";
            this.chkTransport.Text = "运输费";
            this.chkTransport.UseVisualStyleBackColor = true;
            this.chkTransport.Click += new System.EventHandler(this.Event_CheckBoxClick);
            // 
            // chkPack
            // 
            this.chkPack.AutoSize = true;
            this.chkPack.Checked = true;
            this.chkPack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPack.Location = new System.Drawing.Point(6, 3);
            this.chkPack.Name = "chkPack";
            this.chkPack.Size = new System.Drawing.Size(60, 16);
            this.chkPack.TabIndex = 0;
            this.chkPack.Tag = "save";
            this.chkPack.Text = "包装费";
            this.chkPack.UseVisualStyleBackColor = true;
            this.chkPack.Click += new System.EventHandler(this.Event_CheckBoxClick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel2.Location = new System.Drawing.Point(4, 23);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(660, 1);
            this.panel2.TabIndex = 3;
            // 
            // SubPackTransport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(800, 83);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.chkPack);
            this.Controls.Add(this.chkTransport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(0, 53);
            this.Name = "SubPackTransport";
            this.Text = "SubBeforePrint";
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panPack.ResumeLayout(false);
            this.panPack.PerformLayout();
            this.flpPackSub.ResumeLayout(false);
            this.flpPackSub.PerformLayout();
            this.panTransport.ResumeLayout(false);
            this.panTransport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel panPack;
        private System.Windows.Forms.TextBox txtPackTotal;
        private System.Windows.Forms.TextBox txtLabelPrice;
        private System.Windows.Forms.ComboBox comLabel;
        private System.Windows.Forms.ComboBox comPackMode;
        /// <summary>
        /// Each inner check box is named after its outer box plus "2", and each panel is "pan" plus
        /// the same suffix; both click handlers find controls by these names.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPack2;
        private System.Windows.Forms.Label lblUnit3;
        private System.Windows.Forms.FlowLayoutPanel panTransport;
        private System.Windows.Forms.TextBox txtTranTotal;
        private System.Windows.Forms.TextBox txtTranUnit2;
        private System.Windows.Forms.ComboBox comTransMode;
        private System.Windows.Forms.CheckBox chkTransport2;
        private System.Windows.Forms.Label lblTranUnit;
        private System.Windows.Forms.Label lblUnit4;
        private System.Windows.Forms.CheckBox chkTransport;
        private System.Windows.Forms.CheckBox chkPack;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comPackModeSub;
        private System.Windows.Forms.TextBox txtPackUnit1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPackJian;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPackUnit2;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.TextBox txtTranLong;
        private System.Windows.Forms.Label lblTranLong;
        private System.Windows.Forms.TextBox txtTranUnit1;
        private System.Windows.Forms.ComboBox comTransSub;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.FlowLayoutPanel flpPackSub;
        private System.Windows.Forms.Panel panel2;
    }
}
