/*
 * Extension helpers for writing colours as PDF colour operators, converting and comparing PointF
 * values, running delegates on background threads or a form's UI thread, and producing text
 * digests that forward to Suppose.MD5Encrypt. Every thread helper wraps the delegate with
 * AddInCurrentCulture before running it.
 */
using Belvotra.PackMage.FsLib;
using Belvotra.IxveLin.Common;
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    public static class StaticMethods
    {
        /// <summary>
        /// 轉成pdf語法字串
        /// </summary>
        /// <param name="color">顏色</param>
        /// <param name="isRG">True使用RG字符,False使用rg字符</param>
        /// <returns></returns>
        public static string ToPdfString(this System.Drawing.Color color, bool isRG)
        {
            //有RG及rg大寫是描邊，小寫是FILL
            StringBuilder result = new StringBuilder();

            // Each channel is scaled into 0..1, so Color.Red gives "1 0 0 RG\n" and a channel of
            // 128 gives about 0.5019608. Appending a float uses the current culture's number
            // format.
            result.Append(color.R / 255f);
            result.Append(" ");
            result.Append(color.G / 255f);
            result.Append(" ");
            result.Append(color.B / 255f);

            if (isRG)
                result.Append(" RG\n");
            else
                result.Append(" rg\n");

            return result.ToString();
        }

        public static Point ToPoint(this PointF pt)
        {
            // The cast truncates toward zero, so (1.7, -1.7) becomes (1, -1) instead of being
            // rounded.
            return new Point((int)pt.X, (int)pt.Y);
        }

        public static Point ToPoint(this PointF pt, float mov)
        {
            // The offset is added before truncation: (1.7, 2.2) moved by 0.5 gives (2, 2).
            return new Point((int)(pt.X + mov), (int)(pt.Y + mov));
        }

        public static Point ToPoint(this PointF pt, float movX, float movY)
        {
            return new Point((int)(pt.X + movX), (int)(pt.Y + movY));
        }

        /// <summary>
        /// 判定2點座標是不是相同
        /// </summary>
        /// <param name="op"></param>
        /// <param name="np"></param>
        /// <returns></returns>
        public static bool IsEquals(this PointF op, PointF np)
        {
            // Both axes must differ by less than 0.00001; the tolerance is absolute, not relative.
            return Math.Abs(op.X - np.X) < 0.00001 && Math.Abs(op.Y - np.Y) < 0.00001;
        }

        /// <summary>
        /// 在背景執行緒上執行一個方法
        /// </summary>
        public static Thread RunThread(this Action act)
        {
            ThreadStart m = new ThreadStart(act.AddInCurrentCulture().Invoke);
            Thread td = new Thread(m);
            // A background thread does not keep the process alive; the returned Thread lets the
            // caller join it or check its state.
            td.IsBackground = true;
            td.Start();
            return td;
        }

        public static void RunThread(this Action act, AsyncCallback callBack)
        {
            ThreadStart m = new ThreadStart(act.AddInCurrentCulture().Invoke);
            // Runs through the delegate's BeginInvoke instead of a new Thread, and callBack is
            // called when act completes; no handle is returned.
            m.BeginInvoke(callBack, null);
        }

        /// <summary>
        /// 在背景執行緒上執行a方法
        /// </summary>
        public static void RunTask(this Action act)
        {
            // Same as RunThread, except the thread is not returned, so the caller cannot wait for
            // it.
            ThreadStart m = new ThreadStart(act.AddInCurrentCulture().Invoke);
            Thread td = new Thread(m);
            td.IsBackground = true;
            td.Start();
        }

        /// <summary>
        /// 避免跨執行緒發生錯誤
        /// </summary>
        public static void InvokeRun(this Action act, Form form)
        {
            // NO records the step reached for the error log below: 1 means waiting for a handle, 2
            // means invoking on the UI thread, 3 means running directly.
            int NO = 0;
            try
            {
                if (form.InvokeRequired)
                {
                    NO = 1;
                    int delay = 8;
                    // Waits for the window handle in 100 ms steps. After eight sleeps (about 0.8
                    // s) it logs and returns without running act.
                    while (!form.IsHandleCreated)
                    {
                        delay--;
                        if (delay < 0)
                        {
                            string actName = "";
                            string formName = "";
                            try
                            {
                                actName = act.Target.ToString();
                            }
                            catch { }

                            try
                            {
                                formName = form.Name;
                            }
                            catch { }

                            FileWriteClass.AddError("InvokeRun中，找不到主线程空隙，只能强制运行了，可能会导致线程报错！\r\n" + actName + " - " + formName);
                            return;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                    NO = 2;
                    // Control.Invoke blocks the calling thread until act has finished on the
                    // form's UI thread.
                    form.Invoke(act.AddInCurrentCulture());
                }
                else
                {
                    NO = 3;
                    act.AddInCurrentCulture().Invoke();
                }
            }
            catch (System.Exception exp)
            {
                // A thread abort is dropped silently. Other exceptions are only logged, when
                // XmlCommon.UserCode1 is "214" or Setting.IsAromMode is set, and are never
                // rethrown.
                if (exp.Message.Equals("Thread was being aborted."))
                    return;

                if (XmlCommon.UserCode1 == "214")
                {
                    string actName = "";
                    string formName = "";
                    try
                    {
                        actName = act.Target.ToString();
                    }
                    catch { }

                    try
                    {
                        formName = form.Name;
                    }
                    catch { }

                    // The format puts NO at {3} after the form name, with the exception message at
                    // {2} on the following line.
                    FileWriteClass.AddError(exp, string.Format("-->InvokeRun error!\r\n  -->{0}  -->{1}  -->{3}\r\n  -->{2}", actName, formName, exp.Message, NO.ToString()));
                }

                if (Setting.IsAromMode)
                    FileWriteClass.AddError(exp, "Super Mode.InvokeRun");
            }
        }

        /// <summary>
        /// 給軟體用的MD5檔
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string ToMD5(this string strText)
        {
            // Returns whatever Suppose.MD5Encrypt produces, at most 16 characters; ToMD5Hex also
            // passes that through UrlDescClass.ToHexadecimal.
            return Suppose.MD5Encrypt(strText);
        }

        public static string ToMD5Hex(this string strText)
        {
            return UrlDescClass.ToHexadecimal(Suppose.MD5Encrypt(strText));
        }

        public static string ToMD5(this byte[] strText)
        {
            return Suppose.MD5Encrypt(strText);
        }
    }
}
