using System.Windows.Forms;
namespace Belvotra.PackMage.Client
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Belvotra.PackMage.ControlLib;
    using Belvotra.PackMage.Resolution;

    public partial class BoxLibrary : System.Windows.Forms.Form
    {

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxLibrary));
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblBoxName = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.Label();
            this.lblBoxDescribe = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtBoxDescribe = new System.Windows.Forms.TextBox();
            this.pictboxImg2 = new System.Windows.Forms.PictureBox();
            this.pictboxImg1 = new System.Windows.Forms.PictureBox();
            this.dgBoxProperty = new System.Windows.Forms.DataGridView();
            this.propertyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.propertyValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictboxImg3 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtRightValue = new System.Windows.Forms.Label();
            this.lblRightValue = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnDelMyType = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picFind = new System.Windows.Forms.PictureBox();
            this.pTop = new System.Windows.Forms.Panel();
            this.ckbSortBoxes = new System.Windows.Forms.CheckBox();
            this.btnM3D = new System.Windows.Forms.Button();
            this.plLicense = new System.Windows.Forms.Panel();
            this.lblLicenseCount = new System.Windows.Forms.Label();
            this.lblLicenseText = new System.Windows.Forms.Label();
            this.lblShowUse = new System.Windows.Forms.LinkLabel();
            this.ckbAdjustLineExp = new System.Windows.Forms.CheckBox();
            this.menuBuyProject = new System.Windows.Forms.MenuStrip();
            this.menuBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.mBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.mPurchaseHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRegnow = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegnowTen = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegnowMonthly = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegnowYearly = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegnow4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegnow5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mRegnow6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mRegnowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.mEnOTYL = new System.Windows.Forms.ToolStripMenuItem();
            this.mEnOTCSYL = new System.Windows.Forms.ToolStripMenuItem();
            this.mEnTenTYL = new System.Windows.Forms.ToolStripMenuItem();
            this.mEnMFL = new System.Windows.Forms.ToolStripMenuItem();
            this.mEnYFL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mEnHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.btn3D2 = new System.Windows.Forms.Button();
            this.btn3D1 = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnExpand = new System.Windows.Forms.Button();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.btnActivation = new System.Windows.Forms.Button();
            this.txtQuery = new Belvotra.PackMage.ControlLib.DescribeTextBox();
            this.traZoom = new System.Windows.Forms.TrackBar();
            this.btnAddMyType = new System.Windows.Forms.Button();
            this.pBottom = new System.Windows.Forms.Panel();
            this.lblUpdataBox = new System.Windows.Forms.Label();
            this.pbUpdataBox = new System.Windows.Forms.ProgressBar();
            this.btnUpdataBox = new System.Windows.Forms.Button();
            this.lblMsg2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtBoxName = new Belvotra.PackMage.ControlLib.DescribeTextBox();
            this.lblShow = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mShowType = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMdetail = new System.Windows.Forms.ToolStripMenuItem();
            this.mImage1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mImage4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mImage2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mImage3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBoxList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mSysAddToType = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddToType = new System.Windows.Forms.ToolStripMenuItem();
            this.mRemoveFromType = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelectedBox = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditMyName = new System.Windows.Forms.ToolStripMenuItem();
            this.mDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mBuyBox = new System.Windows.Forms.ToolStripMenuItem();
            this.mLang = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.pMain = new System.Windows.Forms.Panel();
            this.pClient = new System.Windows.Forms.Panel();
            this.txtTotal = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lvBoxList = new Belvotra.PackMage.ControlLib.DoubleBufferListView();
            this.pRight = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.loadingCircle1 = new GraphObject.LoadingCircle();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxImg2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxImg1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgBoxProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxImg3)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFind)).BeginInit();
            this.pTop.SuspendLayout();
            this.plLicense.SuspendLayout();
            this.menuBuyProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.traZoom)).BeginInit();
            this.pBottom.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.menuBoxList.SuspendLayout();
            this.pMain.SuspendLayout();
            this.pClient.SuspendLayout();
            this.pRight.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel4.Controls.Add(this.txtName);
            this.panel4.Controls.Add(this.lblBoxName);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(210, 27);
            this.panel4.TabIndex = 6;
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtName.Location = new System.Drawing.Point(43, 8);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(163, 14);
            this.txtName.TabIndex = 1;
            this.txtName.WordWrap = false;
            // 
            // lblBoxName
            // 
            this.lblBoxName.AutoSize = true;
            this.lblBoxName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBoxName.ForeColor = System.Drawing.Color.Black;
            this.lblBoxName.Location = new System.Drawing.Point(6, 8);
            this.lblBoxName.Name = "lblBoxName";
            this.lblBoxName.Size = new System.Drawing.Size(31, 12);
            this.lblBoxName.TabIndex = 0;
            this.lblBoxName.Text = "名称";
            // 
            // txtStatus
            // 
            this.txtStatus.AutoSize = true;
            this.txtStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtStatus.ForeColor = System.Drawing.Color.Black;
            this.txtStatus.Location = new System.Drawing.Point(56, 174);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(0, 12);
            this.txtStatus.TabIndex = 5;
            this.txtStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.txtStatus.Click += new System.EventHandler(this.menuSelectedBox_Click);
            // 
            // lblBoxDescribe
            // 
            this.lblBoxDescribe.AutoSize = true;
            this.lblBoxDescribe.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBoxDescribe.ForeColor = System.Drawing.Color.Black;
            this.lblBoxDescribe.Location = new System.Drawing.Point(7, 35);
            this.lblBoxDescribe.Name = "lblBoxDescribe";
            this.lblBoxDescribe.Size = new System.Drawing.Size(41, 12);
            this.lblBoxDescribe.TabIndex = 3;
            this.lblBoxDescribe.Text = "描述：";
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpen.Location = new System.Drawing.Point(959, 33);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "打开(&O)";
            this.btnOpen.UseVisualStyleBackColor = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Location = new System.Drawing.Point(7, 174);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(41, 12);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "状态：";
            // 
            // txtBoxDescribe
            // 
            this.txtBoxDescribe.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoxDescribe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBoxDescribe.ForeColor = System.Drawing.Color.Black;
            this.txtBoxDescribe.Location = new System.Drawing.Point(54, 35);
            this.txtBoxDescribe.Multiline = true;
            this.txtBoxDescribe.Name = "txtBoxDescribe";
            this.txtBoxDescribe.ReadOnly = true;
            this.txtBoxDescribe.Size = new System.Drawing.Size(152, 127);
            this.txtBoxDescribe.TabIndex = 2;
            this.txtBoxDescribe.TabStop = false;
            // 
            // pictboxImg2
            // 
            this.pictboxImg2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictboxImg2.Location = new System.Drawing.Point(0, 36);
            this.pictboxImg2.Name = "pictboxImg2";
            this.pictboxImg2.Size = new System.Drawing.Size(105, 112);
            this.pictboxImg2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictboxImg2.TabIndex = 0;
            this.pictboxImg2.TabStop = false;
            // 
            // pictboxImg1
            // 
            this.pictboxImg1.Location = new System.Drawing.Point(20, 194);
            this.pictboxImg1.Name = "pictboxImg1";
            this.pictboxImg1.Size = new System.Drawing.Size(173, 173);
            this.pictboxImg1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictboxImg1.TabIndex = 8;
            this.pictboxImg1.TabStop = false;
            // 
            // dgBoxProperty
            // 
            this.dgBoxProperty.AllowUserToAddRows = false;
            this.dgBoxProperty.AllowUserToDeleteRows = false;
            this.dgBoxProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgBoxProperty.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgBoxProperty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBoxProperty.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgBoxProperty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgBoxProperty.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.propertyName,
            this.propertyValue});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgBoxProperty.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgBoxProperty.Location = new System.Drawing.Point(0, 240);
            this.dgBoxProperty.Name = "dgBoxProperty";
            this.dgBoxProperty.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBoxProperty.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgBoxProperty.RowHeadersVisible = false;
            this.dgBoxProperty.RowTemplate.Height = 23;
            this.dgBoxProperty.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBoxProperty.Size = new System.Drawing.Size(209, 7);
            this.dgBoxProperty.TabIndex = 1;
            this.dgBoxProperty.Visible = false;
            // 
            // propertyName
            // 
            this.propertyName.DataPropertyName = "propertyName";
            this.propertyName.Frozen = true;
            this.propertyName.HeaderText = "属性名称";
            this.propertyName.Name = "propertyName";
            this.propertyName.ReadOnly = true;
            // 
            // propertyValue
            // 
            this.propertyValue.DataPropertyName = "propertyValue";
            this.propertyValue.HeaderText = "属性值";
            this.propertyValue.Name = "propertyValue";
            this.propertyValue.ReadOnly = true;
            // 
            // pictboxImg3
            // 
            this.pictboxImg3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictboxImg3.Location = new System.Drawing.Point(105, 36);
            this.pictboxImg3.Name = "pictboxImg3";
            this.pictboxImg3.Size = new System.Drawing.Size(105, 112);
            this.pictboxImg3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictboxImg3.TabIndex = 1;
            this.pictboxImg3.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.txtRightValue);
            this.panel1.Controls.Add(this.lblRightValue);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.txtStatus);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.lblBoxDescribe);
            this.panel1.Controls.Add(this.txtBoxDescribe);
            this.panel1.Controls.Add(this.pictboxImg1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(210, 372);
            this.panel1.TabIndex = 0;
            // 
            // txtRightValue
            // 
            this.txtRightValue.AutoSize = true;
            this.txtRightValue.ForeColor = System.Drawing.Color.Black;
            this.txtRightValue.Location = new System.Drawing.Point(174, 174);
            this.txtRightValue.Name = "txtRightValue";
            this.txtRightValue.Size = new System.Drawing.Size(0, 12);
            this.txtRightValue.TabIndex = 10;
            // 
            // lblRightValue
            // 
            this.lblRightValue.AutoSize = true;
            this.lblRightValue.ForeColor = System.Drawing.Color.Black;
            this.lblRightValue.Location = new System.Drawing.Point(119, 174);
            this.lblRightValue.Name = "lblRightValue";
            this.lblRightValue.Size = new System.Drawing.Size(41, 12);
            this.lblRightValue.TabIndex = 9;
            this.lblRightValue.Text = "积分：";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(5, 39);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(185, 12);
            this.lblMsg.TabIndex = 7;
            this.lblMsg.Text = "常用的盒型,可以加入自定义分类.";
            // 
            // btnDelMyType
            // 
            this.btnDelMyType.Location = new System.Drawing.Point(843, 33);
            this.btnDelMyType.Name = "btnDelMyType";
            this.btnDelMyType.Size = new System.Drawing.Size(71, 23);
            this.btnDelMyType.TabIndex = 3;
            this.btnDelMyType.Text = "删除分类";
            this.btnDelMyType.UseVisualStyleBackColor = true;
            this.btnDelMyType.Visible = false;
            this.btnDelMyType.Click += new System.EventHandler(this.btnDelMyType_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(5, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(76, 16);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "盒型列表";
            // 
            // picFind
            // 
            this.picFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picFind.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.picFind.Image = global::Belvotra.PackMage.Client.Properties.Resources.zoom;
            this.picFind.Location = new System.Drawing.Point(1112, 33);
            this.picFind.Name = "picFind";
            this.picFind.Size = new System.Drawing.Size(19, 19);
            this.picFind.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFind.TabIndex = 5;
            this.picFind.TabStop = false;
            this.picFind.Click += new System.EventHandler(this.picFind_Click);
            // 
            // pTop
            // 
            this.pTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pTop.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pTop.Controls.Add(this.ckbSortBoxes);
            this.pTop.Controls.Add(this.btnM3D);
            this.pTop.Controls.Add(this.plLicense);
            this.pTop.Controls.Add(this.ckbAdjustLineExp);
            this.pTop.Controls.Add(this.menuBuyProject);
            this.pTop.Controls.Add(this.btn3D2);
            this.pTop.Controls.Add(this.btn3D1);
            this.pTop.Controls.Add(this.btnDetail);
            this.pTop.Controls.Add(this.btnExpand);
            this.pTop.Controls.Add(this.picClose);
            this.pTop.Controls.Add(this.btnActivation);
            this.pTop.Controls.Add(this.lblMsg);
            this.pTop.Controls.Add(this.lblTitle);
            this.pTop.Controls.Add(this.picFind);
            this.pTop.Controls.Add(this.txtQuery);
            this.pTop.Controls.Add(this.traZoom);
            this.pTop.ForeColor = System.Drawing.Color.White;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(1162, 59);
            this.pTop.TabIndex = 1;
            // 
            // ckbSortBoxes
            // 
            this.ckbSortBoxes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbSortBoxes.AutoSize = true;
            this.ckbSortBoxes.ForeColor = System.Drawing.Color.Black;
            this.ckbSortBoxes.Location = new System.Drawing.Point(521, 6);
            this.ckbSortBoxes.Name = "ckbSortBoxes";
            this.ckbSortBoxes.Size = new System.Drawing.Size(96, 16);
            this.ckbSortBoxes.TabIndex = 142;
            this.ckbSortBoxes.Text = "启动盒型排序";
            this.ckbSortBoxes.UseVisualStyleBackColor = true;
            this.ckbSortBoxes.Visible = false;
            // 
            // btnM3D
            // 
            this.btnM3D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnM3D.BackColor = System.Drawing.Color.Transparent;
            this.btnM3D.BackgroundImage = global::Belvotra.PackMage.Client.Properties.Resources.mpic;
            this.btnM3D.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnM3D.FlatAppearance.BorderSize = 0;
            this.btnM3D.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnM3D.Location = new System.Drawing.Point(834, 34);
            this.btnM3D.Margin = new System.Windows.Forms.Padding(0);
            this.btnM3D.Name = "btnM3D";
            this.btnM3D.Size = new System.Drawing.Size(20, 20);
            this.btnM3D.TabIndex = 141;
            this.btnM3D.UseVisualStyleBackColor = false;
            this.btnM3D.Click += new System.EventHandler(this.btnM3D_Click);
            // 
            // plLicense
            // 
            this.plLicense.Controls.Add(this.lblLicenseCount);
            this.plLicense.Controls.Add(this.lblLicenseText);
            this.plLicense.Controls.Add(this.lblShowUse);
            this.plLicense.Location = new System.Drawing.Point(257, 31);
            this.plLicense.Name = "plLicense";
            this.plLicense.Size = new System.Drawing.Size(293, 25);
            this.plLicense.TabIndex = 139;
            this.plLicense.Visible = false;
            // 
            // lblLicenseCount
            // 
            this.lblLicenseCount.AutoSize = true;
            this.lblLicenseCount.ForeColor = System.Drawing.Color.Red;
            this.lblLicenseCount.Location = new System.Drawing.Point(98, 8);
            this.lblLicenseCount.Name = "lblLicenseCount";
            this.lblLicenseCount.Size = new System.Drawing.Size(11, 12);
            this.lblLicenseCount.TabIndex = 137;
            this.lblLicenseCount.Text = "0";
            // 
            // lblLicenseText
            // 
            this.lblLicenseText.AutoSize = true;
            this.lblLicenseText.ForeColor = System.Drawing.Color.Red;
            this.lblLicenseText.Location = new System.Drawing.Point(3, 8);
            this.lblLicenseText.Name = "lblLicenseText";
            this.lblLicenseText.Size = new System.Drawing.Size(77, 12);
            this.lblLicenseText.TabIndex = 136;
            this.lblLicenseText.Text = "未激活权限：";
            // 
            // lblShowUse
            // 
            this.lblShowUse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowUse.Location = new System.Drawing.Point(174, 8);
            this.lblShowUse.Name = "lblShowUse";
            this.lblShowUse.Size = new System.Drawing.Size(115, 12);
            this.lblShowUse.TabIndex = 138;
            this.lblShowUse.TabStop = true;
            this.lblShowUse.Text = "如何激活";
            this.lblShowUse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblShowUse_LinkClicked);
            // 
            // ckbAdjustLineExp
            // 
            this.ckbAdjustLineExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbAdjustLineExp.AutoSize = true;
            this.ckbAdjustLineExp.Location = new System.Drawing.Point(770, 6);
            this.ckbAdjustLineExp.Name = "ckbAdjustLineExp";
            this.ckbAdjustLineExp.Size = new System.Drawing.Size(240, 16);
            this.ckbAdjustLineExp.TabIndex = 135;
            this.ckbAdjustLineExp.Text = "查看勾线（必须要用管理员账号启用！）";
            this.ckbAdjustLineExp.UseVisualStyleBackColor = true;
            this.ckbAdjustLineExp.Visible = false;
            this.ckbAdjustLineExp.Click += new System.EventHandler(this.ckbAdjustLineExp_Click);
            // 
            // menuBuyProject
            // 
            this.menuBuyProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.menuBuyProject.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.menuBuyProject.Dock = System.Windows.Forms.DockStyle.None;
            this.menuBuyProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBuy,
            this.menuRegnow,
            this.menuEnBuy});
            this.menuBuyProject.Location = new System.Drawing.Point(485, 31);
            this.menuBuyProject.Name = "menuBuyProject";
            this.menuBuyProject.Size = new System.Drawing.Size(202, 24);
            this.menuBuyProject.TabIndex = 134;
            this.menuBuyProject.Text = "menuStrip1";
            // 
            // menuBuy
            // 
            this.menuBuy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBuy,
            this.mPurchaseHelp});
            this.menuBuy.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.menuBuy.ForeColor = System.Drawing.Color.Blue;
            this.menuBuy.Name = "menuBuy";
            this.menuBuy.Size = new System.Drawing.Size(89, 20);
            this.menuBuy.Text = "购买授权方案";
            this.menuBuy.Visible = false;
            // 
            // mBuy
            // 
            this.mBuy.Font = new System.Drawing.Font("宋体", 9F);
            this.mBuy.Name = "mBuy";
            this.mBuy.Size = new System.Drawing.Size(142, 22);
            this.mBuy.Text = "购买授权方案";
            this.mBuy.Click += new System.EventHandler(this.mBuy_Click);
            // 
            // mPurchaseHelp
            // 
            this.mPurchaseHelp.Font = new System.Drawing.Font("宋体", 9F);
            this.mPurchaseHelp.Name = "mPurchaseHelp";
            this.mPurchaseHelp.Size = new System.Drawing.Size(142, 22);
            this.mPurchaseHelp.Text = "购买指南";
            this.mPurchaseHelp.Click += new System.EventHandler(this.mPurchaseHelp_Click);
            // 
            // menuRegnow
            // 
            this.menuRegnow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRegnowTen,
            this.mRegnowMonthly,
            this.mRegnowYearly,
            this.mRegnow4,
            this.mRegnow5,
            this.mRegnow6,
            this.toolStripSeparator1,
            this.mRegnowHelp});
            this.menuRegnow.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.menuRegnow.ForeColor = System.Drawing.Color.Blue;
            this.menuRegnow.Name = "menuRegnow";
            this.menuRegnow.Size = new System.Drawing.Size(65, 20);
            this.menuRegnow.Text = "Purchase";
            this.menuRegnow.Visible = false;
            // 
            // mRegnowTen
            // 
            this.mRegnowTen.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnowTen.Name = "mRegnowTen";
            this.mRegnowTen.Size = new System.Drawing.Size(310, 22);
            this.mRegnowTen.Text = "2D-To-3D Function Yearly License - 3DBox";
            this.mRegnowTen.Click += new System.EventHandler(this.mRegnowTen_Click);
            // 
            // mRegnowMonthly
            // 
            this.mRegnowMonthly.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnowMonthly.Name = "mRegnowMonthly";
            this.mRegnowMonthly.Size = new System.Drawing.Size(310, 22);
            this.mRegnowMonthly.Text = "One Template Yearly License - PY01";
            this.mRegnowMonthly.Click += new System.EventHandler(this.mRegnowMonthly_Click);
            // 
            // mRegnowYearly
            // 
            this.mRegnowYearly.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnowYearly.Name = "mRegnowYearly";
            this.mRegnowYearly.Size = new System.Drawing.Size(310, 22);
            this.mRegnowYearly.Text = "10 Templates Yearly License - PY10";
            this.mRegnowYearly.Click += new System.EventHandler(this.mRegnowYearly_Click);
            // 
            // mRegnow4
            // 
            this.mRegnow4.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnow4.Name = "mRegnow4";
            this.mRegnow4.Size = new System.Drawing.Size(310, 22);
            this.mRegnow4.Text = "Monthly Full License - PAM";
            this.mRegnow4.Click += new System.EventHandler(this.mRegnow4_Click);
            // 
            // mRegnow5
            // 
            this.mRegnow5.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnow5.Name = "mRegnow5";
            this.mRegnow5.Size = new System.Drawing.Size(310, 22);
            this.mRegnow5.Text = "Yearly Full Licnese - PAY";
            this.mRegnow5.Click += new System.EventHandler(this.mRegnow5_Click);
            // 
            // mRegnow6
            // 
            this.mRegnow6.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnow6.Name = "mRegnow6";
            this.mRegnow6.Size = new System.Drawing.Size(310, 22);
            this.mRegnow6.Text = "Lifetime Full Licnese - PLT";
            this.mRegnow6.Click += new System.EventHandler(this.mRegnow6_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(307, 6);
            // 
            // mRegnowHelp
            // 
            this.mRegnowHelp.Font = new System.Drawing.Font("宋体", 9F);
            this.mRegnowHelp.Name = "mRegnowHelp";
            this.mRegnowHelp.Size = new System.Drawing.Size(310, 22);
            this.mRegnowHelp.Text = "Purchase Help";
            this.mRegnowHelp.Click += new System.EventHandler(this.mRegnowHelp_Click);
            // 
            // menuEnBuy
            // 
            this.menuEnBuy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEnOTYL,
            this.mEnOTCSYL,
            this.mEnTenTYL,
            this.mEnMFL,
            this.mEnYFL,
            this.toolStripSeparator2,
            this.mEnHelp});
            this.menuEnBuy.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.menuEnBuy.ForeColor = System.Drawing.Color.Blue;
            this.menuEnBuy.Name = "menuEnBuy";
            this.menuEnBuy.Size = new System.Drawing.Size(65, 20);
            this.menuEnBuy.Text = "Purchase";
            this.menuEnBuy.Visible = false;
            // 
            // mEnOTYL
            // 
            this.mEnOTYL.Font = new System.Drawing.Font("宋体", 9F);
            this.mEnOTYL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mEnOTYL.Name = "mEnOTYL";
            this.mEnOTYL.Size = new System.Drawing.Size(388, 22);
            this.mEnOTYL.Text = "One Template Yearly License";
            this.mEnOTYL.Click += new System.EventHandler(this.mEnOTYL_Click);
            // 
            // mEnOTCSYL
            // 
            this.mEnOTCSYL.Font = new System.Drawing.Font("宋体", 9F);
            this.mEnOTCSYL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mEnOTCSYL.Name = "mEnOTCSYL";
            this.mEnOTCSYL.Size = new System.Drawing.Size(388, 22);
            this.mEnOTCSYL.Text = "One Template Customization Service and Yearly License";
            this.mEnOTCSYL.Click += new System.EventHandler(this.mEnOTCSYL_Click);
            // 
            // mEnTenTYL
            // 
            this.mEnTenTYL.Font = new System.Drawing.Font("宋体", 9F);
            this.mEnTenTYL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mEnTenTYL.Name = "mEnTenTYL";
            this.mEnTenTYL.Size = new System.Drawing.Size(388, 22);
            this.mEnTenTYL.Text = "10 Templates Yearly License";
            this.mEnTenTYL.Click += new System.EventHandler(this.mEnTenTYL_Click);
            // 
            // mEnMFL
            // 
            this.mEnMFL.Font = new System.Drawing.Font("宋体", 9F);
            this.mEnMFL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mEnMFL.Name = "mEnMFL";
            this.mEnMFL.Size = new System.Drawing.Size(388, 22);
            this.mEnMFL.Text = "Monthly Full License";
            this.mEnMFL.Click += new System.EventHandler(this.mEnMFL_Click);
            // 
            // mEnYFL
            // 
            this.mEnYFL.Font = new System.Drawing.Font("宋体", 9F);
            this.mEnYFL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mEnYFL.Name = "mEnYFL";
            this.mEnYFL.Size = new System.Drawing.Size(388, 22);
            this.mEnYFL.Text = "Yearly Full License";
            this.mEnYFL.Click += new System.EventHandler(this.mEnYFL_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(385, 6);
            // 
            // mEnHelp
            // 
            this.mEnHelp.Font = new System.Drawing.Font("宋体", 9F);
            this.mEnHelp.Name = "mEnHelp";
            this.mEnHelp.Size = new System.Drawing.Size(388, 22);
            this.mEnHelp.Text = "Purchase Help";
            this.mEnHelp.Click += new System.EventHandler(this.mRegnowHelp_Click);
            // 
            // btn3D2
            // 
            this.btn3D2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn3D2.BackColor = System.Drawing.Color.Transparent;
            this.btn3D2.BackgroundImage = global::Belvotra.PackMage.Client.Properties.Resources.BoxHov;
            this.btn3D2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn3D2.FlatAppearance.BorderSize = 0;
            this.btn3D2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn3D2.Location = new System.Drawing.Point(875, 34);
            this.btn3D2.Margin = new System.Windows.Forms.Padding(0);
            this.btn3D2.Name = "btn3D2";
            this.btn3D2.Size = new System.Drawing.Size(20, 20);
            this.btn3D2.TabIndex = 133;
            this.btn3D2.UseVisualStyleBackColor = false;
            this.btn3D2.Click += new System.EventHandler(this.btn3D2_Click);
            // 
            // btn3D1
            // 
            this.btn3D1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn3D1.BackColor = System.Drawing.Color.Transparent;
            this.btn3D1.BackgroundImage = global::Belvotra.PackMage.Client.Properties.Resources.BoxHov;
            this.btn3D1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn3D1.FlatAppearance.BorderSize = 0;
            this.btn3D1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn3D1.Location = new System.Drawing.Point(854, 34);
            this.btn3D1.Margin = new System.Windows.Forms.Padding(0);
            this.btn3D1.Name = "btn3D1";
            this.btn3D1.Size = new System.Drawing.Size(20, 20);
            this.btn3D1.TabIndex = 132;
            this.btn3D1.UseVisualStyleBackColor = false;
            this.btn3D1.Click += new System.EventHandler(this.btn3D1_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetail.BackColor = System.Drawing.Color.Transparent;
            this.btnDetail.BackgroundImage = global::Belvotra.PackMage.Client.Properties.Resources.Detail;
            this.btnDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDetail.FlatAppearance.BorderSize = 0;
            this.btnDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDetail.Location = new System.Drawing.Point(792, 35);
            this.btnDetail.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(20, 20);
            this.btnDetail.TabIndex = 131;
            this.btnDetail.UseVisualStyleBackColor = false;
            this.btnDetail.Click += new System.EventHandler(this.menuMdetail_Click);
            // 
            // btnExpand
            // 
            this.btnExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpand.BackColor = System.Drawing.Color.Transparent;
            this.btnExpand.BackgroundImage = global::Belvotra.PackMage.Client.Properties.Resources.BoxSimple;
            this.btnExpand.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExpand.FlatAppearance.BorderSize = 0;
            this.btnExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExpand.Location = new System.Drawing.Point(814, 34);
            this.btnExpand.Margin = new System.Windows.Forms.Padding(0);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(20, 20);
            this.btnExpand.TabIndex = 131;
            this.btnExpand.UseVisualStyleBackColor = false;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // picClose
            // 
            this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClose.Image = global::Belvotra.PackMage.Client.Properties.Resources.CloseBtn;
            this.picClose.Location = new System.Drawing.Point(1112, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(19, 19);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 10;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // btnActivation
            // 
            this.btnActivation.ForeColor = System.Drawing.Color.Red;
            this.btnActivation.Location = new System.Drawing.Point(257, 3);
            this.btnActivation.Name = "btnActivation";
            this.btnActivation.Size = new System.Drawing.Size(200, 27);
            this.btnActivation.TabIndex = 9;
            this.btnActivation.Text = "全盒型年授权激活";
            this.btnActivation.UseVisualStyleBackColor = true;
            this.btnActivation.Visible = false;
            this.btnActivation.Click += new System.EventHandler(this.btnActivation_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQuery.Describe = "";
            this.txtQuery.DescribeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtQuery.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtQuery.Location = new System.Drawing.Point(906, 32);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(200, 21);
            this.txtQuery.TabIndex = 3;
            this.txtQuery.UserColor = System.Drawing.SystemColors.WindowText;
            // 
            // traZoom
            // 
            this.traZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.traZoom.AutoSize = false;
            this.traZoom.LargeChange = 1;
            this.traZoom.Location = new System.Drawing.Point(690, 33);
            this.traZoom.Maximum = 3;
            this.traZoom.Minimum = 1;
            this.traZoom.Name = "traZoom";
            this.traZoom.Size = new System.Drawing.Size(100, 29);
            this.traZoom.TabIndex = 130;
            this.traZoom.TabStop = false;
            this.traZoom.TickStyle = System.Windows.Forms.TickStyle.None;
            this.traZoom.Value = 3;
            // 
            // btnAddMyType
            // 
            this.btnAddMyType.Location = new System.Drawing.Point(763, 33);
            this.btnAddMyType.Name = "btnAddMyType";
            this.btnAddMyType.Size = new System.Drawing.Size(71, 23);
            this.btnAddMyType.TabIndex = 2;
            this.btnAddMyType.Text = "增加分类";
            this.btnAddMyType.UseVisualStyleBackColor = true;
            this.btnAddMyType.Visible = false;
            this.btnAddMyType.Click += new System.EventHandler(this.btnAddMyType_Click);
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pBottom.Controls.Add(this.lblUpdataBox);
            this.pBottom.Controls.Add(this.pbUpdataBox);
            this.pBottom.Controls.Add(this.btnUpdataBox);
            this.pBottom.Controls.Add(this.btnDelMyType);
            this.pBottom.Controls.Add(this.btnAddMyType);
            this.pBottom.Controls.Add(this.btnOpen);
            this.pBottom.Controls.Add(this.lblMsg2);
            this.pBottom.Controls.Add(this.btnCancel);
            this.pBottom.Controls.Add(this.txtBoxName);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom.Location = new System.Drawing.Point(0, 566);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(1162, 63);
            this.pBottom.TabIndex = 4;
            // 
            // lblUpdataBox
            // 
            this.lblUpdataBox.AutoSize = true;
            this.lblUpdataBox.Location = new System.Drawing.Point(173, 12);
            this.lblUpdataBox.Name = "lblUpdataBox";
            this.lblUpdataBox.Size = new System.Drawing.Size(0, 12);
            this.lblUpdataBox.TabIndex = 8;
            // 
            // pbUpdataBox
            // 
            this.pbUpdataBox.Location = new System.Drawing.Point(22, 33);
            this.pbUpdataBox.Name = "pbUpdataBox";
            this.pbUpdataBox.Size = new System.Drawing.Size(191, 10);
            this.pbUpdataBox.TabIndex = 7;
            // 
            // btnUpdataBox
            // 
            this.btnUpdataBox.Location = new System.Drawing.Point(22, 7);
            this.btnUpdataBox.Name = "btnUpdataBox";
            this.btnUpdataBox.Size = new System.Drawing.Size(138, 23);
            this.btnUpdataBox.TabIndex = 6;
            this.btnUpdataBox.Text = "更新盒型";
            this.btnUpdataBox.UseVisualStyleBackColor = true;
            this.btnUpdataBox.Click += new System.EventHandler(this.btnUpdataBox_Click);
            // 
            // lblMsg2
            // 
            this.lblMsg2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg2.AutoSize = true;
            this.lblMsg2.Location = new System.Drawing.Point(807, 10);
            this.lblMsg2.Name = "lblMsg2";
            this.lblMsg2.Size = new System.Drawing.Size(107, 12);
            this.lblMsg2.TabIndex = 1;
            this.lblMsg2.Text = "输入名称直接打开:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(1053, 33);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtBoxName
            // 
            this.txtBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxName.Describe = "";
            this.txtBoxName.DescribeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtBoxName.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtBoxName.Location = new System.Drawing.Point(919, 7);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(212, 21);
            this.txtBoxName.TabIndex = 0;
            this.txtBoxName.UserColor = System.Drawing.SystemColors.WindowText;
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShow.ForeColor = System.Drawing.Color.Black;
            this.lblShow.Location = new System.Drawing.Point(6, 8);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(44, 12);
            this.lblShow.TabIndex = 1;
            this.lblShow.Text = "展示图";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel5.Controls.Add(this.lblShow);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(210, 27);
            this.panel5.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.pictboxImg3);
            this.panel3.Controls.Add(this.pictboxImg2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(210, 160);
            this.panel3.TabIndex = 0;
            // 
            // mShowType
            // 
            this.mShowType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMdetail,
            this.mImage1,
            this.mImage4,
            this.mImage2,
            this.mImage3});
            this.mShowType.Name = "mShowType";
            this.mShowType.Size = new System.Drawing.Size(135, 22);
            this.mShowType.Text = "查看";
            // 
            // btnMdetail
            // 
            this.btnMdetail.Name = "btnMdetail";
            this.btnMdetail.Size = new System.Drawing.Size(149, 22);
            this.btnMdetail.Text = "详细信息";
            this.btnMdetail.Click += new System.EventHandler(this.menuMdetail_Click);
            // 
            // mImage1
            // 
            this.mImage1.Name = "mImage1";
            this.mImage1.Size = new System.Drawing.Size(149, 22);
            this.mImage1.Text = "展开图";
            this.mImage1.Click += new System.EventHandler(this.menuImage_Click);
            // 
            // mImage4
            // 
            this.mImage4.Name = "mImage4";
            this.mImage4.Size = new System.Drawing.Size(149, 22);
            this.mImage4.Text = "展开图+3D图";
            this.mImage4.Click += new System.EventHandler(this.menuImage_Click);
            // 
            // mImage2
            // 
            this.mImage2.Name = "mImage2";
            this.mImage2.Size = new System.Drawing.Size(149, 22);
            this.mImage2.Text = "立体图";
            this.mImage2.Click += new System.EventHandler(this.menuImage_Click);
            // 
            // mImage3
            // 
            this.mImage3.Name = "mImage3";
            this.mImage3.Size = new System.Drawing.Size(149, 22);
            this.mImage3.Text = "3D图";
            this.mImage3.Click += new System.EventHandler(this.menuImage_Click);
            // 
            // menuBoxList
            // 
            this.menuBoxList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShowType,
            this.toolStripMenuItem1,
            this.mSysAddToType,
            this.mAddToType,
            this.mRemoveFromType,
            this.mSelectedBox,
            this.menuEditMyName,
            this.mDelete,
            this.toolStripMenuItem2,
            this.mBuyBox,
            this.mLang,
            this.menuProperty});
            this.menuBoxList.Name = "menuBoxList";
            this.menuBoxList.ShowImageMargin = false;
            this.menuBoxList.Size = new System.Drawing.Size(136, 236);
            this.menuBoxList.Opening += new System.ComponentModel.CancelEventHandler(this.menuBoxList_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(132, 6);
            this.toolStripMenuItem1.Visible = false;
            // 
            // mSysAddToType
            // 
            this.mSysAddToType.Name = "mSysAddToType";
            this.mSysAddToType.Size = new System.Drawing.Size(135, 22);
            this.mSysAddToType.Text = "管理员设置分类";
            this.mSysAddToType.DropDownOpening += new System.EventHandler(this.mSysAddToType_DropDownOpening);
            // 
            // mAddToType
            // 
            this.mAddToType.Name = "mAddToType";
            this.mAddToType.Size = new System.Drawing.Size(135, 22);
            this.mAddToType.Text = "加入类型...";
            this.mAddToType.DropDownOpening += new System.EventHandler(this.menuAddToType_DropDownOpening);
            // 
            // mRemoveFromType
            // 
            this.mRemoveFromType.Name = "mRemoveFromType";
            this.mRemoveFromType.Size = new System.Drawing.Size(135, 22);
            this.mRemoveFromType.Text = "移出类型...";
            this.mRemoveFromType.Visible = false;
            this.mRemoveFromType.Click += new System.EventHandler(this.menuRemoveFromType_Click);
            // 
            // mSelectedBox
            // 
            this.mSelectedBox.Name = "mSelectedBox";
            this.mSelectedBox.Size = new System.Drawing.Size(135, 22);
            this.mSelectedBox.Text = "选定盒型";
            this.mSelectedBox.Click += new System.EventHandler(this.menuSelectedBox_Click);
            // 
            // menuEditMyName
            // 
            this.menuEditMyName.Name = "menuEditMyName";
            this.menuEditMyName.Size = new System.Drawing.Size(135, 22);
            this.menuEditMyName.Text = "修改备注名称...";
            this.menuEditMyName.Visible = false;
            this.menuEditMyName.Click += new System.EventHandler(this.menuEditMyName_Click);
            // 
            // mDelete
            // 
            this.mDelete.Name = "mDelete";
            this.mDelete.Size = new System.Drawing.Size(135, 22);
            this.mDelete.Text = "删除";
            this.mDelete.Click += new System.EventHandler(this.mDelete_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(132, 6);
            this.toolStripMenuItem2.Visible = false;
            // 
            // mBuyBox
            // 
            this.mBuyBox.Name = "mBuyBox";
            this.mBuyBox.Size = new System.Drawing.Size(135, 22);
            this.mBuyBox.Text = "购买";
            this.mBuyBox.Click += new System.EventHandler(this.mBuyBox_Click);
            // 
            // mLang
            // 
            this.mLang.Name = "mLang";
            this.mLang.Size = new System.Drawing.Size(135, 22);
            this.mLang.Text = "参数语言配置";
            this.mLang.Click += new System.EventHandler(this.mLang_Click);
            // 
            // menuProperty
            // 
            this.menuProperty.Name = "menuProperty";
            this.menuProperty.Size = new System.Drawing.Size(135, 22);
            this.menuProperty.Text = "属性";
            this.menuProperty.Visible = false;
            this.menuProperty.Click += new System.EventHandler(this.menuProperty_Click);
            // 
            // pMain
            // 
            this.pMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMain.BackColor = System.Drawing.Color.White;
            this.pMain.Controls.Add(this.pClient);
            this.pMain.Controls.Add(this.pRight);
            this.pMain.Controls.Add(this.pBottom);
            this.pMain.Location = new System.Drawing.Point(0, 58);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(1162, 629);
            this.pMain.TabIndex = 0;
            // 
            // pClient
            // 
            this.pClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pClient.Controls.Add(this.txtTotal);
            this.pClient.Controls.Add(this.lblTotal);
            this.pClient.Controls.Add(this.lvBoxList);
            this.pClient.Location = new System.Drawing.Point(22, 0);
            this.pClient.Name = "pClient";
            this.pClient.Size = new System.Drawing.Size(926, 566);
            this.pClient.TabIndex = 2;
            // 
            // txtTotal
            // 
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.AutoSize = true;
            this.txtTotal.ForeColor = System.Drawing.Color.Red;
            this.txtTotal.Location = new System.Drawing.Point(882, 551);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(11, 12);
            this.txtTotal.TabIndex = 2;
            this.txtTotal.Text = "0";
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(835, 551);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(41, 12);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "总数：";
            // 
            // lvBoxList
            // 
            this.lvBoxList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvBoxList.ContextMenuStrip = this.menuBoxList;
            this.lvBoxList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBoxList.FullRowSelect = true;
            this.lvBoxList.HideSelection = false;
            this.lvBoxList.Location = new System.Drawing.Point(0, 0);
            this.lvBoxList.Margin = new System.Windows.Forms.Padding(1);
            this.lvBoxList.Name = "lvBoxList";
            this.lvBoxList.Size = new System.Drawing.Size(926, 566);
            this.lvBoxList.TabIndex = 0;
            this.lvBoxList.UseCompatibleStateImageBehavior = false;
            // 
            // pRight
            // 
            this.pRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pRight.Controls.Add(this.panel2);
            this.pRight.Controls.Add(this.panel1);
            this.pRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pRight.Location = new System.Drawing.Point(948, 0);
            this.pRight.Name = "pRight";
            this.pRight.Size = new System.Drawing.Size(214, 566);
            this.pRight.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgBoxProperty);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 372);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(210, 190);
            this.panel2.TabIndex = 2;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = true;
            this.loadingCircle1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loadingCircle1.BackColor = System.Drawing.SystemColors.Control;
            this.loadingCircle1.BackgroundImage = global::Belvotra.PackMage.Client.Properties.Resources.RunningBg;
            this.loadingCircle1.Color = System.Drawing.Color.Green;
            this.loadingCircle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new System.Drawing.Point(480, 318);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.Size = new System.Drawing.Size(203, 51);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = GraphObject.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 7;
            this.loadingCircle1.Text = "loadingCircle1";
            this.loadingCircle1.Visible = false;
            // 
            // BoxLibrary
            // 
            this.AcceptButton = this.btnOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1162, 687);
            this.Controls.Add(this.loadingCircle1);
            this.Controls.Add(this.pMain);
            this.Controls.Add(this.pTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuBuyProject;
            this.Name = "BoxLibrary";
            this.Text = "BoxLibrary";
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxImg2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxImg1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgBoxProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxImg3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFind)).EndInit();
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.plLicense.ResumeLayout(false);
            this.plLicense.PerformLayout();
            this.menuBuyProject.ResumeLayout(false);
            this.menuBuyProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.traZoom)).EndInit();
            this.pBottom.ResumeLayout(false);
            this.pBottom.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.menuBoxList.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            this.pClient.ResumeLayout(false);
            this.pClient.PerformLayout();
            this.pRight.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
