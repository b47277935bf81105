using System.Collections.Generic;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// One drawing piece of ProtityTallyUp: a typed run of coordinates ("L" line x1,y1,x2,y2;
    /// "PL" polyline x,y,...; "CUR" Bezier start, two controls, end).
    /// </summary>
    public class TypeArray
    {
        public string TypeIdx;
        public float[] ArrayValue;
    }

    /// <summary>
    /// A piece or a chain of pieces in ProtityTallyUp: its start and end points, the index of its
    /// piece in ProtityTallyUp.arr (a single piece) or the joined members (a chain, OrIdxs), and
    /// whether it is walked forward (Order) or reversed.
    /// </summary>
    public class Protity
    {
        public float Stx;
        public float Sty;
        public float Edx;
        public float Edy;
        public int OrIdx;
        public bool Order;
        public List<Protity> OrIdxs;
    }
}
