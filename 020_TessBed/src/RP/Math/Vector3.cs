/*
 * Holds a 3D vector of doubles with its length and a unit-length copy. It also gives componentwise
 * addition, subtraction, negation and scaling, and an equality that compares the three components
 * exactly.
 */
using RP.Math.Exceptions;

namespace RP.Math
{
    /// <summary>
    /// A point or direction in space, in doubles.
    /// </summary>
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Length
        {
            // The length is the square root of the summed squares: (3, 4, 0) gives 5.
            get { return System.Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        /// <summary>
        /// The vector of length 1 in the same direction; a zero vector has none.
        /// </summary>
        public Vector3 Normalize()
        {
            double len = Length;
            // The length is compared exactly with zero, so only a vector whose squared components
            // sum to zero throws.
            if (len == 0)
                throw new NormalizeVectorException("A zero-length vector cannot be normalized.");
            // Each component is divided by the length: (3, 4, 0) becomes (0.6, 0.8, 0).
            return new Vector3(X / len, Y / len, Z / len);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
        public static Vector3 operator *(double s, Vector3 a) { return new Vector3(s * a.X, s * a.Y, s * a.Z); }
        /// <summary>
        /// The number may stand on either side, and this form reuses the one above.
        /// </summary>
        public static Vector3 operator *(Vector3 a, double s) { return s * a; }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object obj)
        {
            // Null and anything that is not a boxed Vector3 are unequal. Otherwise the exact
            // component test of == decides.
            return obj is Vector3 && (Vector3)obj == this;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 1) ^ (Z.GetHashCode() << 2);
        }
    }
}
