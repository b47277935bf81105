using System;
using System.Text.RegularExpressions;
using System.Drawing;

using Gl = Tao.OpenGl.Gl;

using Belvotra.PackMage.Common;
namespace Belvotra.PackMage.Show3D
{
	/// <summary>
	/// 线段结构体
	/// </summary>
	public struct Line : IComparable
	{
		/// <summary>
		/// 线段的第一个点
		/// </summary>
		public Vertex2D v1;
		/// <summary>
		/// 线段的第二个点
		/// </summary>
		public Vertex2D v2;
		
		/// <summary>
		/// 输出字符串
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "line:" + v1.ToString() + "," + v2.ToString() + ";";
		}

        /// <summary>
        ///  将点转换为System.Drawing.PointF
        /// </summary>
        /// <returns></returns>
        public PointF[] ToPointf()
		{
			return new PointF[]{v1.ToPointf, v2.ToPointf};
		}

        private const float E = 1e-8f;

		/// <summary>
		/// 根据字符串创建线段
		/// </summary>
		/// <param name="sInput">字符串表达式</param>
		/// <exception cref="ArgumentException">输入字符串必须是line</exception>
		public Line(string sInput)
		{
			// The lookbehind keeps only the four numbers. Numbers may use digits, '.', '-' and 'e'
			// but not '+'. A failed match leaves Value empty, so the length check below rejects
			// it.
			string pattern = @"(?<=line:)[\-\d\.e]+,[\-\d\.e]+,[\-\d\.e]+,[\-\d\.e]+";
			Match match = Regex.Match(sInput, pattern, RegexOptions.IgnoreCase);
			if(match == null)
			{
				throw new ArgumentException("线段的表达式不正确！");
			}
			string[] sPoints = match.Value.Split(',');
			if(sPoints.Length != 4)
			{
				throw new ArgumentException("线段的表达式不正确！");
			}
			// The endpoints keep their text order here, unlike the point constructors, which
			// normalize it.
			this.v1 = new Vertex2D(Convert.ToSingle(sPoints[0]), Convert.ToSingle(sPoints[1]));
			this.v2 = new Vertex2D(Convert.ToSingle(sPoints[2]), Convert.ToSingle(sPoints[3]));
		}
		
		/// <summary>
		///  对数据保留几位小数
		/// </summary>
		/// <param name="digit"></param>
		/// <returns></returns>
		public Line RoundLine(int digit)
		{
			Line l = new Line(this.v1.Round(digit), this.v2.Round(digit));
			return l;
		}
		
		/// <summary>
		/// 获取线段的长度
		/// </summary>
		/// <returns></returns>
		public float GetLength()
		{
            return Vector2.Magnitude(this.v1.ToVector2 - this.v2.ToVector2);
		}
		
		/// <summary>
		/// 根据两个点创建线段
		/// </summary>
		/// <param name="_v1">第一个点</param>
		/// <param name="_v2">第二个点</param>
		public Line(Vertex2D _v1, Vertex2D _v2)
		{
			// The endpoints are ordered by smaller x first, then by smaller y when x is exactly
			// equal. (3,1),(1,2) gives v1 = (1,2) and v2 = (3,1).
			if(_v1.x == _v2.x)
			{
				if(_v1.y <= _v2.y)
				{
					this.v1 = _v1;
					this.v2 = _v2;
				}
				else
				{
					this.v1 = _v2;
					this.v2 = _v1;
				}
			}
			else if(_v1.x < _v2.x)
			{
				this.v1 = _v1;
				this.v2 = _v2;
			}
			else
			{
				this.v1 = _v2;
				this.v2 = _v1;
			}
		}
		
		/// <summary>
		/// 将两个点转换为线段
		/// </summary>
		/// <param name="p1">点1</param>
		/// <param name="p2">点2</param>
		public Line(PointF p1, PointF p2)
		{
			Vertex2D _v1 = new Vertex2D(p1.X, p1.Y);
			Vertex2D _v2 = new Vertex2D(p2.X, p2.Y);
			if(_v1.x == _v2.x)
			{
				if(_v1.y <= _v2.y)
				{
					this.v1 = _v1;
					this.v2 = _v2;
				}
				else
				{
					this.v1 = _v2;
					this.v2 = _v1;
				}
			}
			else if(_v1.x < _v2.x)
			{
				this.v1 = _v1;
				this.v2 = _v2;
			}
			else
			{
				this.v1 = _v2;
				this.v2 = _v1;
			}
		}

