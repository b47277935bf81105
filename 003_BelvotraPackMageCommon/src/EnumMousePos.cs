/*
 * Names where the mouse sits relative to a resizable area: nowhere, on one of four corners or four
 * edges, or inside it.
 */
using Belvotra.PackMage.Common;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.FsLib;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 鼠标所在调整点
    /// </summary>
    public enum EnumMousePos
    {
        None,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Top,
        Left,
        Right,
        Bottom,
        In
    }
}
