namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// Numeric values are explicit.
    /// </summary>
    public enum Kind { none = 0,//self fit kindle
        line = 1,
        arc = 2,
        polyline = 3,
        circle = 4,
        ellipse = 5,
        bezier = 6,
        ruler = 7 };

    /// <summary>
    /// Only Solid parts are put on the outer list by GetOuterPartsList. All others go to the
    /// interior list.
    /// </summary>
    public enum LineAttribute {
        None,
        Solid,
        Dash,
        Pinhole_1_1,
        Pinhole_2_2,
        Pinhole_3_3,
        Pinhole_4_2,
        Pinhole_6_6,
        Pinhole_10_10,
        Pinhole_12_6,
        Pinhole_12_12,
        Pinhole_18_6,
        Pinhole,
        A,
        AA,
        B,
        C
    }
}
