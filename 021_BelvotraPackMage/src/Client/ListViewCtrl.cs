/*
 * Fills a WinForms ListView with one item per DataItem, keyed and labelled by BoxID, each first
 * showing a shared loading image at index 0, then swaps those placeholders for images made by
 * DrawImg on a 10 ms timer. Instance, Data, Loading and DrawImg must be set before
 * GenerateImageItems resets the list and starts the timer. Each tick either redraws the items now
 * on screen, when a scroll callback bound through BindOnScroll has raised a flag, or draws the
 * next item in Data order. Icon spacing is set through a Win32 message in large icon view.
 */
using System;
using Belvotra.PackMage;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Belvotra.PackMage.Client
{
    public class ListViewCtrl
    {        
        public ListView Instance = null;
        /// <summary>
        /// Called on the UI thread at most once per item, when its placeholder is replaced; the
        /// result is appended to the active image list.
        /// </summary>
        public Func<DataItem, Image> DrawImg = null;
        /// <summary>
        /// Optional hook run on each item right after it receives its drawn image.
        /// </summary>
        public Action<ListViewItem> ModifyItem = null;
        public List<DataItem> Data = new List<DataItem>();
        public Image Loading = null;

        public Size Margain = new Size(20, 20);//修改此行决定间距大小

        private static int LVM_SETICONSPACING = 4149;
        [DllImport("user32.dll ", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Raised by the scroll callback and cleared by the next tick, which then redraws the
        /// visible items.
        /// </summary>
        private bool _flagUpdateCurrent = false;
        private bool _flagUpdate = false;
        /// <summary>
        /// Next Data index the sequential pass will draw.
        /// </summary>
        private int _startIndex = 0;
        private ImageList _imgList = null;
        /// <summary>
        /// Index of the last image appended; 0 is Loading, so drawn items get 1, 2, 3 and so on.
        /// </summary>
        private int _imgIndex = 0;

        public void GenerateImageItems()
        {
            // Stopping the old timer keeps an earlier run from writing into the lists about to be
            // cleared.
            if (_timer != null && _timer.Enabled)
                _timer.Stop();

            Instance.Items.Clear();

            if (Instance.LargeImageList != null)
                Instance.LargeImageList.Images.Clear();
            if (Instance.SmallImageList != null)
                Instance.SmallImageList.Images.Clear();

            // Only LargeIcon, SmallIcon and Details views get images; other views keep the cleared
            // list and start no timer.
            if (Instance.View == View.LargeIcon)
                _imgList = Instance.LargeImageList;
            else if (Instance.View == View.SmallIcon || Instance.View == View.Details)
                _imgList = Instance.SmallImageList;
            else
                return;

            if (_imgList == null)
                return;

            SetMargain(Instance, Margain);

            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 10;
            _timer.Tick += new EventHandler(timer1_Tick);
            Instance.BeginUpdate();

            // Loading must be added first, because index 0 is how FlushView and the tick recognise
            // an item still waiting for its image.
            _imgList.Images.Add(Loading);
            _imgIndex = 0;

            for (int i = 0; i < Data.Count; i++)
            {
                // BoxID serves as both key and text; later lookups go by key, so with duplicate
                // BoxIDs only the first matching item is reached.
                Instance.Items.Add(Data[i].BoxID, Data[i].BoxID, 0);
            }
            Instance.EndUpdate();

            _flagUpdate = true;
            _startIndex = 0;
            _timer.Start();            
        }
        public void BindOnScroll(dynamic instance)
        {
            // The target is bound at run time and must expose a settable OnScroll; the bool it
            // passes becomes the redraw flag, so false cancels a pending redraw.
            instance.OnScroll = new Action<object, bool>((a, b) => _flagUpdateCurrent = b);
        }

        private void FlushView()
        {
            Instance.BeginUpdate();
            int _topindex = 0;
            ListViewItem item = null;
            // The item under x = Margain.Width + 1 at y = 10 to 90 marks the top visible row; if
            // none is hit, the scan starts at 0, and since items were added in Data order its
            // index doubles as a Data index.
            for (int y = 10; y < 100; y += 10)
            {
                item = Instance.GetItemAt(this.Margain.Width + 1, y);
                if (item != null)
                {
                    _topindex = item.Index;
                    break;
                }
            }

            bool flag_beyoundView = false;
            for (int i = _topindex; i < Data.Count; i++)
            {
                // Items scrolled above the top are skipped, and the first item whose top lies
                // below the control's height ends the scan.
                if (Instance.Items[Data[i].BoxID].Bounds.Bottom < 0)
                {
                    continue;
                }
                else if (!flag_beyoundView && Instance.Items[Data[i].BoxID].Bounds.Top < Instance.Height)
                {
                    if (Instance.Items[Data[i].BoxID].ImageIndex == 0)
                    {
                        _imgList.Images.Add(DrawImg(Data[i]));
                        _imgIndex++;
                        Instance.Items[Data[i].BoxID].ImageIndex = _imgIndex;

                        if (ModifyItem != null)
                            ModifyItem(Instance.Items[Data[i].BoxID]);
                    }
                }
                else
                {
                    flag_beyoundView = true;
                    break;
                }
            }

            Instance.EndUpdate();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // A pending scroll redraw takes this tick instead of the sequential pass; the pass
                // resumes on the next tick.
                if (_flagUpdateCurrent)
                {
                    _flagUpdateCurrent = false;
                    FlushView();
                }
                else if (_flagUpdate)
                {
                    // One item is drawn per tick: with 3 items and _startIndex 2, idx becomes 3,
                    // equal to Count, so the pass ends after drawing item 2; with no items it ends
                    // at once. The timer keeps running afterwards, and later ticks act only on
                    // scroll flags.
                    int idx = _startIndex + 1 <= Data.Count ? _startIndex + 1 : Data.Count;
                    int start = _startIndex;
                    if (idx == Data.Count)
                        _flagUpdate = false;
                    else
                        _startIndex = idx;
                    Instance.BeginUpdate();
                    for (int i = start; i < idx; i++)
                    {
                        if (Instance.Items[Data[i].BoxID] != null && Instance.Items[Data[i].BoxID].ImageIndex == 0)
                        {
                            _imgList.Images.Add(DrawImg(Data[i]));
                            _imgIndex++;
                            Instance.Items[Data[i].BoxID].ImageIndex = _imgIndex;

                            if (ModifyItem != null)
                                ModifyItem(Instance.Items[Data[i].BoxID]);
                        }
                    }
                    Instance.EndUpdate();
                }
            }
            catch
            {
                // EndUpdate keeps the list from staying in update mode after a drawing error;
                // _startIndex has already moved on, so the pass does not retry that item.
                Instance.EndUpdate();
            }
        }
        public static void SetMargain(ListView listView, int x, int y)
        {
            if (listView.View != View.LargeIcon)
                return;
            // The spacing sent is the margin plus the image size, with 17 more in height;
            // LVM_SETICONSPACING reads the width from the low 16 bits and the height from the high
            // 16 bits of lParam.
            Size size = new Size(x, y + 17);
            if (listView.View == View.LargeIcon)
            {
                size.Width += (listView.LargeImageList == null ? 0 : listView.LargeImageList.ImageSize.Width);
                size.Height += (listView.LargeImageList == null ? 0 : listView.LargeImageList.ImageSize.Height);
            }
            // Example: a 64x64 image list with the default 20x20 margin gives width 84 and height
            // 101, sent as 65536 * 101 + 84.
            // Where User32 is missing (Mono on Linux) the list keeps its own spacing.
            try { SendMessage(listView.Handle, LVM_SETICONSPACING, (int)0, (int)(65536 * size.Height + size.Width)); } catch (DllNotFoundException) { }
        }
        public static void SetMargain(ListView listView, Size margain)
        {
            // Unpacks the Size into the width and height overload.
            ListViewCtrl.SetMargain(listView, margain.Width, margain.Height);
        }
    }
}
