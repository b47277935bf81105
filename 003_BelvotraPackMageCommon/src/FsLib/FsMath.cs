using System;

namespace Belvotra.PackMage.FsLib
{
    /// <summary>
    /// 整數與差值的小算法（Suppose.Gcd/Mult、英寸分數、CaltaLor 的線段間距用）
    /// </summary>
    public static class FsMath
    {
        /// <summary>
        /// 最大公因數（歐幾里得算法），gcd(0, b) = b
        /// </summary>
        public static int gcd(int a, int b)
        {
            a = Math.Abs(a);
            b = Math.Abs(b);
            while (b != 0)
            {
                int r = a % b;
                a = b;
                b = r;
            }
            return a;
        }

        /// <summary>
        /// 最小公倍數
        /// </summary>
        public static int mult(int a, int b)
        {
            if (a == 0 || b == 0)
            {
                return 0;
            }
            return Math.Abs(a / gcd(a, b) * b);
        }

        /// <summary>
        /// 兩值之差 a - b；每個值以（分子, 分母）給出，如 CaltaLor.line.evalX/evalY 的結果
        /// </summary>
        public static double delta(Tuple<double, double> a, Tuple<double, double> b)
        {
            return a.Item1 / a.Item2 - b.Item1 / b.Item2;
        }
    }
}
