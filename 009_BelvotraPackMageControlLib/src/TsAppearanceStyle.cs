/*
 * Lists the rendering styles that internal code can choose between.
 */
namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 渲染风格
    /// </summary>
    internal enum TsAppearanceStyle
    {
        Standard,
        Classic,
        XP,
        Vista,
        Seven
    }
}
