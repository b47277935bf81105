/*
 * Removes degenerate drawing parts from the picture box's parts dictionary. RemoveZero checks each
 * part by its kind, comparing its points with StaticClasses.Equals2 at a 0.00001 tolerance, and
 * drops parts that collapse to one point or have a zero radius. Keys are collected first and
 * removed only after enumeration ends.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Common.Struct;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.BaseForDraw;

namespace Belvotra.PackMage.Design
{
    public class PicDesign : PictureBox
    {
        private Dictionary<int, Parts> _partsList;

        private void RemoveZero()
        {
            float dValue = 0.00001f;
            // Keys are gathered here because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            List<int> removeList = new List<int>();
            foreach (var item in _partsList)
            {
                // Kinds without a case here are never removed.
                switch (item.Value.PartsKind)
                {
                    case Kind.Line:
                        if (StaticClasses.Equals2(item.Value.Stp, item.Value.Edp, dValue))
                            removeList.Add(item.Key);
                        break;
                    case Kind.Circle:
                        // A circle goes if its start, end and centre all coincide, or if its
                        // radius alone is near zero.
                        if ((StaticClasses.Equals2(item.Value.Stp, item.Value.Edp, dValue) && StaticClasses.Equals2(item.Value.Stp, item.Value.Ctp, dValue))
                            || StaticClasses.Equals2(item.Value.R, 0, dValue))
                            removeList.Add(item.Key);
                        break;
                    case Kind.Curve:
                        bool isStraightCurve = true;
                        // A Points array with zero or one element skips this loop, so the flag
                        // stays true and the part is removed.
                        for (int i = 1; i < item.Value.Points.Length; i++)
                        {
                            if (!StaticClasses.Equals2(item.Value.Points[i - 1], item.Value.Points[i], dValue))
                                isStraightCurve = false;
                        }
                        if (isStraightCurve)
                            removeList.Add(item.Key);
                        break;
                    case Kind.Bezier:
                        if (StaticClasses.Equals2(item.Value.Stp, item.Value.Edp, dValue) && StaticClasses.Equals2(item.Value.Stp, item.Value.C1, dValue)
                            && StaticClasses.Equals2(item.Value.C1, item.Value.C2, dValue))
                            removeList.Add(item.Key);
                        break;
                    case Kind.PolyBezier:
                        bool isStraightBezier = true;
                        for (int i = 1; i < item.Value.Points.Length; i++)
                        {
                            if (!StaticClasses.Equals2(item.Value.Points[i - 1], item.Value.Points[i], dValue))
                                isStraightBezier = false;
                        }
                        // A PolyBezier is also removed when C1 lies at the origin within
                        // tolerance, for example C1 = (0.000005, 0).
                        if (isStraightBezier || (StaticClasses.Equals2(item.Value.C1.X, 0, dValue) && StaticClasses.Equals2(item.Value.C1.Y, 0, dValue)))
                            removeList.Add(item.Key);
                        break;
                }
            }
            foreach (var item in removeList)
                _partsList.Remove(item);
        }
    }
}
