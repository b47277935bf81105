using System.Resources;
namespace Belvotra.IxveLin.MultiLanguage
{
    partial class ChooseModular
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
            ResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseModular));
            this.lnkDefaultBox = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lnkDefaultBox
            // 
            this.lnkDefaultBox.AutoSize = true;
            this.lnkDefaultBox.Location = new System.Drawing.Point(12, 10);
            this.lnkDefaultBox.Name = "lnkDefaultBox";
            this.lnkDefaultBox.Size = new System.Drawing.Size(71, 12);
            this.lnkDefaultBox.TabIndex = 0;
            this.lnkDefaultBox.TabStop = true;
            this.lnkDefaultBox.Text = "Box Default";
            this.lnkDefaultBox.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDefaultBox_LinkClicked);
            // 
            // ChooseModular
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 412);
            this.Controls.Add(this.lnkDefaultBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChooseModular";
            this.Text = "ChooseModular";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lnkDefaultBox;
    }
}
