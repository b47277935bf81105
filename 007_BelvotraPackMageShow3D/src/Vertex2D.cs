using System;
using Gl = Tao.OpenGl.Gl;

namespace Belvotra.PackMage.Show3D
{
	/// <summary>
	/// 二维的点
	/// </summary>
	public struct Vertex2D : IComparable
	{

        /// <summary>
        /// 精度
        /// </summary>
        const float E = 0.0001f;
		/// <summary>
		/// 横坐标
		/// </summary>
		public float x;
		/// <summary>
		/// 纵坐标
		/// </summary>
		public float y;

        /// <summary>
        /// 二维的点的结构体
        /// </summary>
        /// <param name="_x">横坐标</param>
        /// <param name="_y">纵坐标</param>
        public Vertex2D(float _x, float _y)
        {
            // Fields are public and the struct is copied by value, so Round, Scale and Move return
            // new points and leave this one unchanged.
            this.x = _x;
            this.y = _y;
        }

        /// <summary>
        /// 对数据保留几位小数
        /// </summary>
        /// <param name="digit"></param>
        /// <returns></returns>
        public Vertex2D Round(int digit)
		{
			// Math.Round on the widened double uses midpoint-to-even by default, so 0.125 rounded
			// to 2 digits gives 0.12.
			Vertex2D p = new Vertex2D((float)Math.Round(x, digit), (float)Math.Round(y, digit));
			return p;
		}
		
		/// <summary>
		///  输出字符串
		/// </summary>
		/// <returns></returns>
		public override string ToString() 
		{ 
			// Prints at least three and at most four decimals: 1.5 gives "1.500" and 1.23456 gives
			// "1.2346".
			return "(" + x.ToString("0.000#") + "," + y.ToString("0.000#") + ")"; 
		}
		
		/// <summary>
		/// 重载==
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns>相等：真；否则假</returns>
		public static bool operator ==(Vertex2D v1, Vertex2D v2)
		{
            // Points are equal when each coordinate differs by at most E. For example, (1, 2)
            // equals (1.00005, 2) but not (1.0002, 2).
            return Math.Abs(v1.x - v2.x) <= E && Math.Abs(v1.y - v2.y) <= E;
		}

        /// <summary>
        /// 重载!=
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns>不相等：真，否则假</returns>
		public static bool operator !=(Vertex2D v1, Vertex2D v2)
		{
            return !(v1 == v2);
		}
		
		/// <summary>
		/// 判断是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>相等：真；否则假</returns>
		public override bool Equals(Object obj)
        { 
            if (!(obj is Vertex2D))
                return false;

            return (Vertex2D)obj == this;
        }
		
		/// <summary>
		/// 获取哈希值（唯一值）
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash comes from the ToString text, so points whose four-decimal text matches
			// hash alike.
			return  this.ToString().GetHashCode();
		}
		public Vertex3D ToVertex3D(float _z)
		{
			return new Vertex3D(this.x, this.y, _z);
		}
        /// <summary>
        /// 将二维的点转换为三维的点的表达式
        /// </summary>
        public Vector3 ToVector3
        {
            get
            {
                return new Vector3(this.x, this.y, 0.0f);
            }
        }
        /// <summary>
        /// 将二维的点装换为二维的向量
        /// </summary>
        public Vector2 ToVector2
        {
            get
            {
                return new Vector2(this.x, this.y);
            }
        }
        /// <summary>
        /// 将二维的点转换为Pointf的表达式
        /// </summary>
        /// <returns></returns>
        public System.Drawing.PointF ToPointf
        {
            get
            {
                return new System.Drawing.PointF(this.x, this.y);
            }
        }
        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="zoom">缩放倍数</param>
        /// <returns></returns>
        public Vertex2D Scale(float zoom)
        {
            return new Vertex2D(this.x * zoom, this.y * zoom);
        }
        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="moveNum">移动量</param>
        /// <returns></returns>
        public Vertex2D Move(Vertex2D moveNum)
        {
            return new Vertex2D(this.x + moveNum.x, this.y + moveNum.y);
        }
        /// <summary>
        /// 比较大小
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        int IComparable.CompareTo(object obj)
        {
            // Points that are equal within E compare as 0 before the cast. The cast throws when
            // obj is not a Vertex2D.
            if (this.Equals(obj))
            {
                return 0;
            }
            Vertex2D v2 = (Vertex2D)obj;
            return Vector2.GetRight(this.ToVector2) - Vector2.GetRight(v2.ToVector2);
        }
	}
}
