using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace CaltaLor
{
    public partial class calculate
    {
        /// <summary>
        /// Moves every line of the list by (dx, dy), in place.
        /// </summary>
        public static void moveLines(List<line> lines, double dx, double dy)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                lines[i] = lines[i].move(dx, dy);
            }
        }

        /// <summary>
        /// Moves a copy of the contour by (dx, dy) and splits off its four sides: the lines seen
        /// from the left (lowest x), the right (highest x), the top (lowest y) and the bottom
        /// (highest y), in that order. Each side is read by scanning across every band between two
        /// neighbouring endpoint coordinates.
        /// </summary>
        public static FSharpList<List<line>> getSectionLRTB(List<line> lines, double dx, double dy)
        {
            List<line> moved = mergeLines(new List<line>(), lines, dx, dy);
            List<line> l = new List<line>(), r = new List<line>(), t = new List<line>(), b = new List<line>();
            fillSides(moved, true, l, r);
            fillSides(moved, false, t, b);
            return FSharpList<List<line>>.Cons(l, FSharpList<List<line>>.Cons(r, FSharpList<List<line>>.Cons(t, FSharpList<List<line>>.Cons(b, FSharpList<List<line>>.Empty))));
        }

        private static void fillSides(List<line> lines, bool isGetL_R, List<line> low, List<line> high)
        {
            List<double> values = lineAnalysis.getX_YArray(lines, FSharpFunc<vertex, double>.FromConverter(v => isGetL_R ? v.y : v.x));
            for (int i = 1; i < values.Count; i++)
            {
                bool first = true;
                lineAnalysis.fillSec(lines, (values[i - 1] + values[i]) / 2, isGetL_R, FSharpFunc<int, Unit>.FromConverter(index =>
                {
                    List<line> side = first ? low : high;
                    if (!side.Contains(lines[index])) side.Add(lines[index]);
                    first = false;
                    return null;
                }));
            }
        }
    }
}
