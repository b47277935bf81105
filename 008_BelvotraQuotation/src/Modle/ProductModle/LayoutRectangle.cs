using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.FSharp;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// How many sheets of graphW x graphH (with gaps SpaceX, SpaceY) a paper of paperW x paperH
    /// holds, and where: Hor keeps the sheets as they are, Ver turns them by 90 degrees,
    /// HorOrVer takes the better of both, also filling the strip left over by one way with
    /// sheets turned the other way.
    /// </summary>
    public class LayoutRectangle
    {
        public int paperW, paperH, graphW, graphH;
        public int SpaceX, SpaceY;
        public LayoutType layoutType = LayoutType.HorOrVer;
        /// <summary>The number of sheets, after Calculate.</summary>
        public int intCount;

        private List<Tuple<int, int, bool>> _points = new List<Tuple<int, int, bool>>();

        /// <summary>The sheets of a grid of w x h pieces in the area (x0, y0, width, height).</summary>
        private List<Tuple<int, int, bool>> Grid(int x0, int y0, int width, int height, int w, int h, bool turned)
        {
            var res = new List<Tuple<int, int, bool>>();
            if (w <= 0 || h <= 0) return res;
            int cols = (width + SpaceX) / (w + SpaceX), rows = (height + SpaceY) / (h + SpaceY);
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    res.Add(Tuple.Create(x0 + c * (w + SpaceX), y0 + r * (h + SpaceY), turned));
            return res;
        }

        /// <summary>One way, then the strips to its right and below it filled the other way (whichever holds more).</summary>
        private List<Tuple<int, int, bool>> Mixed(bool turned)
        {
            int w = turned ? graphH : graphW, h = turned ? graphW : graphH;
            var main = Grid(0, 0, paperW, paperH, w, h, turned);
            if (main.Count == 0) return Grid(0, 0, paperW, paperH, h, w, !turned);
            int usedW = main.Max(p => p.Item1) + w + SpaceX, usedH = main.Max(p => p.Item2) + h + SpaceY;
            var right = Grid(usedW, 0, paperW - usedW, paperH, h, w, !turned);
            var below = Grid(0, usedH, paperW, paperH - usedH, h, w, !turned);
            return main.Concat(right.Count >= below.Count ? right : below).ToList();
        }

        public void Calculate()
        {
            if (layoutType.IsHor) _points = Grid(0, 0, paperW, paperH, graphW, graphH, false);
            else if (layoutType.IsVer) _points = Grid(0, 0, paperW, paperH, graphH, graphW, true);
            else _points = new[] { Mixed(false), Mixed(true) }.OrderByDescending(x => x.Count).First();
            intCount = _points.Count;
        }

        /// <summary>The sheets' places: key "left,top", value "90" for a turned sheet, else "0".</summary>
        public SortedList GetPoints()
        {
            var res = new SortedList();
            foreach (var p in _points) res[p.Item1 + "," + p.Item2] = p.Item3 ? "90" : "0";
            return res;
        }
    }
}
