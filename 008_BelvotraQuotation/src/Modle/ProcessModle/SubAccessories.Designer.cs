using System.Windows.Forms;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    partial class SubAccessories : Form
    {
        #region 当前对象的UI配置
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblTitle = new System.Windows.Forms.Label();
            this.chkHasFee = new System.Windows.Forms.CheckBox();
            this.panBasic = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flpOtherRef = new System.Windows.Forms.FlowLayoutPanel();
            this.chkHasOtherRef = new System.Windows.Forms.CheckBox();
            this.txtOtherRef = new System.Windows.Forms.TextBox();
            this.txtAccessoryList = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cboModulars = new System.Windows.Forms.ComboBox();
            this.cboCatalogs = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.flpDetail = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.panBasic.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flpOtherRef.SuspendLayout();
            this.flpDetail.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LblTitle.Location = new System.Drawing.Point(3, 6);
            this.LblTitle.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(41, 12);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "材料：";
            // 
            // chkHasFee
            // 
            this.chkHasFee.AutoSize = true;
            this.chkHasFee.Location = new System.Drawing.Point(50, 5);
            this.chkHasFee.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkHasFee.Name = "chkHasFee";
            this.chkHasFee.Size = new System.Drawing.Size(72, 16);
            this.chkHasFee.TabIndex = 1;
            this.chkHasFee.Tag = "save";
            this.chkHasFee.Text = "有材料费";
            this.chkHasFee.UseVisualStyleBackColor = true;
            // 
            // panBasic
            // 
            this.panBasic.Controls.Add(this.LblTitle);
            this.panBasic.Controls.Add(this.chkHasFee);
            this.panBasic.Controls.Add(this.panel2);
            this.panBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBasic.Location = new System.Drawing.Point(0, 0);
            this.panBasic.Name = "panBasic";
            this.panBasic.Size = new System.Drawing.Size(800, 24);
            this.panBasic.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.flpOtherRef);
            this.panel2.Controls.Add(this.txtAccessoryList);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Controls.Add(this.cboModulars);
            this.panel2.Controls.Add(this.cboCatalogs);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(125, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(608, 24);
            this.panel2.TabIndex = 2;
            this.panel2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(383, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(20, 25);
            this.panel1.TabIndex = 7;
            // 
            // flpOtherRef
            // 
            this.flpOtherRef.Controls.Add(this.chkHasOtherRef);
            this.flpOtherRef.Controls.Add(this.txtOtherRef);
            this.flpOtherRef.Location = new System.Drawing.Point(411, 0);
            this.flpOtherRef.Name = "flpOtherRef";
            this.flpOtherRef.Size = new System.Drawing.Size(194, 25);
            this.flpOtherRef.TabIndex = 6;
            // 
            // chkHasOtherRef
            // 
            this.chkHasOtherRef.AutoSize = true;
            this.chkHasOtherRef.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkHasOtherRef.Location = new System.Drawing.Point(3, 5);
            this.chkHasOtherRef.Margin = new System.Windows.Forms.Padding(3, 5, 0, 3);
            this.chkHasOtherRef.Name = "chkHasOtherRef";
            this.chkHasOtherRef.Size = new System.Drawing.Size(108, 16);
            this.chkHasOtherRef.TabIndex = 3;
            this.chkHasOtherRef.Tag = "save";
            this.chkHasOtherRef.Text = "工序双面加工 x";
            this.chkHasOtherRef.UseVisualStyleBackColor = true;
            // 
            // txtOtherRef
            // 
            this.txtOtherRef.Location = new System.Drawing.Point(111, 2);
            this.txtOtherRef.Margin = new System.Windows.Forms.Padding(0, 2, 3, 3);
            this.txtOtherRef.Name = "txtOtherRef";
            this.txtOtherRef.ReadOnly = true;
            this.txtOtherRef.Size = new System.Drawing.Size(36, 21);
            this.txtOtherRef.TabIndex = 4;
            this.txtOtherRef.Tag = "save";
            this.txtOtherRef.Text = "2";
            // 
            // txtAccessoryList
            // 
            this.txtAccessoryList.Location = new System.Drawing.Point(387, 2);
            this.txtAccessoryList.Name = "txtAccessoryList";
            this.txtAccessoryList.ReadOnly = true;
            this.txtAccessoryList.Size = new System.Drawing.Size(16, 21);
            this.txtAccessoryList.TabIndex = 2;
            this.txtAccessoryList.Tag = "save";
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAdd.Location = new System.Drawing.Point(331, 1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(52, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "确定";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // cboModulars
            // 
            this.cboModulars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModulars.FormattingEnabled = true;
            this.cboModulars.Location = new System.Drawing.Point(185, 2);
            this.cboModulars.Name = "cboModulars";
            this.cboModulars.Size = new System.Drawing.Size(140, 20);
            this.cboModulars.TabIndex = 0;
            // 
            // cboCatalogs
            // 
            this.cboCatalogs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCatalogs.FormattingEnabled = true;
            this.cboCatalogs.Location = new System.Drawing.Point(77, 2);
            this.cboCatalogs.Name = "cboCatalogs";
            this.cboCatalogs.Size = new System.Drawing.Size(102, 20);
            this.cboCatalogs.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(13, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "添加材料：";
            // 
            // flpDetail
            // 
            this.flpDetail.AutoSize = true;
            this.flpDetail.Controls.Add(this.flowLayoutPanel1);
            this.flpDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpDetail.Location = new System.Drawing.Point(0, 24);
            this.flpDetail.Name = "flpDetail";
            this.flpDetail.Size = new System.Drawing.Size(800, 28);
            this.flpDetail.TabIndex = 2;
            this.flpDetail.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label5);
            this.flowLayoutPanel1.Controls.Add(this.label6);
            this.flowLayoutPanel1.Controls.Add(this.textBox2);
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Controls.Add(this.radioButton3);
            this.flowLayoutPanel1.Controls.Add(this.radioButton4);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(30, 2);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(30, 2, 0, 1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(680, 25);
            this.flowLayoutPanel1.TabIndex = 38;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(3, 4);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 39;
            this.label5.Text = "X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(21, 6);
            this.label6.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "材料名称：";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(86, 2);
            this.textBox2.Margin = new System.Windows.Forms.Padding(0, 2, 3, 3);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(146, 21);
            this.textBox2.TabIndex = 36;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(250, 6);
            this.label7.Margin = new System.Windows.Forms.Padding(15, 6, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 37;
            this.label7.Text = "参数设置：";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(326, 4);
            this.radioButton3.Margin = new System.Windows.Forms.Padding(8, 4, 3, 3);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(119, 16);
            this.radioButton3.TabIndex = 35;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "用料面积单独指定";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(456, 4);
            this.radioButton4.Margin = new System.Windows.Forms.Padding(8, 4, 3, 3);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(179, 16);
            this.radioButton4.TabIndex = 34;
            this.radioButton4.Text = "用料面积与工序加工面积一致";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // SubAccessories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(800, 64);
            this.Controls.Add(this.flpDetail);
            this.Controls.Add(this.panBasic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubAccessories";
            this.Text = "SubBoard";
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flpOtherRef.ResumeLayout(false);
            this.flpOtherRef.PerformLayout();
            this.flpDetail.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #endregion

        public System.Data.DataTable M = new System.Data.DataTable();

        public Label LblTitle;

        private CheckBox chkHasFee;

        private FlowLayoutPanel panBasic;
        private FlowLayoutPanel flpDetail;

        private Panel panel2;
        private ComboBox cboCatalogs;
        private ComboBox cboModulars;
        public Label label1;

        private TextBox txtAccessoryList;
        private TextBox txtOtherRef;
        private CheckBox chkHasOtherRef;

        private FlowLayoutPanel flpOtherRef;
        private Button btnAdd;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label5;
        public Label label6;
        private TextBox textBox2;
        private Label label7;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private Panel panel1;






    }
}
