using Belvotra.PackMage.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// The plain frame of the workbench's analysis windows (children of DataAnalyse): a tool row
    /// on top and a read-only grid of the rows the server returned.
    /// </summary>
    public class GridForm : Form
    {
        protected DataGridView dgvData = new DataGridView
        {
            Name = "dgvData",
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
            BackgroundColor = Color.White,
        };
        protected FlowLayoutPanel panTools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, WrapContents = false };
        protected Label lblInfo = new Label { AutoSize = true, Margin = new Padding(10, 8, 3, 0) };

        public GridForm()
        {
            Size = new Size(800, 500);
            Controls.Add(dgvData);
            Controls.Add(panTools);
        }

        protected Button AddButton(string text, Action click)
        {
            var btn = new Button { Text = text, AutoSize = true };
            btn.Click += (a, b) => click();
            panTools.Controls.Add(btn);
            return btn;
        }

        protected T AddInput<T>(string label, T input) where T : Control
        {
            panTools.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(6, 8, 0, 0) });
            panTools.Controls.Add(input);
            return input;
        }

        /// <summary>
        /// Shows rows in the grid (from any thread) with a note of how many there are.
        /// </summary>
        protected void ShowRows<T>(IEnumerable<T> rows, int total = -1)
        {
            var list = (rows ?? new T[0]).ToList();
            StaticMethods.InvokeRun(() =>
            {
                dgvData.DataSource = new BindingCollection<T>(list);
                lblInfo.Text = string.Format("共 {0} 条", total < 0 ? list.Count : total);
            }, this);
        }

        /// <summary>
        /// The page shown (of _pageLength rows) and the rows the last search found.
        /// </summary>
        protected const int _pageLength = 100;
        protected int _page = 0, _total = 0;

        /// <summary>
        /// The 查询, 上一页 and 下一页 buttons: search(page) for the first page, or the one before or
        /// after the page shown while it lies within the rows found.
        /// </summary>
        protected void AddPaging(Action<int> search)
        {
            Action<int> go = page => { if (page == 0 || page > 0 && page * _pageLength < _total) search(page); };
            AddButton("查询", () => go(0));
            AddButton("上一页", () => go(_page - 1));
            AddButton("下一页", () => go(_page + 1));
        }

        /// <summary>
        /// Shows one page of rows that a search returned, and keeps its number and the total.
        /// </summary>
        protected void ShowPage<T>(int page, IEnumerable<T> rows, int total)
        {
            _page = page;
            _total = total;
            ShowRows(rows, total);
        }

        /// <summary>
        /// In a server call's Completed handler: shows the call's error and reports it to ifError;
        /// false when the call went through.
        /// </summary>
        protected static bool Failed(System.ComponentModel.AsyncCompletedEventArgs b, Action<bool> ifError)
        {
            if (b.Error == null) return false;
            MessageBox.Show("错啦！" + b.Error.Message);
            ifError(true);
            return true;
        }

        /// <summary>
        /// The value of a column in the selected row, or null.
        /// </summary>
        protected string SelectedValue(string column)
        {
            if (dgvData.CurrentRow == null || !dgvData.Columns.Contains(column)) return null;
            var v = dgvData.CurrentRow.Cells[column].Value;
            return v == null ? null : v.ToString();
        }

        /// <summary>
        /// Opens the one window of type T inside mdi (a new one once the old is closed), maximized,
        /// with Tag naming the DataAnalyse tool button that it checks.
        /// </summary>
        protected static T ShowOne<T>(ref T single, Form mdi, string tag) where T : Form, new()
        {
            bool isNew = single == null || single.IsDisposed;
            if (isNew)
                single = new T { Tag = tag };
            single.MdiParent = mdi;
            single.WindowState = FormWindowState.Maximized;
            single.Show();
            single.Activate();
            return single;
        }
    }
}
