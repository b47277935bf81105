/*
 * Static helpers over lists of line values. One gathers the distinct, sorted coordinates of all
 * endpoints. Two collect the distinct indices or lines that fillSec reports for a value.
 * getMoveList keeps the pairwise distances between two value lists that fall inside a window
 * scaled from the second list's span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace CaltaLor
{
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class lineAnalysis
    {

        /// <summary>
        /// getX_Y picks the coordinate from each endpoint. Values are deduplicated by exact double
        /// equality and sorted ascending, so endpoints with values 3,1 and 1,2 give [1,2,3].
        /// </summary>
        static public List<double> getX_YArray(List<line> lines, FSharpFunc<vertex, double> getX_Y)
        {
            var list = new List<double>();

            foreach (var line in lines)
            {
                if (!list.Contains(getX_Y.Invoke(line.v1))) list.Add(getX_Y.Invoke(line.v1));

                if (!list.Contains(getX_Y.Invoke(line.v2))) list.Add(getX_Y.Invoke(line.v2));
            }

            list.Sort();

            return list;

        }

        static internal List<int> getSecWithIndexSub(List<line> lines,double  v,bool isGetL_R)
        {
            var list = new List<int>();
            
            // fillSec hands indices to this callback, and repeats are dropped while first-seen
            // order is kept. Returning null is how the C# lambda yields F# unit.
            fillSec(lines, v, isGetL_R, FSharpFunc<int, Unit>.FromConverter(index =>
            {
                if (!list.Contains(index)) list.Add(index);
                return null;
            }));
            
            return list;
        }

        static internal List<line> getSecSub(List<line> lines, double v, bool isGetL_R)
        {
            var containList = new List<line>();
            
            fillSec(lines, v, isGetL_R, FSharpFunc<int, Unit>.FromConverter(index =>
            {
                // index must be valid for lines, or the indexer throws.
                var line = lines[index];
                if (!containList.Contains(line)) containList.Add(line);
                return null;
            }));

            return containList;
        }

        static public List<double> getMoveList(List<double> list1, List<double> list2)
        {
            var list = new List<double>();

            // An empty list2 throws here. total is last minus first, which is the span only when
            // list2 is sorted ascending.
            var total = list2[list2.Count - 1] - list2[0];

            FSharpFunc<double, FSharpFunc<double, double>> subArea =
                FSharpFunc<double, FSharpFunc<double, double>>.FromConverter(v1 =>
                    FSharpFunc<double, double>.FromConverter(v2 =>
                        Math.Abs(v1 - v2)));

            // Every pair is tried, and subArea turns v1 2 and v2 7 into a move of 5.
            foreach (var v1 in list1)
            {
                foreach (var v2 in list2)
                {
                    var move = subArea.Invoke(v1).Invoke(v2);

                    //強制在接受那範圍之內
                    if (move >= total*FsSettings.movePerc && move <= total *(1+FsSettings.movePerc) && !list.Contains(move))
                        list.Add(move);
                }
            }

            list.Sort();

            return list;
        }

    }
}
