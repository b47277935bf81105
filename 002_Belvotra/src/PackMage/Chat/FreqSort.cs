/*
 * Shows a paged ranking of user activity fetched from a WCF service, with an optional
 * registration-date filter. The constructor wires the paging links, search button, grid clicks and
 * date checkbox, then requests the first page. Each request goes through FreqAnaClick, whose
 * completion handler fills the grid, writes the page label and turns the paging links on or off.
 * The page counter and total row count are shared between the handlers and that callback.
 * ShowSingleTon keeps one shared window.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    public partial class FreqSort : Form
    {
        /// <summary>
        /// Shared window used by ShowSingleTon, which recreates it when it is null or disposed.
        /// </summary>
        public static FreqSort SingleTon;

        /// <summary>
        /// With 40 rows per page and a 200-row cap, at most 5 pages are reachable.
        /// </summary>
        private const int _PageLength = 40;
        private const int _MaxRows = 200;
        private int _TotalRows4Freq = 0;
        /// <summary>
        /// One-based page number that the paging links change before they call FreqAnaClick.
        /// </summary>
        private int _CurrentPage4Freq = 1;
        public FreqSort()
        {
            InitializeComponent();

            dateFilteFrom.Value = DateTime.Now.Date.AddMonths(-1);
            dateFilteTo.Value = DateTime.Now;

            lblFreqPrePage.Click += (a, b) =>
            {
                _CurrentPage4Freq--;
                FreqAnaClick();
            };
            lblFreqNextPage.Click += (a, b) =>
            {
                _CurrentPage4Freq++;
                FreqAnaClick();
            };
            btnGetData.Click += (a, b) =>
            {
                // A new search always restarts at page 1, so a changed filter never opens on a
                // later page.
                _CurrentPage4Freq = 1;
                FreqAnaClick();
            };
            dgvFreqSort.CellMouseEnter += (a, b) =>
            {
                // Column 0 is the ID column, and RowIndex -1 is the header row, which is skipped.
                if (b.ColumnIndex == 0 && b.RowIndex != -1)
                    dgvFreqSort.Cursor = Cursors.Hand;
            };
            dgvFreqSort.CellMouseLeave += (a, b) =>
            {
                if (b.ColumnIndex == 0 && b.RowIndex != -1)
                    dgvFreqSort.Cursor = Cursors.Default;
            };
            dgvFreqSort.CellMouseClick += (a, b) =>
            {
                if (b.ColumnIndex == 0 && b.RowIndex != -1)
                {
                    string uid = dgvFreqSort[b.ColumnIndex, b.RowIndex].Value.ToString();
                    CacheChatData.SearchUserResByUserID(uid);
                }
            };
            this.Load += (a, b) =>
            {
                lblFreqTotal.Text = string.Format("每页显示{0}条，总共显示前{1}条", _PageLength, _MaxRows);
                dgvFreqSort.Columns["lastLoginDataGridViewTextBoxColumn"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
                dgvFreqSort.Columns["registerDateDataGridViewTextBoxColumn"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            };
            chkLobFilter.Click += (a, b) =>
            {
                // The dates are read only while this box is checked.
                dateFilteFrom.Enabled = dateFilteTo.Enabled = chkLobFilter.Checked;
            };
            FreqAnaClick();
        }

        private void FreqAnaClick()
        {
            // Rejects a page below 1 before any request is sent.
            if (_CurrentPage4Freq < 1)
            {
                MessageBox.Show("错啦！");
                return;
            }
            // These controls stay disabled until the reply arrives, so only one request runs at a
            // time.
            btnGetData.Enabled = false;
            lblFreqPage.Text = "";
            lblFreqNextPage.Enabled = false;
            lblFreqPrePage.Enabled = false;
            // Number of rows to skip: page 3 skips (3-1)*40 = 80 rows.
            int skipNum = (_CurrentPage4Freq - 1) * _PageLength;
            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            // When the box is unchecked, both dates stay null and no date range is sent.
            if (chkLobFilter.Checked)
            {
                dateFrom = dateFilteFrom.Value;
                dateTo = dateFilteTo.Value;
            }
            // Registers the completion handler on the client and reports the outcome through
            // ifError; the request itself is started by getDataSyncMethod.
            Action<WcfServiceClient, Action<bool>> execAction = (sc, ifError) =>
            {
                sc.GetFreqAnalyseDataByTimeCompleted += (a, b) =>
                {
                    bool err = b.Error != null;
                    if (err)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        StaticMethods.InvokeRun(() => btnGetData.Enabled = true, this);
                        ifError(true);
                    }
                    else
                    {
                        _TotalRows4Freq = b.totalCount;
                        // The total is capped at _MaxRows and then divided rounding up: 130 rows
                        // give (130+39)/40 = 4 pages, and 500 rows are capped to 200, giving 5
                        // pages.
                        int pages = ((_TotalRows4Freq > _MaxRows ? _MaxRows : _TotalRows4Freq) + _PageLength - 1) / _PageLength;
                        StaticMethods.InvokeRun(() => dgvFreqSort.DataSource = new BindingCollection<FreqAnaData>(b.Result.ToList()), this);
                        StaticMethods.InvokeRun(() =>
                        {
                            btnGetData.Enabled = true;
                            lblFreqPage.Text = string.Format("总共{0}条，当前{1}/{2}页", _TotalRows4Freq, _CurrentPage4Freq, pages);
                        }, this);
                        // Next is enabled only while more pages exist within the cap, and Previous
                        // only after page 1.
                        if (_CurrentPage4Freq < pages)
                        {
                            StaticMethods.InvokeRun(() => lblFreqNextPage.Enabled = true, this);
                        }
                        else
                        {
                            StaticMethods.InvokeRun(() => lblFreqNextPage.Enabled = false, this);
                        }
                        if (_CurrentPage4Freq > 1)
                        {
                            StaticMethods.InvokeRun(() => lblFreqPrePage.Enabled = true, this);
                        }
                        else
                        {
                            StaticMethods.InvokeRun(() => lblFreqPrePage.Enabled = false, this);
                        }
                        ifError(false);
                    }
                };
            };
            // Sends the current user, the optional date range, the skip count and the page size.
            Action<WcfServiceClient> getDataSyncMethod = sc => sc.GetFreqAnalyseDataByTimeAsync(Connect2WCF.Connect2WCF.User, dateFrom, dateTo, skipNum, _PageLength);

            Connect2WCF.Connect2WCF.RunAsync(execAction, getDataSyncMethod, 1);
        }

        public static void ShowSingleTon(Form mdi)
        {
            //等于空或者被释放了就重新生成
            if (SingleTon == null || SingleTon.IsDisposed)
                SingleTon = new FreqSort { Tag = "btnFreqSort" };
            // Each call maximizes the window and parents it to the given MDI form before showing
            // it.
            SingleTon.WindowState = FormWindowState.Maximized;
            SingleTon.MdiParent = mdi;
            SingleTon.Show();
        }
    }
}
