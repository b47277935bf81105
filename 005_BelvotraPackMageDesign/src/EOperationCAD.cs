/*
 * Codes CAD edit operations; SelectSnap equals Delete (1), so the two compare equal.
 */
namespace Belvotra.PackMage.Design
{
    public enum EOperationCAD
    {
        Change = 3,
        Delete = 1,
        Move = 0,
        Paste = 2,
        // 替换前的旧零件，撤销时与删除一样放回
        SelectSnap = Delete
    }
}
