namespace Belvotra.Quotation.Modle.ProductModle
{
    partial class SubProductInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panCustomeSize = new System.Windows.Forms.Panel();
            this.txtH = new System.Windows.Forms.TextBox();
            this.txtW = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.chkCustomSize = new System.Windows.Forms.CheckBox();
            this.comSize = new System.Windows.Forms.ComboBox();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.pan1 = new System.Windows.Forms.Panel();
            this.panQuotResult = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panAfterPrint = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panCommonProcess = new System.Windows.Forms.Panel();
            this.flpProcessParams = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flpOtherFee = new System.Windows.Forms.FlowLayoutPanel();
            this.panOther1 = new System.Windows.Forms.Panel();
            this.txtFee = new System.Windows.Forms.TextBox();
            this.txtOtherName = new System.Windows.Forms.TextBox();
            this.lnkAdd3 = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lnkAdd2 = new System.Windows.Forms.LinkLabel();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lnkAdd1 = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.flpItemOption = new System.Windows.Forms.FlowLayoutPanel();
            this.panShow2 = new System.Windows.Forms.Panel();
            this.txtP = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.panShow4 = new System.Windows.Forms.Panel();
            this.txtQianLei = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.panShow8 = new System.Windows.Forms.Panel();
            this.txtHouLei = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.panShow16 = new System.Windows.Forms.Panel();
            this.txtPiao = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.panShow32 = new System.Windows.Forms.Panel();
            this.txtLian = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.panShow64 = new System.Windows.Forms.Panel();
            this.comCutWay = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.panShow128 = new System.Windows.Forms.Panel();
            this.comRidge = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.panCustomeSize.SuspendLayout();
            this.pan1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panAfterPrint.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panOther1.SuspendLayout();
            this.flpItemOption.SuspendLayout();
            this.panShow2.SuspendLayout();
            this.panShow4.SuspendLayout();
            this.panShow8.SuspendLayout();
            this.panShow16.SuspendLayout();
            this.panShow32.SuspendLayout();
            this.panShow64.SuspendLayout();
            this.panShow128.SuspendLayout();
            this.SuspendLayout();
            // 
            // panCustomeSize
            // 
            this.panCustomeSize.AutoSize = true;
            this.panCustomeSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panCustomeSize.Controls.Add(this.txtH);
            this.panCustomeSize.Controls.Add(this.txtW);
            this.panCustomeSize.Controls.Add(this.label33);
            this.panCustomeSize.Location = new System.Drawing.Point(636, 0);
            this.panCustomeSize.Name = "panCustomeSize";
            this.panCustomeSize.Size = new System.Drawing.Size(99, 25);
            this.panCustomeSize.TabIndex = 6;
            this.panCustomeSize.Visible = false;
            // 
            // txtH
            // 
            this.txtH.Location = new System.Drawing.Point(55, 1);
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(41, 21);
            this.txtH.TabIndex = 1;
            this.txtH.Tag = "save";
            this.txtH.Text = "285";
            // 
            // txtW
            // 
            this.txtW.Location = new System.Drawing.Point(3, 1);
            this.txtW.Name = "txtW";
            this.txtW.Size = new System.Drawing.Size(41, 21);
            this.txtW.TabIndex = 0;
            this.txtW.Tag = "save";
            this.txtW.Text = "210";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(44, 4);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(11, 12);
            this.label33.TabIndex = 2;
            this.label33.Text = "*";
            // 
            // chkCustomSize
            // 
            this.chkCustomSize.AutoSize = true;
            this.chkCustomSize.Location = new System.Drawing.Point(566, 4);
            this.chkCustomSize.Name = "chkCustomSize";
            this.chkCustomSize.Size = new System.Drawing.Size(72, 16);
            this.chkCustomSize.TabIndex = 5;
            this.chkCustomSize.Tag = "save";
            this.chkCustomSize.Text = "自定尺寸";
            this.chkCustomSize.UseVisualStyleBackColor = true;
            // 
            // comSize
            // 
            this.comSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comSize.FormattingEnabled = true;
            this.comSize.Items.AddRange(new object[] {
            "大度16开/A4/210.0*285.0",
            "大度8开/A3/420.0*285.0",
            "正度16开/190.0*265.0",
            "正度8开/380.0*265.0"});
            this.comSize.Location = new System.Drawing.Point(379, 2);
            this.comSize.Name = "comSize";
            this.comSize.Size = new System.Drawing.Size(176, 20);
            this.comSize.TabIndex = 4;
            this.comSize.Tag = "save";
            // 
            // txtQty
            // 
            this.txtQty.Location = new System.Drawing.Point(271, 2);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(55, 21);
            this.txtQty.TabIndex = 2;
            this.txtQty.Tag = "save";
            this.txtQty.Text = "3000";
            this.txtQty.Validating += new System.ComponentModel.CancelEventHandler(this.txtQty_Validating);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(66, 2);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(155, 21);
            this.txtName.TabIndex = 0;
            this.txtName.Tag = "save";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(338, 6);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(41, 12);
            this.label34.TabIndex = 3;
            this.label34.Text = "尺寸：";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(230, 6);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(41, 12);
            this.label35.TabIndex = 1;
            this.label35.Text = "数量：";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(3, 6);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(65, 12);
            this.label37.TabIndex = 28;
            this.label37.Text = "产品名称：";
            // 
            // pan1
            // 
            this.pan1.AutoSize = true;
            this.pan1.Controls.Add(this.panQuotResult);
            this.pan1.Controls.Add(this.flowLayoutPanel2);
            this.pan1.Controls.Add(this.flpItemOption);
            this.pan1.Location = new System.Drawing.Point(0, 27);
            this.pan1.Margin = new System.Windows.Forms.Padding(0);
            this.pan1.Name = "pan1";
            this.pan1.Size = new System.Drawing.Size(797, 188);
            this.pan1.TabIndex = 7;
            // 
            // panQuotResult
            // 
            this.panQuotResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.panQuotResult.Location = new System.Drawing.Point(0, 117);
            this.panQuotResult.Margin = new System.Windows.Forms.Padding(0);
            this.panQuotResult.Name = "panQuotResult";
            this.panQuotResult.Size = new System.Drawing.Size(797, 31);
            this.panQuotResult.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.panAfterPrint);
            this.flowLayoutPanel2.Controls.Add(this.flpProcessParams);
            this.flowLayoutPanel2.Controls.Add(this.panel2);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 25);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(797, 92);
            this.flowLayoutPanel2.TabIndex = 2;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // panAfterPrint
            // 
            this.panAfterPrint.AutoSize = true;
            this.panAfterPrint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panAfterPrint.Controls.Add(this.label10);
            this.panAfterPrint.Controls.Add(this.flowLayoutPanel1);
            this.panAfterPrint.Location = new System.Drawing.Point(0, 0);
            this.panAfterPrint.Margin = new System.Windows.Forms.Padding(0);
            this.panAfterPrint.Name = "panAfterPrint";
            this.panAfterPrint.Size = new System.Drawing.Size(559, 16);
            this.panAfterPrint.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "产品工序：";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.panCommonProcess);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(70, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(489, 16);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // panCommonProcess
            // 
            this.panCommonProcess.Location = new System.Drawing.Point(3, 0);
            this.panCommonProcess.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.panCommonProcess.Name = "panCommonProcess";
            this.panCommonProcess.Size = new System.Drawing.Size(486, 16);
            this.panCommonProcess.TabIndex = 0;
            // 
            // flpProcessParams
            // 
            this.flpProcessParams.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.flpProcessParams.BackColor = System.Drawing.SystemColors.Control;
            this.flpProcessParams.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpProcessParams.Location = new System.Drawing.Point(70, 16);
            this.flpProcessParams.Margin = new System.Windows.Forms.Padding(70, 0, 0, 3);
            this.flpProcessParams.Name = "flpProcessParams";
            this.flpProcessParams.Size = new System.Drawing.Size(727, 16);
            this.flpProcessParams.TabIndex = 1;
            this.flpProcessParams.WrapContents = false;
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.flpOtherFee);
            this.panel2.Controls.Add(this.panOther1);
            this.panel2.Location = new System.Drawing.Point(0, 35);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(797, 57);
            this.panel2.TabIndex = 2;
            // 
            // flpOtherFee
            // 
            this.flpOtherFee.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpOtherFee.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpOtherFee.Location = new System.Drawing.Point(0, 23);
            this.flpOtherFee.Margin = new System.Windows.Forms.Padding(0);
            this.flpOtherFee.Name = "flpOtherFee";
            this.flpOtherFee.Size = new System.Drawing.Size(784, 28);
            this.flpOtherFee.TabIndex = 1;
            // 
            // panOther1
            // 
            this.panOther1.Controls.Add(this.txtFee);
            this.panOther1.Controls.Add(this.txtOtherName);
            this.panOther1.Controls.Add(this.lnkAdd3);
            this.panOther1.Controls.Add(this.label17);
            this.panOther1.Controls.Add(this.label16);
            this.panOther1.Controls.Add(this.lnkAdd2);
            this.panOther1.Controls.Add(this.lblUnit1);
            this.panOther1.Controls.Add(this.lnkAdd1);
            this.panOther1.Controls.Add(this.label15);
            this.panOther1.Controls.Add(this.label11);
            this.panOther1.Location = new System.Drawing.Point(0, 0);
            this.panOther1.Margin = new System.Windows.Forms.Padding(0);
            this.panOther1.Name = "panOther1";
            this.panOther1.Size = new System.Drawing.Size(784, 23);
            this.panOther1.TabIndex = 0;
            // 
            // txtFee
            // 
            this.txtFee.Location = new System.Drawing.Point(370, 1);
            this.txtFee.Name = "txtFee";
            this.txtFee.Size = new System.Drawing.Size(40, 21);
            this.txtFee.TabIndex = 6;
            this.txtFee.Tag = "Save";
            // 
            // txtOtherName
            // 
            this.txtOtherName.Location = new System.Drawing.Point(66, 1);
            this.txtOtherName.Name = "txtOtherName";
            this.txtOtherName.Size = new System.Drawing.Size(246, 21);
            this.txtOtherName.TabIndex = 4;
            this.txtOtherName.Tag = "Save";
            // 
            // lnkAdd3
            // 
            this.lnkAdd3.AutoSize = true;
            this.lnkAdd3.Location = new System.Drawing.Point(618, 5);
            this.lnkAdd3.Name = "lnkAdd3";
            this.lnkAdd3.Size = new System.Drawing.Size(35, 12);
            this.lnkAdd3.TabIndex = 1;
            this.lnkAdd3.TabStop = true;
            this.lnkAdd3.Text = "模板3";
            this.lnkAdd3.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "其他费项：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(331, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "费用：";
            // 
            // lnkAdd2
            // 
            this.lnkAdd2.AutoSize = true;
            this.lnkAdd2.Location = new System.Drawing.Point(579, 5);
            this.lnkAdd2.Name = "lnkAdd2";
            this.lnkAdd2.Size = new System.Drawing.Size(35, 12);
            this.lnkAdd2.TabIndex = 0;
            this.lnkAdd2.TabStop = true;
            this.lnkAdd2.Text = "模板2";
            this.lnkAdd2.Visible = false;
            // 
            // lblUnit1
            // 
            this.lblUnit1.AutoSize = true;
            this.lblUnit1.Location = new System.Drawing.Point(412, 5);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(17, 12);
            this.lblUnit1.TabIndex = 7;
            this.lblUnit1.Text = "元";
            // 
            // lnkAdd1
            // 
            this.lnkAdd1.AutoSize = true;
            this.lnkAdd1.Location = new System.Drawing.Point(540, 5);
            this.lnkAdd1.Name = "lnkAdd1";
            this.lnkAdd1.Size = new System.Drawing.Size(35, 12);
            this.lnkAdd1.TabIndex = 9;
            this.lnkAdd1.TabStop = true;
            this.lnkAdd1.Text = "模板1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(572, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 19;
            this.label15.Text = "）";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(452, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 8;
            this.label11.Text = "添加更多费项（";
            // 
            // flpItemOption
            // 
            this.flpItemOption.AutoSize = true;
            this.flpItemOption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpItemOption.Controls.Add(this.panShow2);
            this.flpItemOption.Controls.Add(this.panShow4);
            this.flpItemOption.Controls.Add(this.panShow8);
            this.flpItemOption.Controls.Add(this.panShow16);
            this.flpItemOption.Controls.Add(this.panShow32);
            this.flpItemOption.Controls.Add(this.panShow64);
            this.flpItemOption.Controls.Add(this.panShow128);
            this.flpItemOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpItemOption.Location = new System.Drawing.Point(0, 0);
            this.flpItemOption.Margin = new System.Windows.Forms.Padding(0);
            this.flpItemOption.Name = "flpItemOption";
            this.flpItemOption.Size = new System.Drawing.Size(797, 25);
            this.flpItemOption.TabIndex = 1;
            // 
            // panShow2
            // 
            this.panShow2.Controls.Add(this.txtP);
            this.panShow2.Controls.Add(this.label25);
            this.panShow2.Location = new System.Drawing.Point(0, 0);
            this.panShow2.Margin = new System.Windows.Forms.Padding(0);
            this.panShow2.Name = "panShow2";
            this.panShow2.Size = new System.Drawing.Size(84, 25);
            this.panShow2.TabIndex = 17;
            this.panShow2.Visible = false;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(38, 0);
            this.txtP.Name = "txtP";
            this.txtP.Size = new System.Drawing.Size(31, 21);
            this.txtP.TabIndex = 0;
            this.txtP.Tag = "save";
            this.txtP.Text = "48";
            this.txtP.Validating += new System.ComponentModel.CancelEventHandler(this.txtP_Validating);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(3, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 12);
            this.label25.TabIndex = 1;
            this.label25.Text = "P数：";
            // 
            // panShow4
            // 
            this.panShow4.Controls.Add(this.txtQianLei);
            this.panShow4.Controls.Add(this.label26);
            this.panShow4.Location = new System.Drawing.Point(84, 0);
            this.panShow4.Margin = new System.Windows.Forms.Padding(0);
            this.panShow4.Name = "panShow4";
            this.panShow4.Size = new System.Drawing.Size(99, 25);
            this.panShow4.TabIndex = 0;
            this.panShow4.Visible = false;
            // 
            // txtQianLei
            // 
            this.txtQianLei.Location = new System.Drawing.Point(56, 0);
            this.txtQianLei.Name = "txtQianLei";
            this.txtQianLei.Size = new System.Drawing.Size(31, 21);
            this.txtQianLei.TabIndex = 0;
            this.txtQianLei.Tag = "save";
            this.txtQianLei.Text = "2";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(3, 4);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 1;
            this.label26.Text = "前勒口：";
            // 
            // panShow8
            // 
            this.panShow8.Controls.Add(this.txtHouLei);
            this.panShow8.Controls.Add(this.label27);
            this.panShow8.Location = new System.Drawing.Point(183, 0);
            this.panShow8.Margin = new System.Windows.Forms.Padding(0);
            this.panShow8.Name = "panShow8";
            this.panShow8.Size = new System.Drawing.Size(100, 25);
            this.panShow8.TabIndex = 1;
            this.panShow8.Visible = false;
            // 
            // txtHouLei
            // 
            this.txtHouLei.Location = new System.Drawing.Point(56, 0);
            this.txtHouLei.Name = "txtHouLei";
            this.txtHouLei.Size = new System.Drawing.Size(31, 21);
            this.txtHouLei.TabIndex = 1;
            this.txtHouLei.Tag = "save";
            this.txtHouLei.Text = "2";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 4);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "后勒口：";
            // 
            // panShow16
            // 
            this.panShow16.Controls.Add(this.txtPiao);
            this.panShow16.Controls.Add(this.label28);
            this.panShow16.Location = new System.Drawing.Point(283, 0);
            this.panShow16.Margin = new System.Windows.Forms.Padding(0);
            this.panShow16.Name = "panShow16";
            this.panShow16.Size = new System.Drawing.Size(88, 25);
            this.panShow16.TabIndex = 2;
            this.panShow16.Visible = false;
            // 
            // txtPiao
            // 
            this.txtPiao.Location = new System.Drawing.Point(44, 0);
            this.txtPiao.Name = "txtPiao";
            this.txtPiao.Size = new System.Drawing.Size(31, 21);
            this.txtPiao.TabIndex = 1;
            this.txtPiao.Tag = "save";
            this.txtPiao.Text = "2";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 4);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(41, 12);
            this.label28.TabIndex = 0;
            this.label28.Text = "飘口：";
            // 
            // panShow32
            // 
            this.panShow32.Controls.Add(this.txtLian);
            this.panShow32.Controls.Add(this.label29);
            this.panShow32.Location = new System.Drawing.Point(371, 0);
            this.panShow32.Margin = new System.Windows.Forms.Padding(0);
            this.panShow32.Name = "panShow32";
            this.panShow32.Size = new System.Drawing.Size(89, 25);
            this.panShow32.TabIndex = 3;
            this.panShow32.Visible = false;
            // 
            // txtLian
            // 
            this.txtLian.Location = new System.Drawing.Point(44, 0);
            this.txtLian.Name = "txtLian";
            this.txtLian.Size = new System.Drawing.Size(31, 21);
            this.txtLian.TabIndex = 1;
            this.txtLian.Tag = "save";
            this.txtLian.Text = "2";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(3, 4);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 12);
            this.label29.TabIndex = 0;
            this.label29.Text = "联次：";
            // 
            // panShow64
            // 
            this.panShow64.Controls.Add(this.comCutWay);
            this.panShow64.Controls.Add(this.label30);
            this.panShow64.Location = new System.Drawing.Point(460, 0);
            this.panShow64.Margin = new System.Windows.Forms.Padding(0);
            this.panShow64.Name = "panShow64";
            this.panShow64.Size = new System.Drawing.Size(166, 25);
            this.panShow64.TabIndex = 4;
            this.panShow64.Visible = false;
            // 
            // comCutWay
            // 
            this.comCutWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comCutWay.FormattingEnabled = true;
            this.comCutWay.Items.AddRange(new object[] {
            "三边裁",
            "四边裁"});
            this.comCutWay.Location = new System.Drawing.Point(68, 0);
            this.comCutWay.Name = "comCutWay";
            this.comCutWay.Size = new System.Drawing.Size(86, 20);
            this.comCutWay.TabIndex = 1;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(3, 4);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, 12);
            this.label30.TabIndex = 0;
            this.label30.Text = "裁切方式：";
            // 
            // panShow128
            // 
            this.panShow128.Controls.Add(this.comRidge);
            this.panShow128.Controls.Add(this.label31);
            this.panShow128.Location = new System.Drawing.Point(626, 0);
            this.panShow128.Margin = new System.Windows.Forms.Padding(0);
            this.panShow128.Name = "panShow128";
            this.panShow128.Size = new System.Drawing.Size(166, 25);
            this.panShow128.TabIndex = 5;
            this.panShow128.Visible = false;
            // 
            // comRidge
            // 
            this.comRidge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comRidge.FormattingEnabled = true;
            this.comRidge.Items.AddRange(new object[] {
            "长书脊",
            "短书脊"});
            this.comRidge.Location = new System.Drawing.Point(68, 0);
            this.comRidge.Name = "comRidge";
            this.comRidge.Size = new System.Drawing.Size(86, 20);
            this.comRidge.TabIndex = 1;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(3, 4);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(65, 12);
            this.label31.TabIndex = 0;
            this.label31.Text = "书脊方向：";
            // 
            // SubProductInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(800, 222);
            this.Controls.Add(this.pan1);
            this.Controls.Add(this.panCustomeSize);
            this.Controls.Add(this.chkCustomSize);
            this.Controls.Add(this.comSize);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label37);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubProductInfo";
            this.Text = "ProductSetting";
            this.panCustomeSize.ResumeLayout(false);
            this.panCustomeSize.PerformLayout();
            this.pan1.ResumeLayout(false);
            this.pan1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panAfterPrint.ResumeLayout(false);
            this.panAfterPrint.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panOther1.ResumeLayout(false);
            this.panOther1.PerformLayout();
            this.flpItemOption.ResumeLayout(false);
            this.panShow2.ResumeLayout(false);
            this.panShow2.PerformLayout();
            this.panShow4.ResumeLayout(false);
            this.panShow4.PerformLayout();
            this.panShow8.ResumeLayout(false);
            this.panShow8.PerformLayout();
            this.panShow16.ResumeLayout(false);
            this.panShow16.PerformLayout();
            this.panShow32.ResumeLayout(false);
            this.panShow32.PerformLayout();
            this.panShow64.ResumeLayout(false);
            this.panShow64.PerformLayout();
            this.panShow128.ResumeLayout(false);
            this.panShow128.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Panel panCustomeSize;
        private System.Windows.Forms.TextBox txtH;
        private System.Windows.Forms.TextBox txtW;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.CheckBox chkCustomSize;
        private System.Windows.Forms.ComboBox comSize;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        public System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Panel pan1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panAfterPrint;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panCommonProcess;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel flpOtherFee;
        private System.Windows.Forms.Panel panOther1;
        private System.Windows.Forms.TextBox txtFee;
        private System.Windows.Forms.TextBox txtOtherName;
        private System.Windows.Forms.LinkLabel lnkAdd3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.LinkLabel lnkAdd2;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.LinkLabel lnkAdd1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.FlowLayoutPanel flpItemOption;
        private System.Windows.Forms.Panel panShow2;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panShow4;
        private System.Windows.Forms.TextBox txtQianLei;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel panShow8;
        private System.Windows.Forms.TextBox txtHouLei;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panShow16;
        private System.Windows.Forms.TextBox txtPiao;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Panel panShow32;
        private System.Windows.Forms.TextBox txtLian;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Panel panShow64;
        private System.Windows.Forms.ComboBox comCutWay;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Panel panShow128;
        private System.Windows.Forms.ComboBox comRidge;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panQuotResult;
        private System.Windows.Forms.FlowLayoutPanel flpProcessParams;
    }
}
