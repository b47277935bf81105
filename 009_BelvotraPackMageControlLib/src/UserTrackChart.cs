/*
 * Draws a row of TrackItem shapes placed evenly between the Offset margins, joined by one line
 * from the first centre to the last. A TimePeriod item is drawn as a box and any other item as a
 * circle, with YText above and XText below. Each paint records every shape's rectangle. A click
 * looks up the first recorded rectangle that contains it and, by the item's TrackStyle, raises
 * UseBeforeOrderClick or OrderAnalyseClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 用户追踪曲线：把 TrackItem 依次排在一条线上，时间点画圆，时间段画方框；
    /// 点击“购买前试用”段触发 UseBeforeOrderClick，点击“订单情况”段触发 OrderAnalyseClick
    /// </summary>
    public class UserTrackChart : Control
    {
        private List<TrackItem> _items = new List<TrackItem>();
        /// <summary>
        /// Rebuilt on every paint in drawing order, so clicks match what was last drawn. Before the
        /// first paint, no click hits anything.
        /// </summary>
        private readonly List<KeyValuePair<RectangleF, TrackItem>> _hitAreas = new List<KeyValuePair<RectangleF, TrackItem>>();

        /// <summary>
        /// 购买前试用段被点击
        /// </summary>
        public event EventHandler<UserTrackEventArgs> UseBeforeOrderClick;
        /// <summary>
        /// 订单情况段被点击
        /// </summary>
        public event EventHandler<UserTrackEventArgs> OrderAnalyseClick;

        /// <summary>
        /// 曲线数据，设置后重画
        /// </summary>
        public List<TrackItem> Items
        {
            get { return _items; }
            // Null becomes an empty list. Only this setter repaints, so changing the list in place
            // needs a separate Invalidate.
            set { _items = value ?? new List<TrackItem>(); Invalidate(); }
        }

        /// <summary>
        /// 线的方向
        /// </summary>
        public LineDirection Direction { get; set; }

        /// <summary>
        /// 绘图区离边界的距离
        /// </summary>
        public Padding Offset { get; set; }

        /// <summary>
        /// 时间段方框的大小
        /// </summary>
        public Size TrackPeriodSize { get; set; }

        /// <summary>
        /// 时间点圆的半径
        /// </summary>
        public int TrackPointRadius { get; set; }

        public UserTrackChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Offset = new Padding(20);
            TrackPeriodSize = new Size(40, 30);
            TrackPointRadius = 10;
        }

        /// <summary>
        /// 第 i 个数据点的位置（共 n 个）
        /// </summary>
        private PointF ItemCenter(int i, int n)
        {
            // Items are spread over the area inside Offset.
            float left = Offset.Left, right = Width - Offset.Right;
            float top = Offset.Top, bottom = Height - Offset.Bottom;
            // t is the item's fraction along the row; a single item sits at the middle (0.5). For
            // example, with n = 3, Width 220 and Offset 20, left is 20 and right is 200, so x is
            // 20, 110 and 200.
            float t = n <= 1 ? 0.5f : (float)i / (n - 1);
            float x = left + (right - left) * t;
            // Horizontal keeps every item at mid-height. Any other direction raises y step by
            // step, from the bottom at the first item to the top at the last, so the row runs
            // diagonally up to the right.
            float y = Direction == LineDirection.Horizontal ? (top + bottom) / 2 : bottom - (bottom - top) * t;
            return new PointF(x, y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _hitAreas.Clear();
            int n = _items.Count;
            // With no items nothing is drawn, and the hit list stays empty.
            if (n == 0)
                return;
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var linePen = new Pen(Color.SteelBlue, 2))
            using (var fill = new SolidBrush(Color.LightSkyBlue))
            using (var periodFill = new SolidBrush(Color.Orange))
            using (var textBrush = new SolidBrush(ForeColor))
            {
                // With one item both ends fall on the same centre point.
                g.DrawLine(linePen, ItemCenter(0, n), ItemCenter(n - 1, n));
                var fmt = new StringFormat { Alignment = StringAlignment.Center };
                for (int i = 0; i < n; i++)
                {
                    var item = _items[i];
                    var c = ItemCenter(i, n);
                    RectangleF r;
                    if (item.TrackSharp == TrackSharp.TimePeriod)
                    {
                        // The box is centred on the item, 40 by 30 with the default
                        // TrackPeriodSize.
                        r = new RectangleF(c.X - TrackPeriodSize.Width / 2f, c.Y - TrackPeriodSize.Height / 2f, TrackPeriodSize.Width, TrackPeriodSize.Height);
                        g.FillRectangle(periodFill, r);
                        g.DrawRectangle(linePen, r.X, r.Y, r.Width, r.Height);
                    }
                    else
                    {
                        // The circle's bounding square is 2 × TrackPointRadius wide, 20 by
                        // default, and centred on the item.
                        r = new RectangleF(c.X - TrackPointRadius, c.Y - TrackPointRadius, TrackPointRadius * 2, TrackPointRadius * 2);
                        g.FillEllipse(fill, r);
                        g.DrawEllipse(linePen, r);
                    }
                    _hitAreas.Add(new KeyValuePair<RectangleF, TrackItem>(r, item));
                    // Both texts are centred on the item's x by the format. YText sits one font
                    // height plus 2 px above the shape, and XText 2 px below it; null texts draw
                    // as empty.
                    g.DrawString(item.YText ?? "", Font, textBrush, c.X, r.Top - Font.Height - 2, fmt);
                    g.DrawString(item.XText ?? "", Font, textBrush, c.X, r.Bottom + 2, fmt);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Where shapes overlap, the item drawn earlier wins the click.
            foreach (var area in _hitAreas)
            {
                if (!area.Key.Contains(e.Location))
                    continue;
                var args = new UserTrackEventArgs(area.Value);
                if (area.Value.TrackStyle == TrackStyle.UseB4Order && UseBeforeOrderClick != null)
                    UseBeforeOrderClick(this, args);
                else if (area.Value.TrackStyle == TrackStyle.Orders && OrderAnalyseClick != null)
                    OrderAnalyseClick(this, args);
                // The search stops at the first hit, even when that item's style matches neither
                // event or nobody is subscribed.
                return;
            }
        }
    }
}
