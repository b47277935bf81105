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
