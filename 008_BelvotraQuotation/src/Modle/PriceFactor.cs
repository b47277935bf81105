/*
 * Describes pricing factors by name, each with a unit and a mode (Area, Single or Multi), read
 * from a static table built on first use. A string converts implicitly to a PriceFactor by copying
 * its table entry, and an unknown name throws ArgumentException. A PriceFactor converts back to a
 * string as its Name. GetItems passes the user ID and the name to Models.GetItemsFromKey.
 */
using System;
using System.Collections.Generic;

using Belvotra.PackMage;
namespace Belvotra.Quotation.Modle
{
    public struct PriceFactor
    {
        public String Name;//名称
        public String Unit;//单位:可精确为面积计算单位,逗号计算单位等
        public FactorMode Mode;//模式
        private static Dictionary<String, PriceFactor> _Default;
        /// <summary>
        /// These helpers add through the Default property, so they work only once _Default is
        /// assigned. A repeated name would throw, because Dictionary.Add rejects duplicate keys.
        /// </summary>
        static Action<String, String> addF = (s, u) => Default.Add(s, new PriceFactor() { Name = s, Mode = FactorMode.Area, Unit = u });
        static Action<String> add = s => Default.Add(s, new PriceFactor() { Name = s, Mode = FactorMode.Single });
        static Action<String> addMult = s => Default.Add(s, new PriceFactor() { Name = s, Mode = FactorMode.Multi });
        public List<String> GetItems(String userID)
        {
            return Models.GetItemsFromKey(userID,Name);
        }
        public PriceFactor(String s)
        {
            if (!Default.ContainsKey(s))
                throw new ArgumentException("找不到该价格因素的配置信息：" + s);
            // Assigning to this copies every field of the stored entry into the new value.
            this = Default[s];
        }
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// 得到方便阅读的定价规则描述
        /// </summary>
        /// <returns></returns>
        public String GetDescription()
        {
            // For "孔径" this gives the name, then "M", then "[单位:mm]". Single and Multi entries
            // have no unit, so their bracket part is left out.
            return Name + "M" + (String.IsNullOrWhiteSpace(Unit) ? "" : "[单位:" + Unit + "]");
        }
        public static implicit operator String(PriceFactor pf)
        {
            return pf.ToString();
        }
        public static implicit operator PriceFactor(String s)
        {
            return new PriceFactor(s);
        }
        private static Dictionary<String, PriceFactor> Default
        {
            get
            {
                // The table is filled on the first read and reused after that.
                if (_Default == null)
                {
                    _Default = new Dictionary<string, PriceFactor>();
                    addF("加工面积", "c㎡");
                    addF("内文克重", "g");
                    addF("纸张特殊克重", "g");
                    addF("拉页数量", "张");
                    addF("孔径", "mm");
                    add("精装书刊成型");
                    add("印刷调价因素");
                    add("彩盒成型粘盒");
                    add("彩盒成型钉箱");
                    add("手袋成型");
                    add("纸箱包装");
                    add("牛皮纸包装");
                    add("堆板打带");
                    add("贴窗");
                    add("彩盒特殊工艺");
                    add("彩盒粘盒方式");
                    add("彩盒类型");
                    addMult("特种纸类");
                    addMult("折页方式");
                }
                return _Default;
            }
        }

        public enum FactorMode
        {
            Area, Single, Multi
        }
    }
}
