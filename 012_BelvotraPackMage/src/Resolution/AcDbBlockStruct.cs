/*
 * Holds one placed block's name, layer, insertion point, size, rotation and mirror factors, and
 * keeps a derived minimum-corner offset up to date. Each setter of W, H and Rotation recomputes
 * MinX and MinY through GetMinPosition. The offset therefore combines whichever of the three was
 * set last with the current values of the other two. X, Y and Z never feed into it. CompareTo acts
 * as an equality test over name, position, rotation and mirror string, not as a sort order.
 */
using System;

namespace Belvotra.PackMage.Resolution
{
    public struct AcDbBlockStruct : IComparable
    {
        public string SentenceHandle;
        public string LayerName;
        /// <summary>
        /// 每行句子的唯一标识
        /// </summary>
        public string ShapeId;
        /// <summary>
        /// 区块的名称
        /// </summary>
        public string BlockName
        {
            get
            {
                // For example, ShapeId "12" gives "ZWgraph_12". A null ShapeId yields just the
                // prefix, because string concatenation treats null as empty.
                return BlockPreName + ShapeId;
            }
        }
        public string BlockPreName
        {
            get
            {
                return "ZWgraph_";
            }
        }
        private double _w;
        public double W
        {
            get
            {
                return _w;
            }
            set
            {
                _w = value;
                // Recomputing here keeps MinX and MinY in step with the size. If Rotation has not
                // been set yet, _rotation is still 0.
                GetMinPosition(out _minX, out _minY);
            }
        }
        private double _h;
        public double H
        {
            get
            {
                return _h;
            }
            set
            {
                _h = value;
                GetMinPosition(out _minX, out _minY);
            }
        }
        public double X;
        public double Y;
        public double Z;
        private double _rotation;
        public double Rotation
        {
            get
            {
                return _rotation;
            }
            set
            {
                _rotation = value;
                // Folds the angle into range. -30 adds ceil(30/360) = 1 turn, giving 330. -360
                // gives 0. 730 subtracts floor(730/360) = 2 turns, giving 10. Exactly 360 is past
                // neither bound and stays 360.
                if (_rotation < 0)
                {
                    double num = Math.Ceiling(Math.Abs(_rotation) / 360d);
                    _rotation += 360 * num;
                }
                else if (_rotation > 360)
                {
                    double num = Math.Floor(Math.Abs(_rotation) / 360d);
                    _rotation -= 360 * num;
                }
                GetMinPosition(out _minX, out _minY);
            }
        }
        private double _mirrorX;
        private double _mirrorY;
        private double _mirrorZ;
        public double MirrorX
        {
            get
            {
                // A zero factor reads as 1, and so does the default of an unset struct, so a new
                // block is unmirrored and TotalScale never shows 0. MirrorY and MirrorZ follow the
                // same rule.
                if (_mirrorX == 0)
                {
                    return 1;
                }
                return _mirrorX;
            }
            set
            {
                _mirrorX = value;
            }
        }
        public double MirrorY
        {
            get
            {
                if (_mirrorY == 0)
                {
                    return 1;
                }
                return _mirrorY;
            }
            set
            {
                _mirrorY = value;
            }
        }
        public double MirrorZ
        {
            get
            {
                if (_mirrorZ == 0)
                {
                    return 1;
                }
                return _mirrorZ;
            }
            set
            {
                _mirrorZ = value;
            }
        }
        public string TotalScale
        {
            get
            {
                // For example, MirrorX = -1 gives "X-1Y1Z1". The numbers are formatted with the
                // current culture, so this string only matches values built the same way.
                return "X" + MirrorX + "Y" + MirrorY + "Z" + MirrorZ;
            }
        }
        private double _minX;
        public double MinX
        {
            get
            {
                return _minX;
            }
        }
        private double _minY;
        public double MinY
        {
            get
            {
                return _minY;
            }
        }
        /// <summary>
        /// Folds the rotation so that angles in 90..270 become their distance from 180 and angles
        /// from 270 up become 360 minus the angle. For example, 200 becomes 20 and 300 becomes 60.
        /// It then takes m, half the diagonal of the W×H box, and adds the angle GetAngle returns
        /// for a half-size corner. Y is m·sin of that angle; X is −m·cos of the same fold plus the
        /// angle for the opposite corner. When W and H are both 0, m is 0 and both outputs are
        /// zero.
        /// </summary>
        public void GetMinPosition(out double x, out double y)
        {
            x = y = 0.0D;
            OutputScript script = new OutputScript();
            double rotation = _rotation;
            if (_rotation >= 90 && _rotation <= 270)
            {
                rotation = Math.Abs(_rotation - 180);
            }
            else if (_rotation >= 270)
            {
                rotation = 360 - rotation;
            }
            double m = Math.Pow(Math.Pow(_w / 2, 2.0) + Math.Pow(_h / 2, 2.0), 0.5);
            rotation += script.GetAngle(_w / 2, _h / 2);
            y = m * Math.Sin(rotation / 180 * Math.PI);
            // The fold is repeated because the first pass overwrote rotation with the
            // corner-adjusted angle.
            rotation = _rotation;
            if (_rotation >= 90 && _rotation <= 270)
            {
                rotation = Math.Abs(_rotation - 180);
            }
            else if (_rotation >= 270)
            {
                rotation = 360 - rotation;
            }
            rotation += script.GetAngle(_w / 2, -_h / 2);
            x = -m * Math.Cos(rotation / 180 * Math.PI);
        }
        /// <summary>
        /// Returns 0 only when block is an AcDbBlockStruct matching BlockName, X, Y, Z, Rotation
        /// and TotalScale exactly. Anything else, including null or another type, gives 1 and never
        /// a negative value. SentenceHandle, LayerName, W and H are not compared.
        /// </summary>
        public int CompareTo(object block)
        {
            if (block is AcDbBlockStruct &&
                ((AcDbBlockStruct)block).BlockName == BlockName &&
                ((AcDbBlockStruct)block).X == X && ((AcDbBlockStruct)block).Y == Y && ((AcDbBlockStruct)block).Z == Z &&
                ((AcDbBlockStruct)block).Rotation == Rotation && ((AcDbBlockStruct)block).TotalScale == TotalScale)
            {
                return 0;
            }
            return 1;
        }
    }
}
