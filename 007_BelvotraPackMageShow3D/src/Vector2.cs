/*
 * Provides small 2D and 3D value types and enums for the 3D view. Vector2 gives differences,
 * lengths, angles, turn direction and segment intersection tests; the turn and intersection tests
 * rest on the private Cross and OnSegment helpers. The other structs only hold coordinates. The
 * enums name blend modes, angle curve shapes and cube faces.
 */
using System;

namespace Belvotra.PackMage.Show3D
{
    /// <summary>
    /// 二维向量
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float _x, float _y)
        {
            this.x = _x;
            this.y = _y;
        }

        /// <summary>
        /// 从起点指向终点的向量
        /// </summary>
        public Vector2(Vertex2D from, Vertex2D to)
        {
            this.x = to.x - from.x;
            this.y = to.y - from.y;
        }

        public static Vector2 operator -(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.x - v2.x, v1.y - v2.y);
        }

        public Vertex2D ToVertex2D()
        {
            return new Vertex2D(this.x, this.y);
        }

        /// <summary>
        /// 单位向量；零向量原样返回
        /// </summary>
        public Vector2 Normalize()
        {
            float len = Magnitude(this);
            // A zero length returns the vector unchanged instead of dividing by zero. Example:
            // (3,4) has length 5 and gives (0.6, 0.8).
            return len == 0 ? this : new Vector2(this.x / len, this.y / len);
        }

        public static float Magnitude(Vector2 v)
        {
            return (float)Math.Sqrt(v.x * v.x + v.y * v.y);
        }

        /// <summary>
        /// 两向量的夹角（弧度，0到π）
        /// </summary>
        public static float GetAngle(Vector2 v1, Vector2 v2)
        {
            double len = Magnitude(v1) * Magnitude(v2);
            if (len == 0) return 0;
            double cos = (v1.x * v2.x + v1.y * v2.y) / len;
            // Rounding can push cos slightly outside [-1, 1], where Acos returns NaN, so it is
            // clamped first. Example: (1,0) and (0,2) give cos 0, so the angle is π/2.
            return (float)Math.Acos(Math.Max(-1, Math.Min(1, cos)));
        }

        /// <summary>
        /// p0→p1→p2 是否逆时针转（叉积为正）
        /// </summary>
        public static bool IsConvexity(Vector2 p0, Vector2 p1, Vector2 p2)
        {
            // Example: p0 (0,0), p1 (1,0), p2 (1,1) give Cross((1,0),(1,1)) = 1, so the result is
            // true.
            return Cross(p1 - p0, p2 - p0) > 0;
        }

        /// <summary>
        /// 点的权：到原点距离取整，离原点近的排在前面
        /// </summary>
        public static int GetRight(Vector2 v)
        {
            // Example: (3,4) weighs 5 and (1,1) weighs 1.
            return (int)Math.Round(Magnitude(v));
        }

        /// <summary>
        /// 线段p1p2与线段p3p4的关系：1 相交于两者内部，0 端点落在另一线段上（含共线重叠），-1 不相交
        /// </summary>
        public static int GetLineRelation(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
        {
            float d1 = Cross(p2 - p1, p3 - p1);
            float d2 = Cross(p2 - p1, p4 - p1);
            float d3 = Cross(p4 - p3, p1 - p3);
            float d4 = Cross(p4 - p3, p2 - p3);
            // d1 and d2 give the sides of p3 and p4 relative to p1p2, and d3 and d4 do the same
            // the other way. Strictly opposite signs in both pairs mean a proper crossing.
            // Example: (0,0)-(2,2) against (0,2)-(2,0) gives d1 = 4, d2 = -4, d3 = -4, d4 = 4, so
            // the result is 1.
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return 1;
            // A zero cross product means the point is collinear with the segment, and OnSegment
            // then confirms it lies within the segment. Example: p3 equal to p2 gives 0. The
            // comparison with zero is exact in float.
            if ((d1 == 0 && OnSegment(p1, p2, p3)) || (d2 == 0 && OnSegment(p1, p2, p4))
                || (d3 == 0 && OnSegment(p3, p4, p1)) || (d4 == 0 && OnSegment(p3, p4, p2)))
                return 0;
            return -1;
        }

        static float Cross(Vector2 a, Vector2 b)
        {
            return a.x * b.y - a.y * b.x;
        }

        static bool OnSegment(Vector2 a, Vector2 b, Vector2 p)
        {
            // A bounding-box test is enough only because the caller has already found the point
            // collinear.
            return Math.Min(a.x, b.x) <= p.x && p.x <= Math.Max(a.x, b.x)
                && Math.Min(a.y, b.y) <= p.y && p.y <= Math.Max(a.y, b.y);
        }
    }

    /// <summary>
    /// 三维向量
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }
    }

    /// <summary>
    /// 三维的点
    /// </summary>
    public struct Vertex3D
    {
        public float x;
        public float y;
        public float z;

        public Vertex3D(float _x, float _y, float _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }
    }

    /// <summary>
    /// 混合模式（Blend.SetBlend）
    /// </summary>
    public enum BlendMode
    {
        HalphAlpha,
        Hole,
        Close
    }

    /// <summary>
    /// 角度曲线的方程（AngleEquation）
    /// </summary>
    public enum EquationMode
    {
        Linear,
        Quadratic
    }

    /// <summary>
    /// 立方体的面（DrawCube）；Conner 为一个角的三面：前、上、右
    /// </summary>
    [Flags]
    public enum CubeFace
    {
        Font = 1,
        Back = 2,
        Top = 4,
        Bottom = 8,
        Left = 16,
        Right = 32,
        /// <summary>
        /// Combines 1, 4 and 32 into 37.
        /// </summary>
        Conner = Font | Top | Right
    }
}
