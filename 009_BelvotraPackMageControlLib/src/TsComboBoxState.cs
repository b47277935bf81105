/*
 * Lists combo box visual states: normal, hover, focus, pressed, dropped down and disabled.
 */
namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 表示图表级效果的具体情况
    /// </summary>
    internal enum TsComboBoxState
    {
        Normal = 0,
        Hot = 1,
        HotOnButton = 2,
        Focused = 3,
        FocusedOnButton = 4,
        PressButton = 5,
        DropDown = 6,
        Disabled = 7
    }

}
