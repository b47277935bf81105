using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace CaltaLor
{
    public partial class lineAnalysis
    {
        /// <summary>
        /// The section at v: among the lines that a scan at v meets (y = v when isGetL_R, else
        /// x = v), reports the index of the outermost line on each side (left and right, or
        /// bottom and top). Nothing is reported when no line reaches v.
        /// </summary>
        static internal void fillSec(List<line> lines, double v, bool isGetL_R, FSharpFunc<int, Unit> f)
        {
            int low = -1, high = -1;
            double lowV = 0, highV = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                line l = lines[i];
                double a1 = isGetL_R ? l.v1.y : l.v1.x, a2 = isGetL_R ? l.v2.y : l.v2.x;
                double b1 = isGetL_R ? l.v1.x : l.v1.y, b2 = isGetL_R ? l.v2.x : l.v2.y;
                if (v < Math.Min(a1, a2) - FsSettings.digitV || v > Math.Max(a1, a2) + FsSettings.digitV)
                    continue;
                double bLow, bHigh;
                if (Math.Abs(a2 - a1) <= FsSettings.digitV)
                {
                    // The line lies along the scan: both of its ends are on the section.
                    bLow = Math.Min(b1, b2);
                    bHigh = Math.Max(b1, b2);
                }
                else
                {
                    bLow = bHigh = b1 + (b2 - b1) * (v - a1) / (a2 - a1);
                }
                if (low < 0 || bLow < lowV)
                {
                    low = i;
                    lowV = bLow;
                }
                if (high < 0 || bHigh > highV)
                {
                    high = i;
                    highV = bHigh;
                }
            }
            if (low >= 0) f.Invoke(low);
            if (high >= 0 && high != low) f.Invoke(high);
        }
    }
}
