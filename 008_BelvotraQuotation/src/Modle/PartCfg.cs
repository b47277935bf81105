/*
 * Describes how each printed part behaves in a quote: a fixed page count, a spine, whether it
 * joins the book calculation, paired pages, HasLei and HasPiao. It also keeps a catalogue of part
 * names. Callers look a name up through GetPartCfg, which reads a case-insensitive table built on
 * first use and falls back to the "default" entry for any name the table lacks. Parts and
 * PartsRefHand give callers name lists, and the string constants match the names in Parts.
 */
namespace Belvotra.Quotation.Modle
{
    using System;

    public struct PartCfg
    {
        public const string 单张 = "单张";
        public const string 封面 = "封面";
        public const string 内文 = "内文";
        public const string 插页 = "插页";
        public const string 衬纸 = "衬纸";
        public const string 护封 = "护封";
        public const string 腰封 = "腰封";
        public const string 彩盒 = "彩盒";
        public const string 吊牌 = "吊牌";
        public const string 贺卡 = "贺卡";
        public const string 纸袋 = "纸袋";
        public const string 封套 = "封套";
        public const string 信封 = "信封";
        public const string 便签本 = "便签本";
        public const string 日历_台历 = "日历/台历";
        public const string 无碳联单 = "无碳联单";
        public const string 不干胶 = "不干胶";
        public string PartName;
        /// <summary>
        /// A null FixP means the page count is not fixed, and ToString then prints 不定 in place of a
        /// number.
        /// </summary>
        public int? FixP;
        public bool HasSpine;
        public bool AddCalToBookCal;
        public bool IsPair;
        public bool HasLei;
        public bool HasPiao;
        private static System.Collections.Generic.List<string> _parts;
        private static System.Collections.Generic.Dictionary<string, PartCfg> _defaultConfig;

        public PartCfg(string name, int? fixP, bool hasSpine, bool addCal, bool isPair, bool hasLei, bool hasPiao)
        {
            this.PartName = name;
            this.FixP = fixP;
            this.HasSpine = hasSpine;
            this.AddCalToBookCal = addCal;
            this.IsPair = isPair;
            this.HasLei = hasLei;
            this.HasPiao = hasPiao;
        }

        /// <summary>
        /// Joins all seven settings with underscores, so the 封面 entry yields
        /// "封面_4P_有书脊_单独部件_连页_有勒口_有飘口" and 内文 gives "不定P" for its page part.
        /// </summary>
        public override string ToString() => 
            string.Format("{0}_{1}P_{2}_{3}_{4}_{5}_{6}", new object[] { this.PartName, this.FixP.HasValue ? this.FixP.Value.ToString() : "不定", this.HasSpine ? "有书脊" : "无书脊", this.AddCalToBookCal ? "书本子部件" : "单独部件", this.IsPair ? "连页" : "单张", this.HasLei ? "有勒口" : "无勒口", this.HasPiao ? "有飘口" : "无飘口" });

        /// <summary>
        /// Because PartCfg is a struct, the result is a copy, and changing it leaves the table
        /// untouched. Only eight names are in the table, so a name such as 彩盒, though listed in
        /// Parts, gets the "default" entry, whose PartName is "default" and FixP is 2. A null name
        /// makes ContainsKey throw.
        /// </summary>
        public static Modle.PartCfg GetPartCfg(string partName)
        {
            if (Modle.PartCfg.DefaultConfig.ContainsKey(partName))
            {
                return Modle.PartCfg.DefaultConfig[partName];
            }
            return Modle.PartCfg.DefaultConfig["default"];
        }

        /// <summary>
        /// The list is built on first read and cached, so every call returns the same instance. A
        /// caller that adds or removes names changes the list for all later callers.
        /// </summary>
        public static System.Collections.Generic.List<string> Parts
        {
            get
            {
                if (Modle.PartCfg._parts == null)
                {
                    Modle.PartCfg._parts = new System.Collections.Generic.List<string>();
                    Modle.PartCfg._parts.Add("单张");
                    Modle.PartCfg._parts.Add("封面");
                    Modle.PartCfg._parts.Add("内文");
                    Modle.PartCfg._parts.Add("插页");
                    Modle.PartCfg._parts.Add("衬纸");
                    Modle.PartCfg._parts.Add("护封");
                    Modle.PartCfg._parts.Add("腰封");
                    Modle.PartCfg._parts.Add("彩盒");
                    Modle.PartCfg._parts.Add("吊牌");
                    Modle.PartCfg._parts.Add("贺卡");
                    Modle.PartCfg._parts.Add("纸袋");
                    Modle.PartCfg._parts.Add("封套");
                    Modle.PartCfg._parts.Add("信封");
                    Modle.PartCfg._parts.Add("便签本");
                    Modle.PartCfg._parts.Add("日历/台历");
                    Modle.PartCfg._parts.Add("无碳联单");
                    Modle.PartCfg._parts.Add("不干胶");
                }
                return Modle.PartCfg._parts;
            }
        }

        /// <summary>
        /// Unlike Parts, this builds a fresh list on each read, so callers may change it freely. It
        /// holds the six table entries other than 单张 and "default".
        /// </summary>
        public static System.Collections.Generic.List<string> PartsRefHand =>
            new System.Collections.Generic.List<string> { 
                "封面",
                "内文",
                "插页",
                "衬纸",
                "护封",
                "腰封"
            };

        private static System.Collections.Generic.Dictionary<string, Modle.PartCfg> DefaultConfig
        {
            get
            {
                if (Modle.PartCfg._defaultConfig == null)
                {
                    // Keys compare ignoring case under the current culture, so GetPartCfg matches
                    // names regardless of letter case.
                    Modle.PartCfg._defaultConfig = new System.Collections.Generic.Dictionary<string, Modle.PartCfg>(System.StringComparer.CurrentCultureIgnoreCase);
                    // The helper uses Dictionary.Add, so listing the same name twice would throw
                    // ArgumentException while the table is being built.
                    Action<string, int?, bool, bool, bool, bool, bool> action = delegate (string partName, int? fixP, bool hasSpine, bool addCal, bool isPair, bool hasLei, bool hasPiao) {
                        Modle.PartCfg._defaultConfig.Add(partName, new Modle.PartCfg(partName, fixP, hasSpine, addCal, isPair, hasLei, hasPiao));
                    };
                    // "default" is the fallback GetPartCfg returns for every unknown name, so it
                    // must stay in the table.
                    action("default", 2, false, false, false, false, false);
                    action("单张", 2, false, false, false, false, false);
                    action("封面", 4, true, false, true, true, true);
                    action("内文", null, false, true, true, false, false);
                    action("插页", null, false, true, false, false, false);
                    action("衬纸", 2, false, true, false, false, false);
                    action("护封", 2, true, false, false, true, true);
                    action("腰封", 2, true, false, false, true, true);
                }
                return Modle.PartCfg._defaultConfig;
            }
        }
    }
}
