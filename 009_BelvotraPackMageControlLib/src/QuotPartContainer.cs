/*
 * Hosts one embedded Form under a painted title band whose height is PaddingContent.Top. The band
 * shows TitleText in bold, DisplayText in grey after it, and a "×" label that raises CloseClick.
 * LoadForm turns a form into a borderless child placed inside the content padding. OnSizeChanged
 * keeps that form's width and the close label's position in step with the control, and holds the
 * height at MinHeight or more.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 報價部件容器：標題欄顯示 TitleText 與 DisplayText，可帶關閉按鈕，內容區嵌入一個窗體
    /// </summary>
    public class QuotPartContainer : Control
    {
        /// <summary>
        /// A child Label serves as the close button; its Visible flag is what ShowCloseBtn reads
        /// and writes.
        /// </summary>
        private readonly Label _lblClose = new Label { Text = "×", AutoSize = false, Size = new Size(20, 20), TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
        private string _titleText = "";
        private string _displayText = "";
        /// <summary>
        /// The form now shown in the content area. LoadForm replaces it, and OnSizeChanged resizes
        /// it.
        /// </summary>
        private Form _content;

        /// <summary>
        /// 點擊關閉按鈕
        /// </summary>
        public event EventHandler<EventArgs> CloseClick;

        /// <summary>
        /// 內容區離邊界的距離，Top 含標題欄
        /// </summary>
        public Padding PaddingContent { get; set; }

        /// <summary>
        /// 最小高度
        /// </summary>
        public int MinHeight { get; set; }

        public string TitleText
        {
            get { return _titleText; }
            // Null is stored as an empty string so that OnPaint can always measure and draw it.
            set { _titleText = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// 標題後附的說明文字
        /// </summary>
        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value ?? ""; Invalidate(); }
        }

        public bool ShowCloseBtn
        {
            get { return _lblClose.Visible; }
            set { _lblClose.Visible = value; }
        }

        public QuotPartContainer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            PaddingContent = new Padding(5, 28, 5, 5);
            MinHeight = 60;
            BackColor = Color.White;
            // CloseClick is raised only when someone has subscribed, and it reports this container
            // as the sender.
            _lblClose.Click += (a, b) => { if (CloseClick != null) CloseClick(this, EventArgs.Empty); };
            Controls.Add(_lblClose);
            PlaceClose();
        }

        private void PlaceClose()
        {
            // Right-aligned with a 4 px margin and centred vertically in the title band. With the
            // default Top of 28 and a label height of 20, y is 4.
            _lblClose.Location = new Point(Width - _lblClose.Width - 4, (PaddingContent.Top - _lblClose.Height) / 2);
        }

        /// <summary>
        /// 把窗體嵌入內容區
        /// </summary>
        public void LoadForm(Form form)
        {
            // The previous form is only removed from Controls here. Loading the same form again
            // skips the removal.
            if (_content != null && _content != form)
                Controls.Remove(_content);
            _content = form;
            // A Form must not be top-level to be added as a child control.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Location = new Point(PaddingContent.Left, PaddingContent.Top);
            // Only the width is fitted, to Width minus the left and right content padding; the
            // form keeps its own height.
            form.Width = Width - PaddingContent.Horizontal;
            Controls.Add(form);
            form.Show();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Setting Height raises OnSizeChanged again, and that second call passes this check.
            if (Height < MinHeight)
                Height = MinHeight;
            if (_content != null)
                _content.Width = Width - PaddingContent.Horizontal;
            PlaceClose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var title = new Rectangle(0, 0, Width, PaddingContent.Top);
            using (var back = new SolidBrush(Color.FromArgb(235, 242, 250)))
            using (var border = new Pen(Color.FromArgb(184, 184, 184)))
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                g.FillRectangle(back, title);
                var size = TextRenderer.MeasureText(_titleText, bold);
                // Both texts share a y that centres the bold title's measured height in the band.
                // DisplayText starts 6 px after the title's measured width.
                TextRenderer.DrawText(g, _titleText, bold, new Point(PaddingContent.Left, (title.Height - size.Height) / 2), ForeColor);
                TextRenderer.DrawText(g, _displayText, Font, new Point(PaddingContent.Left + size.Width + 6, (title.Height - size.Height) / 2), Color.DimGray);
                g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
                g.DrawLine(border, 0, title.Bottom - 1, Width, title.Bottom - 1);
            }
        }
    }
}
