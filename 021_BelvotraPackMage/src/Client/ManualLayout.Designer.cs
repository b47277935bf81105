using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    public partial class ManualLayout
    {
        private MenuStrip menuStripMain;
        private ToolStripMenuItem FileToolStripMenuItem;
        private ToolStripMenuItem OpenFileOToolStripMenuItem;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem OutputToolStripMenuItem;
        private ToolStripMenuItem ExitToolStripMenuItem;
        private ToolStripMenuItem EditToolStripMenuItem;
        private ToolStripMenuItem UndoUToolStripMenuItem;
        private ToolStripMenuItem RedoRToolStripMenuItem;
        private ToolStripMenuItem CutTToolStripMenuItem;
        private ToolStripMenuItem CopyCToolStripMenuItem;
        private ToolStripMenuItem PastePToolStripMenuItem;
        private ToolStripMenuItem DeleteDToolStripMenuItem;
        private ToolStripMenuItem SelectAllAToolStripMenuItem;
        private ToolStripMenuItem SelectNoneNToolStripMenuItem;
        private ToolStripMenuItem ViewToolStripMenuItem;
        private ToolStripMenuItem OpenTipsToolStripMenuItem;
        private ToolStripMenuItem OpenLimitToolStripMenuItem;
        private ToolStripMenuItem DrawDashToolStripMenuItem;
        private ToolStripMenuItem RulerToolStripMenuItem;
        private ToolStripMenuItem ResetZoomToolStripMenuItem;
        private ToolStripMenuItem HandToolsToolStripMenuItem;
        private ToolStripMenuItem ZoomToolStripMenuItem;
        private ToolStripMenuItem menuSortLine;
        private ToolStrip toolStripMain;
        private ToolStripButton handToolsToolStripButton;
        private ToolStripButton zoomToolStripButton;
        private ToolStripButton btnSizeSelect;
        private ToolStripButton btnCut;
        private ToolStripButton rbtnReset;
        private ToolStripButton turnLToolStripButton;
        private ToolStripButton turnRToolStripButton;
        private ToolStripButton turnXToolStripButton;
        private ToolStripButton turnYLToolStripButton;
        private ToolStripButton btnTrunLs;
        private ToolStripButton btnTurnRs;
        private ToolStripButton btnTurnXs;
        private ToolStripButton btnTurnYs;
        private ToolStripButton OpenTipsToolStripButton;
        private ToolStripButton OpenLimitToolStripButton;
        private ToolStripButton DrawDashToolStripButton;
        private ToolStripButton RulerLineToolStripButton;
        private ToolStripButton btnBoard;
        private ToolStripButton btnBoxList;
        private ToolStripButton btnCalculateTool;
        private ToolStripButton btnSortView;
        private ToolStripButton btnTexture;
        private StatusStrip statusStripMain;
        private BoxExpPicControl expBox;
        private GraphObject.LoadingCircle loadingCircle1;
        private Panel panProgress;
        private Label lblCur;
        private Label lblTimeOut;
        private ProgressBar progressBar1;

        private static ToolStripMenuItem Item(string name, string text, System.EventHandler click, bool checkOnClick = false, bool isChecked = false)
        {
            var item = new ToolStripMenuItem(text) { Name = name, CheckOnClick = checkOnClick, Checked = isChecked };
            if (click != null) item.Click += click;
            return item;
        }

        private static ToolStripButton Button(string name, string text, System.EventHandler click, bool checkOnClick = false, bool isChecked = false)
        {
            var button = new ToolStripButton(text) { Name = name, CheckOnClick = checkOnClick, Checked = isChecked, DisplayStyle = ToolStripItemDisplayStyle.Text };
            if (click != null) button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // The view switches (tips, limit, dashes, ruler, board) toggle themselves; the mouse
            // tools are toggled by their handlers, which keep menu and button alike.
            this.OpenFileOToolStripMenuItem = Item("OpenFileOToolStripMenuItem", "打开DXF(&O)", OpenFileOToolStripMenuItem_Click);
            this.SaveToolStripMenuItem = Item("SaveToolStripMenuItem", "保存(&S)", SaveToolStripMenuItem_Click);
            this.OutputToolStripMenuItem = Item("OutputToolStripMenuItem", "导出数据(&E)", OutputToolStripMenuItem_Click);
            this.ExitToolStripMenuItem = Item("ExitToolStripMenuItem", "退出(&X)", ExitToolStripMenuItem_Click);
            this.FileToolStripMenuItem = new ToolStripMenuItem("文件(&F)", null, OpenFileOToolStripMenuItem, SaveToolStripMenuItem, OutputToolStripMenuItem, ExitToolStripMenuItem) { Name = "FileToolStripMenuItem" };
            this.UndoUToolStripMenuItem = Item("UndoUToolStripMenuItem", "撤销(&U)", UndoUToolStripMenuItem_Click);
            this.RedoRToolStripMenuItem = Item("RedoRToolStripMenuItem", "重做(&R)", RedoRToolStripMenuItem_Click);
            this.CutTToolStripMenuItem = Item("CutTToolStripMenuItem", "剪切(&T)", CutTToolStripMenuItem_Click);
            this.CopyCToolStripMenuItem = Item("CopyCToolStripMenuItem", "复制(&C)", CopyCToolStripMenuItem_Click);
            this.PastePToolStripMenuItem = Item("PastePToolStripMenuItem", "粘贴(&P)", PastePToolStripMenuItem_Click);
            this.DeleteDToolStripMenuItem = Item("DeleteDToolStripMenuItem", "删除(&D)", DeleteDToolStripMenuItem_Click);
            this.SelectAllAToolStripMenuItem = Item("SelectAllAToolStripMenuItem", "全选(&A)", SelectAllAToolStripMenuItem_Click);
            this.SelectNoneNToolStripMenuItem = Item("SelectNoneNToolStripMenuItem", "全不选(&N)", SelectNoneNToolStripMenuItem_Click);
            this.EditToolStripMenuItem = new ToolStripMenuItem("编辑(&E)", null, UndoUToolStripMenuItem, RedoRToolStripMenuItem, CutTToolStripMenuItem, CopyCToolStripMenuItem,
                PastePToolStripMenuItem, DeleteDToolStripMenuItem, SelectAllAToolStripMenuItem, SelectNoneNToolStripMenuItem) { Name = "EditToolStripMenuItem" };
            this.OpenTipsToolStripMenuItem = Item("OpenTipsToolStripMenuItem", "尺寸提示", OpenTipsToolStripMenuItem_Click, true, true);
            this.OpenLimitToolStripMenuItem = Item("OpenLimitToolStripMenuItem", "边界限制", OpenLimitToolStripMenuItem_Click, true, true);
            this.DrawDashToolStripMenuItem = Item("DrawDashToolStripMenuItem", "显示虚线", DrawDashToolStripMenuItem_Click, true, true);
            this.RulerToolStripMenuItem = Item("RulerToolStripMenuItem", "标尺", RulerLineToolStripButton_Click, true);
            this.ResetZoomToolStripMenuItem = Item("ResetZoomToolStripMenuItem", "适合窗口", ResetZoomToolStripMenuItem_Click);
            this.HandToolsToolStripMenuItem = Item("HandToolsToolStripMenuItem", "抓手", handToolsToolStripButton_Click);
            this.ZoomToolStripMenuItem = Item("ZoomToolStripMenuItem", "缩放", zoomToolStripButton_Click);
            this.menuSortLine = Item("menuSortLine", "线条排序", menuSortLine_Click);
            this.ViewToolStripMenuItem = new ToolStripMenuItem("视图(&V)", null, OpenTipsToolStripMenuItem, OpenLimitToolStripMenuItem, DrawDashToolStripMenuItem, RulerToolStripMenuItem,
                ResetZoomToolStripMenuItem, HandToolsToolStripMenuItem, ZoomToolStripMenuItem, menuSortLine) { Name = "ViewToolStripMenuItem" };
            this.menuStripMain = new MenuStrip { Name = "menuStripMain" };
            this.menuStripMain.Items.AddRange(new ToolStripItem[] { FileToolStripMenuItem, EditToolStripMenuItem, ViewToolStripMenuItem });

            this.handToolsToolStripButton = Button("handToolsToolStripButton", "抓手", handToolsToolStripButton_Click);
            this.zoomToolStripButton = Button("zoomToolStripButton", "缩放", zoomToolStripButton_Click);
            this.btnSizeSelect = Button("btnSizeSelect", "框选", btnSizeSelect_Click);
            this.btnCut = Button("btnCut", "裁切", btnCut_Click);
            this.rbtnReset = Button("rbtnReset", "适合", rbtnReset_Click);
            this.turnLToolStripButton = Button("turnLToolStripButton", "左转", turnLToolStripButton_Click);
            this.turnRToolStripButton = Button("turnRToolStripButton", "右转", turnRToolStripButton_Click);
            this.turnXToolStripButton = Button("turnXToolStripButton", "水平翻转", turnXToolStripButton_Click);
            this.turnYLToolStripButton = Button("turnYLToolStripButton", "垂直翻转", turnYLToolStripButton_Click);
            this.btnTrunLs = Button("btnTrunLs", "整体左转", btnTrunLs_Click);
            this.btnTurnRs = Button("btnTurnRs", "整体右转", btnTurnRs_Click);
            this.btnTurnXs = Button("btnTurnXs", "整体水平翻转", btnTurnXs_Click);
            this.btnTurnYs = Button("btnTurnYs", "整体垂直翻转", btnTurnYs_Click);
            this.OpenTipsToolStripButton = Button("OpenTipsToolStripButton", "提示", OpenTipsToolStripButton_Click, true, true);
            this.OpenLimitToolStripButton = Button("OpenLimitToolStripButton", "限制", OpenLimitToolStripButton_Click, true, true);
            this.DrawDashToolStripButton = Button("DrawDashToolStripButton", "虚线", DrawDashToolStripButton_Click, true, true);
            this.RulerLineToolStripButton = Button("RulerLineToolStripButton", "标尺", RulerLineToolStripButton_Click, true);
            this.btnBoard = Button("btnBoard", "展板", btnBoard_Click, true);
            this.btnBoxList = Button("btnBoxList", "盒型列表", null);
            this.btnCalculateTool = Button("btnCalculateTool", "计算", null);
            this.btnSortView = Button("btnSortView", "预览", null);
            this.btnTexture = Button("btnTexture", "贴图", null);
            this.toolStripMain = new ToolStrip { Name = "toolStripMain" };
            this.toolStripMain.Items.AddRange(new ToolStripItem[] {
                handToolsToolStripButton, zoomToolStripButton, btnSizeSelect, btnCut, rbtnReset, new ToolStripSeparator(),
                turnLToolStripButton, turnRToolStripButton, turnXToolStripButton, turnYLToolStripButton, new ToolStripSeparator(),
                btnTrunLs, btnTurnRs, btnTurnXs, btnTurnYs, new ToolStripSeparator(),
                OpenTipsToolStripButton, OpenLimitToolStripButton, DrawDashToolStripButton, RulerLineToolStripButton, btnBoard, new ToolStripSeparator(),
                btnBoxList, btnCalculateTool, btnSortView, btnTexture });

            // Slots 1, 3, 5, 7 and 8 take the mouse point, the zoom, the box count, the picked
            // count and the picked size.
            this.statusStripMain = new StatusStrip { Name = "statusStripMain" };
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
                new ToolStripStatusLabel("坐标:"), new ToolStripStatusLabel("0, 0"), new ToolStripStatusLabel("缩放:"), new ToolStripStatusLabel("100%"),
                new ToolStripStatusLabel("数量:"), new ToolStripStatusLabel("0"), new ToolStripStatusLabel("选中:"), new ToolStripStatusLabel("0"), new ToolStripStatusLabel("0 × 0") });

            this.expBox = new BoxExpPicControl { Name = "expBox", Dock = DockStyle.Fill };
            this.loadingCircle1 = new GraphObject.LoadingCircle
            {
                Name = "loadingCircle1",
                Size = new Size(200, 50),
                Color = Color.Green,
                NumberSpoke = 12,
                Visible = false,
            };
            this.lblCur = new Label { Name = "lblCur", AutoSize = true, Location = new Point(8, 8) };
            this.lblTimeOut = new Label { Name = "lblTimeOut", AutoSize = true, Location = new Point(200, 8) };
            this.progressBar1 = new ProgressBar { Name = "progressBar1", Location = new Point(8, 32), Size = new Size(264, 16) };
            this.panProgress = new Panel { Name = "panProgress", Size = new Size(280, 56), BorderStyle = BorderStyle.FixedSingle, BackColor = Color.WhiteSmoke, Visible = false };
            this.panProgress.Controls.AddRange(new Control[] { lblCur, lblTimeOut, progressBar1 });

            this.Controls.Add(this.panProgress);
            this.Controls.Add(this.loadingCircle1);
            this.Controls.Add(this.expBox);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.statusStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.ClientSize = new Size(1000, 700);
            this.Name = "ManualLayout";
            this.Text = "排版";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPreview = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
