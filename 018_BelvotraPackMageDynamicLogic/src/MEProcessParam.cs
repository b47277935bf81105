/*
 * Describes one parameter by its name, the text shown for it and the kind of value it takes. It
 * converts to and from a plain name without a cast. A name becomes a parameter whose kind is
 * looked up in a table built the first time it is needed, and a parameter becomes its name again.
 */
using System.Collections.Generic;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// One input parameter of a quotation process ("模压版数", "彩盒材质", ...): its name, the text
    /// shown for it and the kind of value it takes. A name converts to its parameter and back;
    /// a name the table does not know (an accessory's own parameter) takes a decimal number.
    /// </summary>
    public struct MEProcessParam
    {
        public enum ParamValueMode { IntNumberic, FloatNumeric, MultiFloat, Size, SizeF, SingleRequired, SingleOptional, WhetherOrNot }

        public string Name;
        public string Text;
        public ParamValueMode Mode;
        public string Unit;
        public string TextBoxTag;
        public System.Action<string> RefreshAcc;

        private static Dictionary<string, ParamValueMode> _defaultModes;

        public MEProcessParam(string name, ParamValueMode mode)
        {
            this.Name = name;
            // The shown text starts out equal to the name.
            this.Text = name;
            this.Mode = mode;
        }

        public override string ToString()
        {
            return this.Name;
        }

        public static implicit operator string(MEProcessParam pp)
        {
            return pp.Name;
        }

        public static implicit operator MEProcessParam(string name)
        {
            ParamValueMode mode;
            // The lookup matches names exactly and is case-sensitive. A null name makes
            // TryGetValue throw ArgumentNullException.
            if (!DefaultModes.TryGetValue(name, out mode)) mode = ParamValueMode.FloatNumeric;
            return new MEProcessParam(name, mode);
        }

        //工序参数表（名称、取值方式）
        private static Dictionary<string, ParamValueMode> DefaultModes
        {
            get
            {
                // The table is built on first use and kept for all later conversions.
                // Dictionary.Add throws on a repeated key, so each name may appear in only one of
                // the lists below.
                if (_defaultModes == null)
                {
                    var d = new Dictionary<string, ParamValueMode>();
                    foreach (var n in new[] { "产品数量", "部件数量", "车头数量", "产品P数", "模压版数", "冲孔孔数", "鸡眼数量", "单张折数" })
                        d.Add(n, ParamValueMode.IntNumberic);
                    foreach (var n in new[] { "加工面积", "冲孔孔径", "成型孔径", "贴边长度", "工序难度系数", "书芯厚度", "内文克重", "多倍辅料" })
                        d.Add(n, ParamValueMode.FloatNumeric);
                    d.Add("双面胶长度", ParamValueMode.MultiFloat);
                    d.Add("纸袋尺寸", ParamValueMode.Size);
                    d.Add("印张开度", ParamValueMode.Size);
                    d.Add("产品开本", ParamValueMode.SizeF);
                    d.Add("部件展开尺寸", ParamValueMode.SizeF);
                    foreach (var n in new[] { "精装书刊成型", "纸袋类型", "手袋成型", "鸡眼类型", "折页方式", "彩盒材质", "彩盒类型", "彩盒粘盒方式", "贴双面胶方式" })
                        d.Add(n, ParamValueMode.SingleRequired);
                    d.Add("彩盒特殊工艺", ParamValueMode.SingleOptional);
                    d.Add("计价辅料", ParamValueMode.SingleOptional);
                    d.Add("整版双面", ParamValueMode.WhetherOrNot);
                    _defaultModes = d;
                }
                return _defaultModes;
            }
        }
    }
}
