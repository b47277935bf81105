/*
 * Models a segment between two PointF ends and gives its Euclidean length, whether its ends
 * differ, a text form, and a direction angle in a y-up math frame. Angle checks IsValidate before
 * calling GetAngle, which maps the arctangent result onto the full circle by quadrant.
 */
using Belvotra.PackMage.Design;
using System;
using System.Linq;
using System.Drawing;

namespace Belvotra.PackMage.Client
{
    public struct Line
    {
        #region 构造函数

        private PointF _from ;
        private PointF _to;

        public Line(PointF dot1, PointF dot2)
        {
            this._from = dot1;
            this._to = dot2;
        }

        #endregion

        #region 共有方法

        /// <summary>
        /// 表示线段顶点坐标
        /// </summary>
        public PointF From
        {
            set
            {
                _from = value;
            }
            get
            {
                return _from;
            }
        }
        public PointF To
        {
            set
            {
                _to = value;
            }
            get
            {
                return _to;
            }

        }

        /// <summary>
        /// 获取线段长度
        /// </summary>
        public float Length
        {
            // The difference is squared and rooted in double, then cast to float, so (0,0) to
            // (3,4) gives 5.
            get
            {
                return (float)(Math.Pow(Math.Pow((double)(this.From.X - To.X), 2) + Math.Pow((double)(From.Y - To.Y), 2), 0.5));
            }
        }

        public static float GetLength(PointF from, PointF to)
        {
            return (float)(Math.Pow(Math.Pow((double)(from.X - to.X), 2) + Math.Pow((double)(from.Y - to.Y), 2), 0.5));
        }

        /// <summary>
        /// 判断这条线是否有效
        /// </summary>
        public bool IsValidate
        {
            get
            {
                // The comparison is exact, so two ends that differ only slightly still count as a
                // valid segment.
                return this._from.X != this._to.X || this._from.Y != this._to.Y;
            }
        }


        /// <summary>
        /// 采用 数学 坐标系
        /// </summary>
        public float Angle
        {
            get
            {
                if (!IsValidate)
                    throw new ArgumentException("线段的两端点重合，所以不存在角度！");
                return GetAngle();
            }
        }
        /// <summary>
        /// 以"line:x1,y1,x2,y2;"的格式提供线段的ToString();
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "line:" + From.X.ToString() + "," + From.Y.ToString() + "," + To.X.ToString() + "," + To.Y.ToString() + ";";
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 采用 数学 坐标系
        /// 注意：值在0到Pi*2之间，上正下负
        /// </summary>
        /// <returns></returns>
        private float GetAngle()
        {
            try
            {
                float from_x = this._from.X;
                float from_y = this._from.Y;
                float to_x = this._to.X;
                float to_y = this._to.Y;

                // The y difference is negated so that a y-down screen rise counts as positive;
                // vertical segments divide by zero, giving an infinity whose arctangent is ±π/2.
                float re = (float)Math.Atan(-(to_y - from_y) / (to_x - from_x));
                // Coincident ends give 0/0, whose arctangent is NaN; float.Equals treats NaN as
                // equal to NaN, so this case throws.
                if (re.Equals(float.NaN))
                {
                    throw new ArgumentException("线段的两点重合，直线的角度不存在！");
                }
                // Atan only covers (-π/2, π/2), so leftward segments are moved into the other
                // half-circle, for example (0,0) to (-1,0) gives 0 + π = π.
                if (to_x < from_x)
                    re += (float)Math.PI;
                // Negative results wrap into [0, 2π); for example (0,0) to (1,1) gives atan(-1) =
                // -π/4, which becomes 7π/4.
                re = re < 0 ? (float)(Math.PI * 2 + re) : re;


                return re;
            }
            catch
            {
                throw new ArgumentException("线段的两点重合，直线的角度不存在！");
            }

        }

        #endregion

    }
}
