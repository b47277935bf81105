/*
 * Mutable struct grouping a point array, a string, an existence flag and an integer index.
 */
using System;
using System.Drawing;


namespace Belvotra.PackMage.Common
{
    public struct PointsExp
    {
        public int Index;
        public PointF[] Line;
        public string Exp;
        public bool IsExist;
        public PointsExp(PointF[] l, string e, bool exist)
        {
            // Index is zero here; the four-argument overload lets callers set it explicitly.
            Index = 0;
            Line = l;
            Exp = e;
            IsExist = exist;
        }
        public PointsExp(int i, PointF[] l, string e, bool exist)
        {
            Index = i;
            Line = l;
            Exp = e;
            IsExist = exist;
        }
    }
}
