/*
 * Holds the arithmetic and math routines that the delegate tables in DelegateType bind to, with
 * one overload each for int, Int64, float and double. Every routine takes two operands and returns
 * the operand type, so each one fits the two-argument DelCal<T> shape and can be passed to
 * Calculate<T>.DoCal. Single-operand functions ignore the second argument. The integer overloads
 * of the Math-based routines do the work in double and cast the result back, so any fractional
 * part is dropped toward zero.
 */
using System;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// Every member is static and stateless, so the routines can be called in any order and from
    /// any thread.
    /// </summary>
    public class CalculateDetail
    {
        //加法
        public static int Add(int i, int j)
        {
            // Integer sums wrap on overflow unless the build enables checked arithmetic; float and
            // double sums go to Infinity instead.
            return i + j;
        }
        public static Int64 Add(Int64 i, Int64 j)
        {
            return i + j;
        }
        public static float Add(float i, float j)
        {
            return i + j;
        }
        public static double Add(double i, double j)
        {
            return i + j;
        }
        //减法
        public static int Dec(int i, int j)
        {
            // Subtracts j from i, so the operand order matters: Dec(3, 5) gives -2.
            return i - j;
        }
        public static Int64 Dec(Int64 i, Int64 j)
        {
            return i - j;
        }
        public static double Dec(double i, double j)
        {
            return i - j;
        }
        public static float Dec(float i, float j)
        {
            return i - j;
        }
        //乘法
        public static int Ride(int i, int j)
        {
            // Same overflow behaviour as Add; for example, int 65536 * 65536 wraps to 0 in an
            // unchecked context.
            return i * j;
        }
        public static Int64 Ride(Int64 i, Int64 j)
        {
            return i * j;
        }
        public static float Ride(float i, float j)
        {
            return i * j;
        }
        public static double Ride(double i, double j)
        {
            return i * j;
        }
        //除法
        public static int Div(int i, int j)
        {
            // Integer division truncates toward zero (-7 / 2 gives -3) and throws
            // DivideByZeroException when j is 0.
            return i / j;
        }
        public static Int64 Div(Int64 i, Int64 j)
        {
            // Same rules as the int overload: truncation toward zero, and an exception on a zero
            // divisor.
            return i / j;
        }
        public static float Div(float i, float j)
        {
            // Floating division by zero does not throw: 1 / 0 gives Infinity and 0 / 0 gives NaN.
            return i / j;
        }
        public static double Div(double i, double j)
        {
            return i / j;
        }
        //取模
        public static int Mod(int i, int j)
        {
            // The remainder takes the sign of i (-7 % 3 gives -1), and a zero j throws
            // DivideByZeroException.
            return i % j;
        }
        public static Int64 Mod(Int64 i, Int64 j)
        {
            return i % j;
        }
        public static float Mod(float i, float j)
        {
            // Floating remainder keeps fractions (5.5 % 2 gives 1.5) and yields NaN for a zero j.
            return i % j;
        }
        public static double Mod(double i, double j)
        {
            return i % j;
        }
        //正弦
        public static int Sin(int i, int j)
        {
            // Works in radians and ignores j; for int almost every result truncates to 0, for
            // example Sin(1) is 0.84, which becomes 0.
            return (int)Math.Sin(i);
        }
        public static Int64 Sin(Int64 i, Int64 j)
        {
            return (Int64)Math.Sin(i);
        }
        public static float Sin(float i, float j)
        {
            return (float)Math.Sin(i);
        }
        public static double Sin(double i, double j)
        {
            return Math.Sin(i);
        }
        //反正弦
        public static int Asin(int i, int j)
        {
            // Only inputs from -1 to 1 have an arcsine; for int that leaves -1, 0 and 1, and
            // Asin(1) is about 1.57, which becomes 1. Other inputs give NaN before the cast.
            return (int)Math.Asin(i);
        }
        public static Int64 Asin(Int64 i, Int64 j)
        {
            return (Int64)Math.Asin(i);
        }
        public static float Asin(float i, float j)
        {
            return (float)Math.Asin(i);
        }
        public static double Asin(double i, double j)
        {
            return Math.Asin(i);
        }
        //余弦
        public static int Cos(int i, int j)
        {
            // Radian input; Cos(0) gives 1, while Cos(1) is 0.54, which truncates to 0 for int.
            return (int)Math.Cos(i);
        }
        public static Int64 Cos(Int64 i, Int64 j)
        {
            return (Int64)Math.Cos(i);
        }
        public static float Cos(float i, float j)
        {
            return (float)Math.Cos(i);
        }
        public static double Cos(double i, double j)
        {
            return Math.Cos(i);
        }
        //反余弦
        public static int Acos(int i, int j)
        {
            // Defined only for inputs from -1 to 1; Acos(-1) is about 3.14, which becomes 3 for
            // int.
            return (int)Math.Acos(i);
        }
        public static Int64 Acos(Int64 i, Int64 j)
        {
            return (Int64)Math.Acos(i);
        }
        public static float Acos(float i, float j)
        {
            return (float)Math.Acos(i);
        }
        public static double Acos(double i, double j)
        {
            return Math.Acos(i);
        }
        //正切
        public static int Tan(int i, int j)
        {
            // Radian input; Tan(1) is about 1.56, which becomes 1 for int.
            return (int)Math.Tan(i);
        }
        public static Int64 Tan(Int64 i, Int64 j)
        {
            return (Int64)Math.Tan(i);
        }
        public static float Tan(float i, float j)
        {
            return (float)Math.Tan(i);
        }
        public static double Tan(double i, double j)
        {
            return Math.Tan(i);
        }
        //反正切
        public static int Atan(int i, int j)
        {
            // Accepts any input and stays between -pi/2 and pi/2, so int results are only -1, 0 or
            // 1 (Atan(1) is 0.785, which becomes 0).
            return (int)Math.Atan(i);
        }
        public static Int64 Atan(Int64 i, Int64 j)
        {
            return (Int64)Math.Atan(i);
        }
        public static float Atan(float i, float j)
        {
            return (float)Math.Atan(i);
        }
        public static double Atan(double i, double j)
        {
            return Math.Atan(i);
        }
        //平方(直接使用此函数实现相乘即可)
        public static int Pow(int i, int j)
        {
            // Unlike the single-operand routines, this one uses j as the exponent: Pow(2, 3) gives
            // 8. A negative exponent gives 0 for int, for example 0.5 becomes 0.
            return (int)Math.Pow(i,j);
        }
        public static Int64 Pow(Int64 i, Int64 j)
        {
            return (Int64)Math.Pow(i,j);
        }
        public static float Pow(float i, float j)
        {
            return (float)Math.Pow(i, j);
        }
        public static double Pow(double i, double j)
        {
            return Math.Pow(i, j);
        }
        //平方根
        public static int Sqrt(int i, int j)
        {
            // Ignores j; Sqrt(10) is 3.16, which becomes 3, and a negative input gives NaN before
            // the cast.
            return (int)Math.Sqrt(i);
        }
        public static Int64 Sqrt(Int64 i, Int64 j)
        {
            return (Int64)Math.Sqrt(i);
        }
        public static float Sqrt(float i, float j)
        {
            return (float)Math.Sqrt(i);
        }
        public static double Sqrt(double i, double j)
        {
            return Math.Sqrt(i);
        }
        //绝对值
        public static int Abs(int i, int j)
        {
            // Computes through double and casts back, so Abs(-5) gives 5; j is ignored.
            return (int)Math.Abs((double)i);
        }
        public static Int64 Abs(Int64 i, Int64 j)
        {
            return (Int64)Math.Abs((double)i);
        }
        public static float Abs(float i, float j)
        {
            return (float)Math.Abs(i);
        }
        public static double Abs(double i, double j)
        {
            return Math.Abs(i);
        }
        //天花板
        public static int Ceiling(int i, int j)
        {
            // For int the value converts to double exactly, so Ceiling returns the input
            // unchanged; the floating overloads round up, so 2.1 gives 3 and -2.1 gives -2.
            return (int)Math.Ceiling((double)i);
        }
        public static Int64 Ceiling(Int64 i, Int64 j)
        {
            return (Int64)Math.Ceiling((double)i);
        }
        public static float Ceiling(float i, float j)
        {
            return (float)Math.Ceiling(i);
        }
        public static double Ceiling(double i, double j)
        {
            return Math.Ceiling(i);
        }
        //地板
        public static int Floor(int i, int j)
        {
            // Rounds toward negative infinity: 2.9 gives 2 and -2.1 gives -3. Int inputs come back
            // unchanged.
            return (int)Math.Floor((double)i);
        }
        public static Int64 Floor(Int64 i, Int64 j)
        {
            return (Int64)Math.Floor((double)i);
        }
        public static float Floor(float i, float j)
        {
            // The float is widened to double for Math.Floor and the result is narrowed back.
            return (float)Math.Floor((double)i);
        }
        public static double Floor(double i, double j)
        {
            return (double)Math.Floor(i);
        }
        //返回指定数字的以 10 为底的对数。 
        public static int Log(int i, int j)
        {
            // Uses base 10: Log(1000) gives 3, while Log(999) is 2.9996, which becomes 2 for int.
            // Zero gives -Infinity and a negative input gives NaN.
            return (int)Math.Log10(i);
        }
        public static Int64 Log(Int64 i, Int64 j)
        {
            return (Int64)Math.Log10(i);
        }
        public static float Log(float i, float j)
        {
            return (float)Math.Log10(i);
        }
        public static double Log(double i, double j)
        {
            return Math.Log10(i);
        }
        //符号 负1，0，1
        public static int Sign(int i, int j)
        {
            // Returns -1, 0 or 1 according to the sign of i.
            return (int)System.Math.Sign(i);
        }
        public static Int64 Sign(Int64 i, Int64 j)
        {
            return (int)System.Math.Sign(i);
        }
        public static float Sign(float i, float j)
        {
            // Math.Sign throws ArithmeticException for a NaN argument, so this overload and the
            // double one fail on NaN.
            return (float)System.Math.Sign(i);
        }
        public static double Sign(double i, double j)
        {
            return (double)System.Math.Sign(i);
        }
        //截去小数，只留下整数部分
        public static int Truncate(int i, int j)
        {
            // Drops the fraction toward zero; for int the input is returned unchanged.
            return (int)Math.Truncate((double)i);
        }
        public static Int64 Truncate(Int64 i, Int64 j)
        {
            return (Int64)Math.Truncate((double)i);
        }
        public static float Truncate(float i, float j)
        {
            // Truncation moves toward zero, unlike Floor: -2.7 gives -2.
            return (float)Math.Truncate(i);
        }
        public static double Truncate(double i, double j)
        {
            return Math.Truncate(i);
        }
    }
}
