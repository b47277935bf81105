namespace Belvotra.PackMage.Chat
{
    partial class UserState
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserState));
            this.lblAccount = new System.Windows.Forms.Label();
            this.pcsActive = new System.Windows.Forms.ProgressBar();
            this.lblNote = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picSalesPromotion = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picSalesPromotion)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(3, 3);
            this.lblAccount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(47, 12);
            this.lblAccount.TabIndex = 0;
            this.lblAccount.Text = "account";
            // 
            // pcsActive
            // 
            this.pcsActive.Location = new System.Drawing.Point(10, 22);
            this.pcsActive.Name = "pcsActive";
            this.pcsActive.Size = new System.Drawing.Size(152, 13);
            this.pcsActive.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pcsActive.TabIndex = 1;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblNote.Location = new System.Drawing.Point(56, 3);
            this.lblNote.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 12);
            this.lblNote.TabIndex = 0;
            // 
            // picSalesPromotion
            // 
            this.picSalesPromotion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSalesPromotion.Image = ((System.Drawing.Image)(resources.GetObject("picSalesPromotion.Image")));
            this.picSalesPromotion.Location = new System.Drawing.Point(166, 19);
            this.picSalesPromotion.Name = "picSalesPromotion";
            this.picSalesPromotion.Size = new System.Drawing.Size(16, 16);
            this.picSalesPromotion.TabIndex = 3;
            this.picSalesPromotion.TabStop = false;
            this.toolTip1.SetToolTip(this.picSalesPromotion, "查看相关活动");
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblAccount);
            this.flowLayoutPanel1.Controls.Add(this.lblNote);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(186, 16);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // UserState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(193, 41);
            this.Controls.Add(this.picSalesPromotion);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.pcsActive);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserState";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.picSalesPromotion)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ProgressBar pcsActive;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox picSalesPromotion;
    }
}
