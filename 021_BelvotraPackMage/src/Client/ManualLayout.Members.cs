using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The manual layout screen: the boxes of the box list laid out on a sheet by hand or by a
    /// sort solution of the layout service, and written out as PDF or TIFF.
    /// </summary>
    public partial class ManualLayout : Form
    {
        private static ManualLayout _singleton;
        public static ManualLayout Singleton
        {
            get
            {
                if (_singleton == null || _singleton.IsDisposed) _singleton = new ManualLayout();
                return _singleton;
            }
        }

        /// <summary>Cut, fold and size of an editable box (EditBox sets it).</summary>
        public static Func<NBox, BoxCalculateInfo> GetBoxCalculateInfo;
        /// <summary>Cut, fold and size of a box given by its lines (EditBox sets it).</summary>
        public static Func<string, BoxCalculateInfo> GetBoxCalculateInfoWithString;
        /// <summary>Opens the texture screen (EditBox sets it).</summary>
        public static Action ToTextureSetting;

        /// <summary>Runs once the shared box list is in the view.</summary>
        public Action EnterOutside;

        private BoxExpPicControl _mainExpBox { get { return expBox; } }
        private BoxExpPicControl mainExpBox { get { return expBox; } }
        private BoxList boxListFrom = new BoxList();
        private ManualCalculate calculate = new ManualCalculate();
        private SortView sortViewFrom = new SortView();
        private ToolPanel tp;
        private MouseMode _nowMouseMode = MouseMode.None;
        private SortedList<int, int> listThread = new SortedList<int, int> { { 0, 0 } };
        private Thread _runThread1, _runThread2, _calculateInfo;
        private Dictionary<int, BoxCalculateInfo> _boxCalculateInfoDic = new Dictionary<int, BoxCalculateInfo>();
        private int _imageIndex = -1;
        private int _boxSelect;
        /// <summary>The use of a sort is reported to the server (its box-use statistics).</summary>
        private bool CanTrack = true;
        private string sortExp = "";
        private bool isOutExp;
        private float partW, partH;
        private DataLineExp ShareLineExp = new DataLineExp();
        private bool _loaded;

        MultiLanguage.Field msgSelect = new MultiLanguage.Field("msgSelect", "请先在盒型列表中选择一个盒型！");
        MultiLanguage.Field msgNoId = new MultiLanguage.Field("msgNoId", "该盒型没有编号，不能计算！");
        MultiLanguage.Field msgSelectWorkArea = new MultiLanguage.Field("msgSelectWorkArea", "请先选择要排列的盒子！");
        MultiLanguage.Field msgWrong = new MultiLanguage.Field("msgWrong", "出错了，请重试！");
        MultiLanguage.Field msgError = new MultiLanguage.Field("msgError", "无法连接服务器！");
        MultiLanguage.Field msgSolutions = new MultiLanguage.Field("msgSolutions", "方案");
        MultiLanguage.Field msgNotEnoughMemory = new MultiLanguage.Field("msgNotEnoughMemory", "内存不足，请降低分辨率！");
        MultiLanguage.Field msgMustBuyManualLayout = new MultiLanguage.Field("msgMustBuyManualLayout", "你好，需要购买授权才能使用排版输出功能！是否购买？");
        MultiLanguage.Field msgCut = new MultiLanguage.Field("msgCut", "切线长度");
        MultiLanguage.Field msgFold = new MultiLanguage.Field("msgFold", "压线长度");
        MultiLanguage.Field msgUsing = new MultiLanguage.Field("msgUsing", "盒子面积");
        MultiLanguage.Field msgRectW = new MultiLanguage.Field("msgRectW", "排版宽");
        MultiLanguage.Field msgRectH = new MultiLanguage.Field("msgRectH", "排版高");
        MultiLanguage.Field msgPaperW = new MultiLanguage.Field("msgPaperW", "纸宽");
        MultiLanguage.Field msgPaperH = new MultiLanguage.Field("msgPaperH", "纸高");
        MultiLanguage.Field msgRectUsing = new MultiLanguage.Field("msgRectUsing", "排版利用率");
        MultiLanguage.Field msgPaperUsing = new MultiLanguage.Field("msgPaperUsing", "纸张利用率");

        public ManualLayout()
        {
            InitializeComponent();
            KeyDown += ManualLayout_KeyDown;
            KeyUp += ManualLayout_KeyUp;
            MouseWheel += ManualLayout_MouseWheel;
            SizeChanged += ManualLayout_SizeChanged;
            expBox.ShowMousePt = PrintMousePt;
            expBox.ShowZoom = PrintZoom;
            expBox.ShowCount = PrintCount;
            expBox.ShowPickCount = PrintPickCount;
            EnterOutside = RefreshListView;

            calculate.comboComposing.SelectedIndexChanged += comboComposing_SelectedIndexChanged;
            calculate.btnCalculate.Click += btnCalculate_Click;
            calculate.btnAutoCut.Click += btnAutoCut_Click;
            calculate.Arrange = ArrayCreate;
            EventHandler sheet = (s, e) =>
            {
                MainForm.MainShare.CardboardSize = calculate.PaperSize;
                _mainExpBox.CardboardSize = MainForm.MainShare.CardboardSize;
                _mainExpBox.Invalidate();
            };
            calculate.txtPaperW.Validated += sheet;
            calculate.txtPaperH.Validated += sheet;
            boxListFrom.listViewBox.SelectedIndexChanged += listViewBox_SelectedIndexChanged;

            tp = new ToolPanel(this);
            tp.AddTool(boxListFrom, new Point(ClientSize.Width - 160, 60));
            tp.AddTool(calculate, new Point(ClientSize.Width - 300, 200));
            tp.AddTool(sortViewFrom, new Point(20, 200));
            btnBoxList.Click += (s, e) => tp.ShowForm(boxListFrom.Name);
            btnCalculateTool.Click += (s, e) => tp.ShowForm(calculate.Name);
            btnSortView.Click += (s, e) => tp.ShowForm(sortViewFrom.Name);
            btnTexture.Click += (s, e) => { if (ToTextureSetting != null) ToTextureSetting(); };
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); }
            };
        }

        /// <summary>
        /// Shows the layout of the shared box list: the first time the shared layout (or, without
        /// one, the first box at the sheet's corner), later the boxes already on the sheet with the
        /// list as it is now. A sheet of the calculate tool's size is taken when none is set.
        /// </summary>
        public void ShowLayout()
        {
            if (MainForm.MainShare.CardboardSize.IsEmpty) MainForm.MainShare.CardboardSize = calculate.PaperSize;
            if (!_loaded)
            {
                _loaded = true;
                if (MainForm.MainShare.LayoutResultList.Count > 0) ResoluteShareClass();
                else if (MainForm.MainShare.BoxExpList.ContainsKey(0)) LoadSimple();
                else RunShareClass();
            }
            else AddBoxResoluteShareClass();
            RefreshThis();
            Show();
            Activate();
            tp.ShowForm(boxListFrom.Name);
            tp.ShowForm(calculate.Name);
            _mainExpBox.Reset();
        }

        /// <summary>A box chosen in the box list becomes the one sorting and calculating work on.</summary>
        private void listViewBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (boxListFrom.listViewBox.SelectedItems.Count == 0) return;
            int key = (int)boxListFrom.listViewBox.SelectedItems[0].Tag;
            if (key == _mainExpBox._sortIndex) return;
            _mainExpBox._sortIndex = key;
            MainForm.MainShare.NowIndex = key;
            // The list is drawn again after this event, with the new box marked (boxes that may
            // not be used lose the mark there).
            BeginInvoke(new Action(RefreshListView));
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var sfd = new SaveFileDialog { Filter = "PDF|*.pdf|TIFF|*.tif" };
            if (sfd.ShowDialog() == DialogResult.OK) SaveAs(sfd.FileName);
        }

        /// <summary>
        /// Writes the sheet to <paramref name="filePath"/>: a .tif as a 300 dpi picture, else a PDF
        /// of the boxes' lines (through PdfCreate) the size of the sheet. Boxes that are not free
        /// need the manual layout right, as for the data export; without it the user is asked to
        /// buy and nothing is written.
        /// </summary>
        public void SaveAs(string filePath)
        {
            string toBuy = BoxesToBuy();
            if (toBuy.Length > 0 && !Connect2WCF.Connect2WCF.HasRight2Use(toBuy, 1))
            {
                if (MessageBox.Show(msgMustBuyManualLayout + "(" + toBuy + ")", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    BoxLibrary.Singleton.BuyBox(toBuy.Split('|')[0]);
                return;
            }
            string ext = Path.GetExtension(filePath).ToLower();
            Connect2WCF.Connect2WCF.OperateLogDataIn("*" + ext, "SaveAsFile", "ManualLayout_保存");
            if (ext == ".tif" || ext == ".tiff")
            {
                SaveAsTiff(filePath, 300);
                return;
            }
            SizeF sheet = _mainExpBox.CardboardSize;
            var pdf = new PdfCreate(filePath, sheet.Width, sheet.Height);
            pdf.DataIn(_mainExpBox._npBox.Select(b => b.BoxAllLines()).ToList(), new List<PointF[]>(), 0, 0, sheet.Width, sheet.Height);
            pdf.PdfOutput();
        }

        /// <summary>The box numbers on the sheet that are not free to use ("id|id"), as the data export finds them.</summary>
        private string BoxesToBuy()
        {
            var ids = new List<string>();
            foreach (NinePointBox box in _mainExpBox._npBox)
            {
                BoxListStruct item;
                if (!_mainExpBox._boxesExp.TryGetValue(box.BoxKey, out item) || ids.Contains(item.Box.NBox.BoxNo)) continue;
                ids.Add(item.Box.NBox.BoxNo);
            }
            return string.Join("|", ids.Where(id =>
            {
                BoxDataItem bdi;
                return !Boxes2WCF._boxDataItem.TryGetValue(id, out bdi) || (bdi.PayType != PayType.Free && !bdi.Invalidation_Sort.HasValue);
            }));
        }

        /// <summary>
        /// The figures of the layout: cut and fold length, the boxes' area, the width and height
        /// of the laid-out boxes and of the sheet, and the share of both that the boxes cover.
        /// <paramref name="allBoxes"/>: every box on the sheet, else the picked ones;
        /// <paramref name="inMargins"/>: the sheet less its margins.
        /// </summary>
        private double[] CalculateBoxInfo(bool allBoxes, bool inMargins)
        {
            var boxes = _mainExpBox._npBox.Where(b => allBoxes || b.BIsPick).ToList();
            double cut = 0, fold = 0, area = 0;
            foreach (NinePointBox b in boxes)
            {
                BoxCalculateInfo info;
                if (_boxCalculateInfoDic.TryGetValue(b.BoxKey, out info))
                {
                    cut += info.CutLineLength;
                    fold += info.FoldLineLength;
                    area += info.Area > 0 ? info.Area : info.GetRectangleArea();
                }
                else area += b.Width * b.Height;
            }
            double rectW = 0, rectH = 0;
            if (boxes.Count > 0)
            {
                rectW = boxes.Max(b => b.Pt.X + b.Width) - boxes.Min(b => b.Pt.X);
                rectH = boxes.Max(b => b.Pt.Y + b.Height) - boxes.Min(b => b.Pt.Y);
            }
            double paperW = _mainExpBox.CardboardSize.Width, paperH = _mainExpBox.CardboardSize.Height;
            if (inMargins)
            {
                paperW -= _mainExpBox.L + _mainExpBox.R;
                paperH -= _mainExpBox.T + _mainExpBox.B;
            }
            return new[]
            {
                cut, fold, area, rectW, rectH, paperW, paperH,
                rectW * rectH > 0 ? area / (rectW * rectH) : 0,
                paperW * paperH > 0 ? area / (paperW * paperH) : 0,
            };
        }
    }
}
