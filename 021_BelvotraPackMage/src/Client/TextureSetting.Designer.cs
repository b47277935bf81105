namespace Belvotra.PackMage.Client
{
    partial class TextureSetting
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout of the declared controls: the tool bar above the canvas, the state line below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picTextureSetting = new System.Windows.Forms.PictureBox();
            this.imageListPic = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuLVPic = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.btnLoad = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnRes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSurfaceList = new System.Windows.Forms.ToolStripButton();
            this.btnPicList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomLikeBox = new System.Windows.Forms.ToolStripButton();
            this.btnReset = new System.Windows.Forms.ToolStripButton();
            this.btnCut = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTurnL = new System.Windows.Forms.ToolStripButton();
            this.btnTurnR = new System.Windows.Forms.ToolStripButton();
            this.btnX = new System.Windows.Forms.ToolStripButton();
            this.btnY = new System.Windows.Forms.ToolStripButton();
            this.btnBoxList = new System.Windows.Forms.ToolStripButton();
            this.droTexturePX = new System.Windows.Forms.ToolStripComboBox();
            this.btn3D = new System.Windows.Forms.ToolStripButton();
            this.btnEditBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnManualLayout = new System.Windows.Forms.ToolStripButton();
            this.loadingCircle1 = new GraphObject.LoadingCircle();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripLabel();
            this.mBackgroundColor = new System.Windows.Forms.ToolStripButton();
            this.btnBleed = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // Picture list menu
            this.ImportToolStripMenuItem.Text = "导入";
            this.DeleteToolStripMenuItem.Text = "删除";
            this.TopToolStripMenuItem.Text = "置顶";
            this.BottomToolStripMenuItem.Text = "置底";
            this.UpToolStripMenuItem.Text = "上移";
            this.DownToolStripMenuItem.Text = "下移";
            this.contextMenuLVPic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ImportToolStripMenuItem, this.DeleteToolStripMenuItem, this.TopToolStripMenuItem,
                this.BottomToolStripMenuItem, this.UpToolStripMenuItem, this.DownToolStripMenuItem });
            this.contextMenuLVPic.Name = "contextMenuLVPic";
            this.imageListPic.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListPic.ImageSize = new System.Drawing.Size(64, 64);
            // Tool bar
            SetButton(this.btnLoad, "btnLoad", "打开");
            SetButton(this.btnSave, "btnSave", "保存");
            SetButton(this.btnRes, "btnRes", "材质");
            SetButton(this.btnSurfaceList, "btnSurfaceList", "面列表");
            SetButton(this.btnPicList, "btnPicList", "图片列表");
            SetButton(this.btnZoomLikeBox, "btnZoomLikeBox", "适合盒型");
            SetButton(this.btnReset, "btnReset", "复位");
            SetButton(this.btnCut, "btnCut", "裁切");
            SetButton(this.btnImport, "btnImport", "导入图片");
            SetButton(this.btnTurnL, "btnTurnL", "左转");
            SetButton(this.btnTurnR, "btnTurnR", "右转");
            SetButton(this.btnX, "btnX", "水平翻转");
            SetButton(this.btnY, "btnY", "垂直翻转");
            SetButton(this.btnBoxList, "btnBoxList", "盒型列表");
            SetButton(this.btn3D, "btn3D", "3D");
            SetButton(this.btnEditBox, "btnEditBox", "调参");
            SetButton(this.btnManualLayout, "btnManualLayout", "排版");
            SetButton(this.mBackgroundColor, "mBackgroundColor", "背景色");
            SetButton(this.btnBleed, "btnBleed", "出血");
            this.btnBleed.CheckOnClick = true;
            this.btnY.Click += new System.EventHandler(this.btnY_Click);
            this.btnZoomLikeBox.CheckOnClick = true;
            this.btnZoomLikeBox.Click += new System.EventHandler(this.btnZoomLikeBox_Click);
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            this.droTexturePX.Name = "droTexturePX";
            this.droTexturePX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripSeparator4.Text = "|";
            this.toolStripSeparator7.Text = "|";
            this.toolStripSeparator8.Text = "|";
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btnLoad, this.btnSave, this.btnImport, this.btnRes, this.droTexturePX, this.toolStripSeparator1,
                this.btnSurfaceList, this.btnPicList, this.btnBoxList, this.toolStripSeparator2,
                this.btnZoomLikeBox, this.btnReset, this.btnCut, this.toolStripSeparator3,
                this.btnTurnL, this.btnTurnR, this.btnX, this.btnY, this.toolStripSeparator4, this.btnBleed, this.mBackgroundColor,
                this.toolStripSeparator5, this.btn3D, this.btnEditBox, this.btnManualLayout, this.toolStripSeparator6,
                this.toolStripLabel1, this.toolStripSeparator7, this.toolStripLabel2, this.toolStripSeparator8 });
            // Canvas
            this.picTextureSetting.BackColor = System.Drawing.Color.White;
            this.picTextureSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picTextureSetting.Name = "picTextureSetting";
            this.picTextureSetting.TabStop = false;
            this.picTextureSetting.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picTextureSetting_MouseDown);
            this.picTextureSetting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextureSetting_MouseUp);
            this.picTextureSetting.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picTextureSetting_MouseMove);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(16, 16);
            this.picClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picClose.Location = new System.Drawing.Point(760, 4);
            this.picClose.Click += (s, e) => this.Close();
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.Size = new System.Drawing.Size(200, 50);
            this.loadingCircle1.Color = System.Drawing.Color.Green;
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.StylePreset = GraphObject.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.Visible = false;
            // State line
            this.labelState.Name = "labelState";
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.Add(this.labelState);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.loadingCircle1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picClose);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picTextureSetting);
            // Form
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.toolStripContainer1);
            this.KeyPreview = true;
            this.Name = "TextureSetting";
            this.Text = "TextureSetting";
            // Mapping a picture
            this.picTextureSetting.Paint += new System.Windows.Forms.PaintEventHandler(this.picTextureSetting_Paint);
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            this.ImportToolStripMenuItem.Click += new System.EventHandler(this.btnImport_Click);
            this.btn3D.Click += new System.EventHandler(this.btn3D_Click);
            // The box in hand folded in 3D with the pictures on it, through the 3D view that the box editor hands the Design form.
            this.Open3D = () => { var show = Design.PackMageDesign.Singleton.Texture3D; if (show != null) show(MainForm.MainShare.BoxExpList[MainForm.MainShare.NowIndex].Box.NBox, true, 90, GetOutImage()); };
            this.btnPicList.Click += (s, e) => this.picList.Show(this);
            this.btnSurfaceList.Click += (s, e) => this.surfaceList.Show(this);
            this.picList.listViewPic.LargeImageList = this.imageListPic;
            this.picList.listViewPic.ContextMenuStrip = this.contextMenuLVPic;
            this.picList.listViewPic.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewPic_ItemSelectionChanged);
            this.picList.listViewPic.ItemChecked += (s, e) => this.picTextureSetting.Invalidate();
            this.surfaceList.listViewSurface.ItemChecked += (s, e) => this.picTextureSetting.Invalidate();
            this.Shown += (s, e) => this.RefreshThis();
            this.MouseWheel += (s, e) => this.ZoomChange(e.Delta);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
        }

        static void SetButton(System.Windows.Forms.ToolStripButton button, string name, string text)
        {
            button.Name = name;
            button.Text = text;
            button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        }
    }
}
