namespace CaltaLor
{
    /// <summary>
    /// How a contour is turned or mirrored: R90, R180 and R270 turn it, X and Y mirror it across
    /// the vertical and horizontal axis, X_R90 and Y_R90 mirror it across the diagonals.
    /// The suite's callers name the same eight values in several ways; those names follow, each
    /// set to the value it stands for (a mirror and a turn compose as EprTransform composes them).
    /// </summary>
    public enum TransformType
    {
        R0 = 0,
        R90,
        R180,
        R270,
        X,
        Y,
        X_R90,
        Y_R90,

        Normal = R0,
        XR90 = X_R90,
        YR90 = Y_R90,
        HorizontalAndVertical = R180,

        // RotateFlipType-style names: RotateN, then a mirror across the vertical axis.
        Original = R0,
        Rotate90 = R90,
        Rotate180 = R180,
        Rotate270 = R270,
        XReversal = X,
        Rotate90XReversal = Y_R90,
        Rotate180XReversal = Y,
        Rotate270XReversal = X_R90,
        FlipHorizontal = X,
        FlipVertical = Y,
        Transverse = X_R90,

        AcwiseTransform90 = R90,
        AcwiseTransform180 = R180,
        AcwiseTransform270 = R270,
        Transform90 = X,
        Transform180 = Y,
        Revolution90 = X_R90,
        Revolution270 = Y_R90,

        // DXF insert names: a mirror of x (scale -1), then the rotation.
        flipUD = X,
        flipUDrotate90 = X_R90,
        flipUDrotate180 = Y,
        flipUDrotate270 = Y_R90,

        // Names read by the angle rules of the shape-expression rotation.
        OppReflectionHorizontal = R0,
        Rotation90 = R90,
        OppRotationRadian = R180,
        Rotation180 = R270,
        Rotation90ACW = X,
        Rotation180ACW = Y,
        OppRotationClockwise = X_R90,
        OppRotationCounterclockwise = Y_R90,
    }

    /// <summary>
    /// The direction of a segment, as line.profile reads it.
    /// </summary>
    public enum profile
    {
        Vertical,
        Horizontal,
        Oblique,
        Dot,
    }
}
