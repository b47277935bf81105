namespace Belvotra.PackMage.MultiLanguage
{
    partial class LanguageConfig
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageConfig));
            this.lblApart = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblOrigion = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.lblKey = new System.Windows.Forms.Label();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnSaveSystem = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGoFirst = new System.Windows.Forms.Label();
            this.lblTmpSet = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.lblAllStep = new System.Windows.Forms.Label();
            this.lblGoEnd = new System.Windows.Forms.Label();
            this.txtCurrent = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picQueryLanguage = new System.Windows.Forms.PictureBox();
            this.chkBoxParams = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnQuery = new System.Windows.Forms.Button();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.btnGoPage = new System.Windows.Forms.Button();
            this.panItems = new System.Windows.Forms.Panel();
            this.menuHigh = new System.Windows.Forms.MenuStrip();
            this.menuSaveFields = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddFields = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteDirty = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopyToSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSaveAll = new System.Windows.Forms.Button();
            this.btnSaveSystemAll = new System.Windows.Forms.Button();
            this.panProgress = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnLeftAll = new System.Windows.Forms.Button();
            this.btnRightAll = new System.Windows.Forms.Button();
            this.btnTarget = new System.Windows.Forms.Button();
            this.btnOrigion = new System.Windows.Forms.Button();
            this.picTarget = new System.Windows.Forms.PictureBox();
            this.picOrigion = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQueryLanguage)).BeginInit();
            this.menuHigh.SuspendLayout();
            this.panProgress.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOrigion)).BeginInit();
            this.SuspendLayout();
            // 
            // lblApart
            // 
            this.lblApart.BackColor = System.Drawing.Color.Black;
            this.lblApart.Location = new System.Drawing.Point(11, 35);
            this.lblApart.Name = "lblApart";
            this.lblApart.Size = new System.Drawing.Size(1208, 1);
            this.lblApart.TabIndex = 15;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(763, 327);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.Event_ButtonClick_Save);
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(493, 14);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(41, 12);
            this.lblTarget.TabIndex = 12;
            this.lblTarget.Text = "Target";
            // 
            // lblOrigion
            // 
            this.lblOrigion.AutoSize = true;
            this.lblOrigion.Location = new System.Drawing.Point(240, 14);
            this.lblOrigion.Name = "lblOrigion";
            this.lblOrigion.Size = new System.Drawing.Size(47, 12);
            this.lblOrigion.TabIndex = 12;
            this.lblOrigion.Text = "Origion";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(106, 14);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(17, 12);
            this.lblId.TabIndex = 9;
            this.lblId.Text = "ID";
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new System.Drawing.Point(25, 15);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(23, 12);
            this.lblKey.TabIndex = 8;
            this.lblKey.Text = "Key";
            // 
            // btnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(737, 327);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(25, 23);
            this.btnLeft.TabIndex = 24;
            this.btnLeft.Text = "<-";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Visible = false;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(845, 327);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(25, 23);
            this.btnRight.TabIndex = 24;
            this.btnRight.Text = "->";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Visible = false;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnSaveSystem
            // 
            this.btnSaveSystem.Location = new System.Drawing.Point(1123, 327);
            this.btnSaveSystem.Name = "btnSaveSystem";
            this.btnSaveSystem.Size = new System.Drawing.Size(99, 23);
            this.btnSaveSystem.TabIndex = 14;
            this.btnSaveSystem.Text = "Save as system";
            this.btnSaveSystem.UseVisualStyleBackColor = true;
            this.btnSaveSystem.Visible = false;
            this.btnSaveSystem.Click += new System.EventHandler(this.Event_ButtonClick_Save);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(880, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "System";
            // 
            // lblGoFirst
            // 
            this.lblGoFirst.AutoSize = true;
            this.lblGoFirst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGoFirst.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoFirst.Location = new System.Drawing.Point(14, 20);
            this.lblGoFirst.Name = "lblGoFirst";
            this.lblGoFirst.Size = new System.Drawing.Size(17, 12);
            this.lblGoFirst.TabIndex = 69;
            this.lblGoFirst.Text = "|<";
            this.lblGoFirst.Click += new System.EventHandler(this.lblGoFirst_Click);
            // 
            // lblTmpSet
            // 
            this.lblTmpSet.AutoSize = true;
            this.lblTmpSet.Location = new System.Drawing.Point(141, 20);
            this.lblTmpSet.Name = "lblTmpSet";
            this.lblTmpSet.Size = new System.Drawing.Size(11, 12);
            this.lblTmpSet.TabIndex = 67;
            this.lblTmpSet.Text = "/";
            this.lblTmpSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(179, 14);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(66, 23);
            this.btnNext.TabIndex = 65;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Location = new System.Drawing.Point(40, 14);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(66, 23);
            this.btnPre.TabIndex = 64;
            this.btnPre.Text = "Back";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // lblAllStep
            // 
            this.lblAllStep.Location = new System.Drawing.Point(150, 17);
            this.lblAllStep.Name = "lblAllStep";
            this.lblAllStep.Size = new System.Drawing.Size(27, 18);
            this.lblAllStep.TabIndex = 68;
            this.lblAllStep.Text = "42";
            this.lblAllStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGoEnd
            // 
            this.lblGoEnd.AutoSize = true;
            this.lblGoEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGoEnd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGoEnd.Location = new System.Drawing.Point(251, 20);
            this.lblGoEnd.Name = "lblGoEnd";
            this.lblGoEnd.Size = new System.Drawing.Size(17, 12);
            this.lblGoEnd.TabIndex = 69;
            this.lblGoEnd.Text = ">|";
            this.lblGoEnd.Click += new System.EventHandler(this.lblGoEnd_Click);
            // 
            // txtCurrent
            // 
            this.txtCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrent.Location = new System.Drawing.Point(114, 18);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.Size = new System.Drawing.Size(24, 21);
            this.txtCurrent.TabIndex = 70;
            this.txtCurrent.Text = "1";
            this.txtCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrent.Enter += new System.EventHandler(this.txtCurrent_Enter);
            this.txtCurrent.Leave += new System.EventHandler(this.txtCurrent_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(6, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1208, 1);
            this.label4.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picQueryLanguage);
            this.panel1.Controls.Add(this.chkBoxParams);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Controls.Add(this.btnGoPage);
            this.panel1.Controls.Add(this.lblGoFirst);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtCurrent);
            this.panel1.Controls.Add(this.lblAllStep);
            this.panel1.Controls.Add(this.lblGoEnd);
            this.panel1.Controls.Add(this.btnPre);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.lblTmpSet);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 144);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1246, 62);
            this.panel1.TabIndex = 72;
            this.panel1.Visible = false;
            // 
            // picQueryLanguage
            // 
            this.picQueryLanguage.Location = new System.Drawing.Point(940, 20);
            this.picQueryLanguage.Name = "picQueryLanguage";
            this.picQueryLanguage.Size = new System.Drawing.Size(41, 22);
            this.picQueryLanguage.TabIndex = 77;
            this.picQueryLanguage.TabStop = false;
            // 
            // chkBoxParams
            // 
            this.chkBoxParams.AutoSize = true;
            this.chkBoxParams.Checked = true;
            this.chkBoxParams.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxParams.Location = new System.Drawing.Point(784, 20);
            this.chkBoxParams.Name = "chkBoxParams";
            this.chkBoxParams.Size = new System.Drawing.Size(156, 16);
            this.chkBoxParams.TabIndex = 76;
            this.chkBoxParams.Text = "Contain box parameters";
            this.chkBoxParams.UseVisualStyleBackColor = true;
            this.chkBoxParams.CheckedChanged += new System.EventHandler(this.chkBoxParams_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label2.Location = new System.Drawing.Point(297, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(269, 12);
            this.label2.TabIndex = 75;
            this.label2.Text = "Match with [Key],[Modular],[ID] and [Detail]";
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(702, 15);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 74;
            this.btnQuery.Text = "Search";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(299, 16);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(397, 21);
            this.txtQuery.TabIndex = 73;
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // btnGoPage
            // 
            this.btnGoPage.ForeColor = System.Drawing.Color.Red;
            this.btnGoPage.Location = new System.Drawing.Point(143, 38);
            this.btnGoPage.Name = "btnGoPage";
            this.btnGoPage.Size = new System.Drawing.Size(34, 23);
            this.btnGoPage.TabIndex = 72;
            this.btnGoPage.Text = "GO";
            this.btnGoPage.UseVisualStyleBackColor = true;
            this.btnGoPage.Visible = false;
            this.btnGoPage.Click += new System.EventHandler(this.btnGoPage_Click);
            this.btnGoPage.Enter += new System.EventHandler(this.btnGoPage_Enter);
            this.btnGoPage.Leave += new System.EventHandler(this.btnGoPage_Leave);
            // 
            // panItems
            // 
            this.panItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.panItems.Location = new System.Drawing.Point(0, 0);
            this.panItems.Name = "panItems";
            this.panItems.Size = new System.Drawing.Size(1246, 144);
            this.panItems.TabIndex = 73;
            this.panItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panItems_MouseEnter);
            // 
            // menuHigh
            // 
            this.menuHigh.BackColor = System.Drawing.SystemColors.Control;
            this.menuHigh.Dock = System.Windows.Forms.DockStyle.None;
            this.menuHigh.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveFields});
            this.menuHigh.Location = new System.Drawing.Point(1095, 5);
            this.menuHigh.Name = "menuHigh";
            this.menuHigh.Size = new System.Drawing.Size(151, 25);
            this.menuHigh.TabIndex = 74;
            this.menuHigh.Text = "menuStrip1";
            // 
            // menuSaveFields
            // 
            this.menuSaveFields.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddFields,
            this.menuDeleteDirty,
            this.menuSetBack,
            this.menuCopyToSystem});
            this.menuSaveFields.ForeColor = System.Drawing.Color.Blue;
            this.menuSaveFields.Image = global::Belvotra.PackMage.MultiLanguage.Properties.Resources.Setting;
            this.menuSaveFields.Name = "menuSaveFields";
            this.menuSaveFields.Size = new System.Drawing.Size(143, 21);
            this.menuSaveFields.Text = "Advanced Options";
            // 
            // menuAddFields
            // 
            this.menuAddFields.Name = "menuAddFields";
            this.menuAddFields.Size = new System.Drawing.Size(356, 22);
            this.menuAddFields.Text = "存入字段[内部功能]";
            this.menuAddFields.Visible = false;
            this.menuAddFields.Click += new System.EventHandler(this.menuAddFields_Click);
            // 
            // menuDeleteDirty
            // 
            this.menuDeleteDirty.Name = "menuDeleteDirty";
            this.menuDeleteDirty.Size = new System.Drawing.Size(356, 22);
            this.menuDeleteDirty.Text = "清除脏数据（本模块）";
            this.menuDeleteDirty.Click += new System.EventHandler(this.menuDeleteDirty_Click);
            // 
            // menuSetBack
            // 
            this.menuSetBack.Name = "menuSetBack";
            this.menuSetBack.Size = new System.Drawing.Size(356, 22);
            this.menuSetBack.Text = "Restore my language from the system language";
            this.menuSetBack.Click += new System.EventHandler(this.menuSetBack_Click);
            // 
            // menuCopyToSystem
            // 
            this.menuCopyToSystem.Enabled = false;
            this.menuCopyToSystem.Name = "menuCopyToSystem";
            this.menuCopyToSystem.Size = new System.Drawing.Size(356, 22);
            this.menuCopyToSystem.Text = "Cover the system language with mine";
            this.menuCopyToSystem.Click += new System.EventHandler(this.menuCopyToSystem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Modular";
            // 
            // btnSaveAll
            // 
            this.btnSaveAll.Location = new System.Drawing.Point(763, 7);
            this.btnSaveAll.Name = "btnSaveAll";
            this.btnSaveAll.Size = new System.Drawing.Size(81, 23);
            this.btnSaveAll.TabIndex = 14;
            this.btnSaveAll.Text = "Save All";
            this.btnSaveAll.UseVisualStyleBackColor = true;
            this.btnSaveAll.Click += new System.EventHandler(this.btnSaveAll_Click);
            this.btnSaveAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSaveAll_MouseDown);
            // 
            // btnSaveSystemAll
            // 
            this.btnSaveSystemAll.Location = new System.Drawing.Point(948, 7);
            this.btnSaveSystemAll.Name = "btnSaveSystemAll";
            this.btnSaveSystemAll.Size = new System.Drawing.Size(120, 23);
            this.btnSaveSystemAll.TabIndex = 14;
            this.btnSaveSystemAll.Text = "Save All System";
            this.btnSaveSystemAll.UseVisualStyleBackColor = true;
            this.btnSaveSystemAll.Click += new System.EventHandler(this.btnSaveSystemAll_Click);
            this.btnSaveSystemAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSaveSystemAll_MouseDown);
            // 
            // panProgress
            // 
            this.panProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panProgress.Controls.Add(this.btnCancel);
            this.panProgress.Controls.Add(this.label3);
            this.panProgress.Controls.Add(this.progressBar1);
            this.panProgress.Location = new System.Drawing.Point(355, 245);
            this.panProgress.Name = "panProgress";
            this.panProgress.Size = new System.Drawing.Size(527, 99);
            this.panProgress.TabIndex = 75;
            this.panProgress.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "Finished";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(69, 15);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(440, 27);
            this.progressBar1.TabIndex = 13;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.btnRight);
            this.panel2.Controls.Add(this.btnLeft);
            this.panel2.Controls.Add(this.btnSaveSystem);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panItems);
            this.panel2.Location = new System.Drawing.Point(0, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1246, 586);
            this.panel2.TabIndex = 76;
            // 
            // btnLeftAll
            // 
            this.btnLeftAll.Location = new System.Drawing.Point(738, 7);
            this.btnLeftAll.Name = "btnLeftAll";
            this.btnLeftAll.Size = new System.Drawing.Size(25, 23);
            this.btnLeftAll.TabIndex = 24;
            this.btnLeftAll.Text = "<-";
            this.btnLeftAll.UseVisualStyleBackColor = true;
            this.btnLeftAll.Click += new System.EventHandler(this.btnLeftAll_Click);
            // 
            // btnRightAll
            // 
            this.btnRightAll.Location = new System.Drawing.Point(844, 7);
            this.btnRightAll.Name = "btnRightAll";
            this.btnRightAll.Size = new System.Drawing.Size(25, 23);
            this.btnRightAll.TabIndex = 24;
            this.btnRightAll.Text = "->";
            this.btnRightAll.UseVisualStyleBackColor = true;
            this.btnRightAll.Click += new System.EventHandler(this.btnRightAll_Click);
            // 
            // btnTarget
            // 
            this.btnTarget.Image = global::Belvotra.PackMage.MultiLanguage.Properties.Resources.ZH_CN;
            this.btnTarget.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTarget.Location = new System.Drawing.Point(530, 8);
            this.btnTarget.Name = "btnTarget";
            this.btnTarget.Size = new System.Drawing.Size(188, 23);
            this.btnTarget.TabIndex = 21;
            this.btnTarget.Text = "button1";
            this.btnTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTarget.UseVisualStyleBackColor = true;
            this.btnTarget.Click += new System.EventHandler(this.btnTarget_Click);
            // 
            // btnOrigion
            // 
            this.btnOrigion.Image = global::Belvotra.PackMage.MultiLanguage.Properties.Resources.ZH_CN;
            this.btnOrigion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOrigion.Location = new System.Drawing.Point(287, 8);
            this.btnOrigion.Name = "btnOrigion";
            this.btnOrigion.Size = new System.Drawing.Size(180, 23);
            this.btnOrigion.TabIndex = 21;
            this.btnOrigion.Text = "United States of America";
            this.btnOrigion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOrigion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrigion.UseVisualStyleBackColor = true;
            this.btnOrigion.Click += new System.EventHandler(this.btnOrigion_Click);
            // 
            // picTarget
            // 
            this.picTarget.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picTarget.Image = global::Belvotra.PackMage.MultiLanguage.Properties.Resources.AutoRotate;
            this.picTarget.Location = new System.Drawing.Point(716, 8);
            this.picTarget.Name = "picTarget";
            this.picTarget.Size = new System.Drawing.Size(22, 22);
            this.picTarget.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTarget.TabIndex = 22;
            this.picTarget.TabStop = false;
            this.picTarget.Visible = false;
            this.picTarget.Click += new System.EventHandler(this.picTarget_Click);
            // 
            // picOrigion
            // 
            this.picOrigion.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picOrigion.Image = global::Belvotra.PackMage.MultiLanguage.Properties.Resources.AutoRotate;
            this.picOrigion.Location = new System.Drawing.Point(466, 8);
            this.picOrigion.Name = "picOrigion";
            this.picOrigion.Size = new System.Drawing.Size(22, 22);
            this.picOrigion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picOrigion.TabIndex = 22;
            this.picOrigion.TabStop = false;
            this.picOrigion.Visible = false;
            this.picOrigion.Click += new System.EventHandler(this.picOrigion_Click);
            // 
            // LanguageConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1253, 629);
            this.Controls.Add(this.btnRightAll);
            this.Controls.Add(this.panProgress);
            this.Controls.Add(this.btnLeftAll);
            this.Controls.Add(this.btnTarget);
            this.Controls.Add(this.btnOrigion);
            this.Controls.Add(this.lblApart);
            this.Controls.Add(this.btnSaveSystemAll);
            this.Controls.Add(this.btnSaveAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuHigh);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblOrigion);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.picTarget);
            this.Controls.Add(this.picOrigion);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LanguageConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LanguageConfig";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.LanguageConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQueryLanguage)).EndInit();
            this.menuHigh.ResumeLayout(false);
            this.menuHigh.PerformLayout();
            this.panProgress.ResumeLayout(false);
            this.panProgress.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOrigion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 窗体控件
        private System.Windows.Forms.Label lblApart;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label lblOrigion;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.PictureBox picOrigion;
        private System.Windows.Forms.PictureBox picTarget;
        private System.Windows.Forms.Button btnOrigion;
        private System.Windows.Forms.Button btnTarget;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnSaveSystem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGoFirst;
        private System.Windows.Forms.Label lblTmpSet;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Label lblAllStep;
        private System.Windows.Forms.Label lblGoEnd;
        private System.Windows.Forms.TextBox txtCurrent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panItems;
        private System.Windows.Forms.MenuStrip menuHigh;
        private System.Windows.Forms.ToolStripMenuItem menuSaveFields;
        private System.Windows.Forms.ToolStripMenuItem menuAddFields;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteDirty;
        private System.Windows.Forms.ToolStripMenuItem menuCopyToSystem;
        private System.Windows.Forms.ToolStripMenuItem menuSetBack;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSaveAll;
        private System.Windows.Forms.Button btnSaveSystemAll;
        private System.Windows.Forms.Panel panProgress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnLeftAll;
        private System.Windows.Forms.Button btnRightAll;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkBoxParams;
        private System.Windows.Forms.Button btnGoPage;
        private System.Windows.Forms.PictureBox picQueryLanguage;
        #endregion       
    }
}
