namespace Belvotra.PackMage.Chat
{
    partial class MutiLanguageMgr
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imgLstThumbnail = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabEx = new System.Windows.Forms.TabPage();
            this.gpbBackUp = new System.Windows.Forms.GroupBox();
            this.chkOnlyFlag = new System.Windows.Forms.CheckBox();
            this.dgvLangBackUp = new System.Windows.Forms.DataGridView();
            this.col_VersionTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_VersionLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Recovery = new System.Windows.Forms.DataGridViewLinkColumn();
            this.col_Delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lkbBackupLang = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.cboBackupLang = new System.Windows.Forms.ComboBox();
            this.gpbConvertLang = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.rdoTranToSym = new System.Windows.Forms.RadioButton();
            this.rdoSymToTran = new System.Windows.Forms.RadioButton();
            this.rdoNone = new System.Windows.Forms.RadioButton();
            this.btnCastLang = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cboTargetLang = new System.Windows.Forms.ComboBox();
            this.cboOriginLang = new System.Windows.Forms.ComboBox();
            this.tabM = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.picThumbnail = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.chkTranslate = new System.Windows.Forms.CheckBox();
            this.txtLanManager = new System.Windows.Forms.TextBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtEnName = new System.Windows.Forms.TextBox();
            this.txtChName = new System.Windows.Forms.TextBox();
            this.txtShortName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvwLanguage = new System.Windows.Forms.ListView();
            this.col_Lang = new System.Windows.Forms.ColumnHeader();
            this.col_ShortName = new System.Windows.Forms.ColumnHeader();
            this.col_Admin = new System.Windows.Forms.ColumnHeader();
            this.col_Translate = new System.Windows.Forms.ColumnHeader();
            this.col_Flag = new System.Windows.Forms.ColumnHeader();
            this.col_Sort = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSaveSort = new System.Windows.Forms.Button();
            this.btnSearchByName = new System.Windows.Forms.Button();
            this.txtSearchName = new Belvotra.PackMage.ControlLib.DescribeTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.imgLstOrigin = new System.Windows.Forms.ImageList(this.components);
            this.imgLstTarget = new System.Windows.Forms.ImageList(this.components);
            this.imgLstBackup = new System.Windows.Forms.ImageList(this.components);
            this.label14 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabEx.SuspendLayout();
            this.gpbBackUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLangBackUp)).BeginInit();
            this.gpbConvertLang.SuspendLayout();
            this.tabM.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgLstThumbnail
            // 
            this.imgLstThumbnail.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imgLstThumbnail.ImageSize = new System.Drawing.Size(22, 16);
            this.imgLstThumbnail.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Globe;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(12, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Chocolate;
            this.label2.Location = new System.Drawing.Point(49, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 20);
            this.label2.TabIndex = 21;
            this.label2.Text = "多语言管理面板";
            // 
            // tabEx
            // 
            this.tabEx.Controls.Add(this.gpbBackUp);
            this.tabEx.Controls.Add(this.gpbConvertLang);
            this.tabEx.Location = new System.Drawing.Point(4, 22);
            this.tabEx.Name = "tabEx";
            this.tabEx.Padding = new System.Windows.Forms.Padding(3);
            this.tabEx.Size = new System.Drawing.Size(1187, 489);
            this.tabEx.TabIndex = 1;
            this.tabEx.Text = "高级";
            this.tabEx.UseVisualStyleBackColor = true;
            // 
            // gpbBackUp
            // 
            this.gpbBackUp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbBackUp.Controls.Add(this.chkOnlyFlag);
            this.gpbBackUp.Controls.Add(this.dgvLangBackUp);
            this.gpbBackUp.Controls.Add(this.lkbBackupLang);
            this.gpbBackUp.Controls.Add(this.label11);
            this.gpbBackUp.Controls.Add(this.cboBackupLang);
            this.gpbBackUp.Location = new System.Drawing.Point(8, 163);
            this.gpbBackUp.Name = "gpbBackUp";
            this.gpbBackUp.Size = new System.Drawing.Size(846, 318);
            this.gpbBackUp.TabIndex = 1;
            this.gpbBackUp.TabStop = false;
            this.gpbBackUp.Text = "语言的备份和回复";
            // 
            // chkOnlyFlag
            // 
            this.chkOnlyFlag.AutoSize = true;
            this.chkOnlyFlag.Checked = true;
            this.chkOnlyFlag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyFlag.ForeColor = System.Drawing.Color.Silver;
            this.chkOnlyFlag.Location = new System.Drawing.Point(534, 37);
            this.chkOnlyFlag.Name = "chkOnlyFlag";
            this.chkOnlyFlag.Size = new System.Drawing.Size(120, 16);
            this.chkOnlyFlag.TabIndex = 6;
            this.chkOnlyFlag.Text = "只显示已发布语种";
            this.chkOnlyFlag.UseVisualStyleBackColor = true;
            // 
            // dgvLangBackUp
            // 
            this.dgvLangBackUp.AllowUserToAddRows = false;
            this.dgvLangBackUp.AllowUserToDeleteRows = false;
            this.dgvLangBackUp.BackgroundColor = System.Drawing.Color.White;
            this.dgvLangBackUp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvLangBackUp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_VersionTime,
            this.col_VersionLength,
            this.col_Recovery,
            this.col_Delete});
            this.dgvLangBackUp.Location = new System.Drawing.Point(100, 62);
            this.dgvLangBackUp.Name = "dgvLangBackUp";
            this.dgvLangBackUp.ReadOnly = true;
            this.dgvLangBackUp.RowHeadersVisible = false;
            this.dgvLangBackUp.RowTemplate.Height = 23;
            this.dgvLangBackUp.Size = new System.Drawing.Size(554, 250);
            this.dgvLangBackUp.TabIndex = 5;
            // 
            // col_VersionTime
            // 
            this.col_VersionTime.HeaderText = "版本生成时间";
            this.col_VersionTime.Name = "col_VersionTime";
            this.col_VersionTime.ReadOnly = true;
            this.col_VersionTime.Width = 200;
            // 
            // col_VersionLength
            // 
            this.col_VersionLength.HeaderText = "内容条数";
            this.col_VersionLength.Name = "col_VersionLength";
            this.col_VersionLength.ReadOnly = true;
            this.col_VersionLength.Width = 80;
            // 
            // col_Recovery
            // 
            dataGridViewCellStyle1.NullValue = "恢复数据";
            this.col_Recovery.DefaultCellStyle = dataGridViewCellStyle1;
            this.col_Recovery.HeaderText = "";
            this.col_Recovery.Name = "col_Recovery";
            this.col_Recovery.ReadOnly = true;
            this.col_Recovery.Width = 80;
            // 
            // col_Delete
            // 
            dataGridViewCellStyle2.NullValue = "删除备份";
            this.col_Delete.DefaultCellStyle = dataGridViewCellStyle2;
            this.col_Delete.HeaderText = "";
            this.col_Delete.Name = "col_Delete";
            this.col_Delete.ReadOnly = true;
            this.col_Delete.Width = 80;
            // 
            // lkbBackupLang
            // 
            this.lkbBackupLang.AutoSize = true;
            this.lkbBackupLang.Location = new System.Drawing.Point(366, 39);
            this.lkbBackupLang.Name = "lkbBackupLang";
            this.lkbBackupLang.Size = new System.Drawing.Size(77, 12);
            this.lkbBackupLang.TabIndex = 4;
            this.lkbBackupLang.TabStop = true;
            this.lkbBackupLang.Text = "备份当前数据";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label11.Location = new System.Drawing.Point(100, 39);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 3;
            this.label11.Text = "语种：";
            // 
            // cboBackupLang
            // 
            this.cboBackupLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboBackupLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBackupLang.FormattingEnabled = true;
            this.cboBackupLang.Location = new System.Drawing.Point(141, 34);
            this.cboBackupLang.MaxDropDownItems = 15;
            this.cboBackupLang.Name = "cboBackupLang";
            this.cboBackupLang.Size = new System.Drawing.Size(220, 22);
            this.cboBackupLang.TabIndex = 0;
            // 
            // gpbConvertLang
            // 
            this.gpbConvertLang.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbConvertLang.Controls.Add(this.label14);
            this.gpbConvertLang.Controls.Add(this.label13);
            this.gpbConvertLang.Controls.Add(this.rdoTranToSym);
            this.gpbConvertLang.Controls.Add(this.rdoSymToTran);
            this.gpbConvertLang.Controls.Add(this.rdoNone);
            this.gpbConvertLang.Controls.Add(this.btnCastLang);
            this.gpbConvertLang.Controls.Add(this.label10);
            this.gpbConvertLang.Controls.Add(this.label12);
            this.gpbConvertLang.Controls.Add(this.label9);
            this.gpbConvertLang.Controls.Add(this.label8);
            this.gpbConvertLang.Controls.Add(this.cboTargetLang);
            this.gpbConvertLang.Controls.Add(this.cboOriginLang);
            this.gpbConvertLang.Location = new System.Drawing.Point(8, 6);
            this.gpbConvertLang.Name = "gpbConvertLang";
            this.gpbConvertLang.Size = new System.Drawing.Size(846, 151);
            this.gpbConvertLang.TabIndex = 0;
            this.gpbConvertLang.TabStop = false;
            this.gpbConvertLang.Text = "语言复制";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Silver;
            this.label13.Location = new System.Drawing.Point(45, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(389, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "注：如果源语种和目标语种相同，将在下面的复制调整选项基础上作修改";
            // 
            // rdoTranToSym
            // 
            this.rdoTranToSym.AutoSize = true;
            this.rdoTranToSym.Location = new System.Drawing.Point(360, 99);
            this.rdoTranToSym.Name = "rdoTranToSym";
            this.rdoTranToSym.Size = new System.Drawing.Size(83, 16);
            this.rdoTranToSym.TabIndex = 3;
            this.rdoTranToSym.Text = "繁体转简体";
            this.rdoTranToSym.UseVisualStyleBackColor = true;
            // 
            // rdoSymToTran
            // 
            this.rdoSymToTran.AutoSize = true;
            this.rdoSymToTran.Location = new System.Drawing.Point(256, 99);
            this.rdoSymToTran.Name = "rdoSymToTran";
            this.rdoSymToTran.Size = new System.Drawing.Size(83, 16);
            this.rdoSymToTran.TabIndex = 3;
            this.rdoSymToTran.Text = "简体转繁体";
            this.rdoSymToTran.UseVisualStyleBackColor = true;
            // 
            // rdoNone
            // 
            this.rdoNone.AutoSize = true;
            this.rdoNone.Checked = true;
            this.rdoNone.Location = new System.Drawing.Point(200, 99);
            this.rdoNone.Name = "rdoNone";
            this.rdoNone.Size = new System.Drawing.Size(35, 16);
            this.rdoNone.TabIndex = 3;
            this.rdoNone.TabStop = true;
            this.rdoNone.Text = "无";
            this.rdoNone.UseVisualStyleBackColor = true;
            // 
            // btnCastLang
            // 
            this.btnCastLang.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCastLang.Location = new System.Drawing.Point(591, 37);
            this.btnCastLang.Name = "btnCastLang";
            this.btnCastLang.Size = new System.Drawing.Size(92, 76);
            this.btnCastLang.TabIndex = 2;
            this.btnCastLang.Text = "执行";
            this.btnCastLang.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Silver;
            this.label10.Location = new System.Drawing.Point(313, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "目标语种";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(114, 101);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "复制调整：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Silver;
            this.label9.Location = new System.Drawing.Point(45, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "源语种";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label8.Location = new System.Drawing.Point(278, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "-->";
            // 
            // cboTargetLang
            // 
            this.cboTargetLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTargetLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTargetLang.FormattingEnabled = true;
            this.cboTargetLang.Location = new System.Drawing.Point(315, 41);
            this.cboTargetLang.Name = "cboTargetLang";
            this.cboTargetLang.Size = new System.Drawing.Size(220, 22);
            this.cboTargetLang.TabIndex = 0;
            // 
            // cboOriginLang
            // 
            this.cboOriginLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboOriginLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOriginLang.FormattingEnabled = true;
            this.cboOriginLang.Location = new System.Drawing.Point(45, 41);
            this.cboOriginLang.Name = "cboOriginLang";
            this.cboOriginLang.Size = new System.Drawing.Size(220, 22);
            this.cboOriginLang.TabIndex = 0;
            // 
            // tabM
            // 
            this.tabM.Controls.Add(this.panel3);
            this.tabM.Controls.Add(this.panel1);
            this.tabM.Location = new System.Drawing.Point(4, 22);
            this.tabM.Name = "tabM";
            this.tabM.Padding = new System.Windows.Forms.Padding(3);
            this.tabM.Size = new System.Drawing.Size(1187, 489);
            this.tabM.TabIndex = 0;
            this.tabM.Text = "权限及排序管理";
            this.tabM.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.picThumbnail);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.chkActive);
            this.panel3.Controls.Add(this.chkTranslate);
            this.panel3.Controls.Add(this.txtLanManager);
            this.panel3.Controls.Add(this.txtDesc);
            this.panel3.Controls.Add(this.txtEnName);
            this.panel3.Controls.Add(this.txtChName);
            this.panel3.Controls.Add(this.txtShortName);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(794, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(390, 483);
            this.panel3.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.LightGray;
            this.label7.Location = new System.Drawing.Point(74, 317);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(269, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "注：排序修改保存请点击左上“确定排序并提交”";
            // 
            // picThumbnail
            // 
            this.picThumbnail.Location = new System.Drawing.Point(317, 38);
            this.picThumbnail.Name = "picThumbnail";
            this.picThumbnail.Size = new System.Drawing.Size(22, 16);
            this.picThumbnail.TabIndex = 4;
            this.picThumbnail.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(150, 291);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(117, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(50, 235);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(192, 16);
            this.chkActive.TabIndex = 2;
            this.chkActive.Text = "该语言是否生效(发布到客户端)";
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // chkTranslate
            // 
            this.chkTranslate.AutoSize = true;
            this.chkTranslate.Location = new System.Drawing.Point(50, 204);
            this.chkTranslate.Name = "chkTranslate";
            this.chkTranslate.Size = new System.Drawing.Size(144, 16);
            this.chkTranslate.TabIndex = 2;
            this.chkTranslate.Text = "该语言是否允许被翻译";
            this.chkTranslate.UseVisualStyleBackColor = true;
            // 
            // txtLanManager
            // 
            this.txtLanManager.Location = new System.Drawing.Point(150, 164);
            this.txtLanManager.Name = "txtLanManager";
            this.txtLanManager.Size = new System.Drawing.Size(189, 21);
            this.txtLanManager.TabIndex = 1;
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(150, 132);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.Size = new System.Drawing.Size(189, 21);
            this.txtDesc.TabIndex = 1;
            // 
            // txtEnName
            // 
            this.txtEnName.Location = new System.Drawing.Point(150, 100);
            this.txtEnName.Name = "txtEnName";
            this.txtEnName.ReadOnly = true;
            this.txtEnName.Size = new System.Drawing.Size(189, 21);
            this.txtEnName.TabIndex = 1;
            // 
            // txtChName
            // 
            this.txtChName.Location = new System.Drawing.Point(150, 68);
            this.txtChName.Name = "txtChName";
            this.txtChName.ReadOnly = true;
            this.txtChName.Size = new System.Drawing.Size(189, 21);
            this.txtChName.TabIndex = 1;
            // 
            // txtShortName
            // 
            this.txtShortName.Location = new System.Drawing.Point(150, 36);
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.ReadOnly = true;
            this.txtShortName.Size = new System.Drawing.Size(162, 21);
            this.txtShortName.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(31, 168);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "语言管理员：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(31, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "描述：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(31, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "英文名称：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(31, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "中文名称：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "简写(ShortName)：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lvwLanguage);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(791, 483);
            this.panel1.TabIndex = 26;
            // 
            // lvwLanguage
            // 
            this.lvwLanguage.AllowDrop = true;
            this.lvwLanguage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwLanguage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Lang,
            this.col_ShortName,
            this.col_Admin,
            this.col_Translate,
            this.col_Flag,
            this.col_Sort});
            this.lvwLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwLanguage.FullRowSelect = true;
            this.lvwLanguage.GridLines = true;
            this.lvwLanguage.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwLanguage.Location = new System.Drawing.Point(0, 27);
            this.lvwLanguage.Name = "lvwLanguage";
            this.lvwLanguage.Size = new System.Drawing.Size(789, 454);
            this.lvwLanguage.SmallImageList = this.imgLstThumbnail;
            this.lvwLanguage.TabIndex = 23;
            this.lvwLanguage.TileSize = new System.Drawing.Size(200, 28);
            this.lvwLanguage.UseCompatibleStateImageBehavior = false;
            this.lvwLanguage.View = System.Windows.Forms.View.Details;
            // 
            // col_Lang
            // 
            this.col_Lang.Text = "语言";
            this.col_Lang.Width = 200;
            // 
            // col_ShortName
            // 
            this.col_ShortName.Text = "简写";
            this.col_ShortName.Width = 50;
            // 
            // col_Admin
            // 
            this.col_Admin.Text = "管理员";
            this.col_Admin.Width = 354;
            // 
            // col_Translate
            // 
            this.col_Translate.Text = "允许翻译";
            this.col_Translate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // col_Flag
            // 
            this.col_Flag.Text = "是否生效";
            this.col_Flag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // col_Sort
            // 
            this.col_Sort.Text = "排序";
            this.col_Sort.Width = 40;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSaveSort);
            this.panel2.Controls.Add(this.btnSearchByName);
            this.panel2.Controls.Add(this.txtSearchName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(789, 27);
            this.panel2.TabIndex = 24;
            // 
            // btnSaveSort
            // 
            this.btnSaveSort.ForeColor = System.Drawing.Color.Blue;
            this.btnSaveSort.Location = new System.Drawing.Point(373, 2);
            this.btnSaveSort.Name = "btnSaveSort";
            this.btnSaveSort.Size = new System.Drawing.Size(119, 23);
            this.btnSaveSort.TabIndex = 2;
            this.btnSaveSort.Text = "确定排序并提交";
            this.btnSaveSort.UseVisualStyleBackColor = true;
            // 
            // btnSearchByName
            // 
            this.btnSearchByName.BackColor = System.Drawing.SystemColors.Menu;
            this.btnSearchByName.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnSearchByName.FlatAppearance.MouseDownBackColor = System.Drawing.Color.AliceBlue;
            this.btnSearchByName.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSearchByName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchByName.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Search;
            this.btnSearchByName.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearchByName.Location = new System.Drawing.Point(216, 2);
            this.btnSearchByName.Name = "btnSearchByName";
            this.btnSearchByName.Size = new System.Drawing.Size(60, 23);
            this.btnSearchByName.TabIndex = 1;
            this.btnSearchByName.Text = "查找";
            this.btnSearchByName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearchByName.UseVisualStyleBackColor = false;
            // 
            // txtSearchName
            // 
            this.txtSearchName.Describe = "根据ShortName查找，为空则显示全部";
            this.txtSearchName.DescribeColor = System.Drawing.Color.LightGray;
            this.txtSearchName.ForeColor = System.Drawing.Color.LightGray;
            this.txtSearchName.Location = new System.Drawing.Point(5, 3);
            this.txtSearchName.Name = "txtSearchName";
            this.txtSearchName.Size = new System.Drawing.Size(206, 21);
            this.txtSearchName.TabIndex = 0;
            this.txtSearchName.UserColor = System.Drawing.SystemColors.WindowText;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabM);
            this.tabControl1.Controls.Add(this.tabEx);
            this.tabControl1.Location = new System.Drawing.Point(0, 53);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1195, 515);
            this.tabControl1.TabIndex = 23;
            // 
            // imgLstOrigin
            // 
            this.imgLstOrigin.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imgLstOrigin.ImageSize = new System.Drawing.Size(22, 16);
            this.imgLstOrigin.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgLstTarget
            // 
            this.imgLstTarget.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imgLstTarget.ImageSize = new System.Drawing.Size(22, 16);
            this.imgLstTarget.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgLstBackup
            // 
            this.imgLstBackup.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imgLstBackup.ImageSize = new System.Drawing.Size(22, 16);
            this.imgLstBackup.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Chocolate;
            this.label14.Location = new System.Drawing.Point(573, 116);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(137, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "* 此处已作多服务器同步";
            // 
            // MutiLanguageMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1192, 568);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Name = "MutiLanguageMgr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "多语言管理面板";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabEx.ResumeLayout(false);
            this.gpbBackUp.ResumeLayout(false);
            this.gpbBackUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLangBackUp)).EndInit();
            this.gpbConvertLang.ResumeLayout(false);
            this.gpbConvertLang.PerformLayout();
            this.tabM.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
