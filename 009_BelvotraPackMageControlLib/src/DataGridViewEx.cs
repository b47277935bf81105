/*
 * Extends the WinForms grid with two custom painting features and an optional export button.
 * OnCellPainting routes header cells inside a registered span to PaintSpanHeader, which draws the
 * shared caption in the upper half and the column's own header below it. It routes body cells of
 * columns named in MergeColumnNames to PaintMergedCell, which blanks repeated values so that
 * vertically equal cells look like one block. Because each span caption is drawn one cell slice at
 * a time, horizontal scrolling and column resizing repaint the header strip to keep the slices
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 表格擴展：MergeColumnNames 中的列把上下相同的儲存格合併顯示；AddSpanHeader 加跨列表頭；
    /// 有 ExportClick 的訂閱者時在 ExcelButtonPoint 顯示匯出按鈕
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// 跨列表頭：起始列 -> (列數, 文字)
        /// </summary>
        private readonly Dictionary<int, KeyValuePair<int, string>> _spanHeaders = new Dictionary<int, KeyValuePair<int, string>>();
        /// <summary>
        /// Hidden until ExportClick gains a handler; it is added to the grid's Controls, so its
        /// Location is relative to the grid.
        /// </summary>
        private readonly Button _btnExcel = new Button { Text = "Excel", Size = new Size(46, 20), Visible = false, FlatStyle = FlatStyle.Flat };
        private EventHandler _exportClick;

        /// <summary>
        /// 需要上下合併的列名
        /// </summary>
        [Browsable(false)]
        public List<string> MergeColumnNames
        {
            get { return _mergeColumnNames; }
            // Null is replaced by an empty list, so the painting code can call Contains without a
            // null check.
            set { _mergeColumnNames = value ?? new List<string>(); }
        }
        private List<string> _mergeColumnNames;

        /// <summary>
        /// 跨列表頭的背景色
        /// </summary>
        public Color MergeColumnHeaderBackColor { get; set; }

        /// <summary>
        /// 匯出按鈕的位置
        /// </summary>
        public Point ExcelButtonPoint
        {
            get { return _btnExcel.Location; }
            set { _btnExcel.Location = value; }
        }

        /// <summary>
        /// 點擊匯出按鈕
        /// </summary>
        public event EventHandler ExportClick
        {
            // Visibility is recomputed after every add and remove, so removing the last handler
            // hides the button again.
            add { _exportClick += value; _btnExcel.Visible = _exportClick != null; }
            remove { _exportClick -= value; _btnExcel.Visible = _exportClick != null; }
        }

        public DataGridViewEx()
        {
            MergeColumnNames = new List<string>();
            MergeColumnHeaderBackColor = SystemColors.Control;
            DoubleBuffered = true;
            // The click is forwarded with the grid, not the button, as sender.
            _btnExcel.Click += (a, b) => { if (_exportClick != null) _exportClick(this, EventArgs.Empty); };
            Controls.Add(_btnExcel);
        }

        /// <summary>
        /// 把第 index 列加入合併列
        /// </summary>
        public void MergeColumnByIndex(int index)
        {
            // Out-of-range indexes are ignored, and a column already in the list is not added
            // twice; columns are stored by name, not by index.
            if (index < 0 || index >= Columns.Count)
                return;
            string name = Columns[index].Name;
            if (!MergeColumnNames.Contains(name))
                MergeColumnNames.Add(name);
        }

        /// <summary>
        /// 從第 colIndex 列起的 colCount 列加一個共同表頭
        /// </summary>
        public void AddSpanHeader(int colIndex, int colCount, string text)
        {
            // Keyed by start column, so a second call with the same start replaces the first;
            // spans with different starts can overlap, and then SpanStartOf returns the first
            // match in dictionary order.
            _spanHeaders[colIndex] = new KeyValuePair<int, string>(colCount, text);
        }

        /// <summary>
        /// 清除所有跨列表頭
        /// </summary>
        public void ClearSpanInfo()
        {
            _spanHeaders.Clear();
        }

        /// <summary>
        /// 重畫表頭
        /// </summary>
        public void ReDrawHead()
        {
            // Only the header strip, from y 0 to ColumnHeadersHeight, is repainted, and nothing
            // happens while headers are hidden.
            if (ColumnHeadersVisible)
                Invalidate(new Rectangle(0, 0, Width, ColumnHeadersHeight));
        }

        /// <summary>
        /// 找出包含 col 的跨列表頭起始列，沒有則 -1
        /// </summary>
        private int SpanStartOf(int col)
        {
            // Example: a span stored as 2 -> (3, text) covers columns 2, 3 and 4, so col 4 returns
            // 2 and col 5 returns -1.
            foreach (var sp in _spanHeaders)
                if (col >= sp.Key && col < sp.Key + sp.Value.Key)
                    return sp.Key;
            return -1;
        }

        private bool SameAsRow(int col, int row, int other)
        {
            // A neighbour outside the rows, such as row -1 above the first row, counts as
            // different; values compare with object.Equals, so two null cells are equal.
            if (other < 0 || other >= Rows.Count)
                return false;
            return Equals(Rows[row].Cells[col].Value, Rows[other].Cells[col].Value);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // The base call raises CellPainting first; if a subscriber set Handled, the custom
            // painting is skipped, and row header cells (column -1) are never custom painted.
            base.OnCellPainting(e);
            if (e.Handled || e.ColumnIndex < 0)
                return;
            if (e.RowIndex == -1)
                PaintSpanHeader(e);
            else if (MergeColumnNames.Contains(Columns[e.ColumnIndex].Name))
                PaintMergedCell(e);
        }

        private void PaintSpanHeader(DataGridViewCellPaintingEventArgs e)
        {
            int start = SpanStartOf(e.ColumnIndex);
            if (start < 0)
                return;
            var span = _spanHeaders[start];
            var rect = e.CellBounds;
            int half = rect.Height / 2;
            // The upper half shows the span text across all its visible columns; each cell paints
            // its own slice of it.
            int x = rect.X, right = rect.Right;
            // Example: span columns 2 to 4, each 80 wide, with cell 3 at X 200; x becomes 120 and
            // right becomes 360, so the caption rectangle is 240 wide.
            for (int i = e.ColumnIndex - 1; i >= start; i--)
                if (Columns[i].Visible) x -= Columns[i].Width;
            // The Columns.Count bound keeps a span that reaches past the last column from indexing
            // out of range.
            for (int i = e.ColumnIndex + 1; i < start + span.Key && i < Columns.Count; i++)
                if (Columns[i].Visible) right += Columns[i].Width;
            var top = new Rectangle(x, rect.Y, right - x, half);
            var bottom = new Rectangle(rect.X, rect.Y + half, rect.Width, rect.Height - half);
            using (var back = new SolidBrush(MergeColumnHeaderBackColor))
            using (var gridPen = new Pen(GridColor))
            {
                e.Graphics.FillRectangle(back, rect);
                var state = e.Graphics.Save();
                // The clip keeps the wide caption from spilling onto neighbouring cells; restoring
                // the saved state lets the lower text draw unclipped.
                e.Graphics.SetClip(rect);
                TextRenderer.DrawText(e.Graphics, span.Value, e.CellStyle.Font, top, e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Graphics.Restore(state);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.Value), e.CellStyle.Font, bottom, e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                // Each cell draws the middle divider and the bottom border; the right border runs
                // full height only on the last span column and through the lower half elsewhere,
                // so the caption reads as one box.
                e.Graphics.DrawLine(gridPen, rect.X, rect.Y + half, rect.Right - 1, rect.Y + half);
                e.Graphics.DrawLine(gridPen, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                if (e.ColumnIndex == start + span.Key - 1)
                    e.Graphics.DrawLine(gridPen, rect.Right - 1, rect.Y, rect.Right - 1, rect.Bottom);
                else
                    e.Graphics.DrawLine(gridPen, rect.Right - 1, rect.Y + half, rect.Right - 1, rect.Bottom);
            }
            // Handled stops the default header painting from drawing over the custom one.
            e.Handled = true;
        }

        private void PaintMergedCell(DataGridViewCellPaintingEventArgs e)
        {
            bool sameUp = SameAsRow(e.ColumnIndex, e.RowIndex, e.RowIndex - 1);
            bool sameDown = SameAsRow(e.ColumnIndex, e.RowIndex, e.RowIndex + 1);
            // A value that differs from both neighbours keeps the default painting.
            if (!sameUp && !sameDown)
                return;
            var rect = e.CellBounds;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (var back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
            using (var gridPen = new Pen(GridColor))
            {
                e.Graphics.FillRectangle(back, rect);
                // Only the first cell of a group shows the text; only the last draws the bottom line.
                if (!sameUp)
                    TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, rect,
                        selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                if (!sameDown)
                    e.Graphics.DrawLine(gridPen, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                // The right border is always drawn; inside a group no horizontal line separates
                // cells, because only the last cell draws its bottom line.
                e.Graphics.DrawLine(gridPen, rect.Right - 1, rect.Y, rect.Right - 1, rect.Bottom);
            }
            e.Handled = true;
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            // Only horizontal scrolling moves the columns under the span captions, so vertical
            // scrolls skip the header repaint.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                ReDrawHead();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            // A width change alters where each caption slice falls, so the whole header strip is
            // redrawn.
            ReDrawHead();
        }
    }
}