        /// <summary>
        /// 如果两条线的两个端点相同则判断两条线相等
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
		public static bool operator ==(Line line1, Line line2)
		{
            // Equality ignores direction, because the string constructor can keep either endpoint
            // order.
            return (line1.v1 == line2.v1 && line1.v2 == line2.v2) || (line1.v1 == line2.v2 && line1.v2 == line2.v1);
		}

        /// <summary>
        /// 重载不等于
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
		public static bool operator !=(Line line1, Line line2)
		{
            return !(line1 == line2);
		}
		
		/// <summary>
		/// 获取X的最小值
		/// </summary>
		public float MinX
		{
			get
			{
                return this.v1.x <= this.v2.x ? this.v1.x : this.v2.x;
			}
		}
		/// <summary>
		/// 获取X的最大值
		/// </summary>
		public float MaxX
		{
			get
			{
                return this.v1.x >= this.v2.x ? this.v1.x : this.v2.x;
			}
		}
		/// <summary>
		/// 获取Y的最小值
		/// </summary>
		public float MinY
		{
			get
			{
                return this.v1.y <= this.v2.y ? this.v1.y : this.v2.y;
			}
		}
		/// <summary>
		/// 获取Y的最大值
		/// </summary>
		public float MaxY
		{
			get
			{
				return this.v1.y >= this.v2.y ? this.v1.y : this.v2.y;
			}
		}
		
		/// <summary>
		/// 直线方程：Ax + By + C = 0 中的A
		/// </summary>
		public float A
		{
			get
			{
				// Together with B and C, this describes the line through v1 and v2. For v1 = (0,0)
				// and v2 = (2,2), A = 2, B = -2 and C = 0, which is x - y = 0.
				return this.v2.y - this.v1.y;
			}
		}
		/// <summary>
		/// 直线方程：Ax + By + C = 0 中的B
		/// </summary>
		public float B
		{
			get
			{
				return this.v1.x - this.v2.x;
			}
		}
		/// <summary>
		/// 直线方程：Ax + By + C = 0 中的C
		/// </summary>
		public float C
		{
			get
			{
				return this.v2.x * this.v1.y - this.v1.x * this.v2.y;
			}
		}
		
		/// <summary>
		/// 获取垂足点
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public Vertex2D GetFootOfPerpendicular(Vertex2D p)
		{
			Vertex2D v;
			// A zero-length segment has A = B = C = 0, so it takes this branch and returns p. The
			// division below therefore never sees a zero denominator.
			if(Math.Abs(this.A * p.x + this.B * p.y + this.C) < E)
			{
				v.x = p.x;
				v.y = p.y;
				return v;
			}
			// On x - y = 0 (A = 2, B = -2, C = 0), the point p = (2,0) gives (8 - 0 - 0) / 8 = 1
			// and (8 + 0 - 0) / 8 = 1, so the foot is (1,1).
			v.x = (this.B * this.B * p.x - this.A * this.B * p.y - this.A * this.C) / (this.A * this.A + this.B * this.B);
			v.y = (- this.A * this.B * p.x + this.A * this.A * p.y - this.B * this.C) / (this.A * this.A + this.B * this.B);
			return v;
		}
		/// <summary>
		///  重载判等
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj)
        { 
            if (!(obj is Line))
                return false;
            
            return (Line)obj == this;
        }
		
        /// <summary>
        /// 返回提供哈希算法的为此实例的哈希代码。
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
		{
			return  new Line(this.v1, this.v2).ToString().GetHashCode();
		}
		

		/// <summary>
		/// CompareTo方法，从小到大排列
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(Object obj)
        {
			if(this.Equals(obj)) return 0;
			Line l = (Line)obj;
			// Lines equal within tolerance compare as 0. Otherwise the difference of their
			// GetRight scores decides the order.
			return Line.GetRight(this) - Line.GetRight(l);
        }

        /// <summary>
        /// 获取当前集合合法性，让线段在右边的优先（从小到大排，让原点坐标为第一底边线）
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static int GetRight(Line line)
        {
            Vertex2D centerLineP = new Vertex2D((line.v1.x + line.v2.x) / 2, (line.v1.y + line.v2.y) / 2);
            int right = Vector2.GetRight(centerLineP.ToVector2);
            float length = line.GetLength();
            // Length outweighs the midpoint score: a length of 2.5 with right = 1 gives 10 + 2500
            // = 2510. The cast truncates toward zero.
            return (int)(right * 10 + length * 1000);
        }
	}
}
