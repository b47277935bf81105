namespace Belvotra.PackMage.Chat
{
    partial class UserTrack
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserTrack));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbcData = new System.Windows.Forms.TabControl();
            this.tbpOrders = new System.Windows.Forms.TabPage();
            this.listOrders = new System.Windows.Forms.ListView();
            this.col_Prj = new System.Windows.Forms.ColumnHeader();
            this.col_Boxes = new System.Windows.Forms.ColumnHeader();
            this.col_PrjNum = new System.Windows.Forms.ColumnHeader();
            this.col_Func = new System.Windows.Forms.ColumnHeader();
            this.col_PrjFee = new System.Windows.Forms.ColumnHeader();
            this.col_ActiveBox = new System.Windows.Forms.ColumnHeader();
            this.col_PrjStatus = new System.Windows.Forms.ColumnHeader();
            this.tbpActiveSolution = new System.Windows.Forms.TabPage();
            this.lblBoxTotal = new System.Windows.Forms.Label();
            this.lblBoxPage = new System.Windows.Forms.Label();
            this.lblBoxPrePage = new System.Windows.Forms.LinkLabel();
            this.lblBoxNextPage = new System.Windows.Forms.LinkLabel();
            this.listBoxDetail = new System.Windows.Forms.ListView();
            this.col_BoxFunc = new System.Windows.Forms.ColumnHeader();
            this.col_Lang = new System.Windows.Forms.ColumnHeader();
            this.col_FromDate = new System.Windows.Forms.ColumnHeader();
            this.col_ToDate = new System.Windows.Forms.ColumnHeader();
            this.col_PrjFrom = new System.Windows.Forms.ColumnHeader();
            this.tbpBoxUse = new System.Windows.Forms.TabPage();
            this.lblChargeBoxCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listChargeBoxUse = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chartTrack = new Belvotra.PackMage.ControlLib.UserTrackChart();
            this.panDesc = new System.Windows.Forms.Panel();
            this.btnBoxDetail = new System.Windows.Forms.Button();
            this.btnDataDetail = new System.Windows.Forms.Button();
            this.txtNote = new System.Windows.Forms.RichTextBox();
            this.tabContent = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvData = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.col_UserID = new System.Windows.Forms.DataGridViewLinkColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserLang = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firstLoginDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastLoginDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderNumDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.purchaseBoxNumDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastActiveOrderTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastActiveOrderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastActiveOrderMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActiveOrderMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.disablingLastTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TestCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TestPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TestBoxCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstPayMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstPayDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstPayDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pGetClientListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblClientTotal = new System.Windows.Forms.Label();
            this.lblClientPage = new System.Windows.Forms.Label();
            this.lblClientPrePage = new System.Windows.Forms.LinkLabel();
            this.lblClientNextPage = new System.Windows.Forms.LinkLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdoLangAll = new System.Windows.Forms.RadioButton();
            this.rdoLangNotZh = new System.Windows.Forms.RadioButton();
            this.rdoLangZh = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoAllOrders = new System.Windows.Forms.RadioButton();
            this.rdoPayOrders = new System.Windows.Forms.RadioButton();
            this.rdoNotPayOrders = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTimeFilter = new System.Windows.Forms.CheckBox();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.cboTimeStyle = new System.Windows.Forms.ComboBox();
            this.btnGetList = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.col_Note = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.tbcData.SuspendLayout();
            this.tbpOrders.SuspendLayout();
            this.tbpActiveSolution.SuspendLayout();
            this.tbpBoxUse.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panDesc.SuspendLayout();
            this.tabContent.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pGetClientListBindingSource)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Track;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(12, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 35);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Chocolate;
            this.label2.Location = new System.Drawing.Point(49, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(169, 20);
            this.label2.TabIndex = 19;
            this.label2.Text = "订单用户数据分析";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbcData);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1041, 389);
            this.panel1.TabIndex = 24;
            // 
            // tbcData
            // 
            this.tbcData.Controls.Add(this.tbpOrders);
            this.tbcData.Controls.Add(this.tbpActiveSolution);
            this.tbcData.Controls.Add(this.tbpBoxUse);
            this.tbcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcData.ItemSize = new System.Drawing.Size(84, 25);
            this.tbcData.Location = new System.Drawing.Point(0, 161);
            this.tbcData.Name = "tbcData";
            this.tbcData.SelectedIndex = 0;
            this.tbcData.Size = new System.Drawing.Size(1041, 228);
            this.tbcData.TabIndex = 2;
            // 
            // tbpOrders
            // 
            this.tbpOrders.Controls.Add(this.listOrders);
            this.tbpOrders.Location = new System.Drawing.Point(4, 29);
            this.tbpOrders.Name = "tbpOrders";
            this.tbpOrders.Size = new System.Drawing.Size(1033, 195);
            this.tbpOrders.TabIndex = 0;
            this.tbpOrders.Text = "用户订单明细";
            this.tbpOrders.UseVisualStyleBackColor = true;
            // 
            // listOrders
            // 
            this.listOrders.BackColor = System.Drawing.Color.AliceBlue;
            this.listOrders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Prj,
            this.col_Boxes,
            this.col_PrjNum,
            this.col_Func,
            this.col_PrjFee,
            this.col_ActiveBox,
            this.col_PrjStatus,
            this.col_Note});
            this.listOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOrders.FullRowSelect = true;
            this.listOrders.Location = new System.Drawing.Point(0, 0);
            this.listOrders.Name = "listOrders";
            this.listOrders.Size = new System.Drawing.Size(1033, 195);
            this.listOrders.TabIndex = 3;
            this.listOrders.UseCompatibleStateImageBehavior = false;
            this.listOrders.View = System.Windows.Forms.View.Details;
            // 
            // col_Prj
            // 
            this.col_Prj.Text = "方案名称";
            this.col_Prj.Width = 100;
            // 
            // col_Boxes
            // 
            this.col_Boxes.Text = "方案盒型";
            this.col_Boxes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_Boxes.Width = 70;
            // 
            // col_PrjNum
            // 
            this.col_PrjNum.Text = "方案数量";
            this.col_PrjNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // col_Func
            // 
            this.col_Func.Text = "功能模块";
            this.col_Func.Width = 70;
            // 
            // col_PrjFee
            // 
            this.col_PrjFee.Text = "方案费用";
            this.col_PrjFee.Width = 80;
            // 
            // col_ActiveBox
            // 
            this.col_ActiveBox.Text = "激活盒型数量";
            this.col_ActiveBox.Width = 100;
            // 
            // col_PrjStatus
            // 
            this.col_PrjStatus.Text = "状态";
            this.col_PrjStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_PrjStatus.Width = 130;
            // 
            // tbpActiveSolution
            // 
            this.tbpActiveSolution.Controls.Add(this.lblBoxTotal);
            this.tbpActiveSolution.Controls.Add(this.lblBoxPage);
            this.tbpActiveSolution.Controls.Add(this.lblBoxPrePage);
            this.tbpActiveSolution.Controls.Add(this.lblBoxNextPage);
            this.tbpActiveSolution.Controls.Add(this.listBoxDetail);
            this.tbpActiveSolution.Location = new System.Drawing.Point(4, 29);
            this.tbpActiveSolution.Name = "tbpActiveSolution";
            this.tbpActiveSolution.Size = new System.Drawing.Size(1033, 195);
            this.tbpActiveSolution.TabIndex = 1;
            this.tbpActiveSolution.Text = "用户付费盒型/方案信息";
            this.tbpActiveSolution.UseVisualStyleBackColor = true;
            // 
            // lblBoxTotal
            // 
            this.lblBoxTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBoxTotal.AutoSize = true;
            this.lblBoxTotal.Location = new System.Drawing.Point(6, 178);
            this.lblBoxTotal.Name = "lblBoxTotal";
            this.lblBoxTotal.Size = new System.Drawing.Size(71, 12);
            this.lblBoxTotal.TabIndex = 12;
            this.lblBoxTotal.Text = "每页显示X条";
            // 
            // lblBoxPage
            // 
            this.lblBoxPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBoxPage.Location = new System.Drawing.Point(732, 178);
            this.lblBoxPage.Name = "lblBoxPage";
            this.lblBoxPage.Size = new System.Drawing.Size(199, 12);
            this.lblBoxPage.TabIndex = 9;
            this.lblBoxPage.Text = "总共XXXX条，当前10/10页";
            this.lblBoxPage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBoxPrePage
            // 
            this.lblBoxPrePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBoxPrePage.AutoSize = true;
            this.lblBoxPrePage.Enabled = false;
            this.lblBoxPrePage.Location = new System.Drawing.Point(937, 178);
            this.lblBoxPrePage.Name = "lblBoxPrePage";
            this.lblBoxPrePage.Size = new System.Drawing.Size(41, 12);
            this.lblBoxPrePage.TabIndex = 10;
            this.lblBoxPrePage.TabStop = true;
            this.lblBoxPrePage.Text = "上一页";
            // 
            // lblBoxNextPage
            // 
            this.lblBoxNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBoxNextPage.AutoSize = true;
            this.lblBoxNextPage.Enabled = false;
            this.lblBoxNextPage.Location = new System.Drawing.Point(985, 178);
            this.lblBoxNextPage.Name = "lblBoxNextPage";
            this.lblBoxNextPage.Size = new System.Drawing.Size(41, 12);
            this.lblBoxNextPage.TabIndex = 11;
            this.lblBoxNextPage.TabStop = true;
            this.lblBoxNextPage.Text = "下一页";
            // 
            // listBoxDetail
            // 
            this.listBoxDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxDetail.BackColor = System.Drawing.Color.AliceBlue;
            this.listBoxDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_BoxFunc,
            this.col_Lang,
            this.col_FromDate,
            this.col_ToDate,
            this.col_PrjFrom});
            this.listBoxDetail.FullRowSelect = true;
            this.listBoxDetail.Location = new System.Drawing.Point(0, 0);
            this.listBoxDetail.Name = "listBoxDetail";
            this.listBoxDetail.Size = new System.Drawing.Size(1033, 173);
            this.listBoxDetail.TabIndex = 8;
            this.listBoxDetail.UseCompatibleStateImageBehavior = false;
            this.listBoxDetail.View = System.Windows.Forms.View.Details;
            // 
            // col_BoxFunc
            // 
            this.col_BoxFunc.Text = "功能模块";
            this.col_BoxFunc.Width = 100;
            // 
            // col_Lang
            // 
            this.col_Lang.Text = "语言";
            this.col_Lang.Width = 50;
            // 
            // col_FromDate
            // 
            this.col_FromDate.Text = "最近购买生效时间";
            this.col_FromDate.Width = 150;
            // 
            // col_ToDate
            // 
            this.col_ToDate.Text = "最近购买失效时间";
            this.col_ToDate.Width = 150;
            // 
            // col_PrjFrom
            // 
            this.col_PrjFrom.Text = "方案";
            this.col_PrjFrom.Width = 100;
            // 
            // tbpBoxUse
            // 
            this.tbpBoxUse.Controls.Add(this.lblChargeBoxCount);
            this.tbpBoxUse.Controls.Add(this.label4);
            this.tbpBoxUse.Controls.Add(this.listChargeBoxUse);
            this.tbpBoxUse.Location = new System.Drawing.Point(4, 29);
            this.tbpBoxUse.Name = "tbpBoxUse";
            this.tbpBoxUse.Size = new System.Drawing.Size(1033, 195);
            this.tbpBoxUse.TabIndex = 2;
            this.tbpBoxUse.Text = "盒型(付费)使用情况";
            this.tbpBoxUse.UseVisualStyleBackColor = true;
            // 
            // lblChargeBoxCount
            // 
            this.lblChargeBoxCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblChargeBoxCount.AutoSize = true;
            this.lblChargeBoxCount.Location = new System.Drawing.Point(6, 178);
            this.lblChargeBoxCount.Name = "lblChargeBoxCount";
            this.lblChargeBoxCount.Size = new System.Drawing.Size(77, 12);
            this.lblChargeBoxCount.TabIndex = 10;
            this.lblChargeBoxCount.Text = "总共xx个盒型";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.LightGray;
            this.label4.Location = new System.Drawing.Point(361, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(305, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "请留意：付费盒型的使用数据只能统计2014.4以后的数据";
            // 
            // listChargeBoxUse
            // 
            this.listChargeBoxUse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listChargeBoxUse.BackColor = System.Drawing.Color.AliceBlue;
            this.listChargeBoxUse.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listChargeBoxUse.FullRowSelect = true;
            this.listChargeBoxUse.Location = new System.Drawing.Point(0, 0);
            this.listChargeBoxUse.Name = "listChargeBoxUse";
            this.listChargeBoxUse.Size = new System.Drawing.Size(1033, 175);
            this.listChargeBoxUse.TabIndex = 9;
            this.listChargeBoxUse.UseCompatibleStateImageBehavior = false;
            this.listChargeBoxUse.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "盒型ID";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "使用次数";
            this.columnHeader2.Width = 122;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "最近使用时间";
            this.columnHeader3.Width = 150;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chartTrack);
            this.panel2.Controls.Add(this.panDesc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1041, 161);
            this.panel2.TabIndex = 0;
            // 
            // chartTrack
            // 
            this.chartTrack.BackColor = System.Drawing.Color.AliceBlue;
            this.chartTrack.Direction = Belvotra.PackMage.ControlLib.LineDirection.Horizontal;
            this.chartTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTrack.Location = new System.Drawing.Point(0, 0);
            this.chartTrack.Name = "chartTrack";
            this.chartTrack.Offset = new System.Windows.Forms.Padding(30, 25, 30, 30);
            this.chartTrack.Size = new System.Drawing.Size(834, 161);
            this.chartTrack.TabIndex = 1;
            this.chartTrack.TrackPeriodSize = new System.Drawing.Size(40, 30);
            this.chartTrack.TrackPointRadius = 15;
            // 
            // panDesc
            // 
            this.panDesc.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.panDesc.Controls.Add(this.btnBoxDetail);
            this.panDesc.Controls.Add(this.btnDataDetail);
            this.panDesc.Controls.Add(this.txtNote);
            this.panDesc.Dock = System.Windows.Forms.DockStyle.Right;
            this.panDesc.Location = new System.Drawing.Point(834, 0);
            this.panDesc.Name = "panDesc";
            this.panDesc.Size = new System.Drawing.Size(207, 161);
            this.panDesc.TabIndex = 1;
            this.panDesc.Visible = false;
            // 
            // btnBoxDetail
            // 
            this.btnBoxDetail.Location = new System.Drawing.Point(19, 129);
            this.btnBoxDetail.Name = "btnBoxDetail";
            this.btnBoxDetail.Size = new System.Drawing.Size(170, 24);
            this.btnBoxDetail.TabIndex = 1;
            this.btnBoxDetail.Text = "查看购买的盒型权限";
            this.btnBoxDetail.UseVisualStyleBackColor = true;
            this.btnBoxDetail.Visible = false;
            // 
            // btnDataDetail
            // 
            this.btnDataDetail.Location = new System.Drawing.Point(19, 101);
            this.btnDataDetail.Name = "btnDataDetail";
            this.btnDataDetail.Size = new System.Drawing.Size(170, 24);
            this.btnDataDetail.TabIndex = 1;
            this.btnDataDetail.Text = "查看操作明细";
            this.btnDataDetail.UseVisualStyleBackColor = true;
            // 
            // txtNote
            // 
            this.txtNote.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.txtNote.ForeColor = System.Drawing.Color.Chocolate;
            this.txtNote.Location = new System.Drawing.Point(19, 15);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(170, 80);
            this.txtNote.TabIndex = 0;
            this.txtNote.Text = "";
            // 
            // tabContent
            // 
            this.tabContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabContent.Controls.Add(this.tabPage1);
            this.tabContent.Controls.Add(this.tabPage2);
            this.tabContent.Location = new System.Drawing.Point(0, 51);
            this.tabContent.Name = "tabContent";
            this.tabContent.Padding = new System.Drawing.Point(0, 0);
            this.tabContent.SelectedIndex = 0;
            this.tabContent.Size = new System.Drawing.Size(1049, 447);
            this.tabContent.TabIndex = 25;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvData);
            this.tabPage1.Controls.Add(this.panel5);
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1041, 421);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "下单用户列表";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_UserID,
            this.UserName,
            this.UserLang,
            this.registerDateDataGridViewTextBoxColumn,
            this.firstLoginDataGridViewTextBoxColumn,
            this.lastLoginDataGridViewTextBoxColumn,
            this.orderNumDataGridViewTextBoxColumn,
            this.purchaseBoxNumDataGridViewTextBoxColumn,
            this.lastActiveOrderTimeDataGridViewTextBoxColumn,
            this.lastActiveOrderDataGridViewTextBoxColumn,
            this.LastActiveOrderMoney,
            this.ActiveOrderMoney,
            this.disablingLastTimeDataGridViewTextBoxColumn,
            this.TestCount,
            this.TestPeriod,
            this.TestBoxCount,
            this.FirstPayMoney,
            this.FirstPayDetail,
            this.FirstPayDate});
            this.dgvData.DataSource = this.pGetClientListBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.ExcelButtonPoint = new System.Drawing.Point(0, 0);
            this.dgvData.Location = new System.Drawing.Point(192, 0);
            this.dgvData.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvData.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvData.MergeColumnNames")));
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowHeadersWidth = 20;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new System.Drawing.Size(849, 396);
            this.dgvData.TabIndex = 26;
            // 
            // col_UserID
            // 
            this.col_UserID.DataPropertyName = "UserID";
            this.col_UserID.Frozen = true;
            this.col_UserID.HeaderText = "用户ID";
            this.col_UserID.Name = "col_UserID";
            this.col_UserID.ReadOnly = true;
            this.col_UserID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_UserID.Width = 70;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "UserName";
            this.UserName.Frozen = true;
            this.UserName.HeaderText = "用户名";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            this.UserName.Width = 80;
            // 
            // UserLang
            // 
            this.UserLang.DataPropertyName = "UserLang";
            this.UserLang.Frozen = true;
            this.UserLang.HeaderText = "语言";
            this.UserLang.Name = "UserLang";
            this.UserLang.ReadOnly = true;
            this.UserLang.Width = 35;
            // 
            // registerDateDataGridViewTextBoxColumn
            // 
            this.registerDateDataGridViewTextBoxColumn.DataPropertyName = "RegisterDate";
            this.registerDateDataGridViewTextBoxColumn.HeaderText = "注册时间";
            this.registerDateDataGridViewTextBoxColumn.Name = "registerDateDataGridViewTextBoxColumn";
            this.registerDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.registerDateDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.registerDateDataGridViewTextBoxColumn.Width = 80;
            // 
            // firstLoginDataGridViewTextBoxColumn
            // 
            this.firstLoginDataGridViewTextBoxColumn.DataPropertyName = "FirstLogin";
            this.firstLoginDataGridViewTextBoxColumn.HeaderText = "首次登录";
            this.firstLoginDataGridViewTextBoxColumn.Name = "firstLoginDataGridViewTextBoxColumn";
            this.firstLoginDataGridViewTextBoxColumn.ReadOnly = true;
            this.firstLoginDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.firstLoginDataGridViewTextBoxColumn.Width = 80;
            // 
            // lastLoginDataGridViewTextBoxColumn
            // 
            this.lastLoginDataGridViewTextBoxColumn.DataPropertyName = "LastLogin";
            this.lastLoginDataGridViewTextBoxColumn.HeaderText = "最后登录";
            this.lastLoginDataGridViewTextBoxColumn.Name = "lastLoginDataGridViewTextBoxColumn";
            this.lastLoginDataGridViewTextBoxColumn.ReadOnly = true;
            this.lastLoginDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lastLoginDataGridViewTextBoxColumn.Width = 80;
            // 
            // orderNumDataGridViewTextBoxColumn
            // 
            this.orderNumDataGridViewTextBoxColumn.DataPropertyName = "OrderNum";
            this.orderNumDataGridViewTextBoxColumn.HeaderText = "付费/总订单数";
            this.orderNumDataGridViewTextBoxColumn.Name = "orderNumDataGridViewTextBoxColumn";
            this.orderNumDataGridViewTextBoxColumn.ReadOnly = true;
            this.orderNumDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.orderNumDataGridViewTextBoxColumn.Width = 90;
            // 
            // purchaseBoxNumDataGridViewTextBoxColumn
            // 
            this.purchaseBoxNumDataGridViewTextBoxColumn.DataPropertyName = "PurchaseBoxNum";
            this.purchaseBoxNumDataGridViewTextBoxColumn.HeaderText = "激活盒型/方案数";
            this.purchaseBoxNumDataGridViewTextBoxColumn.Name = "purchaseBoxNumDataGridViewTextBoxColumn";
            this.purchaseBoxNumDataGridViewTextBoxColumn.ReadOnly = true;
            this.purchaseBoxNumDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.purchaseBoxNumDataGridViewTextBoxColumn.Width = 105;
            // 
            // lastActiveOrderTimeDataGridViewTextBoxColumn
            // 
            this.lastActiveOrderTimeDataGridViewTextBoxColumn.DataPropertyName = "LastActiveOrderTime";
            this.lastActiveOrderTimeDataGridViewTextBoxColumn.HeaderText = "最近付单时间";
            this.lastActiveOrderTimeDataGridViewTextBoxColumn.Name = "lastActiveOrderTimeDataGridViewTextBoxColumn";
            this.lastActiveOrderTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.lastActiveOrderTimeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lastActiveOrderTimeDataGridViewTextBoxColumn.Width = 90;
            // 
            // lastActiveOrderDataGridViewTextBoxColumn
            // 
            this.lastActiveOrderDataGridViewTextBoxColumn.DataPropertyName = "LastActiveOrder";
            this.lastActiveOrderDataGridViewTextBoxColumn.HeaderText = "最近付费订单";
            this.lastActiveOrderDataGridViewTextBoxColumn.Name = "lastActiveOrderDataGridViewTextBoxColumn";
            this.lastActiveOrderDataGridViewTextBoxColumn.ReadOnly = true;
            this.lastActiveOrderDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lastActiveOrderDataGridViewTextBoxColumn.Width = 90;
            // 
            // LastActiveOrderMoney
            // 
            this.LastActiveOrderMoney.DataPropertyName = "LastActiveOrderMoney";
            this.LastActiveOrderMoney.HeaderText = "最近付单金额";
            this.LastActiveOrderMoney.Name = "LastActiveOrderMoney";
            this.LastActiveOrderMoney.ReadOnly = true;
            this.LastActiveOrderMoney.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LastActiveOrderMoney.Width = 90;
            // 
            // ActiveOrderMoney
            // 
            this.ActiveOrderMoney.DataPropertyName = "ActiveOrderMoney";
            this.ActiveOrderMoney.HeaderText = "累积金额";
            this.ActiveOrderMoney.Name = "ActiveOrderMoney";
            this.ActiveOrderMoney.ReadOnly = true;
            this.ActiveOrderMoney.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ActiveOrderMoney.Width = 60;
            // 
            // disablingLastTimeDataGridViewTextBoxColumn
            // 
            this.disablingLastTimeDataGridViewTextBoxColumn.DataPropertyName = "DisablingLastTime";
            this.disablingLastTimeDataGridViewTextBoxColumn.HeaderText = "下单失效时间";
            this.disablingLastTimeDataGridViewTextBoxColumn.Name = "disablingLastTimeDataGridViewTextBoxColumn";
            this.disablingLastTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.disablingLastTimeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TestCount
            // 
            this.TestCount.DataPropertyName = "TestCount";
            this.TestCount.HeaderText = "登录次数";
            this.TestCount.Name = "TestCount";
            this.TestCount.ReadOnly = true;
            this.TestCount.Width = 60;
            // 
            // TestPeriod
            // 
            this.TestPeriod.DataPropertyName = "TestPeriod";
            this.TestPeriod.HeaderText = "在线时长";
            this.TestPeriod.Name = "TestPeriod";
            this.TestPeriod.ReadOnly = true;
            this.TestPeriod.Width = 60;
            // 
            // TestBoxCount
            // 
            this.TestBoxCount.DataPropertyName = "TestBoxCount";
            this.TestBoxCount.HeaderText = "试用盒型数";
            this.TestBoxCount.Name = "TestBoxCount";
            this.TestBoxCount.ReadOnly = true;
            this.TestBoxCount.Width = 70;
            // 
            // FirstPayMoney
            // 
            this.FirstPayMoney.DataPropertyName = "FirstPayMoney";
            this.FirstPayMoney.HeaderText = "首单金额";
            this.FirstPayMoney.Name = "FirstPayMoney";
            this.FirstPayMoney.ReadOnly = true;
            this.FirstPayMoney.Width = 60;
            // 
            // FirstPayDetail
            // 
            this.FirstPayDetail.DataPropertyName = "FirstPayDetail";
            this.FirstPayDetail.HeaderText = "首单方案明细";
            this.FirstPayDetail.Name = "FirstPayDetail";
            this.FirstPayDetail.ReadOnly = true;
            this.FirstPayDetail.Width = 90;
            // 
            // FirstPayDate
            // 
            this.FirstPayDate.DataPropertyName = "FirstPayDate";
            this.FirstPayDate.HeaderText = "首登到首单间隔";
            this.FirstPayDate.Name = "FirstPayDate";
            this.FirstPayDate.ReadOnly = true;
            // 
            // pGetClientListBindingSource
            // 
            this.pGetClientListBindingSource.DataSource = typeof(Belvotra.PackMage.Connect2WCF.ServiceReference.P_Get_Client_List);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblClientTotal);
            this.panel5.Controls.Add(this.lblClientPage);
            this.panel5.Controls.Add(this.lblClientPrePage);
            this.panel5.Controls.Add(this.lblClientNextPage);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(192, 396);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(849, 25);
            this.panel5.TabIndex = 28;
            // 
            // lblClientTotal
            // 
            this.lblClientTotal.AutoSize = true;
            this.lblClientTotal.Location = new System.Drawing.Point(4, 7);
            this.lblClientTotal.Name = "lblClientTotal";
            this.lblClientTotal.Size = new System.Drawing.Size(71, 12);
            this.lblClientTotal.TabIndex = 1;
            this.lblClientTotal.Text = "每页显示X条";
            // 
            // lblClientPage
            // 
            this.lblClientPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClientPage.Location = new System.Drawing.Point(508, 7);
            this.lblClientPage.Name = "lblClientPage";
            this.lblClientPage.Size = new System.Drawing.Size(240, 12);
            this.lblClientPage.TabIndex = 1;
            this.lblClientPage.Text = "总共XXXX条，当前10/10页";
            this.lblClientPage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClientPrePage
            // 
            this.lblClientPrePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClientPrePage.AutoSize = true;
            this.lblClientPrePage.Enabled = false;
            this.lblClientPrePage.Location = new System.Drawing.Point(751, 7);
            this.lblClientPrePage.Name = "lblClientPrePage";
            this.lblClientPrePage.Size = new System.Drawing.Size(41, 12);
            this.lblClientPrePage.TabIndex = 2;
            this.lblClientPrePage.TabStop = true;
            this.lblClientPrePage.Text = "上一页";
            // 
            // lblClientNextPage
            // 
            this.lblClientNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClientNextPage.AutoSize = true;
            this.lblClientNextPage.Enabled = false;
            this.lblClientNextPage.Location = new System.Drawing.Point(799, 7);
            this.lblClientNextPage.Name = "lblClientNextPage";
            this.lblClientNextPage.Size = new System.Drawing.Size(41, 12);
            this.lblClientNextPage.TabIndex = 3;
            this.lblClientNextPage.TabStop = true;
            this.lblClientNextPage.Text = "下一页";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox3);
            this.panel4.Controls.Add(this.groupBox2);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Controls.Add(this.btnGetList);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(192, 421);
            this.panel4.TabIndex = 27;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdoLangAll);
            this.groupBox3.Controls.Add(this.rdoLangNotZh);
            this.groupBox3.Controls.Add(this.rdoLangZh);
            this.groupBox3.Location = new System.Drawing.Point(0, 234);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(189, 55);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "语言过滤";
            // 
            // rdoLangAll
            // 
            this.rdoLangAll.AutoSize = true;
            this.rdoLangAll.Checked = true;
            this.rdoLangAll.Location = new System.Drawing.Point(12, 25);
            this.rdoLangAll.Name = "rdoLangAll";
            this.rdoLangAll.Size = new System.Drawing.Size(47, 16);
            this.rdoLangAll.TabIndex = 0;
            this.rdoLangAll.TabStop = true;
            this.rdoLangAll.Text = "所有";
            this.rdoLangAll.UseVisualStyleBackColor = true;
            // 
            // rdoLangNotZh
            // 
            this.rdoLangNotZh.AutoSize = true;
            this.rdoLangNotZh.Location = new System.Drawing.Point(118, 25);
            this.rdoLangNotZh.Name = "rdoLangNotZh";
            this.rdoLangNotZh.Size = new System.Drawing.Size(59, 16);
            this.rdoLangNotZh.TabIndex = 0;
            this.rdoLangNotZh.Text = "非中文";
            this.rdoLangNotZh.UseVisualStyleBackColor = true;
            // 
            // rdoLangZh
            // 
            this.rdoLangZh.AutoSize = true;
            this.rdoLangZh.Location = new System.Drawing.Point(65, 25);
            this.rdoLangZh.Name = "rdoLangZh";
            this.rdoLangZh.Size = new System.Drawing.Size(47, 16);
            this.rdoLangZh.TabIndex = 0;
            this.rdoLangZh.Text = "中文";
            this.rdoLangZh.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoAllOrders);
            this.groupBox2.Controls.Add(this.rdoPayOrders);
            this.groupBox2.Controls.Add(this.rdoNotPayOrders);
            this.groupBox2.Location = new System.Drawing.Point(0, 122);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(189, 96);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "订单付费过滤";
            // 
            // rdoAllOrders
            // 
            this.rdoAllOrders.AutoSize = true;
            this.rdoAllOrders.Checked = true;
            this.rdoAllOrders.Location = new System.Drawing.Point(35, 22);
            this.rdoAllOrders.Name = "rdoAllOrders";
            this.rdoAllOrders.Size = new System.Drawing.Size(95, 16);
            this.rdoAllOrders.TabIndex = 35;
            this.rdoAllOrders.TabStop = true;
            this.rdoAllOrders.Text = "所有下单用户";
            this.rdoAllOrders.UseVisualStyleBackColor = true;
            // 
            // rdoPayOrders
            // 
            this.rdoPayOrders.AutoSize = true;
            this.rdoPayOrders.Location = new System.Drawing.Point(35, 44);
            this.rdoPayOrders.Name = "rdoPayOrders";
            this.rdoPayOrders.Size = new System.Drawing.Size(107, 16);
            this.rdoPayOrders.TabIndex = 35;
            this.rdoPayOrders.Text = "下单并付款用户";
            this.rdoPayOrders.UseVisualStyleBackColor = true;
            // 
            // rdoNotPayOrders
            // 
            this.rdoNotPayOrders.AutoSize = true;
            this.rdoNotPayOrders.Location = new System.Drawing.Point(35, 66);
            this.rdoNotPayOrders.Name = "rdoNotPayOrders";
            this.rdoNotPayOrders.Size = new System.Drawing.Size(119, 16);
            this.rdoNotPayOrders.TabIndex = 35;
            this.rdoNotPayOrders.Text = "下单但未付款用户";
            this.rdoNotPayOrders.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTimeFilter);
            this.groupBox1.Controls.Add(this.dateFrom);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.dateTo);
            this.groupBox1.Controls.Add(this.cboTimeStyle);
            this.groupBox1.Location = new System.Drawing.Point(0, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(189, 103);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "时间过滤";
            // 
            // chkTimeFilter
            // 
            this.chkTimeFilter.AutoSize = true;
            this.chkTimeFilter.ForeColor = System.Drawing.Color.Blue;
            this.chkTimeFilter.Location = new System.Drawing.Point(33, 20);
            this.chkTimeFilter.Name = "chkTimeFilter";
            this.chkTimeFilter.Size = new System.Drawing.Size(15, 14);
            this.chkTimeFilter.TabIndex = 31;
            this.toolTip1.SetToolTip(this.chkTimeFilter, "如未勾选，则以下单时间排序");
            this.chkTimeFilter.UseVisualStyleBackColor = true;
            // 
            // dateFrom
            // 
            this.dateFrom.Enabled = false;
            this.dateFrom.Location = new System.Drawing.Point(49, 43);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(115, 21);
            this.dateFrom.TabIndex = 29;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(25, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "To:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(13, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 12);
            this.label8.TabIndex = 28;
            this.label8.Text = "From:";
            // 
            // dateTo
            // 
            this.dateTo.Enabled = false;
            this.dateTo.Location = new System.Drawing.Point(49, 70);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(115, 21);
            this.dateTo.TabIndex = 30;
            // 
            // cboTimeStyle
            // 
            this.cboTimeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeStyle.FormattingEnabled = true;
            this.cboTimeStyle.Items.AddRange(new object[] {
            "下单时间",
            "注册时间"});
            this.cboTimeStyle.Location = new System.Drawing.Point(49, 17);
            this.cboTimeStyle.Name = "cboTimeStyle";
            this.cboTimeStyle.Size = new System.Drawing.Size(115, 20);
            this.cboTimeStyle.TabIndex = 33;
            // 
            // btnGetList
            // 
            this.btnGetList.Location = new System.Drawing.Point(59, 321);
            this.btnGetList.Name = "btnGetList";
            this.btnGetList.Size = new System.Drawing.Size(74, 45);
            this.btnGetList.TabIndex = 32;
            this.btnGetList.Text = "查找";
            this.btnGetList.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1041, 421);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "单个用户轨迹追踪";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtUserID);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btnCheck);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1041, 32);
            this.panel3.TabIndex = 25;
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(76, 6);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(175, 21);
            this.txtUserID.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(26, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "用户ID：";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(257, 5);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 23;
            this.btnCheck.Text = "查看";
            this.btnCheck.UseVisualStyleBackColor = true;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ForeColor = System.Drawing.Color.LightGray;
            this.richTextBox1.Location = new System.Drawing.Point(654, 11);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(390, 36);
            this.richTextBox1.TabIndex = 27;
            this.richTextBox1.Text = "请留意：由于操作数据未同步，而订单数据和用户信息有同步处理，所以\n这里的 [登录时间] 和单用户的 [盒型(付费)使用情况] 可能不准确。";
            // 
            // col_Note
            // 
            this.col_Note.Text = "订单备注";
            this.col_Note.Width = 200;
            // 
            // UserTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1049, 498);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.tabContent);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Name = "UserTrack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户轨迹追踪";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tbcData.ResumeLayout(false);
            this.tbpOrders.ResumeLayout(false);
            this.tbpActiveSolution.ResumeLayout(false);
            this.tbpActiveSolution.PerformLayout();
            this.tbpBoxUse.ResumeLayout(false);
            this.tbpBoxUse.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panDesc.ResumeLayout(false);
            this.tabContent.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pGetClientListBindingSource)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panDesc;
        private System.Windows.Forms.Panel panel2;
        private Belvotra.PackMage.ControlLib.UserTrackChart chartTrack;
        private System.Windows.Forms.Button btnBoxDetail;
        private System.Windows.Forms.Button btnDataDetail;
        private System.Windows.Forms.RichTextBox txtNote;
        private System.Windows.Forms.TabControl tabContent;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCheck;
        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvData;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnGetList;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.CheckBox chkTimeFilter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private System.Windows.Forms.ComboBox cboTimeStyle;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblClientTotal;
        private System.Windows.Forms.Label lblClientPage;
        private System.Windows.Forms.LinkLabel lblClientPrePage;
        private System.Windows.Forms.LinkLabel lblClientNextPage;
        private System.Windows.Forms.RadioButton rdoNotPayOrders;
        private System.Windows.Forms.RadioButton rdoPayOrders;
        private System.Windows.Forms.RadioButton rdoAllOrders;
        private System.Windows.Forms.BindingSource pGetClientListBindingSource;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tbcData;
        private System.Windows.Forms.TabPage tbpOrders;
        private System.Windows.Forms.TabPage tbpActiveSolution;
        private System.Windows.Forms.ListView listOrders;
        private System.Windows.Forms.ColumnHeader col_Prj;
        private System.Windows.Forms.ColumnHeader col_Boxes;
        private System.Windows.Forms.ColumnHeader col_PrjNum;
        private System.Windows.Forms.ColumnHeader col_Func;
        private System.Windows.Forms.ColumnHeader col_PrjFee;
        private System.Windows.Forms.ColumnHeader col_ActiveBox;
        private System.Windows.Forms.ColumnHeader col_PrjStatus;
        private System.Windows.Forms.Label lblBoxTotal;
        private System.Windows.Forms.Label lblBoxPage;
        private System.Windows.Forms.LinkLabel lblBoxPrePage;
        private System.Windows.Forms.LinkLabel lblBoxNextPage;
        private System.Windows.Forms.ListView listBoxDetail;
        private System.Windows.Forms.ColumnHeader col_BoxFunc;
        private System.Windows.Forms.ColumnHeader col_Lang;
        private System.Windows.Forms.ColumnHeader col_FromDate;
        private System.Windows.Forms.ColumnHeader col_ToDate;
        private System.Windows.Forms.ColumnHeader col_PrjFrom;
        private System.Windows.Forms.TabPage tbpBoxUse;
        private System.Windows.Forms.Label lblChargeBoxCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listChargeBoxUse;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdoLangAll;
        private System.Windows.Forms.RadioButton rdoLangNotZh;
        private System.Windows.Forms.RadioButton rdoLangZh;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewLinkColumn col_UserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserLang;
        private System.Windows.Forms.DataGridViewTextBoxColumn registerDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn firstLoginDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastLoginDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderNumDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn purchaseBoxNumDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastActiveOrderTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastActiveOrderDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastActiveOrderMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn ActiveOrderMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn disablingLastTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestBoxCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstPayMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstPayDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstPayDate;
        private System.Windows.Forms.ColumnHeader col_Note;
    }
}
