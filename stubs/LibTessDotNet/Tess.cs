// Stand-in for the outside library LibTessDotNet (a polygon tessellator, not served).
// Written from the calls that parts 007 and 020 make: contours go in with AddContour, Tessellate
// fills Vertices and Elements with triangles (or convex polygons of up to polySize corners)
// that cover the region the winding rule keeps. It works by vertical slabs: every vertex and
// every crossing of two edges starts a slab, inside a slab no two edges cross, so the edges
// there are ordered bottom to top and each gap between two of them is a trapezoid whose winding
// number is known. As the GLU tessellator does when it is given no normal, the sense of the
// plane is chosen so that the contours' signed areas add up to a positive total: winding numbers
// count from that side and the output runs counterclockwise seen from it. Part 020's Dict.cs belongs to the same library and stays where it is.
using System;
using System.Collections.Generic;

namespace LibTessDotNet
{
    public struct Vec3
    {
        public float X, Y, Z;
    }

    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }

    /// <summary>Which winding numbers count as inside.</summary>
    public enum WindingRule
    {
        Positive,
        AbsGeqTwo
    }

    public enum ElementType
    {
        Polygons
    }

    /// <summary>
    /// Original keeps the contour as given; the other two turn it to that direction first
    /// (counterclockwise in a y-up frame adds +1 to the winding number inside it).
    /// </summary>
    public enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise
    }

    public class Tess
    {
        struct Edge
        {
            public double X0, Y0, X1, Y1; // X0 < X1
            public int Dir;               // +1 when the contour runs towards +x
            public double YAt(double x) { return Y0 + (Y1 - Y0) * (x - X0) / (X1 - X0); }
        }

        readonly List<Edge> _edges = new List<Edge>();
        readonly List<double> _xs = new List<double>();
        double _area;
        readonly Dictionary<Tuple<float, float>, object> _data = new Dictionary<Tuple<float, float>, object>();

        public ContourVertex[] Vertices { get; private set; }
        public int VertexCount { get { return Vertices == null ? 0 : Vertices.Length; } }
        public int[] Elements { get; private set; }
        public int ElementCount { get; private set; }

        public void AddContour(ContourVertex[] vertices, ContourOrientation forceOrientation = ContourOrientation.Original)
        {
            int n = vertices.Length;
            if (n < 2) return;
            double area = 0;
            for (int i = 0; i < n; i++)
            {
                var a = vertices[i].Position;
                var b = vertices[(i + 1) % n].Position;
                area += (double)a.X * b.Y - (double)b.X * a.Y;
            }
            bool reverse = (forceOrientation == ContourOrientation.CounterClockwise && area < 0)
                || (forceOrientation == ContourOrientation.Clockwise && area > 0);
            _area += reverse ? -area : area;

            for (int i = 0; i < n; i++)
            {
                var a = vertices[i].Position;
                var b = vertices[(i + 1) % n].Position;
                _data[Tuple.Create(a.X, a.Y)] = vertices[i].Data;
                _xs.Add(a.X);
                if (a.X == b.X) continue; // vertical edges bound no slab
                int dir = (a.X < b.X ? 1 : -1) * (reverse ? -1 : 1);
                if (a.X < b.X)
                    _edges.Add(new Edge { X0 = a.X, Y0 = a.Y, X1 = b.X, Y1 = b.Y, Dir = dir });
                else
                    _edges.Add(new Edge { X0 = b.X, Y0 = b.Y, X1 = a.X, Y1 = a.Y, Dir = dir });
            }
        }

        public void Tessellate(WindingRule windingRule = WindingRule.Positive, ElementType elementType = ElementType.Polygons, int polySize = 3)
        {
            if (polySize < 3) throw new ArgumentOutOfRangeException("polySize");
            var xs = new List<double>(_xs);
            _edges.Sort((a, b) => a.X0.CompareTo(b.X0));
            for (int i = 0; i < _edges.Count; i++)
                for (int j = i + 1; j < _edges.Count && _edges[j].X0 < _edges[i].X1; j++)
                {
                    double x;
                    if (Crossing(_edges[i], _edges[j], out x)) xs.Add(x);
                }
            xs.Sort();

            var verts = new List<ContourVertex>();
            var index = new Dictionary<Tuple<float, float>, int>();
            var elements = new List<int>();
            Func<double, double, int> vertex = (x, y) =>
            {
                var key = Tuple.Create((float)x, (float)y);
                int id;
                if (!index.TryGetValue(key, out id))
                {
                    object data;
                    _data.TryGetValue(key, out data);
                    id = verts.Count;
                    verts.Add(new ContourVertex { Position = new Vec3 { X = key.Item1, Y = key.Item2 }, Data = data });
                    index.Add(key, id);
                }
                return id;
            };
            Action<List<int>> emit = (poly) =>
            {
                for (int i = 0; i < polySize; i++) elements.Add(i < poly.Count ? poly[i] : -1);
            };

            int sense = _area < 0 ? -1 : 1;
            var active = new List<Edge>();
            for (int s = 0; s + 1 < xs.Count; s++)
            {
                double x0 = xs[s], x1 = xs[s + 1];
                if (x1 - x0 <= 1e-9 * Math.Max(1, Math.Abs(x0))) continue;
                double xm = (x0 + x1) / 2;
                active.Clear();
                foreach (var e in _edges)
                    if (e.X0 <= xm && e.X1 >= xm) active.Add(e);
                active.Sort((a, b) => a.YAt(xm).CompareTo(b.YAt(xm)));

                int winding = 0;
                for (int k = 0; k + 1 < active.Count; k++)
                {
                    winding += active[k].Dir * sense;
                    bool inside = windingRule == WindingRule.Positive ? winding > 0 : Math.Abs(winding) >= 2;
                    if (!inside) continue;
                    double lo0 = active[k].YAt(x0), lo1 = active[k].YAt(x1);
                    double hi0 = active[k + 1].YAt(x0), hi1 = active[k + 1].YAt(x1);
                    if (hi0 - lo0 <= 1e-9 && hi1 - lo1 <= 1e-9) continue; // coincident edges
                    // Corners counterclockwise; a corner of zero height is left out.
                    var quad = new List<int> { vertex(x0, lo0), vertex(x1, lo1) };
                    int c = vertex(x1, hi1), d = vertex(x0, hi0);
                    if (c != quad[1]) quad.Add(c);
                    if (d != quad[0]) quad.Add(d);
                    if (quad.Count < 3) continue;
                    if (sense < 0) quad.Reverse();
                    if (polySize >= quad.Count) emit(quad);
                    else
                    {
                        emit(new List<int> { quad[0], quad[1], quad[2] });
                        emit(new List<int> { quad[0], quad[2], quad[3] });
                    }
                }
            }

            Vertices = verts.ToArray();
            Elements = elements.ToArray();
            ElementCount = elements.Count / polySize;
        }

        /// <summary>The x where two edges cross inside both (not at a shared end).</summary>
        static bool Crossing(Edge a, Edge b, out double x)
        {
            x = 0;
            double lo = Math.Max(a.X0, b.X0), hi = Math.Min(a.X1, b.X1);
            if (lo >= hi) return false;
            double d0 = a.YAt(lo) - b.YAt(lo), d1 = a.YAt(hi) - b.YAt(hi);
            if (d0 == 0 || d1 == 0 || (d0 > 0) == (d1 > 0)) return false;
            x = lo + (hi - lo) * d0 / (d0 - d1);
            return true;
        }
    }
}
