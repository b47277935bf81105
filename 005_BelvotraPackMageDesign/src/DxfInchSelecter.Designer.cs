using System;

namespace Belvotra.PackMage.Design
{
    public class DxfInchSelecter : System.Windows.Forms.Form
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DxfInchSelecter));
            this.lblContent = new System.Windows.Forms.Label();
            this.cmbSelecter = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new System.Drawing.Point(30, 20);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(77, 12);
            this.lblContent.TabIndex = 0;
            this.lblContent.Text = "请选择单位：";
            // 
            // cmbSelecter
            // 
            this.cmbSelecter.FormattingEnabled = true;
            this.cmbSelecter.Items.AddRange(new object[] {
            "Inch",
            "cm",
            "mm"});
            this.cmbSelecter.Location = new System.Drawing.Point(78, 47);
            this.cmbSelecter.Name = "cmbSelecter";
            this.cmbSelecter.Size = new System.Drawing.Size(121, 20);
            this.cmbSelecter.TabIndex = 1;
            this.cmbSelecter.SelectedIndexChanged += new System.EventHandler(this.cmbSelecter_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(210, 93);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DxfInchSelecter
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 135);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbSelecter);
            this.Controls.Add(this.lblContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DxfInchSelecter";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "单位";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public string FormText
        {
            set
            {
                this.Text = value;
            }
        }
        public string ContentText
        {
            set
            {
                this.lblContent.Text = value;
            }
        }
        public string BtnOkText
        {
            set
            {
                this.btnOK.Text = value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cmbSelecter.SelectedIndex > -1)
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            else
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
        }
        /// <summary>
        /// 0 = Inch,1 = cm,2 = mm
        /// </summary>
        public int SelectResult = 2;

        public DxfInchSelecter()
        {
            InitializeComponent();
            this.Load += new EventHandler(DxfInchSelecter_Load);
        }

        void DxfInchSelecter_Load(object sender, EventArgs e)
        {
            this.cmbSelecter.SelectedIndex = 2;
        }

        private void cmbSelecter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSelecter.SelectedIndex > -1)
            {
                this.SelectResult = this.cmbSelecter.SelectedIndex;
                this.btnOK.Enabled = true;
            }
            else
                this.btnOK.Enabled = false;
        }

        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.ComboBox cmbSelecter;
        private System.Windows.Forms.Button btnOK;
    }
}
