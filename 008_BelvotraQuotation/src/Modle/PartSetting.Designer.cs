namespace Belvotra.Quotation.Modle
{
    partial class PartSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartSetting));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.comSetChooser = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnChooser = new System.Windows.Forms.ToolStripButton();
            this.btnOtherVisible = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnReset = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelEx1 = new Belvotra.PackMage.ControlLib.PanelEx();
            this.treeAll = new System.Windows.Forms.TreeView();
            this.toolStrip1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(153, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(804, 360);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.comSetChooser,
            this.toolStripSeparator1,
            this.btnNew,
            this.btnChooser,
            this.btnOtherVisible,
            this.btnSave,
            this.btnReset,
            this.btnClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(957, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel1.Text = "账套：";
            // 
            // comSetChooser
            // 
            this.comSetChooser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comSetChooser.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.comSetChooser.Name = "comSetChooser";
            this.comSetChooser.Size = new System.Drawing.Size(150, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(15, 25);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::Belvotra.Quotation.Properties.Resources.New;
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(52, 22);
            this.btnNew.Text = "新建";
            this.btnNew.Visible = false;
            // 
            // btnChooser
            // 
            this.btnChooser.Image = global::Belvotra.Quotation.Properties.Resources.Choose;
            this.btnChooser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChooser.Name = "btnChooser";
            this.btnChooser.Size = new System.Drawing.Size(100, 22);
            this.btnChooser.Text = "设置部件工艺";
            this.btnChooser.Click += new System.EventHandler(this.btnChooser_Click);
            // 
            // btnOtherVisible
            // 
            this.btnOtherVisible.Image = global::Belvotra.Quotation.Properties.Resources.OtherOption;
            this.btnOtherVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOtherVisible.Name = "btnOtherVisible";
            this.btnOtherVisible.Size = new System.Drawing.Size(124, 22);
            this.btnOtherVisible.Text = "其他可显部件选项";
            this.btnOtherVisible.Click += new System.EventHandler(this.btnOtherVisible_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Belvotra.Quotation.Properties.Resources.Save;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(52, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.Image = global::Belvotra.Quotation.Properties.Resources.Reset;
            this.btnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(52, 22);
            this.btnReset.Text = "重置";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Belvotra.Quotation.Properties.Resources.Close;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 22);
            this.btnClose.Text = "关闭";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Parts.png");
            this.imageList1.Images.SetKeyName(1, "EditPart.png");
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(150, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 360);
            this.splitter1.TabIndex = 16;
            this.splitter1.TabStop = false;
            // 
            // panelEx1
            // 
            this.panelEx1.AssociatedSplitter = null;
            this.panelEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelEx1.CaptionFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.panelEx1.ColorScheme = Belvotra.PackMage.ControlLib.ColorScheme.Custom;
            this.panelEx1.Controls.Add(this.treeAll);
            this.panelEx1.CustomColors.BorderColor = System.Drawing.Color.FromArgb(184, 184, 184);
            this.panelEx1.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.panelEx1.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.panelEx1.CustomColors.CaptionGradientBegin = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelEx1.CustomColors.CaptionGradientEnd = System.Drawing.Color.White;
            this.panelEx1.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(248, 248, 248);
            this.panelEx1.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(194, 224, 255);
            this.panelEx1.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(194, 224, 255);
            this.panelEx1.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.panelEx1.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.panelEx1.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
            this.panelEx1.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(252, 252, 252);
            this.panelEx1.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelEx1.Image = null;
            this.panelEx1.Location = new System.Drawing.Point(0, 25);
            this.panelEx1.MinimumSize = new System.Drawing.Size(20, 20);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.ShowExpandIcon = true;
            this.panelEx1.Size = new System.Drawing.Size(150, 360);
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Text = "部件列表";
            this.panelEx1.ToolTipTextCloseIcon = null;
            this.panelEx1.ToolTipTextExpandIconPanelCollapsed = null;
            this.panelEx1.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // treeAll
            // 
            this.treeAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeAll.FullRowSelect = true;
            this.treeAll.ImageIndex = 0;
            this.treeAll.ImageList = this.imageList1;
            this.treeAll.Indent = 15;
            this.treeAll.ItemHeight = 18;
            this.treeAll.Location = new System.Drawing.Point(1, 21);
            this.treeAll.Name = "treeAll";
            this.treeAll.SelectedImageIndex = 0;
            this.treeAll.Size = new System.Drawing.Size(148, 338);
            this.treeAll.TabIndex = 0;
            // 
            // PartSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 385);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PartSetting";
            this.Text = "部件设置";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private Belvotra.PackMage.ControlLib.PanelEx panelEx1;
        private System.Windows.Forms.TreeView treeAll;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton btnReset;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnOtherVisible;
        private System.Windows.Forms.ToolStripButton btnChooser;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox comSetChooser;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnClose;
    }
}
