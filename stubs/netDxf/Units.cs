// Stand-in for the netDxf library (not served): netDxf.Units.DrawingUnits and UnitHelper, the drawing
// units of a DXF file ($INSUNITS codes) and the conversion between them. Only the members the suite calls.
using System;

namespace netDxf.Units
{
    /// <summary>Drawing units; the values are the DXF $INSUNITS codes.</summary>
    public enum DrawingUnits
    {
        Unitless = 0, Inches = 1, Feet = 2, Miles = 3, Millimeters = 4, Centimeters = 5, Meters = 6, Kilometers = 7,
        Microinches = 8, Mils = 9, Yards = 10, Angstroms = 11, Nanometers = 12, Microns = 13, Decimeters = 14,
        Decameters = 15, Hectometers = 16, Gigameters = 17, AstronomicalUnits = 18, LightYears = 19, Parsecs = 20
    }

    public static class UnitHelper
    {
        // Length of one unit in metres, by $INSUNITS code (Unitless counts as 1).
        private static readonly double[] Meters =
        {
            1, 0.0254, 0.3048, 1609.344, 0.001, 0.01, 1, 1000, 0.0254e-6, 0.0254e-3, 0.9144, 1e-10, 1e-9, 1e-6, 0.1,
            10, 100, 1e9, 1.495978707e11, 9.4607304725808e15, 3.0856775814913673e16
        };

        /// <summary>Converts a value given in one unit into another; Unitless on either side leaves it as it is.</summary>
        public static double ConvertUnit(double value, DrawingUnits from, DrawingUnits to)
        {
            if (from == DrawingUnits.Unitless || to == DrawingUnits.Unitless) return value;
            return value * Meters[(int)from] / Meters[(int)to];
        }
    }
}
