using System;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 保存鍵值的文本框：KeyText 存鍵（以“,”分隔），Text 顯示由 FuncGetTextFromKey 轉出的文字
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private string _keyText = "";

        /// <summary>
        /// 由鍵取得顯示文字的方法；為 null 時直接顯示鍵
        /// </summary>
        public Func<string, string> FuncGetTextFromKey { get; set; }

        /// <summary>
        /// 鍵所屬的類別名稱
        /// </summary>
        public string TextIDArr { get; set; }

        /// <summary>
        /// 鍵值（以“,”分隔），設定時同步更新 Text
        /// </summary>
        public string KeyText
        {
            get { return _keyText; }
            set
            {
                _keyText = value ?? "";
                var keys = _keyText.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Text = string.Join(",", keys.Select(k => FuncGetTextFromKey == null ? k : FuncGetTextFromKey(k)));
            }
        }
    }
}
