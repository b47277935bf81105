namespace Belvotra.Quotation.Modle.ProductModle
{
    partial class CustomMakeup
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
            this.cboMachine = new System.Windows.Forms.ComboBox();
            this.txtTieN = new System.Windows.Forms.TextBox();
            this.txtTieP = new System.Windows.Forms.TextBox();
            this.txtSheetH = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtSheetPai = new System.Windows.Forms.TextBox();
            this.txtSheetW = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtOriginPai = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.flpCustomMakeup = new System.Windows.Forms.FlowLayoutPanel();
            this.label53 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtOriginW = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.linkAddTie = new System.Windows.Forms.LinkLabel();
            this.txtOriginH = new System.Windows.Forms.TextBox();
            this.lblCustomTies = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboMachine
            // 
            this.cboMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMachine.FormattingEnabled = true;
            this.cboMachine.Location = new System.Drawing.Point(340, 26);
            this.cboMachine.Name = "cboMachine";
            this.cboMachine.Size = new System.Drawing.Size(91, 20);
            this.cboMachine.TabIndex = 104;
            this.cboMachine.Tag = "save";
            // 
            // txtTieN
            // 
            this.txtTieN.Location = new System.Drawing.Point(100, 26);
            this.txtTieN.Name = "txtTieN";
            this.txtTieN.Size = new System.Drawing.Size(23, 21);
            this.txtTieN.TabIndex = 102;
            this.txtTieN.Tag = "save";
            this.txtTieN.Text = "1";
            // 
            // txtTieP
            // 
            this.txtTieP.Location = new System.Drawing.Point(54, 26);
            this.txtTieP.Name = "txtTieP";
            this.txtTieP.Size = new System.Drawing.Size(23, 21);
            this.txtTieP.TabIndex = 101;
            this.txtTieP.Tag = "save";
            this.txtTieP.Text = "2";
            // 
            // txtSheetH
            // 
            this.txtSheetH.Location = new System.Drawing.Point(240, 26);
            this.txtSheetH.Name = "txtSheetH";
            this.txtSheetH.Size = new System.Drawing.Size(30, 21);
            this.txtSheetH.TabIndex = 100;
            this.txtSheetH.Tag = "save";
            this.txtSheetH.Text = "500";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(305, 30);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(41, 12);
            this.label35.TabIndex = 96;
            this.label35.Text = "印机：";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(77, 30);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(23, 12);
            this.label36.TabIndex = 94;
            this.label36.Text = "P *";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(270, 30);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(17, 12);
            this.label37.TabIndex = 97;
            this.label37.Text = "mm";
            // 
            // txtSheetPai
            // 
            this.txtSheetPai.Location = new System.Drawing.Point(632, 26);
            this.txtSheetPai.Name = "txtSheetPai";
            this.txtSheetPai.Size = new System.Drawing.Size(24, 21);
            this.txtSheetPai.TabIndex = 103;
            this.txtSheetPai.Tag = "save";
            this.txtSheetPai.Text = "2";
            // 
            // txtSheetW
            // 
            this.txtSheetW.Location = new System.Drawing.Point(199, 26);
            this.txtSheetW.Name = "txtSheetW";
            this.txtSheetW.Size = new System.Drawing.Size(30, 21);
            this.txtSheetW.TabIndex = 98;
            this.txtSheetW.Tag = "save";
            this.txtSheetW.Text = "600";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(229, 30);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(11, 12);
            this.label38.TabIndex = 91;
            this.label38.Text = "*";
            // 
            // txtOriginPai
            // 
            this.txtOriginPai.Location = new System.Drawing.Point(518, 26);
            this.txtOriginPai.Name = "txtOriginPai";
            this.txtOriginPai.Size = new System.Drawing.Size(24, 21);
            this.txtOriginPai.TabIndex = 99;
            this.txtOriginPai.Tag = "save";
            this.txtOriginPai.Text = "2";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(561, 30);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(77, 12);
            this.label39.TabIndex = 93;
            this.label39.Text = "印张排单元：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(447, 30);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(77, 12);
            this.label40.TabIndex = 92;
            this.label40.Text = "大纸开印张：";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(140, 30);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(65, 12);
            this.label41.TabIndex = 95;
            this.label41.Text = "印张尺寸：";
            // 
            // flpCustomMakeup
            // 
            this.flpCustomMakeup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpCustomMakeup.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpCustomMakeup.Location = new System.Drawing.Point(0, 48);
            this.flpCustomMakeup.Margin = new System.Windows.Forms.Padding(0);
            this.flpCustomMakeup.Name = "flpCustomMakeup";
            this.flpCustomMakeup.Size = new System.Drawing.Size(790, 19);
            this.flpCustomMakeup.TabIndex = 90;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(19, 30);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(41, 12);
            this.label53.TabIndex = 89;
            this.label53.Text = "分帖：";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(84, 6);
            this.label30.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, 12);
            this.label30.TabIndex = 81;
            this.label30.Text = "大纸尺寸：";
            // 
            // txtOriginW
            // 
            this.txtOriginW.Location = new System.Drawing.Point(149, 2);
            this.txtOriginW.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.txtOriginW.Name = "txtOriginW";
            this.txtOriginW.Size = new System.Drawing.Size(42, 21);
            this.txtOriginW.TabIndex = 84;
            this.txtOriginW.Tag = "save";
            this.txtOriginW.Text = "1194";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(191, 6);
            this.label31.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(11, 12);
            this.label31.TabIndex = 83;
            this.label31.Text = "*";
            // 
            // linkAddTie
            // 
            this.linkAddTie.AutoSize = true;
            this.linkAddTie.Location = new System.Drawing.Point(281, 6);
            this.linkAddTie.Margin = new System.Windows.Forms.Padding(20, 4, 0, 0);
            this.linkAddTie.Name = "linkAddTie";
            this.linkAddTie.Size = new System.Drawing.Size(59, 12);
            this.linkAddTie.TabIndex = 86;
            this.linkAddTie.TabStop = true;
            this.linkAddTie.Text = "+增加分贴";
            this.linkAddTie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAddTie_LinkClicked);
            // 
            // txtOriginH
            // 
            this.txtOriginH.Location = new System.Drawing.Point(202, 2);
            this.txtOriginH.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.txtOriginH.Name = "txtOriginH";
            this.txtOriginH.Size = new System.Drawing.Size(42, 21);
            this.txtOriginH.TabIndex = 85;
            this.txtOriginH.Tag = "save";
            this.txtOriginH.Text = "889";
            // 
            // lblCustomTies
            // 
            this.lblCustomTies.AutoSize = true;
            this.lblCustomTies.ForeColor = System.Drawing.Color.Red;
            this.lblCustomTies.Location = new System.Drawing.Point(407, 6);
            this.lblCustomTies.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblCustomTies.Name = "lblCustomTies";
            this.lblCustomTies.Size = new System.Drawing.Size(29, 12);
            this.lblCustomTies.TabIndex = 87;
            this.lblCustomTies.Text = "2p*1";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(244, 6);
            this.label32.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(17, 12);
            this.label32.TabIndex = 82;
            this.label32.Text = "mm";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(366, 6);
            this.label33.Margin = new System.Windows.Forms.Padding(15, 4, 0, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 12);
            this.label33.TabIndex = 88;
            this.label33.Text = "分贴：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Chocolate;
            this.label1.Location = new System.Drawing.Point(19, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 81;
            this.label1.Text = "指定拼版：";
            // 
            // CustomMakeup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(790, 50);
            this.Controls.Add(this.cboMachine);
            this.Controls.Add(this.txtTieN);
            this.Controls.Add(this.txtTieP);
            this.Controls.Add(this.txtSheetH);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.txtSheetPai);
            this.Controls.Add(this.txtSheetW);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.txtOriginPai);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.flpCustomMakeup);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.txtOriginW);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.linkAddTie);
            this.Controls.Add(this.txtOriginH);
            this.Controls.Add(this.lblCustomTies);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomMakeup";
            this.Text = "SubBoard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cboMachine;
        private System.Windows.Forms.TextBox txtTieN;
        private System.Windows.Forms.TextBox txtTieP;
        private System.Windows.Forms.TextBox txtSheetH;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtSheetPai;
        private System.Windows.Forms.TextBox txtSheetW;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtOriginPai;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.FlowLayoutPanel flpCustomMakeup;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtOriginW;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.LinkLabel linkAddTie;
        private System.Windows.Forms.TextBox txtOriginH;
        private System.Windows.Forms.Label lblCustomTies;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label1;
    }
}
