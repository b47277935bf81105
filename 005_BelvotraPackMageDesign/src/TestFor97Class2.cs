using Belvotra.PackMage.BaseForDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Belvotra.PackMage.Design
{
    public static class TestFor97Class2
    {
        /// <summary>
        /// Builds one closed loop starting from the first polyline, then repeatedly attaches
        /// another polyline whose start or end lies within E of the current tail, reversing it when
        /// its end matches. Each piece's final point is left out because the next piece starts
        /// there. If no piece connects, the loop stays open. Pieces already attached are excluded
        /// from the search, so no piece is reused.
        /// </summary>
        public static PointF[] GetClosedPoints(List<PointF[]> ps)
        {
            LinkedList<PointF> res = new LinkedList<PointF>();
            bool[] used = new bool[ps.Count];
            used[0] = true;
            PointF OrgP = ps[0][0];
            for (int i = 0; i < ps[0].Length - 1; i++)
                res.AddLast(ps[0][i]);
            Action<int, PointF> GetLinesOutside = null;
            GetLinesOutside = (nowPt, p0) =>
            {
                for (int i = 0; i < ps.Count; i++)
                {
                    if (i == nowPt || used[i] || ps[i].Length < 1) continue;
                    if (ps[i][0].Equals2(p0,E))
                    {
                        used[i] = true;
                        for (int j = 0; j < ps[i].Length - 1; j++)
                            res.AddLast(ps[i][j]);
                        if (OrgP.Equals2(ps[i][ps[i].Length - 1], E)) return;
                        GetLinesOutside(i, ps[i][ps[i].Length - 1]);
                        return;
                    }
                    if (ps[i][ps[i].Length - 1].Equals2(p0, E))
                    {
                        used[i] = true;
                        for (int j = ps[i].Length - 1; j > 0; j--)
                            res.AddLast(ps[i][j]);
                        if (OrgP.Equals2(ps[i][0], E)) return;
                        GetLinesOutside(i, ps[i][0]);
                        return;
                    }
                }
            };
            GetLinesOutside(0, ps[0][ps[0].Length - 1]);
            return res.ToArray();
        }
        /// <summary>
        /// Distance tolerance used for endpoint matching.
        /// </summary>
        public static float E = 0.0001f;
    }
}
