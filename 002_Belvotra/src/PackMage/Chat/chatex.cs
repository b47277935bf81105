/*
 * Gathers extension helpers used by the chat UI. They add tooltips, double buffering and
 * screen-clamped placement to Windows Forms controls, wrap ConcurrentDictionary calls and casts to
 * return null, and split and compare strings. Others turn bitmaps to grayscale, apply a
 * single-byte XOR, map a chat box template to ChatBoxStruct and show message boxes for server
 * status codes. Two small data holders for combo box binding and chart series sit alongside. The
 * helpers keep no state of their own; HistroyMessage uses AddOrUpdateEx to store history summaries
 * and pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Connect2WCF;
using System.Collections.Concurrent;

namespace Belvotra.PackMage.Chat
{
    public static class ChatEx
    {
        public static void AddToolTip(this Control con, string txt)
        {
            // Each call creates a new ToolTip component and binds the text to the control through
            // it.
            ToolTip tip = new ToolTip();
            tip.SetToolTip(con, txt);
        }

        /// <summary>
        /// 类型转换，不是该类型时返回空
        /// </summary>
        public static T As<T>(this object obj) where T : class
        {
            return obj as T;
        }

        /// <summary>
        /// 打开控件的双缓冲，解决闪烁
        /// </summary>
        public static void SetDoubleBuffered(this Control con)
        {
            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with non-public instance binding flags.
            typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(con, true, null);
        }

        public static ChatBoxStruct ChatBoxTempToChatBoxStr(this Chat_Box_Templates chatBox, bool isRead)
        {
            // isRead is stored as Status; the other template fields are copied across one to one.
            return new ChatBoxStruct
            {
                BoxFrom = chatBox.Box_From, BoxID = chatBox.Box_ID, BoxTo = chatBox.Box_To,
                CreateTime = chatBox.Create_Time.Value, CurParams = chatBox.Current_Params, Flag = chatBox.Flag,
                PicName = chatBox.Pic_Name, SerialNo = chatBox.Serial_No, Status = isRead
            };
        }

        /// <summary>
        /// 扩展的TryGetValue方法，如果值不存在，则返回空
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="K"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static K TryGetValueEx<T, K>(this ConcurrentDictionary<T, K> dic, T key)
        {
            // When the key is absent, TryGetValue leaves val at default(K): null for reference
            // types, 0 for numbers.
            K val;
            dic.TryGetValue(key, out val);
            return val;
        }

        /// <summary>
        /// 扩展的TryRemove方法，不使用out参数，如果值不存在，则返回空
        /// </summary>
        public static K TryRemoveEx<T, K>(this ConcurrentDictionary<T, K> dic, T key)
        {
            K val;
            // As with TryGetValueEx, a missing key gives default(K), and the dictionary is left
            // unchanged.
            dic.TryRemove(key, out val);
            return val;
        }

        /// <summary>
        /// 扩展的AddOrUpdate方法，后一个值代替前一个值
        /// </summary>
        public static K AddOrUpdateEx<T, K>(this ConcurrentDictionary<T, K> dic, T key, K v)
        {
            // The update delegate ignores the old value, so v replaces whatever is stored; the
            // stored value is returned.
            return dic.AddOrUpdate(key, v, (a, b) => v);
        }

        public static bool Like(this string oneStr, string anotherStr)
        {
            // Case-insensitive under the current culture; oneStr must not be null, since Equals is
            // called on it.
            return oneStr.Equals(anotherStr, StringComparison.CurrentCultureIgnoreCase);
        }


        /// <summary>
        /// 寻找屏幕不会显示不全的位置，其中40为一段误差范围
        /// </summary>
        /// <param name="panel"></param>
        public static void SetFormLocation(this Control panel)
        {
            // Clamps only the right and bottom edges against the primary screen, leaving 40 pixels
            // at the bottom. With a 1920x1080 screen, a 300x200 panel and the mouse at (1800,
            // 1000), maxX is 1620 and maxY is 840, so the panel goes to (1620, 840).
            System.Drawing.Point curPosition = Control.MousePosition;
            
            int maxX = Screen.PrimaryScreen.Bounds.Width - panel.Width;
            int maxY = Screen.PrimaryScreen.Bounds.Height - 40 - panel.Height;
            panel.Location = new System.Drawing.Point(Math.Min(curPosition.X, maxX), Math.Min(curPosition.Y, maxY));
        }

        /// <summary>
        /// 使用像素扫描的方式将位图转为灰度图
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static void GrayByPixels(this System.Drawing.Bitmap bmp)
        {
            // Fixed-point luma with weights 0.299, 0.587 and 0.114 scaled by 65536 (the three
            // constants sum to 65536), so the shift by 16 divides back out; pure red 255 gives
            // 255*19595>>16 = 76, and white stays 255.
            Func<System.Drawing.Color, int> gray = x => (int)((x.R * 19595 + x.G * 38469 + x.B * 7472) >> 16);

            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    int res = gray(bmp.GetPixel(j, i));
                    // FromArgb with three components gives an opaque color, so any alpha in the
                    // bitmap is dropped; GetPixel and SetPixel are called once per pixel.
                    bmp.SetPixel(j, i, System.Drawing.Color.FromArgb(res, res, res));
                }
            }
        }

        /// <summary>
        /// 使用简单的异或操作加密解密
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string SimpleEncrypt(string input, byte key = (byte)31)
        {
            try
            {
                // Each GB2312 byte is XORed with key (default 31), so 'A' (0x41) becomes 0x5E. XOR
                // with the same key restores the bytes, and any exception returns input unchanged.
                var bytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(input);
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = (byte)(bytes[i] ^ key);
                }
                return System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
            }
            catch
            {
                return input;
            }
        }

        /// <summary>
        /// 字符串转换成列表，可以允许重复值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <param name="toT"></param>
        /// <param name="allowRepeat"></param>
        /// <param name="splitChars"></param>
        /// <returns></returns>
        public static List<T> ToListEx<T>(this string s, Func<string, T> toT, bool allowRepeat = false, params char[] splitChars)
        {
            List<T> result = new List<T>();
            // Null or blank input gives an empty list, never null.
            if (string.IsNullOrWhiteSpace(s))
                return result;
            // With no splitChars, String.Split treats white-space characters as separators; empty
            // pieces are dropped.
            foreach (string t in s.Split(splitChars, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    // A piece whose conversion throws is skipped silently. Without allowRepeat,
                    // duplicates are found with List.Contains and default equality, keeping the
                    // first occurrence in order.
                    T r = toT(t);
                    if (allowRepeat || !result.Contains(r)) result.Add(r);
                }
                catch { }
            }
            return result;
        }
        public static List<string> ToListEx(this string s, bool allowRepeat = false, params char[] splitChars)
        {
            // Identity conversion, so the pieces are returned as strings.
            return ToListEx(s, x => x, allowRepeat, splitChars);
        }

        /// <summary>
        /// 处理从服务器请求时的返回消息
        /// </summary>
        /// <param name="msg"></param>
        public static void DealWithMsgFromServer(this NMessagge msg, string prefixString = "")
        {
            // Only these six codes show a message, each prefixed with prefixString; any other
            // value does nothing.
            if (msg == NMessagge.USER_ONLINE) //掉线
            {
                MessageBox.Show(prefixString + "当前已经掉线！请检查网络并重启程序");
            }
            else if (msg == NMessagge.AUTH_FAIL) //无操作权限
            {
                MessageBox.Show(prefixString + "用户无此操作权限！");
            }
            else if (msg == NMessagge.ERR_SQ) //系统错误
            {
                MessageBox.Show(prefixString + "系统错误！请通知管理员。");
            }
            else if (msg == NMessagge.UPLOADDATA_ERR) //数据不一致
            {
                MessageBox.Show(prefixString + "系统错误！本地数据和数据库数据不一致，请重新加载。");
            }
            else if (msg == NMessagge.PS_ERR) //操作密码错误
            {
                MessageBox.Show(prefixString + "操作密码错误。");
            }
            else if (msg == NMessagge.NO_RESULT) //消息内容为空
            {
                MessageBox.Show(prefixString + "消息内容为空，操作取消。");
            }
        }
    }

    /// <summary>
    /// 绑定COMBOBOX的类型
    /// </summary>
    public class ComboBoxBindingLst
    {
        /// <summary>
        /// Text and Value are properties, not fields, so they can be named as DisplayMember and
        /// ValueMember when binding.
        /// </summary>
        public String Text
        {
            get;
            set;
        }
        public String Value
        {
            get;
            set;
        }
        public ComboBoxBindingLst(String t, String v)
        {
            Text = t;
            Value = v;
        }
    }

    /// <summary>
    /// 图表数据
    /// </summary>
    public class ChartData
    {
        public List<string> XData;
        public List<float> YData;
        public List<string> ZData;
        /// <summary>
        /// The lists start empty, so callers can add to them without null checks.
        /// </summary>
        public ChartData()
        {
            XData = new List<string>();
            YData = new List<float>();
            ZData = new List<string>();
        }
    }
}
