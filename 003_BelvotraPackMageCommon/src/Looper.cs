using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Looper(迴圈起動) 類別
    /// 將作業自動放到執行緒中去執行
    ///  1-500:SendTimeTick的值忠告最小為1
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Looper<T>
    {
        /// <summary>
        /// 設定ToDo方法的Loop沈睡毫秒,預設100毫秒
        /// </summary>
        public int SendTimeTick = 100;

        /// <summary>
        /// 資料佇列,可用deQueue把資料取回
        /// </summary>
        public ConcurrentQueue<T> MsgQueue = new ConcurrentQueue<T>();

        private bool _Stop = false;

        /// <summary>
        /// 設定或取得是否到達ToDo方法的Loop(True:正在忙碌 False:沒有作業)(外部要停掉的話可以叫用Stop方法)
        /// </summary>
        public bool IsBusy = false;

        /// <summary>
        /// 要執行的工作項目
        /// </summary>
        public Action ToDo = null;

        /// <summary>
        /// loop都在作這件事
        /// </summary>
        private Action DoSend = null;

        /// <summary>
        /// 放置thread id ,如果非同一個執行緒原則就不執行
        /// </summary>
        private int? _threadID = null;

        public Looper()
        {
            DoSend = () =>
            {
                while (!_Stop)
                {
                    // Once a later Start records a newer thread, an older loop thread exits here
                    // on its next pass, so only one loop keeps working.
                    if (_threadID != null && _threadID != Thread.CurrentThread.ManagedThreadId) return;

                    //有工作要做再進行doTodo
                    if (IsBusy == false && MsgQueue.Count >= 1)
                    {
                        IsBusy = true;
                    
                        //面還要判定
                        if (_Stop) return;
                        ToDo();
                    }

                    //上面程式結束後在睡SendTimeTick毫秒再回到迴圈開頭
                    if (_Stop) return;
                    Thread.Sleep(SendTimeTick);
                }
            };
        }

        public void Stop()
        {
            _Stop = true;
        }

        public void Start()
        {
            _Stop = false;
            IsBusy = false;
            ThreadStart ts = new ThreadStart(DoSend);
            Thread td = new Thread(ts);
            _threadID = td.ManagedThreadId;
            // The thread is a background thread, so it does not keep the process alive at exit.
            td.IsBackground = true;
            td.Start();
        }
    }
}
