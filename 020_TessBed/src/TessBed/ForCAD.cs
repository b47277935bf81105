/*
 * Prepares control-point lists for a Catmull-Rom spline and evaluates one point on the whole chain
 * for a given parameter.
 */
using RP.Math;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TessBed
{
    public class ForCAD
    {
        /// <summary>
        /// Pads one point at each end. A closed path, whose first point equals its last, wraps to
        /// its second-to-last and second points; an open path mirrors the neighbouring point, as in
        /// 2·p0 − p1.
        /// </summary>
        public static List<Vector3> BuildCRSplinePath(List<Vector3> pts)
        {
            var lst = new List<Vector3>(pts);

            if (pts[0] == pts[pts.Count - 1])
            {
                lst.Insert(0, pts[(pts.Count - 2)]);
                lst.Add(pts[1]);
            }
            else
            {
                lst.Insert(0, (pts[0] + (pts[0] - pts[1])));
                lst.Add((pts[pts.Count - 1] + (pts[pts.Count - 1] - pts[pts.Count - 2])));
            }

            return lst;
        }

        /// <summary>
        /// A t from 0 to 1 spans all Length − 3 sectors. With 6 points, t = 0.5 gives sector 1 and
        /// u = 0.5, and t = 1 stays in the last sector with u = 1.
        /// </summary>
        public static Vector3 CRSpline(Vector3[] pts, float t)
        {
            int sectors = pts.Length - 3;
            int sector = Math.Min((int)Math.Floor(t * sectors), sectors - 1);
            var u = t * sectors - sector;

            var p0 = pts[(sector + 0)];
            var p1 = pts[(sector + 1)];
            var p2 = pts[(sector + 2)];
            var p3 = pts[(sector + 3)];

            return 0.5 * (
                          (-p0 + 3d * p1 - 3d * p2 + p3) * (double)(u * u * u)
                        + ((2d * p0) - (5d * p1) + (4d * p2) - p3) * (double)(u * u)
                        + (-p0 + p2) * (double)u
                        + (2d * p1)
                      );
        }
    }
}
