// Stand-in for the netDxf library (not served): the drawing entities of netDxf.Entities that the suite
// adds to a DxfDocument (line, polyline, circle, arc, ellipse, spline), each writing its own ASCII DXF
// group codes. Only the members the suite calls.
using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public Layer Layer { get; set; }
        public AciColor Color { get; set; }
        public Linetype Linetype { get; set; }

        protected EntityObject()
        {
            Layer = Layer.Default;
            Color = AciColor.ByLayer;
            Linetype = Linetype.ByLayer;
        }

        /// <summary>The DXF entity name (group 0).</summary>
        internal abstract string DxfName { get; }
        /// <summary>Writes the subclass groups that follow AcDbEntity.</summary>
        internal abstract void WriteData(DxfWriter w);
    }

    public class Line : EntityObject
    {
        public Vector3 StartPoint { get; set; }
        public Vector3 EndPoint { get; set; }

        internal override string DxfName { get { return "LINE"; } }
        internal override void WriteData(DxfWriter w)
        {
            w.Write(100, "AcDbLine");
            w.Point(10, StartPoint);
            w.Point(11, EndPoint);
        }
    }

    public class PolylineVertex
    {
        public Vector3 Position { get; set; }
        public PolylineVertex(double x, double y, double z) { Position = new Vector3(x, y, z); }
    }

    /// <summary>Written as a LWPOLYLINE at the elevation of its first vertex.</summary>
    public class Polyline : EntityObject
    {
        public bool IsClosed { get; set; }
        public List<PolylineVertex> Vertexes { get; private set; }
        public Polyline() { Vertexes = new List<PolylineVertex>(); }

        internal override string DxfName { get { return "LWPOLYLINE"; } }
        internal override void WriteData(DxfWriter w)
        {
            w.Write(100, "AcDbPolyline");
            w.Write(90, Vertexes.Count.ToString());
            w.Write(70, IsClosed ? "1" : "0");
            if (Vertexes.Count > 0 && Vertexes[0].Position.Z != 0) w.Write(38, Vertexes[0].Position.Z);
            foreach (PolylineVertex v in Vertexes)
            {
                w.Write(10, v.Position.X);
                w.Write(20, v.Position.Y);
            }
        }
    }

    public class Circle : EntityObject
    {
        public Vector3 Center { get; set; }
        public double Radius { get; set; }
        public Circle(Vector3 center, double radius) { Center = center; Radius = radius; }

        internal override string DxfName { get { return "CIRCLE"; } }
        internal override void WriteData(DxfWriter w)
        {
            w.Write(100, "AcDbCircle");
            w.Point(10, Center);
            w.Write(40, Radius);
        }
    }

    /// <summary>Angles in degrees, counter-clockwise from the X axis.</summary>
    public class Arc : EntityObject
    {
        public Vector3 Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public Arc(Vector3 center, double radius, double startAngle, double endAngle)
        {
            Center = center; Radius = radius; StartAngle = startAngle; EndAngle = endAngle;
        }

        internal override string DxfName { get { return "ARC"; } }
        internal override void WriteData(DxfWriter w)
        {
            w.Write(100, "AcDbCircle");
            w.Point(10, Center);
            w.Write(40, Radius);
            w.Write(100, "AcDbArc");
            w.Write(50, StartAngle);
            w.Write(51, EndAngle);
        }
    }

    /// <summary>
    /// Axes are full lengths; Rotation, StartAngle and EndAngle are in degrees. Equal start and end angles
    /// give the whole ellipse.
    /// </summary>
    public class Ellipse : EntityObject
    {
        public Vector3 Center { get; set; }
        public double MajorAxis { get; set; }
        public double MinorAxis { get; set; }
        public double Rotation { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public Ellipse(Vector3 center, double majorAxis, double minorAxis)
        {
            Center = center; MajorAxis = majorAxis; MinorAxis = minorAxis;
        }

        internal override string DxfName { get { return "ELLIPSE"; } }
        internal override void WriteData(DxfWriter w)
        {
            double rot = Rotation * Math.PI / 180, a = MajorAxis / 2, b = MinorAxis / 2;
            w.Write(100, "AcDbEllipse");
            w.Point(10, Center);
            // The major axis end point, relative to the centre.
            w.Point(11, new Vector3(a * Math.Cos(rot), a * Math.Sin(rot), 0));
            w.Point(210, new Vector3(0, 0, 1));
            w.Write(40, a == 0 ? 0 : b / a);
            double start = 0, end = 2 * Math.PI;
            if (StartAngle != EndAngle)
            {
                start = Param(StartAngle, a, b);
                end = Param(EndAngle, a, b);
            }
            w.Write(41, start);
            w.Write(42, end);
        }

        // A polar angle from the major axis to the ellipse parameter of the same point, in [0, 2pi).
        private static double Param(double degrees, double a, double b)
        {
            double th = degrees * Math.PI / 180;
            double t = Math.Atan2(a * Math.Sin(th), b * Math.Cos(th));
            return t < 0 ? t + 2 * Math.PI : t;
        }
    }

    public class SplineVertex
    {
        public Vector3 Position { get; set; }
        public double Weight { get; set; }
        public SplineVertex(double x, double y, double z) { Position = new Vector3(x, y, z); Weight = 1; }
    }

    /// <summary>A clamped uniform B-spline through its control points (four points of degree 3 make one Bezier span).</summary>
    public class Spline : EntityObject
    {
        public List<SplineVertex> ControlPoints { get; private set; }
        public short Degree { get; private set; }
        public Spline(List<SplineVertex> controlPoints, short degree)
        {
            // The caller may reuse its list, so the points are copied.
            ControlPoints = new List<SplineVertex>(controlPoints);
            Degree = degree;
        }

        internal override string DxfName { get { return "SPLINE"; } }
        internal override void WriteData(DxfWriter w)
        {
            int n = ControlPoints.Count, p = Degree, spans = Math.Max(1, n - p);
            w.Write(100, "AcDbSpline");
            w.Point(210, new Vector3(0, 0, 1));
            w.Write(70, "8");
            w.Write(71, p.ToString());
            w.Write(72, (n + p + 1).ToString());
            w.Write(73, n.ToString());
            w.Write(74, "0");
            for (int i = 0; i < n + p + 1; i++)
                w.Write(40, i <= p ? 0.0 : i >= n ? 1.0 : (double)(i - p) / spans);
            foreach (SplineVertex v in ControlPoints)
                w.Point(10, v.Position);
        }
    }
}
