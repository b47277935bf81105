/*
 * Holds the value types and small classes used by the quotation model: paper types, front and back
 * colour counts for a part, a user's quotation settings, a float fraction, a cached layout result
 * and a material parameter map. PartColor.AllowSelfReverse decides whether a part's two sides can
 * share one plate set. It reads printer properties from Models.Default and, when one pass cannot
 * hold all colours, compares the passes produced by ProcessModle.Print.SplitColorBeforePrintFee.
 * UserSetting's constructor and ToSettingDB convert between these fields and a Quot_Setting
 * record, using comma-separated strings and a bit-flag integer.
 */
using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.Quotation.ServiceReference;
using Belvotra.PackMage.Common;


namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// ToString joins the three fields with underscores and writes the flag as 1 or 0, so ("A",
    /// true, 1.5) gives "A_1_1.5" under a culture that uses a dot as the decimal separator.
    /// </summary>
    public struct PaperType
    {
        public string TypeName;
        public bool AllowSelfReverse;
        public float CalRatio;
        public PaperType(string n, bool allow, float ratio)
        {
            TypeName = n;
            AllowSelfReverse = allow;
            CalRatio = ratio;
        }

        public override string ToString()
        {
            return string.Format("{0}_{1}_{2}", TypeName, AllowSelfReverse ? "1" : "0", CalRatio);
        }
    }
    public struct PartColor
    {
        public int FrontBaseColor;
        public int BackBaseColor;
        public List<PrintColor> FrontSpotColor;
        public List<PrintColor> BackSpotColor;
        /// <summary>
        /// Build PartColor with this constructor rather than default(PartColor), because ToString
        /// and AllowSelfReverse read both spot lists and would fail on null lists.
        /// </summary>
        public PartColor(int fb, int bb)
        {
            FrontBaseColor = fb;
            BackBaseColor = bb;
            FrontSpotColor = new List<PrintColor>();
            BackSpotColor = new List<PrintColor>();
        }
        /// <summary>
        /// Returns true only when baseSelf is set, VerifyContain accepts the two spot lists,
        /// machineID is a known printer, and each side has at least one plate. It also needs either
        /// a single pass within the printer's colour limit or split passes that match side for
        /// side.
        /// </summary>
        public Boolean AllowSelfReverse(QuotCode count, string machineID, bool baseSelf)
        {
            bool a = baseSelf;
            bool b = FrontSpotColor.VerifyContain(BackSpotColor);
            if (!a || !b) return false;
            var Printers = Models.Default.GetAllPrintProperties(count);

            if (!Printers.ContainsKey(machineID)) return false;

            // The printer tuple's Item3 is the colour limit for one pass and Item4 says whether
            // colours may be split into several passes.
            int maxC = Printers[machineID].Item3;

            // Spot colours are counted in plates, so one spot with ToPlate 2 adds two.
            int fc = FrontSpotColor.Select(x => x.ToPlate).Sum();
            int bc = BackSpotColor.Select(x => x.ToPlate).Sum();
            // A side with no base colour and no spot plates rules out self reverse, e.g. 4/0 with
            // no spots.
            if (fc + this.FrontBaseColor == 0 || bc + this.BackBaseColor == 0) return false;

            // Both sides share plates, so the larger base count and the larger spot-plate count
            // are added: front 4 base plus 1 plate and back 1 base plus 2 plates need 4 + 2 = 6
            // colours.
            if (Math.Max(this.FrontBaseColor, this.BackBaseColor) + Math.Max(fc, bc) <= maxC) return true;

            bool splitable = Printers[machineID].Item4;
            if (!splitable) return false;
            var splitedf = ProcessModle.Print.SplitColorBeforePrintFee(maxC, true, Tuple.Create(FrontBaseColor, FrontSpotColor), false);
            var splitedb = ProcessModle.Print.SplitColorBeforePrintFee(maxC, true, Tuple.Create(BackBaseColor, BackSpotColor), false);
            // Each pass needs the same number of passes on both sides. In each pass, the larger
            // base count is added to the larger number of spot entries and checked against the
            // limit.
            if (splitedf.Count != splitedb.Count) return false;
            for (int i = 0; i < splitedf.Count; i++)
            {
                int fb = Math.Max(splitedf[i].Item1, splitedb[i].Item1);
                int fc1 = Math.Max(splitedf[i].Item2.Count, splitedb[i].Item2.Count);
                if (fb + fc1 > maxC) return false;
            }
            return true;
        }
        public override string ToString()
        {
            // Spot names follow the base count after plus signs, so front 4 with spot "A" and back
            // 1 with no spots gives "4+A/1".
            string fs = FrontSpotColor.Count == 0 ? "" : "+" + string.Join("+", this.FrontSpotColor.Select(x => x.ColorName));
            string bs = BackSpotColor.Count == 0 ? "" : "+" + string.Join("+", this.BackSpotColor.Select(x => x.ColorName));
            return string.Format("{0}{1}/{2}{3}", this.FrontBaseColor, fs, this.BackBaseColor, bs);
        }
    }
    /// <summary>
    /// Describes one spot colour: its name, how many plates it uses, and how many base colours it
    /// counts as.
    /// </summary>
    public  struct PrintColor : IEqualityComparer<PrintColor>
    {
        public String ColorName;
        public int ToPlate;
        public float ToBaseColor;
       
        public PrintColor(string name, int plate, float baseColor)
        {
            ColorName = name;
            ToPlate = plate;
            ToBaseColor = baseColor;
        }
        public bool Equals(PrintColor x, PrintColor y)
        {
            // Names are compared with Like, but plate count and ToBaseColor must match exactly.
            bool result = x.ColorName.Like(y.ColorName) && x.ToPlate == y.ToPlate && x.ToBaseColor == y.ToBaseColor;

            return result;
        }
        public int GetHashCode(PrintColor obj)
        {
            return obj.ColorName.GetHashCode() ^ obj.ToPlate.GetHashCode() ^ obj.ToBaseColor.GetHashCode();
        }
        public override string ToString()
        {
            return string.Format("{0}_{1}_{2}", ColorName, ToPlate, ToBaseColor);
        }

        /// <summary>
        /// Splits a multi-plate colour into single-plate entries that share the base-colour weight.
        /// For example, ToPlate 3 with ToBaseColor 1.5 becomes three entries of plate 1 and 0.5. A
        /// ToPlate of 0 or less gives an empty list.
        /// </summary>
        public List<PrintColor> Split()
        {
            if (ToPlate == 1) return new List<PrintColor> { this };
            float ratio = ToBaseColor / ToPlate;
            var lst = new List<PrintColor>();
            for (int i = 0; i < ToPlate; i++)
                lst.Add(new PrintColor(ColorName, 1, ratio));
            return lst;
        }
    }
    public struct UserSetting
    {
        public bool IsAdmin;
        public int Bite;
        public int Tail;
        public int Pull;
        public int Blood;
        public float TaxRate;
        public float PaperInterestRate;
        public float ProcessInterestRate;
        public float SaleInterestRate;

        public bool AllowSelfReverse;
        public bool AllowBigSmall;
        public bool PrintFeeByGrade;

        public List<FormatItem> DicKaiSheet;
        public List<FormatItem> DicKaiProduct;

        public List<FormatItem> DicKaiBag;

        public string ProcessRename;
        public Currency Currency;
        public LengthStyle LengthFormat;
        /// <summary>
        /// Parses four comma-separated rates (tax, paper, process, sale) and four margins (bite,
        /// tail, pull, blood) from the record. Any exception, such as a null string or fewer than
        /// four parts, goes to the catch block, which replaces every field set so far with
        /// defaults.
        /// </summary>
        public UserSetting(bool isAdmin, Quot_Setting userSetting)
        {
            try
            {
                this.IsAdmin = isAdmin;
                var rateStr = userSetting.Rate_Income.Split(',');
                var paramsStr = userSetting.Param_Composition.Split(',');
                // A null flag field means every option is off.
                int flag = userSetting.Check_Whether ?? 0;

                this.TaxRate = rateStr[0].ToFloat();
                this.PaperInterestRate = rateStr[1].ToFloat();
                this.ProcessInterestRate = rateStr[2].ToFloat();
                this.SaleInterestRate = rateStr[3].ToFloat();
                this.Bite = paramsStr[0].ToInt();
                this.Tail = paramsStr[1].ToInt();
                this.Pull = paramsStr[2].ToInt();
                this.Blood = paramsStr[3].ToInt();
                // Bit 0 is self reverse, bit 1 is big-small and bit 2 is print fee by grade; for
                // example, 5 turns on the first and third.
                this.AllowSelfReverse = (flag & 0x01) == 0x01;
                this.AllowBigSmall = (flag & 0x02) == 0x02;
                this.PrintFeeByGrade = (flag & 0x04) == 0x04;
                // The list fields use the same three separators as ToSettingDB, so a saved setting
                // reads back with the same separators.
                this.DicKaiSheet = FormatItem.StringDBToFormatList(userSetting.Kai_Sheet, '︙', '§', '_');
                this.DicKaiBag = FormatItem.StringDBToFormatList(userSetting.Kai_Bag, '︙', '§', '_');
                this.DicKaiProduct = FormatItem.StringDBToFormatList(userSetting.Kai_Product, '︙', '§', '_');
                this.ProcessRename = userSetting.Process_Rename;
                this.Currency = Currency.GetInstanceFromDBStr(userSetting.Currency);
            }
            catch
            {
                // Fallback defaults: tax 7, all interest rates 1, every option on, no format
                // lists, and a fixed currency built from four literal strings.
                this.IsAdmin = false;
                Bite = Tail = Pull = Blood = 0;
                TaxRate = 7;
                SaleInterestRate = ProcessInterestRate = PaperInterestRate = 1;
                PrintFeeByGrade = AllowBigSmall = AllowSelfReverse = true;

                DicKaiSheet = new List<FormatItem>();
                DicKaiProduct = new List<FormatItem>();
                DicKaiBag = new List<FormatItem>();
                ProcessRename = "";
                this.Currency = new Currency("人民币", "CNY", "元", "¥");
            }
            // This is set after the try/catch, so it is millimetres on both paths; ToSettingDB
            // does not save it.
            LengthFormat = LengthStyle.MilliMeter;
        }

        /// <summary>
        /// Writes the fields back in the order the constructor reads them. IsAdmin and LengthFormat
        /// are not stored, and Kai_Box and Kai_Window are always written empty.
        /// </summary>
        public Belvotra.Quotation.ServiceReference.Quot_Setting ToSettingDB(string userID)
        {
            var st = new Belvotra.Quotation.ServiceReference.Quot_Setting();
            st.User_ID = userID;
            st.Param_Composition = string.Format("{0},{1},{2},{3}", this.Bite, this.Tail, Pull, Blood);
            st.Rate_Income = string.Format("{0},{1},{2},{3}", TaxRate, PaperInterestRate, ProcessInterestRate, SaleInterestRate);
            // This reverses the parsing in the constructor: true, false, true gives 1 | 0 | 4 = 5.
            st.Check_Whether = (AllowSelfReverse ? 1 : 0) << 0 | (AllowBigSmall ? 1 : 0) << 1 | (PrintFeeByGrade ? 1 : 0) << 2;

            st.Kai_Sheet = FormatItem.FormatListToStringDB(DicKaiSheet, '︙', '§', '_');
            st.Kai_Product = FormatItem.FormatListToStringDB(DicKaiProduct, '︙', '§', '_'); ;
            st.Kai_Bag = FormatItem.FormatListToStringDB(DicKaiBag, '︙', '§', '_'); ;
            st.Kai_Box = "";
            st.Kai_Window = "";

            st.Process_Rename = this.ProcessRename;
            st.Currency = this.Currency.ToString();

            return st;
        }
    }

    /// <summary>
    /// A fraction with float parts that is never reduced. The operators cross-multiply, so 1/2 +
    /// 1/3 gives 5/6 and 1/2 * 2/3 gives 2/6.
    /// </summary>
    public struct Fraction : IEqualityComparer<Fraction>
    {
        public static readonly Fraction Zero = new Fraction(0, 1);
        public static readonly Fraction One = new Fraction(1, 1);
        public float Numerator;
        public float Denominator;
        public double DoubleValue { get { return Calc(1); } }
        public Fraction(float numerator, float denominator)
        {
            this.Numerator = numerator;
            this.Denominator = denominator;
        }
        public override string ToString()
        {
            return Numerator + "/" + Denominator;
        }


        /// <summary>
        /// Equality compares the numeric values, so 1/2 equals 2/4.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Fraction)
                return Equals((Fraction)obj, this);
            return false;
        }
        public static Fraction operator +(Fraction d1, Fraction d2)
        {
            return new Fraction(d1.Numerator * d2.Denominator + d2.Numerator * d1.Denominator, d1.Denominator * d2.Denominator);
        }public static Fraction operator -(Fraction d1, Fraction d2)
        {
            return new Fraction(d1.Numerator * d2.Denominator - d2.Numerator * d1.Denominator, d1.Denominator * d2.Denominator);
        }
        public static Fraction operator *(Fraction d1, Fraction d2)
        {
            return new Fraction(d1.Numerator * d2.Numerator, d1.Denominator * d2.Denominator);
        }
        public static Fraction operator /(Fraction d1, Fraction d2)
        {
            // Dividing by a fraction whose numerator is zero gives a zero denominator, and Calc
            // then returns infinity or NaN instead of throwing.
            return new Fraction(d1.Numerator * d2.Denominator, d1.Denominator * d2.Numerator);
        }
        /// <summary>
        /// Scales the input by the fraction, e.g. 3/4 applied to 8 gives 6.
        /// </summary>
        public double Calc(double input)
        {
            return input * Numerator / Denominator;
        }
        public bool Equals(Fraction x, Fraction y)
        {
            return x.DoubleValue.Equals(y.DoubleValue);
        }

        public int GetHashCode(Fraction obj)
        {
            return obj.Numerator.GetHashCode() ^ obj.Denominator.GetHashCode();
        }
    }

    /// <summary>
    /// 报价计算的DLL中用到的
    /// </summary>
    struct CacheImgData
    {
        /// <summary>
        /// Rows and Columns are stored as pairs so that both simple and complex layout results fit
        /// one cache entry.
        /// </summary>
        private Tuple<int, int> Rows;
        private Tuple<int, int> Columns;
        private Belvotra.PackMage.FSharp.LayoutType Layout;
        public float MinW;
        public float MinH;
        public Tuple<int, int, bool>[] Points;
        private CacheImgData(Tuple<int, int> rows, Tuple<int, int> columns, Belvotra.PackMage.FSharp.LayoutType layoutType, float minW, float minH, Tuple<int, int, bool>[] points)
        {
            Rows = rows;
            Columns = columns;
            Layout = layoutType;
            MinW = minW;
            MinH = minH;
            Points = points;
        }
        /// <summary>
        /// A simple layout result is stored with 0 as the second item of each pair.
        /// </summary>
        public CacheImgData(Belvotra.PackMage.FSharp.LayoutResoult lr, float minW, float minH, Tuple<int, int, bool>[] points)
            : this(Tuple.Create(lr.Rows, 0), Tuple.Create(lr.Columns, 0), lr.LayoutType, minW, minH, points)
        {

        }
        /// <summary>
        /// Complex results keep both items of each pair but have no Points.
        /// </summary>
        public CacheImgData(Belvotra.PackMage.FSharp.LayoutResoultComplex lr, float minW, float minH)
            : this(lr.Rows, lr.Columns, lr.LayoutType, minW, minH, null)
        {

        }
        /// <summary>
        /// Uses only the first item of each pair, so calling it on an entry from a complex result
        /// drops the second counts.
        /// </summary>
        public Belvotra.PackMage.FSharp.LayoutResoult GetLayoutResoult()
        {
            return new Belvotra.PackMage.FSharp.LayoutResoult(Rows.Item1, Columns.Item1, Layout);
        }
        public Belvotra.PackMage.FSharp.LayoutResoultComplex GetLayoutResoultComplex()
        {
            return new Belvotra.PackMage.FSharp.LayoutResoultComplex(Rows, Columns, Layout);
        }
    }
    public class ProcessMaterialCfg
    {
        public Dictionary<string, string> ParamsFromProcess;
        public ProcessParams ExtraParam;

        /// <summary>
        /// 报价-辅料-配置
        /// </summary>
        /// <param name="paramsFromPcs">k:参数名，v：导出的工序参数名</param>
        public ProcessMaterialCfg(string extraRef, params Tuple<string, string>[] paramsFromPcs)
        {
            // A blank reference gives empty parameters; otherwise the string is converted by
            // ProcessParams' explicit cast.
            if (string.IsNullOrWhiteSpace(extraRef)) this.ExtraParam = new ProcessParams();
            else this.ExtraParam = (ProcessParams)extraRef;
            // Parameter names are matched without regard to case, using the current culture.
            this.ParamsFromProcess = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            if (paramsFromPcs != null)
                foreach (var item in paramsFromPcs)
                {
                    // When a key appears more than once, the first mapping is kept.
                    if (ParamsFromProcess.ContainsKey(item.Item1)) continue;
                    ParamsFromProcess.Add(item.Item1, item.Item2);
                }
        }
        /// <summary>
        /// Looks up an explicit mapping first, then two built-in renamings for the material
        /// quantity and length keys, and otherwise returns the key unchanged.
        /// </summary>
        public string GetMapParamsValue(string key)
        {
            if (ParamsFromProcess != null && ParamsFromProcess.ContainsKey(key)) return ParamsFromProcess[key];
            if (key == "指定用量") return "辅料用量";
            if (key == "指定长度") return "辅料长度";
            return key;
        }
    }
}
