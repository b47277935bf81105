/*
 * Declares the kinds of drawn element and the line styles; most names are aliases that share a
 * base member's value, so code that compares or switches on values treats an alias exactly like
 * its base member.
 */
namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// Every Kind value is explicit, and none = 0 is the default of an unset field. For a value
    /// with several names, ToString may return any one of them, so compare values rather than name
    /// strings.
    /// </summary>
    public enum Kind { none = 0,//self fit kindle
        line = 1,
        arc = 2,
        polyline = 3,
        circle = 4,
        ellipse = 5,
        bezier = 6,
        ruler = 7,
        // 同一种线的其它写法
        None = none,
        Line = line, LINE = line, 直线 = line, LineSLine = line, AuxiliaryLine = line,
        Arc = arc, ARC = arc, 圆弧 = arc, SLArc = arc, CrArc = arc, Circlearc = arc, LineSArc = arc, TCircle = arc,
        Polyline = polyline, PolyLine = polyline, POLYLINE = polyline, Pline = polyline, Plyline = polyline, Polygon = polyline, LineMLine = polyline,
        Circle = ellipse, Ellipse = ellipse, EL = ellipse, 椭圆 = ellipse, 椭圆弧 = ellipse, LineEllipse = ellipse, Slot = ellipse,
        Bezier = bezier, BEZIER = bezier, Beiz = bezier, CubicBezier = bezier, BezierF = bezier, 曲线 = bezier, Curve = bezier, DoubleArc = bezier, LineCurve = bezier,
        Ruler = ruler,
        // 其它线种
        DOVI = 8, BArc = 9, IrregularLine = 10, DashedLine = 11, LineEx = 12, Spiline = 13, RectangleP = 14, List = 15, PolyBezier = 16, ArcByThreePt = 17, AssistantLine = 18 };

    /// <summary>
    /// Members through C take implicit values None = 0 to C = 16 (Pinhole_1_1 = 3, Pinhole = 12),
    /// so inserting a member before C renumbers every later member and every alias that points at
    /// one.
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
        C,
        // 不过刀线（Pinhole）各间距在新版里的名字：写档时由它们把间距记进 LineProperties
        BatchLine = Pinhole_1_1, BatchLineEx = Pinhole_2_2, BatchLineSFirst = Pinhole_3_3, BatchLineSLast = Pinhole_4_2,
        BatchLineSNone = Pinhole_6_6, BatchLineToothed = Pinhole_10_10, BatchLineZero = Pinhole_12_6,
        BatchLineZwWire = Pinhole_12_12, BatchLineZzWire = Pinhole_18_6, BatchLineZByChain = Pinhole,
        // 同一种线型的其它写法
        solidLine = Solid, SOLID = Solid, Base = Solid, LaserLine = Solid, Normal = Solid, OuterFrame = Solid,
        unkown = None, Default = Pinhole,
        dashed = Dash, DASH = Dash, Duan = Dash, PressLine = Dash, Fold = Dash,
        Aux = A, arcTearingCable = A, AuxAux = AA, aaTearingCable = AA, BasAux = B, BasAuxAux = C,
        Xuxian1 = Pinhole_1_1, Xuxian2 = Pinhole_2_2, Xuxian3 = Pinhole_3_3, Xuxian4 = Pinhole_4_2, Xuxian5 = Pinhole_6_6,
        Xuxian6 = Pinhole_10_10, Xuxian7 = Pinhole_12_6, Xuxian8 = Pinhole_12_12, Xuxian9 = Pinhole_18_6,
        淨外徑 = Solid, 滾線定位線 = Dash, 孔_正面 = A, 孔_反面 = AA, 盤面 = B, 附件 = C,
        // 其它线型
        cross = 100, selectProcess, Score, INNER_BORDER_CUT, ArrowStart, ArrowEnd, Ex8, Ex9, Ex10, Ex11, Ex12, Ex13
    }
}
