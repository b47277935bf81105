using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace FileGraph
{
    /// <summary>
    /// One placed part of a DXF file, read from a block text of GetDxfStr.ReadDxfFileBlock
    /// ("&lt;Shape Id=.. BasePoint=0,0 Size=w,h&gt;exp&lt;/Shape&gt;" followed by one
    /// "&lt;Insert ShapeId=.. InsertPoint=x,y Scale=sx,sy Rotation=a&gt;" per placement): the part's
    /// line expression and size, and where, mirrored and turned how, it stands.
    /// </summary>
    public class DxfExp
    {
        public string Exp;
        public float Width;
        public float Height;
        public PointF Pt;
        public PointF Scale;
        public float Rotation;

        private static readonly Regex _shape = new Regex(@"<Shape Id=.*? BasePoint=\S+ Size=([^,>]+),([^>]+)>(.*?)</Shape>", RegexOptions.Singleline);
        private static readonly Regex _insert = new Regex(@"<Insert ShapeId=.*? InsertPoint=([^,]+),(\S+) Scale=([^,]+),(\S+) Rotation=([^>]+)>");

        /// <summary>One DxfExp for each placement of the block's shape.</summary>
        public static List<DxfExp> PartExp(string blockInfo)
        {
            var parts = new List<DxfExp>();
            Match shape = _shape.Match(blockInfo);
            if (!shape.Success) return parts;
            foreach (Match m in _insert.Matches(blockInfo.Substring(shape.Index + shape.Length)))
            {
                parts.Add(new DxfExp
                {
                    Exp = shape.Groups[3].Value,
                    Width = float.Parse(shape.Groups[1].Value),
                    Height = float.Parse(shape.Groups[2].Value),
                    Pt = new PointF(float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value)),
                    Scale = new PointF(float.Parse(m.Groups[3].Value), float.Parse(m.Groups[4].Value)),
                    Rotation = float.Parse(m.Groups[5].Value),
                });
            }
            return parts;
        }
    }

    /// <summary>DXF placements as the layout's transforms.</summary>
    public static class DxfTrans
    {
        /// <summary>
        /// The transform of a placement: a negative scale on one axis mirrors (flipUD), then the
        /// rotation, taken to the nearest quarter turn.
        /// </summary>
        public static CaltaLor.TransformType DxfTransformType(PointF scale, float rotation)
        {
            int quarter = (((int)Math.Round(rotation / 90.0)) % 4 + 4) % 4;
            bool mirror = scale.X * scale.Y < 0;
            switch (quarter)
            {
                case 1: return mirror ? CaltaLor.TransformType.flipUDrotate90 : CaltaLor.TransformType.R90;
                case 2: return mirror ? CaltaLor.TransformType.flipUDrotate180 : CaltaLor.TransformType.R180;
                case 3: return mirror ? CaltaLor.TransformType.flipUDrotate270 : CaltaLor.TransformType.R270;
            }
            return mirror ? CaltaLor.TransformType.flipUD : CaltaLor.TransformType.R0;
        }
    }
}
