using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The layout's transform and sort helpers: transforms are text ("0", "90", "180", "270",
    /// "X", "Y", "X,90", "Y,90"), made one the way StringEx reads and writes them.
    /// </summary>
    public static class MainMakeUp
    {
        /// <summary>The transform <paramref name="trExp"/> followed by <paramref name="addExp"/>, as one transform.</summary>
        public static string GetTransformExp(string trExp, string addExp)
        {
            return StringEx.ToStringEx(StringEx.Transform(StringEx.ToTransformType(trExp ?? "0"), StringEx.ToTransformType(addExp ?? "0")));
        }

        /// <summary>
        /// What the layout service sorts: the box's straight cut (solid) lines, moved so that the box's
        /// lower corner is at 0,0, one "line:x1,y1,x2,y2;" each (invariant numbers, 0.01 mm), and
        /// the box's width and height.
        /// </summary>
        public static string GetSortExp(string boxExp, out float partW, out float partH)
        {
            DrawExp exp = new DrawExp(boxExp);
            partW = exp.maxPoint.X - exp.minPoint.X;
            partH = exp.maxPoint.Y - exp.minPoint.Y;
            AllLines lines = exp.OutputLines();
            StringBuilder sb = new StringBuilder();
            Func<float, string> n = v => Math.Round(v, 2).ToString(CultureInfo.InvariantCulture);
            foreach (PointF[] line in lines.listSolidLines)
            {
                for (int i = 1; i < line.Length; i++)
                {
                    sb.Append("line:").Append(n(line[i - 1].X - exp.minPoint.X)).Append(',').Append(n(line[i - 1].Y - exp.minPoint.Y))
                        .Append(',').Append(n(line[i].X - exp.minPoint.X)).Append(',').Append(n(line[i].Y - exp.minPoint.Y)).Append(';');
                }
            }
            return sb.ToString();
        }
    }
}
