/*
 * Loads box drawings into the design canvas and the face list, builds the drawing back into pb
 * text, and routes menu, toolbar and keyboard actions to the canvas or to host callbacks. Opening
 * goes through OpenFile, which picks a reader by extension and, for pb, dxf and box numbers, ends
 * in InputData. Saving, export, preview and the host callbacks all take their text from GetPb. The
 * fields _boxName and _filePath carry the current name and file between these paths. Tools are
 * switched only through UseTool, and shortcut keys reach the same handlers through PerformClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Design.ToolForm;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.ExtendMethod;
using QRCoder;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 盒型设计主窗体：菜单与工具按钮
    /// </summary>
    public partial class PackMageDesign : Form
    {
        #region 数据进出
        /// <summary>
        /// 装入线条、面、标注（替换当前图形）
        /// </summary>
        public void InputData(Dictionary<int, Parts> parts, Dictionary<string, SurfaceDefine> surfaces, List<Signs> signs, Dictionary<string, SurfaceDefine> exfaces)
        {
            // The canvas, the face list and the surface dictionary are all cleared first, so the
            // new data replaces the drawing instead of merging with it; lines go in before signs
            // and surfaces.
            picDesign.CLearAll();
            faceList.ClearItems();
            _surfaceList.Clear();
            foreach (var p in parts)
                picDesign.AddParts(p.Value, 0d);
            foreach (var s in signs)
                picDesign.AddSigns(s);
            foreach (var f in surfaces)
                AddSurface(f.Value);
            // The dxf branch passes null here, so after any call _exfaceList is an empty
            // dictionary rather than null.
            _exfaceList = exfaces ?? new Dictionary<string, SurfaceDefine>();
            picDesign.Invalidate();
        }

        /// <summary>
        /// 装入一个盒型（盒号与 pb 内容）
        /// </summary>
        public void InputBox(string boxNo, string pb)
        {
            string boxName;
            PointF toOrg;
            // The reader hands back the origin offset and a box name through out parameters. The
            // out name is not used: the form's name comes from the boxNo argument.
            var reader = new SLReadPB(pb, picDesign.CenterP, out toOrg, out boxName);
            // The offset is stored and the zoom reset before the data goes in, in the same order
            // as the dxf branch of OpenFile.
            picDesign._ToOrg = toOrg;
            picDesign.ResetZoom();
            _boxName = boxNo;
            InputData(reader.PartsList(), reader.SurfaceList(), reader.SignsList(), reader.ExfaceList);
        }

        /// <summary>
        /// 加入一条线（线条表达式窗口用）
        /// </summary>
        public void AddParts(Parts ps)
        {
            // ToOADate gives the current time as a double day count, so each single line added
            // here carries its own new stamp.
            picDesign.AddParts(ps, DateTime.Now.ToOADate());
            picDesign.Invalidate();
        }

        /// <summary>
        /// 加入一组线（一次撤销）
        /// </summary>
        public void AddParts(List<Parts> ps)
        {
            // One stamp is taken for the whole list, so every line in it carries the same value t.
            // That is what makes the group one undo step, as the summary says.
            double t = DateTime.Now.ToOADate();
            foreach (var p in ps)
                picDesign.AddParts(p, t);
            picDesign.Invalidate();
        }

        /// <summary>
        /// 一键定义面后盒号作废，另存时重新取名
        /// </summary>
        public void ReSetBoxID()
        {
            // With an empty name, GetPb writes no BoxID block and SaveFile takes the name from the
            // file it writes.
            _boxName = "";
        }

        /// <summary>
        /// 当前图形的 pb 内容（带 pb 头）
        /// </summary>
        private string GetPb()
        {
            // The pb text is built in order: lines, a "$" separator, surfaces, an optional BoxID
            // block, an optional BoxMaterial block, and signs. The trans map from writing the
            // lines is handed to the surface output, together with the face-list order. For a name
            // "A01" the name block reads "BoxID{A01}" followed by "\r\n$\r\n".
            Dictionary<int, int> trans;
            var sb = new StringBuilder(picDesign.OutPut(out trans));
            sb.Append("$\r\n");
            sb.Append(SurfaceDefine.OutPut(_surfaceList, faceList.ListOrder(), picDesign._ToOrg, trans));
            if (!string.IsNullOrEmpty(_boxName))
            {
                sb.Append("BoxID{");
                sb.Append(_boxName);
                sb.Append("}\r\n$\r\n");
            }
            if (mcbBoxMaterial.SelectedItem != null)
            {
                sb.Append("BoxMaterial{");
                sb.Append(mcbBoxMaterial.SelectedItem);
                sb.Append("}\r\n$\r\n");
            }
            sb.Append(picDesign.OutPutSign());
            // The whole text goes through HidePbBody last, and the check state of mPbIsOnly
            // decides the second argument.
            return PbBody.HidePbBody(sb.ToString(), mPbIsOnly.Checked);
        }

        /// <summary>
        /// 按扩展名打开 pdf / pb / zwBox / dxf
        /// </summary>
        public bool OpenFile(string path)
        {
            // The extension is lowered, so ".PB" and ".pb" take the same branch. An unlisted
            // extension leaves ok false, loads nothing and still repaints.
            var finame = Path.GetFileName(path);
            bool ok = false;
            switch (Path.GetExtension(path).ToLower())
            {
                case ".pb":
                    // The factory returns a function that takes the file bytes, and its bool
                    // result becomes the result of the whole open.
                    ok = CreatePbOpenReader(path, finame)(File.ReadAllBytes(path));
                    break;
                case ".zwbox":
                    ok = CreateZwBoxOpenReader(path, finame)(File.ReadAllBytes(path));
                    break;
                case ".dxf":
                    using (var sel = new DxfInchSelecter())
                    {
                        // Cancelling the unit dialog returns at once, before the canvas, _filePath
                        // or the title are touched.
                        if (sel.ShowDialog(this) != DialogResult.OK) return false;
                        // 0 = Inch, 1 = cm, 2 = mm
                        float zoom = sel.SelectResult == 0 ? 25.4f : sel.SelectResult == 1 ? 10f : 1f;
                        // zoom is the number of millimetres in one chosen unit (25.4 per inch, 10
                        // per cm, 1 per mm), in line with the millimetre lengths the form keeps.
                        var reader = new SLReadDXF(ExtendMethod.ExtendMethod.ToVml(File.ReadAllText(path)), picDesign.CenterP, zoom);
                        PointF forChange;
                        var parts = reader.PartsList(out forChange);
                        picDesign._ToOrg = forChange;
                        picDesign.ResetZoom();
                        // A dxf gives only lines, so it loads with no surfaces and no signs. The
                        // open counts as done only when at least one line was read.
                        InputData(parts, new Dictionary<string, SurfaceDefine>(), new List<Signs>(), null);
                        ok = parts.Count > 0;
                    }
                    break;
                case ".pdf":
                    // Both reader factories are handed to Pdf2Cad, and a null list means one of
                    // them has already loaded the file.
                    var list = PdfAndPb.Pdf2Cad(path, CreatePbOpenReader(path, finame), CreateZwBoxOpenReader(path, finame));
                    // null: the pdf carried a pb or zwBox, already loaded by its reader.
                    if (list == null)
                    {
                        ok = true;
                        break;
                    }
                    // This branch clears the same three stores that InputData clears and adds each
                    // line with stamp 0d. It also collects each line's polyline expression into
                    // pdfsb.
                    picDesign.CLearAll();
                    _surfaceList.Clear();
                    faceList.ClearItems();
                    var pdfsb = new StringBuilder();
                    foreach (var p in list)
                    {
                        picDesign.AddParts(p, 0d);
                        pdfsb.Append(p.ToLineExpressPolyline(false));
                    }
                    // The factory returns an action, which runs at once with the file name and the
                    // collected line text.
                    CreatePdfUploader(finame, pdfsb)();
                    ok = list.Count > 0;
                    break;
            }
            if (ok)
            {
                // These steps run only after a successful open. A non-empty name is kept only for
                // a .zwbox file; any other type, or an empty name, takes the file name without its
                // extension.
                _filePath = path;
                if (string.IsNullOrEmpty(_boxName) || Path.GetExtension(path).ToLower() != ".zwbox")
                    _boxName = Path.GetFileNameWithoutExtension(path);
                Text = string.Format("{0} - [{1}]", "盒型设计", finame);
            }
            // The canvas repaints on failure too, since a failed pdf or dxf read may already have
            // changed it.
            picDesign.Invalidate();
            return ok;
        }

        /// <summary>
        /// 写 pb 文件
        /// </summary>
        public void SaveFile(string path)
        {
            // A name is filled in only when empty, so a box that already has a name keeps it when
            // saved under another file name.
            if (string.IsNullOrEmpty(_boxName))
                _boxName = Path.GetFileNameWithoutExtension(path);
            File.WriteAllText(path, GetPb());
            _filePath = path;
            // The log entry gets the bare file name, the "SavePb" tag, and a message with the full
            // path and the line count from PatrsCount.
            Connect2WCF.Connect2WCF.OperateLogDataIn(Path.GetFileName(path), "SavePb", string.Format("CAD.pb.保存:{0}: {1}个线条", path, picDesign.PatrsCount()));
            txtDescription.Text = path;
        }

        /// <summary>
        /// The dialog passed in is disposed here, so each caller hands over a new instance. Cancel
        /// returns null, and the start folder is used only when it exists.
        /// </summary>
        private string AskFile(FileDialog dlg, string filter, string dir = null)
        {
            using (dlg)
            {
                dlg.Filter = filter;
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir)) dlg.InitialDirectory = dir;
                return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
            }
        }
        #endregion

        #region 文件
        private void mNew_Click(object sender, EventArgs e)
        {
            // Besides clearing the drawing, the name and the path, this resets the origin offset
            // to PointF.Empty and the zoom, so the next drawing starts unshifted.
            picDesign.CLearAll();
            _surfaceList.Clear();
            faceList.ClearItems();
            _boxName = "";
            _filePath = "";
            picDesign._ToOrg = PointF.Empty;
            picDesign.ResetZoom();
            Text = "盒型设计";
            picDesign.Invalidate();
        }

        private void mReload_Click(object sender, EventArgs e)
        {
            // An empty or deleted _filePath fails File.Exists, so reload then does nothing.
            if (File.Exists(_filePath)) OpenFile(_filePath);
        }

        private void mPbLibrary_Click(object sender, EventArgs e)
        {
            // The dialog starts in EprConfig.BoxMyLibDir when that folder exists.
            var f = AskFile(new OpenFileDialog(), "pb|*.pb", EprConfig.BoxMyLibDir);
            if (f != null) OpenFile(f);
        }

        private void mOpen_Click(object sender, EventArgs e)
        {
            var f = AskFile(new OpenFileDialog(), "pdf, pb, zwBox, dxf|*.pdf;*.pb;*.zwBox;*.dxf|pdf|*.pdf|pb|*.pb|zwBox|*.zwBox|dxf|*.dxf");
            if (f != null) OpenFile(f);
        }

        private void mLoadin_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = "pb|*.pb" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // This path uses the place reader and clears nothing itself, and it leaves
                // _filePath and _boxName as they are.
                CreatePbPlaceReader(dlg, Path.GetFileName(dlg.FileName))(File.ReadAllBytes(dlg.FileName));
                picDesign.Invalidate();
            }
        }

        private void mPbIsOnly_Click(object sender, EventArgs e)
        {
            txtDescription.Text = mPbIsOnly.Checked ? mPbIsOnly.Text : "就绪";
        }

        private void mSave_Click(object sender, EventArgs e)
        {
            // The current file is overwritten only when it exists and is a .pb. A new drawing, or
            // an opened pdf, dxf or zwBox, asks for a file; for example, after opening "a.dxf" the
            // save dialog is shown.
            var f = File.Exists(_filePath) && Path.GetExtension(_filePath).ToLower() == ".pb" ? _filePath : AskFile(new SaveFileDialog(), "pb|*.pb");
            if (f != null) SaveFile(f);
        }

        private void mSaveAndBack_Click(object sender, EventArgs e)
        {
            // This does nothing without a host callback. Otherwise it sends the name, or "NewBox"
            // when there is none, with the pb text and path, and then hides the form instead of
            // closing it.
            if (SaveBoxBack == null) return;
            SaveBoxBack(string.IsNullOrEmpty(_boxName) ? "NewBox" : _boxName, GetPb(), _filePath);
            Hide();
        }

        private void mOutput_Click(object sender, EventArgs e)
        {
            var f = AskFile(new SaveFileDialog(), "pb|*.pb|dxf|*.dxf");
            if (f == null) return;
            // A .dxf choice goes to the OutDxf callback, and a missing name falls back to the
            // chosen file name. Every other choice is written as pb through SaveFile, which also
            // moves _filePath there.
            if (Path.GetExtension(f).ToLower() == ".dxf")
            {
                if (OutDxf != null) OutDxf(f, string.IsNullOrEmpty(_boxName) ? Path.GetFileNameWithoutExtension(f) : _boxName, GetPb());
            }
            else SaveFile(f);
        }

        private void mPaint_Click(object sender, EventArgs e)
        {
            // The preview gets the colours for the two line kinds under the keys "Solid" and
            // "Dash".
            var colors = new Dictionary<string, Color> {
                { "Solid", LineAttributeToString.ColorSolid },
                { "Dash", LineAttributeToString.ColorDash },
            };
            using (var f = new OutputPreview(GetPb(), _boxName, colors))
            {
                // Export runs back in this form: the preview calls OutputFile with its line sets
                // and colours.
                f.OutputFile = OutputFile;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// 输出预览的导出：各线集按其颜色写成 PDF（.ai 亦同，PdfCreate 所写的 PDF 带 AI 的图层数据），
        /// 勾选二维码时二维码印在盒型下方
        /// </summary>
        private void OutputFile(List<Parts> parts, Dictionary<string, List<int>> dicLine, Dictionary<string, Color> dicColor, string name, string qrText)
        {
            // Cancelling the file dialog ends the export with nothing written.
            var file = AskFile(new SaveFileDialog { FileName = name }, "pdf|*.pdf|ai|*.ai");
            if (file == null) return;
            // 线条写成 zwBox 的盒体再读成盒型，线集里的线号换成盒体的序号
            Dictionary<int, int> trans;
            var values = new List<float>();
            // OutPutZwB returns the box body text, the map from line IDs to body indexes, and the
            // value list. The values are appended as a ValueCodes block so the box reads its whole
            // description at once.
            string body = Parts.OutPutZwB(parts.ToDictionary(p => p.ID), out trans, ref values);
            var box = new BoxLibStruct { NBox = new NBox() };
            box.NBox.ReadDescription(body + "ValueCodes{" + string.Join(",", values) + "}");
            box.NBox.ReadyBodyValues();
            // Each colour's line IDs are mapped to body indexes, and IDs missing from trans are
            // dropped. For example, set {5, 9} with trans {5→0} becomes [0].
            var lines = dicLine.ToDictionary(l => l.Key, l => l.Value.Where(trans.ContainsKey).Select(i => trans[i]).ToList());
            Bitmap qr = null;
            // A QR code is made only for non-empty text, at error-correction level M with 4 pixels
            // per module. The generator, data and code objects are disposed after the bitmap is
            // taken.
            if (!string.IsNullOrEmpty(qrText))
                using (var gen = new QRCodeGenerator())
                using (var data = gen.CreateQrCode(qrText, QRCodeGenerator.ECCLevel.M))
                using (var code = new QRCode(data))
                    qr = code.GetGraphic(4);
            const float margin = 10f;
            // The page is the box bounds plus a 10 margin on each side, plus 20 more height when a
            // QR code is printed. A 200 × 150 box gives 220 × 170, or 220 × 190 with a QR code.
            float w = box.NBox.MaxPoint.X - box.NBox.MinPoint.X, h = box.NBox.MaxPoint.Y - box.NBox.MinPoint.Y;
            var pdf = new PdfCreate(file, w + 2 * margin, h + 2 * margin + (qr != null ? 20 : 0));
            // The box is placed in the rectangle from (margin, margin) to (margin + w, margin +
            // h), so the extra 20 stays free below it.
            pdf.DataInFreeColor(box, lines, dicColor, margin, margin, margin + w, margin + h, false, qr);
            pdf.PdfOutput();
            txtDescription.Text = file;
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            // 由宿主打开（已接上保存并返回）时只隐藏，宿主接上的回调留在 Singleton 上
            if (SaveBoxBack != null) Hide();
            else Close();
        }
        #endregion

        #region 编辑
        private void mNewSurface_Click(object sender, EventArgs e)
        {
            OpenSurfaceDefining(null);
        }

        private void mViewName_Click(object sender, EventArgs e)
        {
            mViewName.Checked = !mViewName.Checked;
            // The face-name picture is drawn at the canvas size. Unchecking sets Image to null,
            // which removes the overlay.
            picDesign.Image = mViewName.Checked ? picDesign.ShowFaceNamePic(_surfaceList, picDesign.Width, picDesign.Height) : null;
        }

        private void mSelectAll_Click(object sender, EventArgs e)
        {
            picDesign.SelectAll();
        }

        private void mCut_Click(object sender, EventArgs e)
        {
            // Copy runs before Delete so the selection is on the clipboard before it is removed.
            picDesign.Copy();
            picDesign.Delete();
        }

        private void mCopy_Click(object sender, EventArgs e)
        {
            picDesign.Copy();
        }

        private void mPaste_Click(object sender, EventArgs e)
        {
            picDesign.Paste();
        }

        private void mDelete_Click(object sender, EventArgs e)
        {
            picDesign.Delete();
        }

        private void mUndo_Click(object sender, EventArgs e)
        {
            picDesign.Undo();
        }

        private void mRedo_Click(object sender, EventArgs e)
        {
            picDesign.Redo();
        }

        private void mReset_Click(object sender, EventArgs e)
        {
            picDesign.ResetZoom();
            picDesign.Invalidate();
        }

        private void mOrthogonal_Click(object sender, EventArgs e)
        {
            // F8 flips mOrthogonal.Checked before it clicks this item, so IsF8 follows the new
            // state.
            picDesign.IsF8 = mOrthogonal.Checked;
        }
        #endregion

        #region 工具
        /// <summary>
        /// 只打开一个工具：其它工具与按钮全部关闭，画板按打开的工具重新挂接事件
        /// </summary>
        private void UseTool(Action on, params ToolStripItem[] items)
        {
            // Every tool flag is cleared, and so is every ToolStripButton in toolStrip and every
            // ToolStripMenuItem in menuTool's drop-down. Only then does on set one flag and the
            // given items get checked; run in the other order, the clear would undo the choice.
            // ResetEvent comes last so the canvas hooks its events for the chosen tool.
            picDesign.AllMoveButton = picDesign.ZoomButton = picDesign.RulerButton = picDesign.CtrlButton = false;
            picDesign.LineButton = picDesign.CircleButton = picDesign.ArcButton = picDesign.ArcTwoButton = picDesign.ArcThreeButton = false;
            picDesign.BezierButton = picDesign.RectButton = picDesign.HalfRectButton = false;
            picDesign.SignLongButton = picDesign.SignAngleButton = picDesign.SignTxtButton = false;
            picDesign.ModifyButton = picDesign.CutButton = picDesign.MakeArcButton = picDesign.MirrorButton = false;
            picDesign.ContainButton = picDesign.FoldLineButton = picDesign.ExtendButton = picDesign.RotationButton = picDesign.PickFaceButton = false;
            foreach (var item in toolStrip.Items.OfType<ToolStripButton>().Concat<ToolStripItem>(menuTool.DropDownItems.OfType<ToolStripMenuItem>()))
            {
                var b = item as ToolStripButton;
                if (b != null) b.Checked = false;
                var m = item as ToolStripMenuItem;
                if (m != null) m.Checked = false;
            }
            on();
            foreach (var item in items)
            {
                var b = item as ToolStripButton;
                if (b != null) b.Checked = true;
                var m = item as ToolStripMenuItem;
                if (m != null) m.Checked = true;
            }
            picDesign.ResetEvent();
            picDesign.Focus();
        }

        /// <summary>
        /// Each handler sets one tool flag and checks its toolbar button and, where one exists, its
        /// menu item.
        /// </summary>
        private void btnRuler_Click(object sender, EventArgs e) { UseTool(() => picDesign.RulerButton = true, btnRuler, mRuler); }
        private void btnSelect_Click(object sender, EventArgs e) { UseTool(() => picDesign.CtrlButton = true, btnSelect, mSelect); }
        private void btnAllMove_Click(object sender, EventArgs e) { UseTool(() => picDesign.AllMoveButton = true, btnAllMove, mAllMove); }
        private void btnZoom_Click(object sender, EventArgs e) { UseTool(() => picDesign.ZoomButton = true, btnZoom, mZoom); }
        private void btnLine_Click(object sender, EventArgs e) { UseTool(() => picDesign.LineButton = true, btnLine, mLine); }
        private void btnCircle_Click(object sender, EventArgs e) { UseTool(() => picDesign.CircleButton = true, btnCircle, mCircle); }
        private void btnArc_Click(object sender, EventArgs e) { UseTool(() => picDesign.ArcButton = true, btnArc, mArc); }
        private void btnArcTwo_Click(object sender, EventArgs e) { UseTool(() => picDesign.ArcTwoButton = true, btnArcTwo, mArcTwo); }
        private void btnArcThree_Click(object sender, EventArgs e) { UseTool(() => picDesign.ArcThreeButton = true, btnArcThree, mArcThree); }
        /// <summary>
        /// Bezier, rectangle and half-rectangle pass no menu item, so only their buttons show as
        /// checked.
        /// </summary>
        private void btnBezier_Click(object sender, EventArgs e) { UseTool(() => picDesign.BezierButton = true, btnBezier); }
        private void btnRect_Click(object sender, EventArgs e) { UseTool(() => picDesign.RectButton = true, btnRect); }
        private void btnHalfRect_Click(object sender, EventArgs e) { UseTool(() => picDesign.HalfRectButton = true, btnHalfRect); }
        private void btnModify_Click(object sender, EventArgs e) { UseTool(() => picDesign.ModifyButton = true, btnModify, mModify); }
        private void mExtend_Click(object sender, EventArgs e) { UseTool(() => picDesign.ExtendButton = true, btnExtend, mExtend); }
        private void btnCut_Click(object sender, EventArgs e) { UseTool(() => picDesign.CutButton = true, btnCut, mCutT); }
        private void btnMakeArc_Click(object sender, EventArgs e) { UseTool(() => picDesign.MakeArcButton = true, btnMakeArc, mMakeArc); }
        private void btnMirror_Click(object sender, EventArgs e) { UseTool(() => picDesign.MirrorButton = true, btnMirror, mMirror); }
        private void btnRotation_Click(object sender, EventArgs e) { UseTool(() => picDesign.RotationButton = true, btnRotation, mRotation); }
        private void btnSign_Click(object sender, EventArgs e) { UseTool(() => picDesign.SignLongButton = true, btnSign, mSign); }
        private void btnAngleSign_Click(object sender, EventArgs e) { UseTool(() => picDesign.SignAngleButton = true, btnAngleSign, mAngleSign); }
        private void btnSignTxt_Click(object sender, EventArgs e) { UseTool(() => picDesign.SignTxtButton = true, btnSignTxt, mSignTxt); }

        private void btnSelect_MouseDown(object sender, MouseEventArgs e)
        {
            // 右键：选择全部
            if (e.Button == MouseButtons.Right) picDesign.SelectAll();
        }

        private void btnPickFace_Click(object sender, EventArgs e)
        {
            // The branch reads the button's Checked state at click time. When it is unchecked, the
            // form falls back to the select tool and checks its button and menu item.
            if (btnPickFace.Checked) UseTool(() => picDesign.PickFaceButton = true, btnPickFace);
            else UseTool(() => picDesign.CtrlButton = true, btnSelect, mSelect);
        }

        private void btnBleed_Click(object sender, EventArgs e)
        {
            using (var f = new BleedSetForm())
            {
                // The form hands back two amounts. A non-zero o is passed as it is and a non-zero
                // i is negated, while zero skips the call; o = 3 and i = 2 give GoBleeding(3) and
                // then GoBleeding(-2).
                f.ConfirmBleed = (o, i) =>
                {
                    if (o != 0) picDesign.GoBleeding(o);
                    if (i != 0) picDesign.GoBleeding(-i);
                };
                f.ShowDialog(this);
            }
        }

        private void btnFindGap_Click(object sender, EventArgs e)
        {
            // Without the host callback nothing happens. The points it returns are shown on the
            // canvas, and their count appears in the status text.
            if (TestGap == null) return;
            var pts = TestGap(_boxName, GetPb());
            picDesign.ViewPoints(pts);
            txtDescription.Text = pts.Count.ToString();
        }

        private void btnFaceAngle_Click(object sender, EventArgs e)
        {
            // Both host callbacks must be set. The box built from the current pb text goes to
            // Texture3D with angleMax and the face-name picture.
            if (Texture3D == null || GetBoxLib == null) return;
            var box = GetBoxLib(_boxName, GetPb());
            Texture3D(box.NBox, true, angleMax, picDesign.ShowFaceNamePic(_surfaceList, picDesign.Width, picDesign.Height));
        }

        private void btnFaceAngle_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the angle menu.
            if (e.Button != MouseButtons.Right) return;
            // 右键：选择折叠的最大角度
            var menu = new ContextMenuStrip();
            // Each foreach pass gets its own a, so the 90° item and the 180° item each hand their
            // own angle to CreateAngleLimitSetter.
            foreach (var a in new[] { 90f, 180f })
                menu.Items.Add(a + "°", null, (o, ne) => CreateAngleLimitSetter(a)());
            // The cursor's screen position is turned into form coordinates, since the menu is
            // shown relative to the form.
            menu.Show(this, PointToClient(Cursor.Position));
        }

        private void btn3D_Click(object sender, EventArgs e)
        {
            if (Show3D != null) Show3D(_boxName, GetPb());
        }
        #endregion

        #region 设置
        private void mEdit_Click(object sender, EventArgs e)
        {
            // The edit toolbar shows exactly while mEdit is checked.
            toolStripEdit.Visible = mEdit.Checked;
        }

        /// <summary>
        /// 单位：0 = Inch、1 = cm、2 = mm。长度以 mm 计，显示与输入按所选单位换算，英寸按所选格式（小数或几分之一）
        /// </summary>
        private void SetUnits()
        {
            // Without a selected format, inch text uses "0.000#". Only the inch unit uses the
            // chosen format; cm and mm always use "0.000#".
            string format = comboxFormat.SelectedIndex < 0 ? "0.000#" : comboxFormat.SelectedItem.ToString();
            Units.UnitIndex = comboxUnit.SelectedIndex;
            // FormatUnit turns a millimetre value into display text, and FormatUnit2mm parses
            // typed text back to millimetres. Any index other than 0 or 1, including -1 when
            // nothing is selected, uses millimetres.
            switch (Units.UnitIndex)
            {
                case 0:
                    Units.FormatUnit = f => f.mm2Inch().ToInchString(format);
                    Units.FormatUnit2mm = s => s.StringToInch().Inch2mm();
                    break;
                case 1:
                    Units.FormatUnit = f => f.mm2cm().ToStringF("0.000#");
                    Units.FormatUnit2mm = s => s.ToFloat().cm2mm();
                    break;
                default:
                    Units.FormatUnit = f => f.ToStringF("0.000#");
                    Units.FormatUnit2mm = s => s.ToFloat();
                    break;
            }
            picDesign.Invalidate();
        }

        /// <summary>
        /// These handlers set the line kind on the canvas; Shift+S and Shift+D reach the first two
        /// only while menuLineAttribute is enabled.
        /// </summary>
        private void mSolid_Click(object sender, EventArgs e) { picDesign.SetLineAttribute(LineAttribute.Solid); }
        private void mDash_Click(object sender, EventArgs e) { picDesign.SetLineAttribute(LineAttribute.Dash); }
        private void mExA_Click(object sender, EventArgs e) { picDesign.SetLineAttribute(LineAttribute.A); }
        private void mExAA_Click(object sender, EventArgs e) { picDesign.SetLineAttribute(LineAttribute.AA); }
        private void mExB_Click(object sender, EventArgs e) { picDesign.SetLineAttribute(LineAttribute.B); }
        private void mExC_Click(object sender, EventArgs e) { picDesign.SetLineAttribute(LineAttribute.C); }
        #endregion

        #region 97 测试区
        private void mTArrow_Click(object sender, EventArgs e)
        {
            picDesign.ViewArrow = mTArrow.Checked;
        }

        private void mLineExp_Click(object sender, EventArgs e)
        {
            new DrawLineExp().Show(this);
        }

        private void mZwBoxOrg_Click(object sender, EventArgs e)
        {
            picDesign.ViewZwBoxOrgPoint = mZwBoxOrg.Checked;
        }

        private void mPlaneTriangle_Click(object sender, EventArgs e)
        {
            partsListForm.PartContent(picDesign.Output4Tcc());
            _tp.ShowForm(partsListForm.Name);
        }

        private void mTestBleed_Click(object sender, EventArgs e)
        {
            picDesign.GoBleeding();
        }

        private void mTestExLine_Click(object sender, EventArgs e)
        {
            // The canvas is repainted after TurnExLine("A").
            picDesign.TurnExLine("A");
            picDesign.Invalidate();
        }

        private void mSelectMSolid_Click(object sender, EventArgs e)
        {
            // ToList hands SelectMSolid a new list of the current surfaces, not the dictionary
            // itself.
            picDesign.SelectMSolid(_surfaceList.Values.ToList());
        }

        private void mTestDoubleLine_Click(object sender, EventArgs e)
        {
            picDesign.TestDoubleLine();
        }
        #endregion

        #region 长度、角度输入
        private void TxtEnter(object sender, EventArgs e)
        {
            // The length box and the angle box share this handler. Any sender other than txtLength
            // counts as the angle box, and the text is selected so that typing replaces it.
            if (sender == txtLength) picDesign.TxtLengthEditIng = true;
            else picDesign.TxtAngleEditIng = true;
            ((TextBox)sender).SelectAll();
        }

        private void TxtValidating(object sender, CancelEventArgs e)
        {
            var box = (TextBox)sender;
            // A hidden box is skipped. The box is hidden after each commit, so a later Validating
            // on it sends no second value.
            if (!box.Visible) return;
            // The text is parsed to millimetres before the edit flag is cleared and the optional
            // canvas callback gets the value.
            float v = StaticUnits.FormatUnit2mm(box.Text);
            if (sender == txtLength)
            {
                picDesign.TxtLengthEditIng = false;
                if (picDesign.EnterLength != null) picDesign.EnterLength(v);
            }
            else
            {
                picDesign.TxtAngleEditIng = false;
                if (picDesign.EnterAngle != null) picDesign.EnterAngle(v);
            }
            box.Visible = false;
            picDesign.Invalidate();
        }
        #endregion

        #region 按键
        private void PackMageDesign_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl and Shift flags are refreshed on every key, including keys typed into the
            // input boxes.
            picDesign.IsCtrl = e.Control;
            picDesign.IsShift = e.Shift;
            if (txtLength.Focused || txtAngle.Focused)
            {
                // Enter moves focus to the canvas, so leaving the box raises TxtValidating, which
                // hands the value on. SuppressKeyPress keeps the Enter out of the text box.
                if (e.KeyCode == Keys.Enter)
                {
                    // 回车：把输入交给画板
                    picDesign.Focus();
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.Escape) picDesign.Focus();
                return;
            }
            // A set EnterUp takes Enter before any shortcut mapping.
            if (e.KeyCode == Keys.Enter && picDesign.EnterUp != null)
            {
                picDesign.EnterUp();
                return;
            }
            // WhenKeyDown sees every key that reaches this point, before the shortcuts are looked
            // up.
            if (picDesign.WhenKeyDown != null) picDesign.WhenKeyDown(e.KeyData);
            ToolStripItem item = null;
            // KeyData includes the modifier keys, so a case matches only its exact combination;
            // Ctrl+Shift+S, for example, matches no case.
            switch (e.KeyData)
            {
                case Keys.Control | Keys.N: item = mNew; break;
                case Keys.Control | Keys.O: item = mOpen; break;
                case Keys.Control | Keys.S: item = mSave; break;
                case Keys.Control | Keys.P: item = mPaint; break;
                case Keys.Control | Keys.A: item = mSelectAll; break;
                case Keys.Control | Keys.X: item = mCut; break;
                case Keys.Control | Keys.C: item = mCopy; break;
                case Keys.Control | Keys.V: item = mPaste; break;
                case Keys.Delete: item = mDelete; break;
                case Keys.Control | Keys.Z: item = mUndo; break;
                case Keys.Control | Keys.Y: item = mRedo; break;
                case Keys.Control | Keys.R: item = mReset; break;
                // Space sets IsSpace, which only KeyUp clears, and switches to the select tool.
                case Keys.F8: mOrthogonal.Checked = !mOrthogonal.Checked; item = mOrthogonal; break;
                case Keys.Space: picDesign.IsSpace = true; item = btnSelect; break;
                case Keys.Z: item = btnZoom; break;
                case Keys.Shift | Keys.N: item = mNewSurface; break;
                case Keys.Shift | Keys.V: item = mViewName; break;
                case Keys.Shift | Keys.L: item = btnLine; break;
                case Keys.Shift | Keys.C: item = btnCircle; break;
                case Keys.Shift | Keys.R: item = btnArc; break;
                case Keys.Shift | Keys.A: item = btnArcTwo; break;
                case Keys.Shift | Keys.T: item = btnArcThree; break;
                case Keys.Shift | Keys.O: item = btnModify; break;
                case Keys.Shift | Keys.E: item = btnExtend; break;
                case Keys.Shift | Keys.X: item = btnCut; break;
                case Keys.Shift | Keys.F: item = btnMakeArc; break;
                case Keys.Shift | Keys.M: item = btnMirror; break;
                case Keys.Shift | Keys.G: item = btnRotation; break;
                case Keys.Shift | Keys.J: item = btnSign; break;
                case Keys.Shift | Keys.K: item = btnAngleSign; break;
                case Keys.Shift | Keys.W: item = btnSignTxt; break;
                case Keys.Shift | Keys.B: item = btnBleed; break;
                // With the line-attribute menu disabled, item stays null and the key does nothing
                // more.
                case Keys.Shift | Keys.S: if (menuLineAttribute.Enabled) item = mSolid; break;
                case Keys.Shift | Keys.D: if (menuLineAttribute.Enabled) item = mDash; break;
                default:
                    // 数字：开始输入长度
                    if (txtLength.Visible && ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)) && !e.Control && !e.Shift)
                    {
                        txtLength.Focus();
                        txtLength.Text = "";
                    }
                    return;
            }
            // PerformClick runs the same handler as the menu item or button, and only then is the
            // key marked handled.
            if (item != null)
            {
                item.PerformClick();
                e.Handled = true;
            }
        }

        private void PackMageDesign_KeyUp(object sender, KeyEventArgs e)
        {
            // IsSpace clears only when Space itself is released, while the modifier flags follow
            // every key release.
            picDesign.IsCtrl = e.Control;
            picDesign.IsShift = e.Shift;
            if (e.KeyCode == Keys.Space) picDesign.IsSpace = false;
        }
        #endregion
    }
}
