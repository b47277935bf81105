/*
 * Defines the fixed pricing and calculation units used in quotations. Each unit has a key, display
 * text, a conversion ratio and the kind of quantity it applies to. Two lazily built static
 * dictionaries hold the price units (pu keys) and the factor units (fu keys), and a separate list
 * marks the weight-based price keys. Each collection is filled on first read and the same instance
 * is returned afterwards, so changes made through it are seen by every later caller.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// 计量单位。
    /// </summary>
    public struct UnitModel
    {
        private static System.Collections.Generic.List<string> _priceUnitWithFactor;
        private static System.Collections.Generic.Dictionary<string, UnitModel> _allPriceUnit;
        private static System.Collections.Generic.Dictionary<string, UnitModel> _allFactorUnit;

        string _key;
        string _displayText;
        Fraction _ratio;
        EnumTargetUnit _targetUnit;

        public string Key { get { return _key; } set { _key = value; } }
        public string DisplayText { get { return _displayText; } set { _displayText = value; } }
        public Fraction Ratio { get { return _ratio; } set { _ratio = value; } }
        public EnumTargetUnit TargetUnit { get { return _targetUnit; } set { _targetUnit = value; } }

        /// <summary>
        /// The constructor is private, so units come only from the tables below. The ratio is
        /// stored as numerator over denominator.
        /// </summary>
        private UnitModel(string key, string txt, float numerator, float denominator, EnumTargetUnit targetUnit)
            : this()
        {
            Key = key;
            DisplayText = txt;
            TargetUnit = targetUnit;
            Ratio = new Fraction(numerator, denominator);
        }

        /// <summary>
        /// A null func leaves the text as it is; otherwise the text is replaced by whatever the
        /// func returns.
        /// </summary>
        public void ReCorrectDisplayText(Func<string, string> func)
        {
            if (null != func) DisplayText = func(DisplayText);
        }

        #region 价格计量单位
        /// <summary>
        /// 所有 带系数的 价格计量单位Key
        /// </summary>
        public static System.Collections.Generic.List<string> PriceUnitWithFactor
        {
            get
            {
                // Holds the two weight-priced keys, pu01 and pu02, which are the price units whose
                // TargetUnit is None.
                if (null == _priceUnitWithFactor)
                {
                    _priceUnitWithFactor = new List<string>();
                    _priceUnitWithFactor.Add("pu01");
                    _priceUnitWithFactor.Add("pu02");
                }
                return _priceUnitWithFactor;
            }
        }

        public static System.Collections.Generic.Dictionary<string, UnitModel> AllPriceUnit
        {
            get
            {
                if (null == _allPriceUnit)
                {
                    // Lookups ignore case under the current culture, so "PU03" finds the same
                    // entry as "pu03". Add throws if a key is repeated.
                    _allPriceUnit = new System.Collections.Generic.Dictionary<string, UnitModel>(StringComparer.CurrentCultureIgnoreCase);
                    var add = new Action<string, string, float, float, EnumTargetUnit>((key, txt, numerator, denominator, targetUnit) => _allPriceUnit.Add(key, new UnitModel(key, txt, numerator, denominator, targetUnit)));
                    // The ratios are consistent with gram, square millimetre and millimetre bases.
                    // A kg is 1000 g, so 元/kg gets 1/1000, and a c㎡ is 10×10 mm², so 元/c㎡ gets
                    // 1/100.
                    add("pu01", "元/kg", 1, 1000, EnumTargetUnit.None);
                    add("pu02", "元/g", 1, 1, EnumTargetUnit.None);
                    add("pu03", "元/㎡", 1, 1000 * 1000, EnumTargetUnit.Area);
                    add("pu04", "元/c㎡", 1, 10 * 10, EnumTargetUnit.Area);
                    add("pu05", "元/m", 1, 1000, EnumTargetUnit.Length);
                    add("pu06", "元/cm", 1, 10, EnumTargetUnit.Length);
                    add("pu07", "元/个", 1, 1, EnumTargetUnit.Number);
                }
                return _allPriceUnit;
            }
        }
        #endregion

        #region 运算单位
        public static System.Collections.Generic.Dictionary<string, UnitModel> AllFactorUnit
        {
            get
            {
                if (null == _allFactorUnit)
                {
                    _allFactorUnit = new System.Collections.Generic.Dictionary<string, UnitModel>(StringComparer.CurrentCultureIgnoreCase);
                    var add = new Action<string, string, float, float, EnumTargetUnit>((key, txt, numerator, denominator, targetUnit) => _allFactorUnit.Add(key, new UnitModel(key, txt, numerator, denominator, targetUnit)));
                    // fu01 is the neutral factor, with ratio 1/1 and no target quantity.
                    add("fu01", "--", 1, 1, EnumTargetUnit.None);
                    add("fu02", "g/㎡", 1, 1000 * 1000, EnumTargetUnit.Area);
                    add("fu03", "g/c㎡", 1, 10 * 10, EnumTargetUnit.Area);
                    add("fu04", "g/m", 1, 1000, EnumTargetUnit.Length);
                    add("fu05", "g/cm", 1, 10, EnumTargetUnit.Length);
                    // Kilogram factors carry 1000 as numerator: kg/㎡ is 1000/1,000,000, a thousand
                    // times g/㎡ at 1/1,000,000.
                    add("fu06", "kg/㎡", 1000, 1000 * 1000 , EnumTargetUnit.Area);
                    add("fu07", "kg/c㎡", 1000, 10 * 10, EnumTargetUnit.Area);
                    add("fu08", "kg/m", 1000, 1000, EnumTargetUnit.Length);
                    add("fu09", "kg/cm", 1000, 10, EnumTargetUnit.Length);
                }
                return _allFactorUnit;
            } 
        }
        #endregion
    }
}
