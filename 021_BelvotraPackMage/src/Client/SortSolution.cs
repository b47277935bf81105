using System;
using System.Collections.Generic;
using System.Globalization;
using MathNet.Numerics.LinearAlgebra.Double;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// An interlocking layout of two boxes: the upright box (R0) and a second box turned by T,
    /// nested against it. With U "y" the second box sits x1 to the side and overlaps the first
    /// by y1 in height; with U "x" the roles of x and y swap. x2 and y2 are how far neighbouring
    /// pairs overlap across and along. All sizes are in millimetres.
    /// </summary>
    public struct 方案
    {
        public string T;
        public string U;
        public double x1;
        public double y1;
        public double x2;
        public double y2;

        private bool IsY { get { return "y".Equals(U, StringComparison.CurrentCultureIgnoreCase); } }

        /// <summary>The width of the pair of boxes.</summary>
        public double UnitW(double boxW)
        {
            return IsY ? boxW + Math.Abs(x1) : 2 * boxW - x1;
        }

        /// <summary>The height of the pair of boxes.</summary>
        public double UnitH(double boxH)
        {
            return IsY ? 2 * boxH - y1 : boxH + Math.Abs(y1);
        }

        /// <summary>
        /// The share of the sheet (in percent) that a repeated pair leaves empty: 100 less the two
        /// boxes' area over the area of one repeat step. Lower is better; a step that makes the
        /// pairs overlap gives 100.
        /// </summary>
        public double OccupyRate(double boxW, double boxH)
        {
            double stepW = IsY ? boxW + Math.Abs(x1) - x2 : 2 * boxW - x1 - x2;
            double stepH = IsY ? 2 * boxH - y1 - y2 : boxH + Math.Abs(y1) - y2;
            double area = stepW * stepH;
            if (stepW <= 0 || stepH <= 0 || area < 2 * boxW * boxH) return 100;
            return 100 * (1 - 2 * boxW * boxH / area);
        }

        /// <summary>With U "y", whether the second box ends up above the first (y1 past the box height).</summary>
        public bool IsShiftY(double boxH)
        {
            return IsY && y1 > boxH;
        }

        /// <summary>With U "x", whether the second box ends up left of the first (x1 past the box width).</summary>
        public bool IsShiftX(double boxW)
        {
            return !IsY && x1 > boxW;
        }

        /// <summary>The same layout seen from the second box: it becomes the base, the first box is nested below it.</summary>
        public 方案 ShiftY(double boxH)
        {
            方案 s = this;
            s.x1 = -x1;
            s.y1 = 2 * boxH - y1;
            return s;
        }

        /// <summary>The same layout seen from the second box: it becomes the base, the first box is nested right of it.</summary>
        public 方案 ShiftX(double boxW)
        {
            方案 s = this;
            s.y1 = -y1;
            s.x1 = 2 * boxW - x1;
            return s;
        }

        public 方案 RoundIt(int digits)
        {
            方案 s = this;
            s.x1 = Math.Round(x1, digits);
            s.y1 = Math.Round(y1, digits);
            s.x2 = Math.Round(x2, digits);
            s.y2 = Math.Round(y2, digits);
            return s;
        }

        /// <summary>The text form read by ReadInfo: T|U|x1|y1|x2|y2.</summary>
        public override string ToString()
        {
            return string.Join("|", T, U, x1.ToString(CultureInfo.InvariantCulture), y1.ToString(CultureInfo.InvariantCulture),
                x2.ToString(CultureInfo.InvariantCulture), y2.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Reads the text form written by ToString (a solution from the layout service).</summary>
        public void ReadInfo(string info)
        {
            string[] s = info.Split('|');
            T = s[0];
            U = s[1];
            x1 = double.Parse(s[2], CultureInfo.InvariantCulture);
            y1 = double.Parse(s[3], CultureInfo.InvariantCulture);
            x2 = double.Parse(s[4], CultureInfo.InvariantCulture);
            y2 = double.Parse(s[5], CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A mixed layout: grids (Units) of upright (横排) or turned (竖排) boxes, each at its Offset
    /// inside the area, and the area placed at a world offset on the sheet.
    /// </summary>
    public struct 丁排结果
    {
        public List<NRowsColmns> Units;
        public List<Tuple<double, double>> Offset;
        private double _wordX;
        private double _wordY;

        public void Init()
        {
            Units = new List<NRowsColmns>();
            Offset = new List<Tuple<double, double>>();
            _wordX = 0;
            _wordY = 0;
        }

        public int Count()
        {
            int n = 0;
            foreach (NRowsColmns u in Units) n += u.Count();
            return n;
        }

        /// <summary>Places the area at (x, y) on the sheet.</summary>
        public void SetWordOffset(double x, double y)
        {
            _wordX = x;
            _wordY = y;
        }

        /// <summary>Adds the other layout's grids, keeping where they stand on the sheet.</summary>
        public void Merge(丁排结果 other)
        {
            for (int i = 0; i < other.Units.Count; i++)
            {
                Units.Add(other.Units[i]);
                Offset.Add(new Tuple<double, double>(other.Offset[i].Item1 + other._wordX - _wordX, other.Offset[i].Item2 + other._wordY - _wordY));
            }
        }

        /// <summary>
        /// The centre of every box on the sheet, one row each: x, y, and 0 for an upright box or
        /// 1 for a box turned by 90°.
        /// </summary>
        public DenseMatrix GetPoints(double boxW, double boxH, double spaceX, double spaceY)
        {
            DenseMatrix m = new DenseMatrix(Count(), 3);
            int row = 0;
            for (int k = 0; k < Units.Count; k++)
            {
                NRowsColmns u = Units[k];
                bool upright = u.Layout == Layout.横排;
                double w = upright ? boxW : boxH, h = upright ? boxH : boxW;
                double sx = upright ? spaceX : spaceY, sy = upright ? spaceY : spaceX;
                for (int i = 0; i < u.RowCount; i++)
                    for (int j = 0; j < u.ColmnCount; j++)
                    {
                        m[row, 0] = (w + sx) * j + w / 2.0 + Offset[k].Item1 + _wordX;
                        m[row, 1] = (h + sy) * i + h / 2.0 + Offset[k].Item2 + _wordY;
                        m[row, 2] = upright ? 0 : 1;
                        row++;
                    }
            }
            return m;
        }
    }
}
