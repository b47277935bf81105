using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>The option lists and paper formats the factors of the settings choose from.</summary>
    public partial class Models
    {
        /// <summary>The options of a case factor or price factor (the service's dictionary under its name).</summary>
        public static List<string> GetItemsFromKey(string userID, string key)
        {
            List<Quot_Dictionary> data = null;
            Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD(key)));
            return (data ?? new List<Quot_Dictionary>()).Select(x => x.Name).ToList();
        }

        /// <summary>The formats of a user's setting for a size factor (its letter: D sheets, E products, B bags).</summary>
        public static List<FormatItem> GetFormatListFromKey(string userID, string factor)
        {
            var set = Default.GetUserSettingByUserID(userID);
            switch (factor)
            {
                case "D": return set.DicKaiSheet ?? new List<FormatItem>();
                case "E": return set.DicKaiProduct ?? new List<FormatItem>();
                case "B": return set.DicKaiBag ?? new List<FormatItem>();
                default: return new List<FormatItem>();
            }
        }

        private List<FormatItem> GetFormats(string userID, KaiStyle style)
        {
            var set = GetUserSettingByUserID(userID);
            var lst = style == KaiStyle.KaiProduct ? set.DicKaiProduct : style == KaiStyle.KaiBag ? set.DicKaiBag : set.DicKaiSheet;
            return lst ?? new List<FormatItem>();
        }

        /// <summary>The text of a format ID of a user's formats; the ID when there is none.</summary>
        public string GetFormatTextFromFormatID(string id, string userID, KaiStyle style)
        {
            var f = GetFormats(userID, style).FirstOrDefault(x => x.FormatID == id);
            return f == null ? id : f.FormatText;
        }

        /// <summary>The formats whose IDs are saved in a text ("id,id").</summary>
        public List<FormatItem> GetFormatLstFromInputStr(string ids, List<FormatItem> formats)
        {
            var keys = (ids ?? "").ToListEx(",");
            return keys.Select(k => formats.FirstOrDefault(x => x.FormatID == k)).Where(x => x != null).ToList();
        }

        /// <summary>The texts of the formats chosen in a box (its KeyText), smallest first; with showText the box shows them.</summary>
        public List<string> GetSizeGrade(TextBoxEx box, List<FormatItem> formats, bool showText)
        {
            var chosen = GetFormatLstFromInputStr(box.KeyText, formats).OrderBy(x => x.Width * x.Height).ToList();
            if (showText) box.Text = string.Join(",", chosen.Select(x => x.FormatText));
            return chosen.Select(x => x.FormatText).ToList();
        }

        /// <summary>The smallest of the formats a size fits in ("其它" when none holds it).</summary>
        public string GetKai(SizeF size, List<FormatItem> formats)
        {
            var f = formats.Where(x => x.Holds(size.Width, size.Height)).OrderBy(x => x.Width * x.Height).FirstOrDefault();
            return f == null ? "其它" : f.FormatText;
        }

        /// <summary>A label's text with the money unit "元" replaced by the unit of the user's currency.</summary>
        public string GetNewCurrencyExpression(string userID, string text)
        {
            var cur = GetUserSettingByUserID(userID).Currency;
            if (cur == null || string.IsNullOrEmpty(text)) return text;
            return text.Replace("元", cur.Unit);
        }
    }
}
