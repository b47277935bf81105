/*
 * Turns chat text into HTML and shows it in a WinForms WebBrowser, and supplies the emoticon set
 * it uses. ToHtml rewrites URLs and emoticon codes such as "#笑" or "#smile#" into img or link
 * markup. FuncLoadMsg builds the loadMsg script that ShowEx later calls through InvokeWebFunc to
 * write that markup into a named iframe. Emotion.GetList builds the emoticon list from the
 * Content\images\face folder, and GetEmotionList caches it in CacheChatData._Emotions before
 * building a picker dropdown from it. The loadMsg script must already be in the page when ShowEx
 * runs, since InvokeScript calls it by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Belvotra.PackMage.Chat
{
    public static class HtmlEx
    {
        /// <summary>
        /// 转义HTML标签
        /// </summary>
        public static string ForbitHtml(this string s)
        {
            // Only angle brackets are replaced; ampersands and quotes are left as they are.
            return s.Replace("<", "&lt;").Replace(">", "&gt;");
        }
        /// <summary>
        /// 添加图片和链接
        /// </summary>
        public static string ToHtml(this string s, List<Emotion> faceList)
        {
            // The URL alternative runs up to the next whitespace, so trailing punctuation stays
            // part of the link.
            string regexstr = @"(?:https?|ftp)://[^\s]+";//判断是否是url;
            //判断是否是有表情的
            foreach (var f in faceList)
                regexstr += string.Format(@"|\#{0}|\#{1}\#", f.ZhCode, f.EnCode);
            RegexOptions opt = RegexOptions.IgnoreCase | RegexOptions.Multiline |
                                                    RegexOptions.IgnorePatternWhitespace;
            var reg = new Regex(regexstr, opt);
            // Each match is replaced on its own, and the text between matches is left untouched.
            string txt = reg.Replace(s, x =>
            {
                string html;
                if (x.Value.StartsWith("#"))
                {
                    try
                    {
                        // IgnoreCase lets "#SMILE#" match, so the English code is compared with
                        // the lower-cased match, while Chinese codes must match exactly. If
                        // nothing is found, First throws and the catch turns the text into a link.
                        IEnumerable<Emotion> e = faceList.Where(t => "#" + t.ZhCode == x.Value || "#" + t.EnCode + "#" == x.Value.ToLower()).Take(1);
                        Emotion ei = e.First();
                        html = ei.ImgHtml;
                    }
                    catch
                    {
                        html = string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", QuoteAttr(x.Value), x.Value);
                    }
                }
                else if (x.Value.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) ||
                         x.Value.EndsWith(".jpeg", StringComparison.CurrentCultureIgnoreCase) ||
                         x.Value.EndsWith(".gif", StringComparison.CurrentCultureIgnoreCase) ||
                         x.Value.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase) ||
                    x.Value.EndsWith(".bmp", StringComparison.CurrentCultureIgnoreCase))
                    html = string.Format("<img src=\"{0}\">", QuoteAttr(x.Value));
                else
                    html = string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", QuoteAttr(x.Value), x.Value);
                return html;
            });
            return txt;
        }
        /// <summary>
        /// Replaces double quotes with &amp;quot; so the value stays inside the double-quoted href
        /// or src attribute.
        /// </summary>
        private static string QuoteAttr(string v)
        {
            return v.Replace("\"", "&quot;");
        }
        /// <summary>
        /// 加载消息
        /// </summary>
        public static string FuncLoadMsg(string iframeName)
        {
            // Returns JavaScript source that uses iframeName as a global reference and defines
            // loadMsg(msgHtml, scrollDown). The function appends msgHtml to the iframe with
            // document.write, scrolls to the bottom using whichever height property the browser
            // exposes, then calls the page's setIframe. Script errors in both the scroll step and
            // the setIframe step are swallowed.
            return @"
function loadMsg(msgHtml,scrollDown){  
    " + iframeName + @".document.write(msgHtml);
    if(scrollDown){
        try{
            if (" + iframeName + @".contentDocument && " + iframeName + @".contentDocument.body && " + iframeName + @".contentDocument.body.offsetHeight) { // ff,chrome等
                " + iframeName + @".window.scroll(0," + iframeName + @".contentDocument.body.offsetHeight);
        	} else if (" + iframeName + @".document && " + iframeName + @".document.body && " + iframeName + @".document.body.scrollHeight) { // IE
                " + iframeName + @".window.scroll(0," + iframeName + @".document.body.scrollHeight);
        	} else {
                " + iframeName + @".window.scroll(0," + iframeName + @".contentWindow.document.documentElement.scrollHeight);
        	}
        } catch (e) {
            //alert(e.name + "": "" + e.message);
        }
    }
    try{
        setIframe();
    } catch (e2) { }
}";
        }
        public static void ShowEx(this WebBrowser webBrowser, string iframe, string txt)
        {
            // scrollDown is true, so each new message leaves the iframe scrolled to its end.
            InvokeWebFunc(webBrowser, iframe, "loadMsg", string.Format("<pre><body style= 'word-wrap:break-word '>{0}</pre>", txt), true);

        }
        public static void SetIframe(this WebBrowser webBrowser, string iframe)
        {
            InvokeWebFunc(webBrowser, iframe, "setIframe");
        }
        public static void ClearIframe(this WebBrowser webBrowser, string iframe)
        {
            InvokeWebFunc(webBrowser, iframe, "clearIframe");
        }
        /// <summary>
        /// The script runs only if the document holds an element whose name or id matches iframe.
        /// The function is invoked on the top-level document, not inside the iframe.
        /// </summary>
        private static void InvokeWebFunc(WebBrowser webBrowser, string iframe, string func, params object[] input)
        {
            HtmlDocument hd = webBrowser.Document;
            HtmlElement he = hd.All[iframe];
            if (he != null)
                webBrowser.Document.InvokeScript(func, input);
        }
    }
    /// <summary>
    /// One emoticon: a Chinese code, an English code and a local image path, as built by GetList.
    /// </summary>
    public struct Emotion
    {
        //表情字符编码
        public string ZhCode;
        public string EnCode;
        //表情图片
        public string Url;
        /// <summary>
        /// The markup ToHtml puts in place of a matched code, with Url as the image source.
        /// </summary>
        public string ImgHtml
        {
            get
            {
                return string.Format("<img src=\"{0}\" > ", Url);
            }
        }
        public Emotion(string zh, string en, string url)
            : this()
        {
            ZhCode = zh;
            EnCode = en;
            Url = url;
        }
        /// <summary>
        /// 获取图片集合
        /// </summary>
        public static List<Emotion> GetList()
        {
            string dir = Application.StartupPath + "\\Content\\images\\face\\";
            // Removing the trailing backslash makes Directory.Exists check the face folder itself.
            // If the folder is missing, an empty list is returned, and ToHtml then handles only
            // URLs.
            if(Directory.Exists(dir.Remove(dir.LastIndexOf("\\"))))
            {
                List<Emotion> list = new List<Emotion>();
                list.Add(new Emotion("笑", "smile", dir + "Smile.png"));
                list.Add(new Emotion("大笑", "bigsmile", dir + "BigSmile.png"));
                list.Add(new Emotion("难过", "upset", dir + "Upset.png"));
                list.Add(new Emotion("生气", "angry", dir + "Angry.png"));
                list.Add(new Emotion("吃惊", "bigsurprise", dir + "BigSurprise.png"));
                list.Add(new Emotion("丑脸", "clown", dir + "Clown.png"));
                list.Add(new Emotion("可爱", "cute", dir + "Cute.png"));
                list.Add(new Emotion("恼怒", "detest", dir + "Detest.png"));
                list.Add(new Emotion("不满", "dissatisfied", dir + "Dissatisfied.png"));
                list.Add(new Emotion("憔悴", "haggard", dir + "Haggard.png"));
                list.Add(new Emotion("开心", "happy", dir + "Happy.png"));
                list.Add(new Emotion("挨打", "hit", dir + "Hit.png"));
                list.Add(new Emotion("受伤", "hurt", dir + "Hurt.png"));
                list.Add(new Emotion("色", "loveeyes", dir + "LoveEyes.png"));
                list.Add(new Emotion("淘气", "naughty", dir + "Naughty.png"));
                list.Add(new Emotion("恶心", "sick", dir + "Sick.png"));
                list.Add(new Emotion("奸笑", "sinistersmile", dir + "SinisterSmile.png"));
                list.Add(new Emotion("骷髅", "skull", dir + "Skull.png"));
                list.Add(new Emotion("惊讶", "surprise", dir + "Surprise.png"));
                list.Add(new Emotion("鬼脸", "sryface", dir + "WryFace.png"));
                return list;
            }
            return new List<Emotion>();
        }
        /// <summary>
        /// 获取ToolStripDropDown
        /// </summary>
        public static ToolStripDropDown GetEmotionList(EventHandler emotionClick)
        {
            // The shared cache is refilled when it is null or empty, so while the folder is
            // missing, GetList runs again on every call.
            if (CacheChatData._Emotions == null || CacheChatData._Emotions.Count() == 0)
                CacheChatData._Emotions = Emotion.GetList();
            ToolStripDropDown drop = new ToolStripDropDown()
            {
                LayoutStyle = ToolStripLayoutStyle.Table,
                ImageScalingSize = new Size(24, 24)
            };
            for (int i = 0; i < CacheChatData._Emotions.Count(); i++)
            {
                try
                {
                    // Missing image files are skipped, as are bitmaps that fail to load, so the
                    // picker can show fewer entries than the list holds.
                    if (!File.Exists(CacheChatData._Emotions[i].Url))
                        continue;
                    // The tooltip uses the same "#笑" or "#smile#" form that ToHtml recognises,
                    // picked by whether the language setting is named "简体中文".
                    drop.Items.Add(null, new Bitmap(CacheChatData._Emotions[i].Url), emotionClick).ToolTipText
                    = (Belvotra.PackMage.MultiLanguage.Setting.Name == "简体中文") ? "#"+CacheChatData._Emotions[i].ZhCode : "#"+CacheChatData._Emotions[i].EnCode+"#";
                }
                catch { }
            }
            ((TableLayoutSettings)drop.LayoutSettings).ColumnCount = 10;
            return drop;
        }
        /// <summary>
        /// 为了让下拉框对齐
        /// </summary>
        public override string ToString()
        {
            // Pads the Chinese code to 6 characters with the full-width ideographic space and the
            // English code to 20 with ASCII spaces, so the columns line up. For example, "笑" gets
            // five full-width spaces.
            return ZhCode.PadRight(6, '　') + EnCode.PadRight(20, ' ') + Url;
        }
    }
}
