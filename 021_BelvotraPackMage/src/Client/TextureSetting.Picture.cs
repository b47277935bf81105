using Belvotra.PackMage.Common;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.Show3D.Control;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Mapping a picture: the faces of the box in hand, a picture loaded onto the checked faces,
    /// painted on the canvas clipped to its faces, and cut into the faces' 3D textures.
    /// </summary>
    public partial class TextureSetting
    {
        /// <summary>
        /// Takes the faces of the box in hand (the box editor fills shareTextureSetting through
        /// DrawData.GetPlanes) and lists them, every face checked, with the box in the middle of
        /// the canvas. The pictures of the previous box are dropped (init).
        /// </summary>
        public void RefreshThis()
        {
            StaticMethods.InvokeRun(() =>
            {
                int index = MainForm.MainShare.NowIndex;
                if (DrawData.GetPlanes != null && MainForm.MainShare.BoxExpList.ContainsKey(index))
                    DrawData.GetPlanes(index);
                init();
                picList.listViewPic.Items.Clear();
                imageListPic.Images.Clear();
                surfaceList.listViewSurface.Items.Clear();
                if (shareTextureSetting != null)
                {
                    foreach (IPlane plane in shareTextureSetting.Planes)
                    {
                        if (plane.ContainList == null || plane.ContainList.Count == 0) continue;
                        SPlane face = new SPlane(plane.Id, plane.MinPoint, plane.MaxPoint, plane.ContainList, plane.CoverList);
                        face.IndexList = new List<int>();
                        face.DrawList = new List<int>();
                        face.FillSurfaceLines(PointF.Empty, PointF.Empty);
                        _surface.Add(face);
                        surfaceList.listViewSurface.Items.Add(new ListViewItem(plane.Id) { Tag = _surface.Count - 1, Checked = true });
                    }
                }
                PointF min, max;
                SPlane.GetBoxInfo(_surface, out min, out max);
                _centerP = new PointF(picTextureSetting.Width / 2f, picTextureSetting.Height / 2f);
                _mMouseMove = _tempXF = new PointF(_centerP.X - (min.X + max.X) / 2, _centerP.Y - (min.Y + max.Y) / 2);
                picTextureSetting.Invalidate();
            }, this);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ImportPicture(dialog.FileName);
            }
        }

        /// <summary>
        /// Loads a picture at its printed size (pixels over its resolution, in millimetres), brought
        /// into the size limits, at the top left corner of the box, onto every checked face. The
        /// new picture is the selected one.
        /// </summary>
        internal bool ImportPicture(string fileName)
        {
            if (_surface.Count == 0)
            {
                MessageBox.Show(msgNoGraph.Text);
                return false;
            }
            List<int> faces = surfaceList.listViewSurface.CheckedItems.Cast<ListViewItem>().Select(x => (int)x.Tag).ToList();
            if (faces.Count == 0)
            {
                MessageBox.Show(msgChooseLayer.Text);
                return false;
            }
            if (!File.Exists(fileName))
            {
                MessageBox.Show(msgNotExist2.Text);
                return false;
            }
            if (IsFileInUse(fileName))
            {
                MessageBox.Show(msgIsUsing.Text);
                return false;
            }
            MyBitmapOp op = new MyBitmapOp();
            Bitmap bmp;
            using (Image img = Image.FromFile(fileName))
            {
                op.Width = img.Width * 25.4f / img.HorizontalResolution;
                op.Height = img.Height * 25.4f / img.VerticalResolution;
                bmp = new Bitmap(img);
            }
            labelState.Text = LimitSize(ref op);
            PointF min, max;
            SPlane.GetBoxInfo(_surface, out min, out max);
            op.Pt = min;
            op.BmpIndex = _bmps.Count;
            op.Tran = RotateFlipType.RotateNoneFlipNone;
            _bmps.Add(bmp);
            imageListPic.Images.Add(bmp);
            picList.listViewPic.SelectedItems.Cast<ListViewItem>().ToList().ForEach(x => x.Selected = false);
            for (int i = 0; i < _bmpOp.Count; i++)
            {
                MyBitmapOp old = _bmpOp[i];
                old.Selected = false;
                _bmpOp[i] = old;
            }
            op.Selected = true;
            _bmpOp.Add(op);
            picList.listViewPic.Items.Add(new ListViewItem(Path.GetFileName(fileName), op.BmpIndex) { Tag = _bmpOp.Count - 1, Checked = true });
            foreach (int f in faces)
            {
                _surface[f].IndexList.Add(op.BmpIndex);
                _surface[f].ResetDrawList(_bmpOp);
            }
            picTextureSetting.Invalidate();
            return true;
        }

        /// <summary>
        /// Brings a picture's size into _minW.._maxW keeping its proportions: a shortest side
        /// below _minW grows to _minW, a longest side above _maxW shrinks to _maxW (the other side
        /// stays within the limits). Returns the notice for the user, or "" when nothing changed.
        /// </summary>
        string LimitSize(ref MyBitmapOp op)
        {
            float shortest = Math.Min(op.Width, op.Height), longest = Math.Max(op.Width, op.Height);
            if (shortest < _minW)
            {
                float f = _minW / shortest;
                op.Width = Math.Min(op.Width * f, _maxW);
                op.Height = Math.Min(op.Height * f, _maxW);
                return msgTooSmall.Text;
            }
            if (longest > _maxW)
            {
                float f = _maxW / longest;
                op.Width = Math.Max(op.Width * f, _minW);
                op.Height = Math.Max(op.Height * f, _minW);
                return msgTooBig.Text;
            }
            return "";
        }

        /// <summary>
        /// Draws each face's pictures (those checked in the picture list, in list order) clipped to
        /// the face; a point p goes to zoom * (p + move - center) + center.
        /// </summary>
        void DrawPictures(Graphics g, float zoom, PointF move, PointF center)
        {
            HashSet<int> shown = new HashSet<int>(picList.listViewPic.CheckedItems.Cast<ListViewItem>().Select(x => (int)x.Tag));
            GraphicsState state = g.Save();
            foreach (SPlane face in _surface)
            {
                if (face.DrawList == null || face.DrawList.Count == 0) continue;
                g.SetClip(face.SurfaceClipPath(zoom, move, center));
                foreach (int i in face.DrawList)
                {
                    if (!shown.Contains(i)) continue;
                    MyBitmapOp op = _bmpOp[i];
                    g.DrawImage(_bmps[op.BmpIndex], new RectangleF(
                        zoom * (op.Pt.X + move.X + op.TRect.X - center.X) + center.X,
                        zoom * (op.Pt.Y + move.Y + op.TRect.Y - center.Y) + center.Y,
                        (op.Width + op.TRect.Width) * zoom, (op.Height + op.TRect.Height) * zoom));
                }
            }
            g.Restore(state);
        }

        /// <summary>The canvas: the pictures on their faces, the face lines, a frame round each selected picture.</summary>
        private void picTextureSetting_Paint(object sender, PaintEventArgs e)
        {
            _centerP = new PointF(picTextureSetting.Width / 2f, picTextureSetting.Height / 2f);
            DrawPictures(e.Graphics, _zoom, _mMouseMove, _centerP);
            SPlane.DrawBox(_surface, e.Graphics, ColorLine, _zoom, _mMouseMove, _centerP);
            using (Pen pen = new Pen(ColorSelect) { DashStyle = DashStyle.Dash })
            {
                foreach (ListViewItem item in picList.listViewPic.CheckedItems)
                {
                    MyBitmapOp op = _bmpOp[(int)item.Tag];
                    if (!op.Selected) continue;
                    e.Graphics.DrawRectangle(pen,
                        _zoom * (op.Pt.X + _mMouseMove.X + op.TRect.X - _centerP.X) + _centerP.X,
                        _zoom * (op.Pt.Y + _mMouseMove.Y + op.TRect.Y - _centerP.Y) + _centerP.Y,
                        (op.Width + op.TRect.Width) * _zoom, (op.Height + op.TRect.Height) * _zoom);
                }
            }
        }

        /// <summary>
        /// The pictures on the faces over the whole box, from MinBoxPt at the texture scale
        /// (DrawData.Zoom): the picture DrawData cuts the faces' textures from.
        /// </summary>
        Bitmap GetOutImage()
        {
            DrawData data = shareTextureSetting;
            float zoom = data.Zoom;
            Bitmap bmp = new Bitmap(
                Math.Max(1, (int)((data.MaxBoxPt.X - data.MinBoxPt.X) * zoom + 0.5f)),
                Math.Max(1, (int)((data.MaxBoxPt.Y - data.MinBoxPt.Y) * zoom + 0.5f)),
                PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
                DrawPictures(g, zoom, new PointF(-data.MinBoxPt.X, -data.MinBoxPt.Y), PointF.Empty);
            return bmp;
        }

        /// <summary>
        /// Maps the pictures onto the box: each face's texture is cut from the pictures on it and
        /// loaded as a 3D texture (the texture names follow the 3D view's own one).
        /// </summary>
        private void btn3D_Click(object sender, EventArgs e)
        {
            if (_bmpOp.Count == 0 || shareTextureSetting == null)
            {
                labelState.Text = msgImport.Text;
                return;
            }
            DrawData data = shareTextureSetting;
            if (DrawData.GetSizeList == null)
                DrawData.GetSizeList = SizeFormat.GetSizeList;
            DrawData.InitTextureList = names =>
            {
                for (int i = 0; i < names.Length; i++)
                    names[i] = Box3DView.TextureId + 1 + i;
            };
            DrawData.FillTexture = (bmp, idx) => Texture.LoadTextures((Bitmap)bmp.Clone(), data.Texture[idx]);
            data.GetOutImage = GetOutImage;
            data.SetDrawData();
            labelState.Text = msgDone.Text;
            if (Open3D != null)
                Open3D();
        }

        /// <summary>The picture list's selection is the pictures' selection (moved by drag and arrow keys).</summary>
        private void listViewPic_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            int i = (int)e.Item.Tag;
            MyBitmapOp op = _bmpOp[i];
            op.Selected = e.IsSelected;
            _bmpOp[i] = op;
            picTextureSetting.Invalidate();
        }
    }
}
