/*
 * Declares shared types: an enum of four operation kinds, an enum of four display choices (code
 * and value, code only, value only, none), a struct holding point-array lists grouped by solid or
 * dashed line, curve, arc and ellipse, and a struct pairing text with a position.
 */
using System.Drawing;
using System.Collections.Generic;
using Belvotra.PackMage.ExtendMethod;

namespace Belvotra.PackMage.Client
{
    public enum EOperation { move, delete, paste, transform }
}


namespace Belvotra.PackMage.Common
{
    public enum SignStytle
    {
        CodeAndValue = 0,
        Code = 1,
        Value = 2,
        None = 3,
    }

    /// <summary>
    /// Each list field starts null, as struct fields do, so callers must create a list before
    /// adding to it. The #0 to #7 comments number the eight lists in field order.
    /// </summary>
    public struct AllLines
    {
        public List<PointF[]> listSolidLines;       //#0
        public List<PointF[]> listDashLines;      //#1
        public List<PointF[]> listSolidCurve;            //#2
        public List<PointF[]> listDashCurve;             //#3
        public List<PointF[]> listSolidArc;      //#4
        public List<PointF[]> listDashArc;                //#5
        public List<PointF[]> listSolidEllipse;           //#6
        public List<PointF[]> listDashEllipse;            //#7
    }

    /// <summary>
    /// pdf文字坐标
    /// </summary>
    public struct PdfText
    {
        public string Txt;
        public PointF Position;
    }
}
