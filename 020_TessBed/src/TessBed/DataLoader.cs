using System;
using System.Globalization;
using LibTessDotNet;

namespace TessBed
{
    /// <summary>
    /// Reads the ".dat" polygon text that For3D.GenerateExp and the face builders write: a line
    /// "force ccw" or "force cw" gives the orientation of the contour that follows, each other
    /// line is one point "x y", a blank line ends a contour, and lines starting with "//" are
    /// remarks.
    /// </summary>
    public class DataLoader
    {
        public class Asset
        {
            public PolygonSet Polygons;
        }

        public PolygonSet LoadDat(string text)
        {
            var set = new PolygonSet();
            var orientation = ContourOrientation.Original;
            Polygon poly = null;
            foreach (var raw in (text ?? "").Split('\n'))
            {
                var line = raw.Trim();
                if (line.StartsWith("//")) continue;
                if (line.Length == 0)
                {
                    poly = null;
                    continue;
                }
                if (line.StartsWith("force", StringComparison.OrdinalIgnoreCase))
                {
                    var dir = line.Substring(5).Trim().ToLowerInvariant();
                    orientation = dir == "cw" ? ContourOrientation.Clockwise
                        : dir == "ccw" ? ContourOrientation.CounterClockwise : ContourOrientation.Original;
                    poly = null;
                    continue;
                }
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (poly == null)
                {
                    poly = new Polygon() { Orientation = orientation };
                    orientation = ContourOrientation.Original;
                    set.Add(poly);
                }
                poly.Add(new PolygonPoint()
                {
                    X = float.Parse(parts[0], CultureInfo.CurrentCulture),
                    Y = float.Parse(parts[1], CultureInfo.CurrentCulture)
                });
            }
            return set;
        }
    }
}
