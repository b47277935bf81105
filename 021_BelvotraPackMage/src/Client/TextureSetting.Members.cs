using Belvotra.PackMage.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    public partial class TextureSetting
    {
        /// <summary>The picture under change: which handle the pointer holds and which picture.</summary>
        struct BmpControl
        {
            public EnumMousePos ChangeMode;
            public int BmpOpIndex;
        }

        /// <summary>The vector picture of the box being textured.</summary>
        class MyMetafile
        {
        }

        /// <summary>The box that is saved together with its texture.</summary>
        class ShareSaveBox
        {
        }

        /// <summary>
        /// Which handle of a picture the point is on. The picture's rectangle is taken on screen,
        /// as the drag code places it (design units plus pan, scaled about the centre).
        /// </summary>
        EnumMousePos RectChange(MyBitmapOp op, PointF pt)
        {
            float lx = _zoom * (op.Pt.X + _mMouseMove.X + op.TRect.X - _centerP.X) + _centerP.X;
            float ly = _zoom * (op.Pt.Y + _mMouseMove.Y + op.TRect.Y - _centerP.Y) + _centerP.Y;
            float lw = (op.Width + op.TRect.Width) * _zoom;
            float lh = (op.Height + op.TRect.Height) * _zoom;
            return (EnumMousePos)ImageControl.RectChange(new PointF(lx, ly), lw, lh, pt, _band);
        }

        /// <summary>Shift keeps a picture's proportions while a corner is dragged; arrows move the selected pictures.</summary>
        private void TextureSetting_KeyDown(object sender, KeyEventArgs e)
        {
            _bIsIsocon = e.Shift;
            float step = e.Shift ? 10f : 1f;
            switch (e.KeyCode)
            {
                case Keys.Left: Offset(-step, 0f, _zoom); break;
                case Keys.Right: Offset(step, 0f, _zoom); break;
                case Keys.Up: Offset(0f, -step, _zoom); break;
                case Keys.Down: Offset(0f, step, _zoom); break;
            }
        }

        private void TextureSetting_KeyUp(object sender, KeyEventArgs e)
        {
            _bIsIsocon = e.Shift;
        }

        /// <summary>Shows or hides the bleed around the faces.</summary>
        private void btnBleed_Click(object sender, EventArgs e)
        {
            _bModifyDrawList = true;
            _nb.Clear();
            picTextureSetting.Invalidate();
        }

        /// <summary>
        /// While the zoom-by-box button is down, the canvas's left button draws the box to zoom to
        /// (zoomLikeBox_*) instead of moving the pictures (pic_*); the middle button still pans.
        /// </summary>
        private void btnZoomLikeBox_Click(object sender, EventArgs e)
        {
            bool on = btnZoomLikeBox.Checked;
            picTextureSetting.MouseDown -= on ? (MouseEventHandler)pic_MouseDown : zoomLikeBox_MouseDown;
            picTextureSetting.MouseUp -= on ? (MouseEventHandler)pic_MouseUp : zoomLikeBox_MouseUp;
            picTextureSetting.MouseMove -= on ? (MouseEventHandler)pic_MouseMove : zoomLikeBox_MouseMove;
            picTextureSetting.MouseDown += on ? (MouseEventHandler)zoomLikeBox_MouseDown : pic_MouseDown;
            picTextureSetting.MouseUp += on ? (MouseEventHandler)zoomLikeBox_MouseUp : pic_MouseUp;
            picTextureSetting.MouseMove += on ? (MouseEventHandler)zoomLikeBox_MouseMove : pic_MouseMove;
            picTextureSetting.Paint -= zoomLikeBox_Paint;
            if (on) picTextureSetting.Paint += zoomLikeBox_Paint;
            picTextureSetting.Cursor = on ? Cursors.Cross : Cursors.Default;
        }

        /// <summary>Back to scale 1 and no pan.</summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            _zoom = 1;
            _zoomer = 100;
            _mMouseMove = PointF.Empty;
            _tempXF = PointF.Empty;
            _nb.Clear();
            picTextureSetting.Invalidate();
        }
    }
}
