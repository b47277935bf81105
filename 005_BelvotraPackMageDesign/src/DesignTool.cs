/*
 * Names design tools as distinct single-bit values from 0x1 to 0x200000000, so tools can be told
 * apart or combined with bitwise operators.
 */
namespace Belvotra.PackMage.Design
{
    public enum DesignTool : long
    {
        AllMove = 0x4,
        Arc = 0x20,
        ArcThree = 0x80,
        ArcTwo = 0x40,
        AngleSign = 0x200,
        Base = 0x20000,
        Bezier = 0x1000000,
        Circle = 0x40000,
        Contain = 0x4000,
        Control = 0x2,
        Cut = 0x800,
        Extend = 0x10000,
        FoldLine = 0x8000,
        HalfRect = 0x800000,
        Line = 0x10,
        MakeArc = 0x1000,
        Mirror = 0x2000,
        Modify = 0x400,
        /// <summary>
        /// None is 0x1, not zero, so default(DesignTool) matches no named tool.
        /// </summary>
        None = 0x1,
        PickFace = 0x200000,
        Rect = 0x400000,
        Rotation = 0x80000,
        Ruler = 0x2000000,
        Sign = 0x100,
        SignTxt = 0x100000,
        Zoom = 0x8,
        ArcStep2 = 0x4000000,
        ArcStep3 = 0x8000000,
        ArcStep4 = 0x10000000,
        ClearLine = 0x20000000,
        Delete = 0x40000000,
        /// <summary>
        /// Values from 0x80000000 up exceed int range, so the enum needs its long base.
        /// </summary>
        Move = 0x80000000,
        Slot = 0x100000000,
        TCircle = 0x200000000
    }
}
