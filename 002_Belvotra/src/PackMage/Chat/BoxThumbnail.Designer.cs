using Belvotra.PackMage.Chat.Properties;

namespace Belvotra.PackMage.Chat
{
    partial class BoxThumbnail
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            this.webThumbnail = new System.Windows.Forms.WebBrowser();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // webThumbnail
            // 
            this.webThumbnail.Location = new System.Drawing.Point(0, 0);
            this.webThumbnail.MinimumSize = new System.Drawing.Size(20, 20);
            this.webThumbnail.Name = "webThumbnail";
            this.webThumbnail.ScrollBarsEnabled = false;
            this.webThumbnail.Size = new System.Drawing.Size(190, 190);
            this.webThumbnail.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = global::Belvotra.PackMage.Chat.Properties.Resources.xx;
            this.btnClose.Location = new System.Drawing.Point(169, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(17, 17);
            this.btnClose.TabIndex = 1;
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // BoxThumbnail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(190, 190);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.webThumbnail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BoxThumbnail";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webThumbnail;
        private System.Windows.Forms.Button btnClose;
    }
}
