/*
 * Pairs a display text with a width and height, and keeps six preset sizes in a table keyed by
 * that text and built on first use. The implicit conversions let code pass a preset's text where a
 * ProductSize is expected, and convert back to the text. The public string constants are exactly
 * the table's keys, so ProductSize p = ProductSize.大度16开 resolves to a preset.
 */
namespace Belvotra.Quotation.Modle
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class ProductSize
    {
        public const string 大度16开 = "大度16开/A4/210.0*285.0";
        public const string 大度8开 = "大度8开/A3/285.0*420.0";
        public const string 大度32开 = "大度32开/A5/140.0*210.0";
        public const string 正度16开 = "正度16开/190.0*265.0";
        public const string 正度8开 = "正度8开/265.0*380.0";
        public const string 正度32开 = "正度32开/130.0*185.0";
        private static Dictionary<string, Modle.ProductSize> _defaultAll;
        private string _displayText;
        private SizeF _size;

        public ProductSize(string text, SizeF size)
        {
            this.DisplayText = text;
            this.Size = size;
        }

        public ProductSize(string text, float width, float height) : this(text, new SizeF(width, height))
        {
        }

        /// <summary>
        /// For the A5 preset this gives "大度32开/A5/140.0*210.0_140*210", because whole float values
        /// print without decimals.
        /// </summary>
        public override string ToString() => 
            string.Format("{0}_{1}*{2}", this.DisplayText, this.Size.Width, this.Size.Height);

        /// <summary>
        /// Lookup is exact and case-sensitive, since the dictionary uses the default string
        /// comparer. Unknown text throws ArgumentException with the text appended, and null text
        /// makes ContainsKey throw. The instance returned is the shared table entry, so setting its
        /// Size alters that preset for every later conversion.
        /// </summary>
        public static implicit operator Modle.ProductSize(string s)
        {
            if (!DefaultAll.ContainsKey(s))
            {
                throw new ArgumentException("找不到该相关因素的配置信息：" + s);
            }
            return Modle.ProductSize.DefaultAll[s];
        }

        /// <summary>
        /// A null ProductSize makes this throw NullReferenceException.
        /// </summary>
        public static implicit operator string(Modle.ProductSize ps) => 
            ps.DisplayText;

        public string DisplayText
        {
            get => 
                this._displayText;
            set => 
                this._displayText = value;
        }

        public SizeF Size
        {
            get => 
                this._size;
            set => 
                this._size = value;
        }

        private static Dictionary<string, Modle.ProductSize> DefaultAll
        {
            get
            {
                if (Modle.ProductSize._defaultAll == null)
                {
                    Modle.ProductSize._defaultAll = new Dictionary<string, Modle.ProductSize>();
                    // The key doubles as the display text, so converting a preset to string and
                    // back returns the same instance.
                    Action<string, float, float> action = delegate (string k, float w, float h) {
                        Modle.ProductSize._defaultAll.Add(k, new Modle.ProductSize(k, w, h));
                    };
                    action("大度32开/A5/140.0*210.0", 140f, 210f);
                    action("大度16开/A4/210.0*285.0", 210f, 285f);
                    action("大度8开/A3/285.0*420.0", 285f, 420f);
                    action("正度32开/130.0*185.0", 130f, 185f);
                    action("正度16开/190.0*265.0", 190f, 265f);
                    action("正度8开/265.0*380.0", 265f, 380f);
                }
                return Modle.ProductSize._defaultAll;
            }
        }
    }
}
