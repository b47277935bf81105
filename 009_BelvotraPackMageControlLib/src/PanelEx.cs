/*
 * Draws a panel with a 20-pixel caption bar and a content area below it. The caption is filled
 * with a three-stop vertical gradient and shows an optional image, the Text and, when
 * ShowExpandIcon is set, a triangle. A click on the triangle toggles Expand, which shrinks the
 * panel to its caption or restores the saved height. Mouse moves over the triangle set a tooltip.
 * AssociatedSplitter follows the panel: it is enabled while expanded and shown while the panel is
 * visible. All colours come from CustomColors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 面板的配色方案
    /// </summary>
    public enum ColorScheme
    {
        /// <summary>
        /// 使用 CustomColors 中的颜色
        /// </summary>
        Custom = 0
    }

    /// <summary>
    /// PanelEx 的各部分颜色
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PanelExColors
    {
        /// <summary>
        /// OnPaint reads the border colour, the three caption gradient colours, both caption text
        /// colours, the two content gradient colours and the expand icon colour from this set.
        /// </summary>
        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color CaptionCloseIcon { get; set; } = SystemColors.ControlText;
        public Color CaptionExpandIcon { get; set; } = SystemColors.ControlText;
        public Color CaptionGradientBegin { get; set; } = SystemColors.GradientInactiveCaption;
        public Color CaptionGradientEnd { get; set; } = Color.White;
        public Color CaptionGradientMiddle { get; set; } = Color.White;
        public Color CaptionSelectedGradientBegin { get; set; } = SystemColors.GradientActiveCaption;
        public Color CaptionSelectedGradientEnd { get; set; } = SystemColors.GradientActiveCaption;
        public Color CaptionText { get; set; } = SystemColors.ControlText;
        public Color CollapsedCaptionText { get; set; } = SystemColors.ControlText;
        public Color ContentGradientBegin { get; set; } = SystemColors.ButtonFace;
        public Color ContentGradientEnd { get; set; } = SystemColors.Window;
        public Color InnerBorderColor { get; set; } = SystemColors.Window;
    }

    /// <summary>
    /// 带标题栏的面板：标题栏高 20，显示 Text 与图片；ShowExpandIcon 时点击右侧图标折叠/展开
    /// </summary>
    public class PanelEx : Panel
    {
        /// <summary>
        /// This one height sets the caption rectangle, the top padding, the icon size and the
        /// collapsed height of 21.
        /// </summary>
        private const int CaptionHeight = 20;
        private bool _expanded = true;
        /// <summary>
        /// Holds the height from before the last collapse, and is written only when collapsing.
        /// Expanding restores this value.
        /// </summary>
        private int _expandedHeight;
        private readonly ToolTip _toolTip = new ToolTip();

        public PanelEx()
        {
            // UserPaint with double buffering lets OnPaint draw the whole control itself.
            // ResizeRedraw repaints everything on resize, so the gradients stretch to the new
            // size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            // A top padding of 21 keeps docked children below the caption and its separator line.
            // The 1-pixel sides leave the border visible.
            Padding = new Padding(1, CaptionHeight + 1, 1, 1);
            CustomColors = new PanelExColors();
            // OnPaint falls back to Font if this is later set to null.
            CaptionFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            // Invalidate makes the new text appear in the caption at once.
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>
        /// 与面板一同隐藏的分隔条
        /// </summary>
        public Splitter AssociatedSplitter { get; set; }

        public Font CaptionFont { get; set; }

        public ColorScheme ColorScheme { get; set; }

        /// <summary>
        /// Content serialization makes the designer write each colour inside the object, because
        /// the setter is private.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelExColors CustomColors { get; private set; }

        /// <summary>
        /// 标题栏左侧的图片
        /// </summary>
        public Image Image { get; set; }

        public bool ShowExpandIcon { get; set; }

        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool Expand
        {
            get { return _expanded; }
            set
            {
                // Without this check, collapsing twice would overwrite the saved height with 21
                // and the panel could not be expanded back.
                if (_expanded == value)
                    return;
                _expanded = value;
                if (!value)
                {
                    _expandedHeight = Height;
                    // 20 for the caption plus 1 for the bottom border.
                    Height = CaptionHeight + 1;
                }
                else
                    Height = _expandedHeight;
                if (AssociatedSplitter != null)
                    AssociatedSplitter.Enabled = value;
                Invalidate();
            }
        }

        private Rectangle ExpandIconRect
        {
            // A 16×16 square at the right of the caption. For Width 200 it is (180, 2, 16, 16),
            // with 4 px to spare on the right.
            get { return new Rectangle(Width - CaptionHeight, 2, CaptionHeight - 4, CaptionHeight - 4); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var c = CustomColors;
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            // When collapsed the height is 21, so the content area is only 1 pixel high. Math.Max
            // keeps it from being 0 or negative for the gradient brush.
            var content = new Rectangle(0, CaptionHeight, Width, Math.Max(1, Height - CaptionHeight));
            using (var capBrush = new LinearGradientBrush(new Rectangle(0, 0, Width, CaptionHeight + 1), c.CaptionGradientBegin, c.CaptionGradientEnd, LinearGradientMode.Vertical))
            using (var contentBrush = new LinearGradientBrush(new Rectangle(0, CaptionHeight, Width, Math.Max(1, Height - CaptionHeight) + 1), c.ContentGradientBegin, c.ContentGradientEnd, LinearGradientMode.Vertical))
            using (var border = new Pen(c.BorderColor))
            using (var text = new SolidBrush(_expanded ? c.CaptionText : c.CollapsedCaptionText))
            {
                // Replaces the brush's two-colour gradient with begin, middle and end colours at
                // 0, 0.5 and 1 of the caption height.
                var blend = new ColorBlend { Colors = new[] { c.CaptionGradientBegin, c.CaptionGradientMiddle, c.CaptionGradientEnd }, Positions = new[] { 0f, 0.5f, 1f } };
                capBrush.InterpolationColors = blend;
                g.FillRectangle(capBrush, caption);
                g.FillRectangle(contentBrush, content);
                // x is where the caption text starts. With an image it moves on by 20: the image
                // sits at 4 to 20 and the text starts at 24.
                int x = 4;
                if (Image != null)
                {
                    g.DrawImage(Image, x, 2, CaptionHeight - 4, CaptionHeight - 4);
                    x += CaptionHeight;
                }
                var fmt = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                // Single-line text, vertically centred and cut with an ellipsis. The icon's 20 px
                // are kept out of the text width when the icon is shown.
                g.DrawString(Text, CaptionFont ?? Font, text, new RectangleF(x, 0, Width - x - (ShowExpandIcon ? CaptionHeight : 0), CaptionHeight), fmt);
                if (ShowExpandIcon)
                {
                    var r = ExpandIconRect;
                    using (var icon = new SolidBrush(c.CaptionExpandIcon))
                    {
                        int mx = r.X + r.Width / 2, my = r.Y + r.Height / 2;
                        // The triangle is centred in the icon square, at (r.X + 8, 10). When
                        // expanded its apex is above the base, so it points up; when collapsed it
                        // points down.
                        var pts = _expanded
                            ? new[] { new Point(mx - 4, my + 2), new Point(mx + 4, my + 2), new Point(mx, my - 2) }
                            : new[] { new Point(mx - 4, my - 2), new Point(mx + 4, my - 2), new Point(mx, my + 2) };
                        g.FillPolygon(icon, pts);
                    }
                }
                // The caption separator is drawn at y = 20, and then the outer 1-pixel border.
                g.DrawLine(border, 0, CaptionHeight, Width, CaptionHeight);
                g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only clicks inside the icon square toggle the panel, and only while the icon is
            // shown.
            if (ShowExpandIcon && ExpandIconRect.Contains(e.Location))
                Expand = !Expand;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string tip = ShowExpandIcon && ExpandIconRect.Contains(e.Location)
                ? (_expanded ? ToolTipTextExpandIconPanelExpanded : ToolTipTextExpandIconPanelCollapsed)
                : null;
            // GetToolTip gives an empty string when there is no tip. Comparing with tip ?? ""
            // calls SetToolTip only when the text really changes, not on every mouse move.
            if (_toolTip.GetToolTip(this) != (tip ?? ""))
                _toolTip.SetToolTip(this, tip);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The splitter is hidden and shown together with the panel.
            if (AssociatedSplitter != null)
                AssociatedSplitter.Visible = Visible;
        }

        protected override void Dispose(bool disposing)
        {
            // The tooltip is a component this panel owns, so it is disposed here.
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
