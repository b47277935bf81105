using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.Show3D.Control;
using BoxesEditor;

namespace Belvotra.PackMage.Client
{
    public partial class EditBox
    {
        #region 盒型
        /// <summary>
        /// The box that the pb text <paramref name="s"/> describes, worked out at its current
        /// parameters, without touching the box in the editor.
        /// </summary>
        static BoxLibStruct IndependentBox(string name, string s)
        {
            // The Design form's pb is its header and the plain text of the box (PackMageDesign.MenusAndButtons).
            ReadFildSL fileByte = new ReadFildSL(PbBody.GetPbBody(s));
            BoxLibStruct bls = new BoxLibStruct();
            bls.NBox = new NBox();
            bls.NBox.ReadDescription(fileByte.ZwbFileStr(name));
            if (bls.NBox.ValueCodes.Count != 0)
                bls.ResolutionValue = bls.NBox.ValueList(bls.NBox.CurrentParamList);
            return bls;
        }

        /// <summary>The last 8 characters of <paramref name="s"/>, or all of a shorter one.</summary>
        static string Getlast8string(string s)
        {
            s = s ?? "";
            return s.Length > 8 ? s.Substring(s.Length - 8) : s;
        }

        /// <summary>
        /// Opens box file <paramref name="path"/> (passed on the command line) for editing; an
        /// empty path opens nothing.
        /// </summary>
        void OpenFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path)) return;
            try
            {
                OpenBox(Path.GetFileNameWithoutExtension(path), File.ReadAllText(path), path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(msgRight.Text);
                FileWriteClass.AddError(ex, "OpenFile");
            }
        }

        /// <summary>
        /// Opens the box of pb text <paramref name="pb"/> in the editor (shown if it is not) and
        /// adds it to the box list, only with the right to edit that box.
        /// </summary>
        public bool OpenBox(string name, string pb, string path)
        {
            return OpenBox(name, IndependentBox(name, pb), pb, path);
        }

        /// <summary>Opens box <paramref name="bls"/> (of pb text <paramref name="pb"/>, if it has one) as OpenBox above.</summary>
        bool OpenBox(string name, BoxLibStruct bls, string pb, string path)
        {
            bls.NBox.BoxNo = Getlast8string(bls.NBox.BoxNo).ToUpper();
            if (!Connect2WCF.Connect2WCF.HasRight2Use(bls.NBox.BoxNo, 0))
            {
                MessageBox.Show(msgNoRight.Text);
                return false;
            }
            // The first Show runs Load, which puts the sample box in first.
            if (!Visible) Show();
            Activate();
            bls.NBox.BoxPath = path;
            ShareEditItems.BoxStruct = bls;
            ShareEditItems.Pb = pb;
            _cacheBoxInfo.IsFirst = true;
            LoadNBox();
            StaticMethods.InvokeRun(() => Program.App.MainForm.Text = string.Format("{0} - [{1}]", MultiLanguage.PackMage.Packmage, name), this);
            AddBoxToList(false);
            return true;
        }

        /// <summary>
        /// Opens box <paramref name="id"/> of the box library in the editor: one of the user's own,
        /// or a system box from its file in the local library, fetched from the service when it is
        /// not there yet.
        /// </summary>
        public bool OpenLibraryBox(string id)
        {
            ChatBox cb;
            if (Boxes2WCF.ChatBoxTemplates.TryGetValue(id, out cb)) return OpenBox(id, cb.Current_Params, "");
            string path = BoxLibrary.SysBoxFilePath(id);
            if (!File.Exists(path)) BoxLibrary.UpdateBoxes(t => t.Equals(id, StringComparison.OrdinalIgnoreCase));
            return File.Exists(path) && OpenBox(id, ReadBoxFile(path), "", path);
        }

        /// <summary>
        /// Box <paramref name="id"/> of the box library as OpenLibraryBox reads it, when it is at
        /// hand (one of the user's own, or a system box whose file is in the local library); else
        /// null.
        /// </summary>
        public static BoxLibStruct? ReadLibraryBox(string id)
        {
            ChatBox cb;
            if (Boxes2WCF.ChatBoxTemplates.TryGetValue(id, out cb)) return IndependentBox(id, cb.Current_Params);
            string path = BoxLibrary.SysBoxFilePath(id);
            return File.Exists(path) ? ReadBoxFile(path) : (BoxLibStruct?)null;
        }

        /// <summary>
        /// The box of a box library file (BuildFormatFile's sections, the picture left out) at its
        /// default parameters.
        /// </summary>
        static BoxLibStruct ReadBoxFile(string path)
        {
            var detail = BuildFormatFile.GetDetail(BuildFormatFile.GetExceptQuery(BuildFormatFile.IndexCode.Bmp), File.ReadAllBytes(path));
            BoxLibStruct bls = new BoxLibStruct();
            bls.NBox = new NBox();
            bls.NBox.ReadDescription(string.Join("\r\n", detail.Values.Select(d => PubSecurity.FromBsae64(System.Text.Encoding.Default.GetString(d)))));
            if (bls.NBox.ValueCodes.Count != 0)
                bls.ResolutionValue = bls.NBox.ValueList(bls.NBox.CurrentParamList);
            return bls;
        }

        /// <summary>
        /// Opens in the editor the box of the user's own that the box library hands over, as the
        /// quotation program asks; the box opened goes back to the quotation window that asked.
        /// </summary>
        public void BoxLibraryReadBoxInfo()
        {
            BoxLibrary.Singleton.OpenBox = id =>
            {
                if (OpenLibraryBox(id) && Program.QuotationIntPtr != IntPtr.Zero && Program.BoxToQuotation != null)
                    Program.BoxToQuotation(Program.QuotationIntPtr, MainForm.MainShare.BoxExpList[MainForm.MainShare.NowIndex]);
            };
            BoxLibrary.Singleton.Show();
        }

        /// <summary>
        /// Saves the box in the editor (its pb, as the Design form gave it back) among the user's
        /// own boxes on the server (box library -> my folder -> my templates).
        /// </summary>
        void SaveBox()
        {
            NBox box = ShareEditItems.BoxStruct.NBox;
            string name = Path.GetFileNameWithoutExtension(box.BoxNo ?? "");
            if (string.IsNullOrEmpty(ShareEditItems.Pb)) { MessageBox.Show(string.Format(msgNotSave.Text, name)); return; }
            try { Connect2WcfEx.RunSync(sc => sc.ReceiveDs(Program.Data.User, name, ShareEditItems.Pb)); }
            catch (Exception ex)
            {
                FileWriteClass.AddError(ex, "SaveBox");
                MessageBox.Show(msgNetNotSave.Text);
                return;
            }
            MessageBox.Show(msgDescriptionOfSaved.Text);
        }

        /// <summary>
        /// Opens the box in the editor in the Design form (with the design right), which gives it
        /// back through SaveBoxBack.
        /// </summary>
        public void EditInDesign()
        {
            if (string.IsNullOrEmpty(ShareEditItems.Pb)) return;
            if (!Connect2WCF.Connect2WCF.HasRight2Use("", 3))
            {
                MessageBox.Show(msgNoRight.Text);
                return;
            }
            Design.PackMageDesign.Singleton.InputBox(ShareEditItems.BoxStruct.NBox.BoxNo, PbBody.GetPbBody(ShareEditItems.Pb));
            Design.PackMageDesign.Singleton.Show();
            Design.PackMageDesign.Singleton.Activate();
        }

        /// <summary>
        /// Takes the current box of the shared box list into the editor (when another screen has
        /// changed the list); may be called from a worker thread.
        /// </summary>
        public void LoadFromBoxList()
        {
            StaticMethods.InvokeRun(() =>
            {
                RefreshAllListView();
                BoxListStruct item;
                if (!MainForm.MainShare.BoxExpList.TryGetValue(MainForm.MainShare.NowIndex, out item) || item.ComeWay != BoxComeWay.EnableEdit) return;
                ShareEditItems.BoxStruct = item.Box;
                _cacheBoxInfo.IsFirst = true;
                LoadNBox();
            }, this);
        }

        /// <summary>The sample box shown when no box is given: an empty one.</summary>
        void LoadSimpleBox()
        {
            BoxLibStruct bls = new BoxLibStruct();
            bls.Init();
            bls.NBox = new NBox { BoxNo = "", CurrentParamList = new List<NParam>(), Remark = new List<NRemark>() };
            ShareEditItems.BoxStruct = bls;
        }

        /// <summary>Shows the box in the editor, with its signs, and fills the tools.</summary>
        void LoadNBox()
        {
            StaticMethods.InvokeRun(() =>
            {
                RefreshImage();
                if (ShareEditItems.RefreshControl != null) ShareEditItems.RefreshControl();
            }, this);
        }

        /// <summary>Redraws the box in the editor at its current parameters.</summary>
        void RefreshImage()
        {
            if (ShareEditItems.BoxStruct.NBox.CurrentParamList == null) return;
            string sData;
            List<SignStruct> signS;
            ShareEditItems.OutputData(out sData, out signS);
            signPicControl1.RefreshValue(ShareEditItems.BoxStruct.NBox.BoxNo, sData, signS, _cacheBoxInfo.IsFirst);
            _cacheBoxInfo.IsFirst = false;
            BoxListStruct item;
            if (MainForm.MainShare.BoxExpList.TryGetValue(MainForm.MainShare.NowIndex, out item) &&
                item.Box.NBox.BoxNo == ShareEditItems.BoxStruct.NBox.BoxNo)
            {
                MainForm.MainShare.BoxExpList[MainForm.MainShare.NowIndex] = ToListItem(item.BoxName);
                if (DoRefreshBoxListItem != null) DoRefreshBoxListItem();
            }
        }

        BoxListStruct ToListItem(string name)
        {
            string exp = ShareEditItems.BoxStruct.NBox.FullExp(ShareEditItems.BoxStruct.NBox.ValueList(ShareEditItems.BoxStruct.NBox.CurrentParamList));
            return new BoxListStruct(name, exp, BoxComeWay.EnableEdit) { Box = ShareEditItems.BoxStruct };
        }

        /// <summary>
        /// Puts the box in the editor into the box list: in place of the current entry when
        /// <paramref name="replace"/> is set, else as a new one, which becomes current.
        /// </summary>
        void AddBoxToList(bool replace)
        {
            var share = MainForm.MainShare;
            int index = replace && share.BoxExpList.ContainsKey(share.NowIndex) ? share.NowIndex : newBoxNo++;
            BoxListStruct item = ToListItem(ShareEditItems.BoxStruct.NBox.BoxNo);
            share.BoxExpList[index] = item;
            share.OrgBoxExpList[index] = item.BoxExp;
            share.NowIndex = index;
            StaticMethods.InvokeRun(RefreshAllListView, this);
        }

        /// <summary>Fills the box list window from the shared box list.</summary>
        void RefreshAllListView()
        {
            boxListFrom.listViewBox.Items.Clear();
            boxListFrom.imageListBox.Images.Clear();
            foreach (var pair in MainForm.MainShare.BoxExpList)
            {
                boxListFrom.imageListBox.Images.Add(pair.Value.GetOutManualImage(0, 25, true, 0, false));
                boxListFrom.listViewBox.Items.Add(new ListViewItem(pair.Value.BoxName, boxListFrom.imageListBox.Images.Count - 1) { Tag = pair.Key });
            }
        }

        /// <summary>Redraws the current entry of the box list window.</summary>
        void RefreshBoxListItem()
        {
            var item = boxListFrom.listViewBox.Items.OfType<ListViewItem>().FirstOrDefault(x => (int)x.Tag == MainForm.MainShare.NowIndex);
            if (item == null) return;
            boxListFrom.imageListBox.Images[item.ImageIndex] = MainForm.MainShare.BoxExpList[MainForm.MainShare.NowIndex].GetOutManualImage(0, 25, true, 0, false);
            boxListFrom.listViewBox.Invalidate();
        }

        /// <summary>Takes the box chosen in the box list (its list view) into the editor.</summary>
        void DoubleClickBox(object obj)
        {
            ListView lv = obj as ListView;
            if (lv == null || lv.SelectedItems.Count == 0) return;
            int index = (int)lv.SelectedItems[0].Tag;
            BoxListStruct item;
            if (!MainForm.MainShare.BoxExpList.TryGetValue(index, out item) || item.ComeWay != BoxComeWay.EnableEdit) return;
            MainForm.MainShare.NowIndex = index;
            ShareEditItems.BoxStruct = item.Box;
            _cacheBoxInfo.IsFirst = true;
            LoadNBox();
        }
        #endregion

        #region 计算
        /// <summary>The DXF scale: user units per millimetre.</summary>
        static float GetUnitZoom()
        {
            return Units.FormatUnit2mm == null ? 1f : 1f / Units.FormatUnit2mm("1");
        }

        static BoxCalculateInfo GetBoxCalculateInfo(NBox box)
        {
            return GetBoxCalculateInfo(box.FullExp(box.ValueList(box.CurrentParamList)));
        }

        /// <summary>The size of a box's lines and the lengths of its cut (solid) and fold (dashed) lines.</summary>
        static BoxCalculateInfo GetBoxCalculateInfo(string exp)
        {
            DrawExp d = new DrawExp(exp);
            AllLines l = d.OutputLines();
            Func<IEnumerable<PointF[]>, double> len = ls => ls.Sum(p => Enumerable.Range(1, Math.Max(p.Length - 1, 0))
                .Sum(i => Math.Sqrt(Math.Pow(p[i].X - p[i - 1].X, 2) + Math.Pow(p[i].Y - p[i - 1].Y, 2))));
            return new BoxCalculateInfo
            {
                BoxSize = new SizeF(d.maxPoint.X - d.minPoint.X, d.maxPoint.Y - d.minPoint.Y),
                CutLineLength = len(l.listSolidLines.Concat(l.listSolidCurve).Concat(l.listSolidArc).Concat(l.listSolidEllipse)),
                FoldLineLength = len(l.listDashLines.Concat(l.listDashCurve).Concat(l.listDashArc).Concat(l.listDashEllipse)),
            };
        }
        #endregion

        #region 3D
        /// <summary>
        /// The faces (main and side planes) of box <paramref name="box"/> at its current
        /// parameters, keyed by plane id, as the 3D view reads them: each face's outlines as
        /// polygon text with the hole faces' outlines to cut out, the face it hangs on, and the
        /// fold line and angles it was defined with in the Design form.
        /// </summary>
        static Dictionary<string, FaceData> GetFaceDataDic(BoxLibStruct box)
        {
            NBox nbox = box.NBox;
            List<float> values = nbox.ValueList(nbox.CurrentParamList);
            // The outline traced round the lines of a contour, whatever their order and direction.
            Func<List<int>, List<PointF>> outline = c => new PlaneResolution(Plane.GetSplitLine(nbox.GetLineExpress(values, c, false), false))
                .GetVertex().Select(v => v.ToPointf).ToList();
            string holes = string.Concat(nbox.Planes.Where(p => p.PlaneType == NPlaneType.Hole)
                .SelectMany(p => p.ContantList).Select(c => New3DString.DataString(outline(c), false)));
            var res = new Dictionary<string, FaceData>();
            foreach (NPlane plane in nbox.Planes)
            {
                if (plane.PlaneType != NPlaneType.Main && plane.PlaneType != NPlaneType.Side) continue;
                var contours = plane.ContantList.Select(outline).Where(c => c.Count > 0).ToList();
                var pts = contours.SelectMany(c => c).ToList();
                if (pts.Count == 0) continue;
                var fd = new FaceData
                {
                    ID = plane.Id,
                    BaseID = string.IsNullOrEmpty(plane.Base) ? null : plane.Base,
                    Exp = string.Concat(contours.Select(c => New3DString.DataString(c, true))),
                    OuterHole = () => holes,
                    AngleExp = string.Join("|", plane.AngleExp(nbox.CurrentParamList)),
                    MinPt = new PointF(pts.Min(p => p.X), pts.Min(p => p.Y)),
                    MaxPt = new PointF(pts.Max(p => p.X), pts.Max(p => p.Y)),
                };
                // No fold line (-1) on the face that the others hang on.
                NFoldLine fold = plane.FoldLine;
                if (fold.CoordinateX1 != -1)
                {
                    fd.FoldFrom = new PointF(values[fold.CoordinateX1], values[fold.CoordinateY1]);
                    fd.FoldTo = new PointF(values[fold.CoordinateX2], values[fold.CoordinateY2]);
                }
                res[plane.Id] = fd;
            }
            return res;
        }

        /// <summary>
        /// Fills <paramref name="data"/> with the faces of <paramref name="box"/> at its current
        /// parameters (outline points and bounds), its fold (dashed) lines, its bounds and the
        /// outlines of its hole faces; with <paramref name="build"/> the texture areas are built
        /// from them too.
        /// </summary>
        static void FillDrawData(NBox box, DrawData data, bool build)
        {
            List<float> values = box.ValueList(box.CurrentParamList);
            Func<List<int>, List<PointF>> outline = c => Points(Plane.GetSplitLine(box.GetLineExpress(values, c, false), false));
            data.Planes = new List<IPlane>();
            var holes = new List<PointF[]>();
            foreach (NPlane plane in box.Planes)
            {
                var contours = plane.ContantList.Select(outline).Where(c => c.Count > 0).ToList();
                if (contours.Count == 0) continue;
                var all = contours.SelectMany(c => c).ToList();
                data.Planes.Add(new SPlane(plane.Id, new PointF(all.Min(p => p.X), all.Min(p => p.Y)),
                    new PointF(all.Max(p => p.X), all.Max(p => p.Y)), contours, new List<List<PointF>>()));
                if (plane.PlaneType == NPlaneType.Hole) holes.AddRange(contours.Select(c => c.ToArray()));
            }
            data.FoldLines = new List<IFoldLine>();
            for (int i = 0; i < box.Body.Count; i++)
            {
                if (box.Body[i].ShapeProperty != "D") continue;
                var pts = Points(Plane.GetSplitLine(box.GetLineExpress(values, new List<int> { i }, false), false));
                if (pts.Count > 1) data.FoldLines.Add(new SFoldLine(i.ToString(), pts.First(), pts.Last()));
            }
            if (data.Planes.Count > 0)
            {
                data.MinBoxPt = new PointF(data.Planes.Min(p => p.MinPoint.X), data.Planes.Min(p => p.MinPoint.Y));
                data.MaxBoxPt = new PointF(data.Planes.Max(p => p.MaxPoint.X), data.Planes.Max(p => p.MaxPoint.Y));
            }
            data.HolePoints = holes.ToArray();
            if (build) data.SetDrawData();
        }

        /// <summary>The points of a line expression ("kind:x,y,x,y...;"), in order.</summary>
        static List<PointF> Points(string exp)
        {
            var res = new List<PointF>();
            foreach (string item in exp.Split(';').Where(x => x.Contains(':')))
            {
                float[] n = item.Substring(item.IndexOf(':') + 1).Split(',')
                    .Select(x => { float v; return float.TryParse(x, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : float.NaN; })
                    .ToArray();
                for (int i = 0; i + 1 < n.Length; i += 2)
                    if (!float.IsNaN(n[i]) && !float.IsNaN(n[i + 1])) res.Add(new PointF(n[i], n[i + 1]));
            }
            return res;
        }

        /// <summary>Shows box <paramref name="box"/> folded in 3D.</summary>
        void Independent3D(BoxLibStruct box)
        {
            Box3DForm.Open(GetFaceDataDic(box));
        }

        /// <summary>Shows box <paramref name="nb"/> folded up to <paramref name="max"/> degrees with picture <paramref name="bmp"/> on it.</summary>
        void SetAngel3D(NBox nb, bool b3d, float max, Bitmap bmp)
        {
            Box3DForm.Open(GetFaceDataDic(new BoxLibStruct { NBox = nb, ResolutionValue = nb.ValueList(nb.CurrentParamList) }), bmp, max);
        }
        #endregion

        #region 菜单
        /// <summary>The buttons and menu items that open, save, show and switch.</summary>
        void WireMenus()
        {
            EventHandler save = (s, e) => SaveBox();
            btnSave.Click += save;
            menuSave.Click += save;
            EventHandler open = (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = "pb|*.pb;*.PB|*.*|*.*" })
                    if (dlg.ShowDialog() == DialogResult.OK) OpenFile(dlg.FileName);
            };
            btnLoadBox.Click += open;
            menuOpen.Click += open;
            EventHandler lib = (s, e) => BoxLibraryReadBoxInfo();
            btnBoxLib.Click += lib;
            menuBoxLib.Click += lib;
            EventHandler show3D = (s, e) => { if (ShareEditItems.BoxStruct.NBox.Planes != null) Independent3D(ShareEditItems.BoxStruct); };
            btnShow3D.Click += show3D;
            menuShow3D.Click += show3D;
            ToManualLayoutForm = () => ManualLayout.Singleton.ShowLayout();
            btnSort.Click += btnSort_Click;
            menuSort.Click += btnSort_Click;
            btnTexture.Click += btnTexture_Click;
            menuTexture.Click += btnTexture_Click;
            EventHandler design = (s, e) => { if (ToDesign != null) ToDesign(); };
            btnDesign.Click += design;
            EventHandler exit = (s, e) => Close();
            btnExit.Click += exit;
            menuExit.Click += exit;
        }

        void btnSort_Click(object sender, EventArgs e)
        {
            if (ToManualLayoutForm != null) ToManualLayoutForm();
        }

        void btnTexture_Click(object sender, EventArgs e)
        {
            if (ToTextureForm != null) ToTextureForm();
        }

        void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space) _nowMouseMode = MouseMode.Drag;
            else if (e.KeyCode == Keys.Z) _nowMouseMode = MouseMode.Zoom;
        }

        void EditBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Z) _nowMouseMode = MouseMode.None;
        }

        /// <summary>Shows the box in the editor as its parameters and its file.</summary>
        void btnViewPb_Click(object sender, EventArgs e)
        {
            NBox box = ShareEditItems.BoxStruct.NBox;
            if (box.CurrentParamList == null) return;
            MessageBox.Show(box.BoxNo + "\r\n" + NBox.ParamListExp(box.CurrentParamList) + "\r\n" + box.BoxPath, msgMessage.Text);
        }

        /// <summary>Lists the faces of the box in the editor, each with the face it hangs on.</summary>
        void MenuPickface_Click(object sender, EventArgs e)
        {
            if (ShareEditItems.BoxStruct.NBox.Planes == null) return;
            MessageBox.Show(string.Join("\r\n", GetFaceDataDic(ShareEditItems.BoxStruct).Values.Select(f => f.ID + " <- " + f.BaseID)), msgMessage.Text);
        }

        /// <summary>Shows the gap points of the box in the editor, as the Design form's gap test finds them.</summary>
        void MenuGap_Click(object sender, EventArgs e)
        {
            NBox box = ShareEditItems.BoxStruct.NBox;
            if (box.Planes == null) return;
            var pts = box.Planes.SelectMany(p => p.ContantList).SelectMany(c =>
                PlaneResolution.GetGapPts(Plane.GetSplitLine(box.GetLineExpress(box.ValueList(box.CurrentParamList), c, false), false)));
            MessageBox.Show(string.Join("; ", pts.Select(p => p.X + "," + p.Y)), msgMessage.Text);
        }

        /// <summary>Shows the box in the editor folded up to the angle the user types.</summary>
        void menuCAngle_Click(object sender, EventArgs e)
        {
            float max;
            string input = Microsoft.VisualBasic.Interaction.InputBox("", menuCAngle.Text, "90");
            if (float.TryParse(input, out max)) SetAngel3D(ShareEditItems.BoxStruct.NBox, true, max, null);
        }

        /// <summary>Frees the memory that closed windows and pictures hold.</summary>
        void MenuClearRam_Click(object sender, EventArgs e)
        {
            GC.Collect();
        }
        #endregion
    }
}
