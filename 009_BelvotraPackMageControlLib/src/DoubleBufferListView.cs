using System;
using System.Windows.Forms;
namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 禁止 listview 背景闪烁
    /// </summary>
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView()
        {
            // Painting everything in WM_PAINT with double buffering stops the background flicker
            // when items are redrawn.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |ControlStyles.DoubleBuffer |ControlStyles.OptimizedDoubleBuffer, true);
            System.Threading.Thread tempThread = null;
            // Each wheel event restarts the 600 ms timer, so OnScroll(true) fires once after the
            // wheel stops. The wait runs on a background thread and the call is posted to the UI thread.
            this.MouseWheel += (a, b) =>
            {
                if (tempThread != null) tempThread.Abort();
                tempThread = RunThread(() => {             //所谓的延迟执行
                    System.Threading.Thread.Sleep(600);
                    if (IsHandleCreated) BeginInvoke(new Action(() => { if (OnScroll != null) OnScroll(this, true); }));
                });
            } ;
        }
        /// <summary>
        /// 使用高级线程来执行委托，防止界面卡
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        System.Threading.Thread RunThread(Action act)
        {
            var t = new System.Threading.ThreadStart(act);
            var thread = new System.Threading.Thread(t);
            thread.IsBackground = true;
            thread.Start();
            return thread;  
        }
        //
        //WndProc()函数是消息处理函数，在这个函数里面，对滚动条操作触发的消息进行过滤，
        //由于对listview1的滚动条操作都会触发这个函数，所以 
        //可以通过这个函数来捕获滚动条的滚动状态，从而实现自己想要的功能。
        //
        public Action<object, bool> OnScroll;
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x114 and 0x115 are WM_HSCROLL and WM_VSCROLL, and 0x020a is WM_MOUSEWHEEL. The flag
            // is true only for vertical scrollbar messages.
            if (m.Msg == 0x114 || m.Msg == 0x115 || m.Msg == 0x020a)
            {
                if (OnScroll != null) {
                    OnScroll(this, m.Msg == 0x115);
                }
            }
            // The message is always passed on, so normal scrolling still happens after the handler
            // runs.
            base.WndProc(ref m);
        }


    }
}
