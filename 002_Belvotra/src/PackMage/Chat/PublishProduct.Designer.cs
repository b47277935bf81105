namespace Belvotra.PackMage.Chat
{
    partial class PublishProduct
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

        private void InitializeComponent()
        {
            this.btnCheckVersion = new System.Windows.Forms.Button();
            this.btnPublish = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.lblAlert = new System.Windows.Forms.Label();
            this.btnPublishUpdata = new System.Windows.Forms.Button();
            this.lblUpdataV = new System.Windows.Forms.Label();
            this.txtUpdataV = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCheckVersion
            // 
            this.btnCheckVersion.Location = new System.Drawing.Point(40, 94);
            this.btnCheckVersion.Name = "btnCheckVersion";
            this.btnCheckVersion.Size = new System.Drawing.Size(80, 39);
            this.btnCheckVersion.TabIndex = 0;
            this.btnCheckVersion.Text = "版本检查";
            this.btnCheckVersion.UseVisualStyleBackColor = true;
            // 
            // btnPublish
            // 
            this.btnPublish.Location = new System.Drawing.Point(143, 94);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(86, 39);
            this.btnPublish.TabIndex = 1;
            this.btnPublish.Text = "发布";
            this.btnPublish.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(38, 32);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(89, 12);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "发布新版本为：";
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.AutoSize = true;
            this.lblNewVersion.ForeColor = System.Drawing.Color.Red;
            this.lblNewVersion.Location = new System.Drawing.Point(133, 32);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(47, 12);
            this.lblNewVersion.TabIndex = 2;
            this.lblNewVersion.Text = "X.X.X.X";
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.ForeColor = System.Drawing.Color.Blue;
            this.lblAlert.Location = new System.Drawing.Point(38, 56);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Size = new System.Drawing.Size(161, 12);
            this.lblAlert.TabIndex = 3;
            this.lblAlert.Text = "注意：此功能仅限管理员使用";
            // 
            // btnPublishUpdata
            // 
            this.btnPublishUpdata.Location = new System.Drawing.Point(143, 141);
            this.btnPublishUpdata.Name = "btnPublishUpdata";
            this.btnPublishUpdata.Size = new System.Drawing.Size(112, 39);
            this.btnPublishUpdata.TabIndex = 4;
            this.btnPublishUpdata.Text = "发布(更新器更新)";
            this.btnPublishUpdata.UseVisualStyleBackColor = true;
            this.btnPublishUpdata.Click += new System.EventHandler(this.btnPublishUpdata_Click);
            // 
            // lblUpdataV
            // 
            this.lblUpdataV.AutoSize = true;
            this.lblUpdataV.Location = new System.Drawing.Point(12, 141);
            this.lblUpdataV.Name = "lblUpdataV";
            this.lblUpdataV.Size = new System.Drawing.Size(89, 12);
            this.lblUpdataV.TabIndex = 5;
            this.lblUpdataV.Text = "更新器版本号：";
            // 
            // txtUpdataV
            // 
            this.txtUpdataV.Location = new System.Drawing.Point(14, 156);
            this.txtUpdataV.Name = "txtUpdataV";
            this.txtUpdataV.Size = new System.Drawing.Size(106, 21);
            this.txtUpdataV.TabIndex = 6;
            // 
            // PublishProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 192);
            this.Controls.Add(this.txtUpdataV);
            this.Controls.Add(this.lblUpdataV);
            this.Controls.Add(this.btnPublishUpdata);
            this.Controls.Add(this.lblAlert);
            this.Controls.Add(this.lblNewVersion);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnPublish);
            this.Controls.Add(this.btnCheckVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PublishProduct";
            this.Text = "发布新版本";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCheckVersion;
        private System.Windows.Forms.Button btnPublish;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblNewVersion;
        private System.Windows.Forms.Label lblAlert;
        private System.Windows.Forms.Button btnPublishUpdata;
        private System.Windows.Forms.Label lblUpdataV;
        private System.Windows.Forms.TextBox txtUpdataV;
    }
}
