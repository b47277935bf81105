// Stand-in for the netDxf library (not served): netDxf.Vector3 and netDxf.AciColor, a DXF colour held as
// an AutoCAD Color Index (nearest index of the standard palette) plus the true colour it came from.
using System;
using System.Drawing;

namespace netDxf
{
    public struct Vector3
    {
        public double X, Y, Z;
        public Vector3(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class AciColor
    {
        /// <summary>Index 1..255, or 0 (ByBlock) and 256 (ByLayer).</summary>
        public short Index { get; private set; }
        /// <summary>The RGB colour given, written as a true colour (group 420) beside the index.</summary>
        public Color? TrueColor { get; private set; }

        public AciColor(short index) { Index = index; }

        public AciColor(Color color)
        {
            TrueColor = Color.FromArgb(color.R, color.G, color.B);
            Index = NearestIndex(color);
        }

        public static AciColor ByLayer { get { return new AciColor((short)256); } }
        public static AciColor ByBlock { get { return new AciColor((short)0); } }
        public static AciColor Default { get { return new AciColor((short)7); } }

        public bool IsByLayer { get { return Index == 256; } }

        /// <summary>RGB of an index of the standard palette: 1-9 named colours, 10-249 hue rows, 250-255 greys.</summary>
        public static Color ToColor(short index)
        {
            switch (index)
            {
                case 1: return Color.FromArgb(255, 0, 0);
                case 2: return Color.FromArgb(255, 255, 0);
                case 3: return Color.FromArgb(0, 255, 0);
                case 4: return Color.FromArgb(0, 255, 255);
                case 5: return Color.FromArgb(0, 0, 255);
                case 6: return Color.FromArgb(255, 0, 255);
                case 7: return Color.FromArgb(255, 255, 255);
                case 8: return Color.FromArgb(128, 128, 128);
                case 9: return Color.FromArgb(192, 192, 192);
            }
            if (index >= 250)
            {
                int g = 51 + (index - 250) * 204 / 5;
                return Color.FromArgb(g, g, g);
            }
            // 24 hues of 15 degrees, each with 5 brightness levels in full and half saturation.
            int k = index - 10;
            double hue = (k / 10) * 15.0;
            int row = k % 10;
            double value = new[] { 1.0, 0.8, 0.6, 0.5, 0.3 }[row / 2];
            double sat = row % 2 == 0 ? 1.0 : 0.5;
            return FromHsv(hue, sat, value);
        }

        private static Color FromHsv(double h, double s, double v)
        {
            double c = v * s, x = c * (1 - Math.Abs((h / 60) % 2 - 1)), m = v - c;
            double r = 0, g = 0, b = 0;
            if (h < 60) { r = c; g = x; }
            else if (h < 120) { r = x; g = c; }
            else if (h < 180) { g = c; b = x; }
            else if (h < 240) { g = x; b = c; }
            else if (h < 300) { r = x; b = c; }
            else { r = c; b = x; }
            return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }

        private static short NearestIndex(Color color)
        {
            short best = 7;
            int bestDist = int.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                Color p = ToColor(i);
                int dr = p.R - color.R, dg = p.G - color.G, db = p.B - color.B;
                int d = dr * dr + dg * dg + db * db;
                if (d < bestDist) { bestDist = d; best = i; }
            }
            return best;
        }
    }
}
