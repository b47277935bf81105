using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.Common;

namespace Belvotra.Quotation.Modle
{
    /// <summary>The format lists of a user's setting: sheets, products and bags.</summary>
    public enum KaiStyle { KaiSheet, KaiProduct, KaiBag }

    /// <summary>What an amount of a unit is measured in.</summary>
    public enum EnumTargetUnit { None, Number, Length, Area }

    /// <summary>A cached master record that has an entry in the cache's state list.</summary>
    public interface IXmlStateCache
    {
        XmlState GetXmlState();
    }

    /// <summary>Where a process is chosen: for a part or for the whole product.</summary>
    public enum ProcessLevel { PartLevel, ProductLevel }

    /// <summary>How a part is added to a product: one of its standard parts, or an added one.</summary>
    public enum CreatePartMode { Standard, Addition }

    /// <summary>A part's quotation screen as the part settings drive it.</summary>
    public interface IPartModel
    {
        bool IsEditting { get; }
        void Save();
        void ReadDefault();
        void SwitchMoreOption(bool printOrPcs, bool? defineVisible = null);
        void btnOther_Click(object sender, EventArgs e);
        void btnCommon_Click(object sender, EventArgs e);
    }

    /// <summary>A saved detail row of the other fees of a product or part (module, kind, number, values).</summary>
    public interface ID2Base
    {
        string Modular { get; set; }
        int Mode { get; set; }
        int Serial_No { get; set; }
        string Detail { get; set; }
    }

    /// <summary>The kinds of operation guide a screen shows (SetManageInstructionBtn).</summary>
    public enum INSTRUCTION_TYPE { Normal = 0, Denban = 1 }

    /// <summary>How lengths are shown.</summary>
    public enum LengthStyle { MilliMeter }

    /// <summary>How the operation guides are shown (the service's number; Unknown: not yet read).</summary>
    public enum InstructionType { Unknown = 0, Text = 1, Picture = 2, Video = 3 }

    /// <summary>A paper format of a user's setting, such as "大度16开" of 210 x 285 mm.</summary>
    public class FormatItem
    {
        public string FormatID;
        public string FormatText;
        public float Width;
        public float Height;

        public FormatItem(string id, string text, float width, float height)
        {
            FormatID = id; FormatText = text; Width = width; Height = height;
        }

        /// <summary>Whether a size fits in the format, either way round.</summary>
        public bool Holds(float w, float h)
        {
            return (w <= Width && h <= Height) || (w <= Height && h <= Width);
        }

        public override string ToString() { return FormatText; }

        /// <summary>The formats saved as items "ID§text_width_height" parted by itemSplit.</summary>
        public static List<FormatItem> StringDBToFormatList(string db, char itemSplit, char valueSplit, char partSplit)
        {
            var res = new List<FormatItem>();
            foreach (var kv in (db ?? "").ToDictionaryEx(itemSplit, valueSplit))
            {
                var p = kv.Value.Split(partSplit);
                res.Add(new FormatItem(kv.Key, p[0], p.Length > 1 ? p[1].ToFloat() : 0, p.Length > 2 ? p[2].ToFloat() : 0));
            }
            return res;
        }

        public static string FormatListToStringDB(List<FormatItem> lst, char itemSplit, char valueSplit, char partSplit)
        {
            return string.Join("", (lst ?? new List<FormatItem>()).Select(x => string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                itemSplit, x.FormatID, valueSplit, x.FormatText, partSplit, x.Width, partSplit, x.Height)));
        }
    }

    /// <summary>A currency: its name, code, unit and sign (saved as "name,code,unit,sign").</summary>
    public class Currency
    {
        public string Name;
        public string Code;
        public string Unit;
        public string Sign;

        public Currency(string name, string code, string unit, string sign)
        {
            Name = name; Code = code; Unit = unit; Sign = sign;
        }

        public static Currency GetInstanceFromDBStr(string db)
        {
            var p = (db ?? "").Split(',');
            if (p.Length < 4) throw new ArgumentException("货币设置有误：" + db);
            return new Currency(p[0], p[1], p[2], p[3]);
        }

        public override string ToString() { return string.Join(",", Name, Code, Unit, Sign); }
    }

    /// <summary>A value of an accessory's fee: its name (serial number and measure), its text and its value.</summary>
    public class FormulaElement
    {
        public string Name;
        public string DisplayText;
        public double Value;

        public FormulaElement() { }

        public FormulaElement(string name, string displayText, double value)
        {
            Name = name; DisplayText = displayText; Value = value;
        }

        /// <summary>The value scaled by another's (such as a two-sided process doubling the material).</summary>
        public static FormulaElement operator *(FormulaElement a, FormulaElement b)
        {
            return new FormulaElement(a.Name, a.DisplayText, a.Value * b.Value);
        }
    }

    /// <summary>
    /// How an accessory is priced (its Price_Express): by quantity, or by quantity and an area,
    /// length or amount given by the process (CustomParams[0]).
    /// </summary>
    public class FormulaModel
    {
        public string Key;
        public List<string> CustomParams;

        public FormulaModel(string key, params string[] customParams)
        {
            Key = key; CustomParams = customParams.ToList();
        }

        public static readonly FormulaModel Unknown = new FormulaModel("Unknown");

        /// <summary>The pricing ways by their Price_Express.</summary>
        public static readonly Dictionary<string, FormulaModel> AccessoryExpressDic = new[]
        {
            new FormulaModel("数量", "数量"), new FormulaModel("面积", "面积"),
            new FormulaModel("指定长度", "指定长度"), new FormulaModel("指定用量", "指定用量")
        }.ToDictionary(x => x.Key);

        /// <summary>
        /// The fee of accessory serialNo of a user: its unit price times the values given for it
        /// (the elements named "serialNo_...").
        /// </summary>
        public FormulaElement Calc(string userID, int serialNo, params FormulaElement[] values)
        {
            var acc = Models.Default.GetAccessoryInfosByUserID(userID).FirstOrDefault(x => x.Serial_No == serialNo);
            if (acc == null) throw new ArgumentException("找不到材料：" + serialNo);
            double fee = acc.Price ?? 0;
            foreach (var v in values.Where(x => x.Name != null && x.Name.StartsWith(serialNo + "_")))
                fee *= v.Value;
            return new FormulaElement(serialNo.ToString(), acc.Name, fee);
        }
    }
}
