namespace Belvotra.PackMage.Design.ToolForm
{
    partial class OutputPreview
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputPreview));
            this.panelList = new System.Windows.Forms.Panel();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.picColor = new System.Windows.Forms.PictureBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblInvert = new System.Windows.Forms.Label();
            this.picInvert = new System.Windows.Forms.PictureBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDash = new System.Windows.Forms.Button();
            this.btnSolid = new System.Windows.Forms.Button();
            this.lblHelp = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.txtQr = new System.Windows.Forms.TextBox();
            this.cbQr = new System.Windows.Forms.CheckBox();
            this.picOutDesign = new OutputDesign();
            this.gbOutput = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOutDesign)).BeginInit();
            this.gbOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelList
            // 
            this.panelList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelList.AutoScroll = true;
            this.panelList.BackColor = System.Drawing.Color.White;
            this.panelList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelList.Location = new System.Drawing.Point(754, 199);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(173, 463);
            this.panelList.TabIndex = 0;
            // 
            // lblBackColor
            // 
            this.lblBackColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.Location = new System.Drawing.Point(780, 122);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(41, 12);
            this.lblBackColor.TabIndex = 1;
            this.lblBackColor.Text = "背景色";
            // 
            // picColor
            // 
            this.picColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.picColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picColor.Location = new System.Drawing.Point(754, 118);
            this.picColor.Name = "picColor";
            this.picColor.Size = new System.Drawing.Size(20, 20);
            this.picColor.TabIndex = 2;
            this.picColor.TabStop = false;
            this.picColor.Click += new System.EventHandler(this.picColor_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(754, 170);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(173, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加线集";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(6, 69);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(161, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "导出文件";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblInvert
            // 
            this.lblInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInvert.AutoSize = true;
            this.lblInvert.Location = new System.Drawing.Point(780, 148);
            this.lblInvert.Name = "lblInvert";
            this.lblInvert.Size = new System.Drawing.Size(41, 12);
            this.lblInvert.TabIndex = 1;
            this.lblInvert.Text = "反选色";
            // 
            // picInvert
            // 
            this.picInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInvert.BackColor = System.Drawing.Color.White;
            this.picInvert.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picInvert.Location = new System.Drawing.Point(754, 144);
            this.picInvert.Name = "picInvert";
            this.picInvert.Size = new System.Drawing.Size(20, 20);
            this.picInvert.TabIndex = 2;
            this.picInvert.TabStop = false;
            this.picInvert.Click += new System.EventHandler(this.picInvert_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(635, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(111, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确认选择";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDash
            // 
            this.btnDash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDash.Location = new System.Drawing.Point(518, 12);
            this.btnDash.Name = "btnDash";
            this.btnDash.Size = new System.Drawing.Size(111, 23);
            this.btnDash.TabIndex = 7;
            this.btnDash.Text = "选择压线";
            this.btnDash.UseVisualStyleBackColor = true;
            this.btnDash.Visible = false;
            this.btnDash.Click += new System.EventHandler(this.btnDash_Click);
            // 
            // btnSolid
            // 
            this.btnSolid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSolid.Location = new System.Drawing.Point(401, 12);
            this.btnSolid.Name = "btnSolid";
            this.btnSolid.Size = new System.Drawing.Size(111, 23);
            this.btnSolid.TabIndex = 8;
            this.btnSolid.Text = "选择刀线";
            this.btnSolid.UseVisualStyleBackColor = true;
            this.btnSolid.Visible = false;
            this.btnSolid.Click += new System.EventHandler(this.btnSolid_Click);
            // 
            // lblHelp
            // 
            this.lblHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(12, 665);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(353, 12);
            this.lblHelp.TabIndex = 9;
            this.lblHelp.Text = "帮助：1、点击线集可添加线条；2、按住Ctrl可取消选中的线条；";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(284, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(111, 23);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "删除线集";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtQr
            // 
            this.txtQr.Location = new System.Drawing.Point(23, 42);
            this.txtQr.Name = "txtQr";
            this.txtQr.Size = new System.Drawing.Size(143, 21);
            this.txtQr.TabIndex = 11;
            // 
            // cbQr
            // 
            this.cbQr.AutoSize = true;
            this.cbQr.Location = new System.Drawing.Point(6, 20);
            this.cbQr.Name = "cbQr";
            this.cbQr.Size = new System.Drawing.Size(126, 16);
            this.cbQr.TabIndex = 12;
            this.cbQr.Text = "pdf带二维码内容：";
            this.cbQr.UseVisualStyleBackColor = true;
            // 
            // picOutDesign
            // 
            this.picOutDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picOutDesign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.picOutDesign.Band = 5F;
            this.picOutDesign.CtrlButton = false;
            this.picOutDesign.IsCtrl = false;
            this.picOutDesign.Location = new System.Drawing.Point(12, 12);
            this.picOutDesign.Name = "picOutDesign";
            this.picOutDesign.Size = new System.Drawing.Size(734, 650);
            this.picOutDesign.TabIndex = 5;
            this.picOutDesign.TabStop = false;
            this.picOutDesign.TagColor = "";
            this.picOutDesign.Zoom = 1F;
            // 
            // gbOutput
            // 
            this.gbOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOutput.Controls.Add(this.cbQr);
            this.gbOutput.Controls.Add(this.btnSave);
            this.gbOutput.Controls.Add(this.txtQr);
            this.gbOutput.Location = new System.Drawing.Point(754, 12);
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.Size = new System.Drawing.Size(173, 100);
            this.gbOutput.TabIndex = 13;
            this.gbOutput.TabStop = false;
            this.gbOutput.Text = "输出";
            // 
            // OutputPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(939, 686);
            this.Controls.Add(this.gbOutput);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.btnSolid);
            this.Controls.Add(this.btnDash);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.picOutDesign);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.picInvert);
            this.Controls.Add(this.lblInvert);
            this.Controls.Add(this.picColor);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.panelList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "OutputPreview";
            this.Text = "文件输出颜色调整";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInvert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOutDesign)).EndInit();
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelList;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.PictureBox picColor;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private OutputDesign picOutDesign;
        private System.Windows.Forms.Label lblInvert;
        private System.Windows.Forms.PictureBox picInvert;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnDash;
        private System.Windows.Forms.Button btnSolid;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox txtQr;
        private System.Windows.Forms.CheckBox cbQr;
        private System.Windows.Forms.GroupBox gbOutput;
    }
}
