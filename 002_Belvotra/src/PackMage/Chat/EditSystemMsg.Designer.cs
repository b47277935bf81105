namespace Belvotra.PackMage.Chat
{
    partial class EditSystemMsg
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
            this.lblChinese = new System.Windows.Forms.Label();
            this.rtbChinese = new System.Windows.Forms.RichTextBox();
            this.rtbEnglish = new System.Windows.Forms.RichTextBox();
            this.lblEnglish = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBoxStyle = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblChinese
            // 
            this.lblChinese.AutoSize = true;
            this.lblChinese.Location = new System.Drawing.Point(15, 97);
            this.lblChinese.Name = "lblChinese";
            this.lblChinese.Size = new System.Drawing.Size(41, 12);
            this.lblChinese.TabIndex = 1;
            this.lblChinese.Text = "中文：";
            // 
            // rtbChinese
            // 
            this.rtbChinese.Location = new System.Drawing.Point(55, 52);
            this.rtbChinese.Name = "rtbChinese";
            this.rtbChinese.Size = new System.Drawing.Size(262, 102);
            this.rtbChinese.TabIndex = 2;
            this.rtbChinese.Text = "";
            // 
            // rtbEnglish
            // 
            this.rtbEnglish.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbEnglish.Location = new System.Drawing.Point(55, 160);
            this.rtbEnglish.Name = "rtbEnglish";
            this.rtbEnglish.Size = new System.Drawing.Size(262, 102);
            this.rtbEnglish.TabIndex = 4;
            this.rtbEnglish.Text = "";
            // 
            // lblEnglish
            // 
            this.lblEnglish.AutoSize = true;
            this.lblEnglish.Location = new System.Drawing.Point(15, 205);
            this.lblEnglish.Name = "lblEnglish";
            this.lblEnglish.Size = new System.Drawing.Size(41, 12);
            this.lblEnglish.TabIndex = 3;
            this.lblEnglish.Text = "英文：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "消息类型：";
            // 
            // cbBoxStyle
            // 
            this.cbBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxStyle.FormattingEnabled = true;
            this.cbBoxStyle.Location = new System.Drawing.Point(79, 20);
            this.cbBoxStyle.Name = "cbBoxStyle";
            this.cbBoxStyle.Size = new System.Drawing.Size(160, 20);
            this.cbBoxStyle.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(79, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "发送";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(178, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Chocolate;
            this.label2.Location = new System.Drawing.Point(80, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "* 系统消息将同时发送多服务器";
            // 
            // EditSystemMsg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(333, 349);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbBoxStyle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtbEnglish);
            this.Controls.Add(this.lblEnglish);
            this.Controls.Add(this.rtbChinese);
            this.Controls.Add(this.lblChinese);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditSystemMsg";
            this.Text = "发送系统消息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblChinese;
        private System.Windows.Forms.RichTextBox rtbChinese;
        private System.Windows.Forms.RichTextBox rtbEnglish;
        private System.Windows.Forms.Label lblEnglish;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbBoxStyle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
    }
}
