/*
 * Tests a long for primality by trial division up to its square root.
 */
using System;

namespace Belvotra.PackMage.MathFunc
{
    public class MathEx
    {
        // 素数判断
        public static Boolean IsPrime(long x)
        {
            if (x <= 2)
                return (x == 2);
            if (x % 2 == 0)
                return false;
            // Rounding up keeps exact roots: for 9, m is 3, so 3 divides it.
            long m = (long)Math.Ceiling(Math.Sqrt(x));
            for (long i = 3; i <= m; i++)
            {
                if (x % i == 0)
                    return false;
            }
            return true;
        }
    }
}
