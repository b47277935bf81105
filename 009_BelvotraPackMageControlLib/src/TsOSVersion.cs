/*
 * Lists the operating system versions that internal code tells apart.
 */
namespace Belvotra.PackMage.ControlLib
{
    /// <summary>
    /// 操作系统版本
    /// </summary>
    internal enum TsOSVersion
    {
        Classic,
        XP,
        Vista,
        Seven
    }
}
