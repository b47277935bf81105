using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The drawing surface of the box editor: the lines of the current box and the size signs of
    /// its parameters, with zoom by the mouse wheel.
    /// </summary>
    public class SignPicControl : PictureBox
    {
        /// <summary>The size signs on the box; a captured one is drawn in ColorSelect.</summary>
        public List<SignStruct> _signS = new List<SignStruct>();
        public Brush ColorDrawSign = new SolidBrush(Color.LimeGreen);
        public Brush ColorSelect = new SolidBrush(Color.Yellow);
        /// <summary>Signs of a parameter key ("in" prefix).</summary>
        public Brush ColorPK = new SolidBrush(Color.DarkOrange);
        /// <summary>Signs of parameters that are worked out from others.</summary>
        public Brush ColorGK = new SolidBrush(Color.Gray);
        public Func<float, string> FormatUnit = f => f.ToString("0.000#");
        /// <summary>Opens the list of PMS colours.</summary>
        public Action ShowPmsList;

        string _boxNo = "";
        DrawExp _exp;
        bool _drawDash = true;
        float _zoom = 0;

        public SignPicControl()
        {
            BackColor = Color.Black;
        }

        /// <summary>The solid lines (and lines A, B, C) take the new colour from the next drawing.</summary>
        public void SetDrawExpColorSolid(Color c) { Invalidate(); }

        public void SetDrawExpColorDash(Color c) { Invalidate(); }

        /// <summary>
        /// Shows box <paramref name="boxNo"/> with its line expression and signs; the zoom is
        /// fitted again when another box comes in or <paramref name="resetZoom"/> is set.
        /// </summary>
        public void RefreshValue(string boxNo, string sData, List<SignStruct> signS, bool resetZoom)
        {
            if (resetZoom || boxNo != _boxNo) _zoom = 0;
            _boxNo = boxNo;
            _exp = string.IsNullOrEmpty(sData) ? null : new DrawExp(sData);
            _signS = signS ?? new List<SignStruct>();
            Invalidate();
        }

        /// <summary>One wheel notch (120) zooms by a tenth.</summary>
        public void ZoomChange(int delta)
        {
            if (_zoom <= 0) return;
            _zoom = Math.Max(0.01f, _zoom * (1 + delta / 1200f));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (_exp == null) return;
            PointF min = _exp.minPoint, max = _exp.maxPoint;
            float w = Math.Max(max.X - min.X, 1f), h = Math.Max(max.Y - min.Y, 1f);
            if (_zoom <= 0) _zoom = Math.Min(Width / w, Height / h) * 0.8f;
            // The drawing maps p to zoom * (p + move - mid) + mid: the box centre lands on the middle.
            PointF mid = new PointF(Width / 2f, Height / 2f);
            PointF move = new PointF(mid.X - (min.X + max.X) / 2, mid.Y - (min.Y + max.Y) / 2);
            _exp.Draw(pe.Graphics, _zoom, move, mid, _drawDash);
            using (Font font = new Font(Font.FontFamily, 9))
                foreach (SignStruct s in _signS)
                    DrawText.DrawSign(pe.Graphics, s, _zoom, move, mid, font,
                        s.IsCapture ? ColorSelect : s.IsPK ? ColorPK : ColorDrawSign, SignStytle.CodeAndValue);
        }
    }
}
