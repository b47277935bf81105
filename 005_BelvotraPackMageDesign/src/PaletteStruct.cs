using System;
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// A value type: assigning or passing it copies all fields, so changes to a copy never reach
    /// the palette entry it came from.
    /// </summary>
    public struct PaletteStruct
    {
        /// <summary>
        /// 唯一標示
        /// </summary>
        public string ID;

        /// <summary>
        /// 名稱
        /// </summary>
        public string Name;

        /// <summary>
        /// 顏色值
        /// </summary>
        public Color TheColor;

        /// <summary>
        /// 背景色改變
        /// </summary>
        public Action<Color> ColorSetBack;

        /// <summary>
        /// 換色委派
        /// </summary>
        public Func<Color, Color> ColorChange;
    }
}
