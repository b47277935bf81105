/*
 * Builds delegate tables that bind each named operation in a DelCalDetail<T> to the matching
 * CalculateDetail overload for int, Int64, float or double. A caller picks a table by numeric
 * type, reads one of its delegates and passes it to Calculate<T>.DoCal together with the two
 * operands. The compiler picks each overload from the delegate's type argument, so all four tables
 * share the same set of operation names.
 */
using System;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// Holds no state; every table is rebuilt from scratch on each property read.
    /// </summary>
    public class DelegateType
    {
        /// <summary>
        /// Gives the int table. Example: Calculate&lt;int&gt;.DoCal(7, 2,
        /// DelegateType.DelegateInt.Div) returns 3, because the int overload of Div truncates.
        /// </summary>
        public static DelCalDetail<int> DelegateInt
        {
            get
            {
                // A new object and new delegates are made on every access, so two reads of this
                // property never return the same instance. Callers that use a table repeatedly can
                // store it once.
                return new DelCalDetail<int>()
                {
                    Add = new DelCal<int>(CalculateDetail.Add),
                    Dec = new DelCal<int>(CalculateDetail.Dec),
                    Ride = new DelCal<int>(CalculateDetail.Ride),
                    Div = new DelCal<int>(CalculateDetail.Div),
                    Mod = new DelCal<int>(CalculateDetail.Mod),
                    Sin = new DelCal<int>(CalculateDetail.Sin),
                    Asin = new DelCal<int>(CalculateDetail.Asin),
                    Cos = new DelCal<int>(CalculateDetail.Cos),
                    Acos = new DelCal<int>(CalculateDetail.Acos),
                    Tan = new DelCal<int>(CalculateDetail.Tan),
                    Atan = new DelCal<int>(CalculateDetail.Atan),
                    Pow = new DelCal<int>(CalculateDetail.Pow),
                    Sqrt = new DelCal<int>(CalculateDetail.Sqrt),
                    Abs = new DelCal<int>(CalculateDetail.Abs),
                    Ceiling = new DelCal<int>(CalculateDetail.Ceiling),
                    Floor = new DelCal<int>(CalculateDetail.Floor),
                    Log = new DelCal<int>(CalculateDetail.Log),
                    Sign = new DelCal<int>(CalculateDetail.Sign),
                    Truncate = new DelCal<int>(CalculateDetail.Truncate)
                };
            }
        }
        /// <summary>
        /// Gives the Int64 table; DelCal&lt;Int64&gt; binds each name to the Int64 overload. Sign
        /// in that overload returns an int, which widens to Int64.
        /// </summary>
        public static DelCalDetail<Int64> DelegateLong
        {
            get
            {
                return new DelCalDetail<Int64>()
                {
                    Add = new DelCal<Int64>(CalculateDetail.Add),
                    Dec = new DelCal<Int64>(CalculateDetail.Dec),
                    Ride = new DelCal<Int64>(CalculateDetail.Ride),
                    Div = new DelCal<Int64>(CalculateDetail.Div),
                    Mod = new DelCal<Int64>(CalculateDetail.Mod),
                    Sin = new DelCal<Int64>(CalculateDetail.Sin),
                    Asin = new DelCal<Int64>(CalculateDetail.Asin),
                    Cos = new DelCal<Int64>(CalculateDetail.Cos),
                    Acos = new DelCal<Int64>(CalculateDetail.Acos),
                    Tan = new DelCal<Int64>(CalculateDetail.Tan),
                    Atan = new DelCal<Int64>(CalculateDetail.Atan),
                    Pow = new DelCal<Int64>(CalculateDetail.Pow),
                    Sqrt = new DelCal<Int64>(CalculateDetail.Sqrt),
                    Abs = new DelCal<Int64>(CalculateDetail.Abs),
                    Ceiling = new DelCal<Int64>(CalculateDetail.Ceiling),
                    Floor = new DelCal<Int64>(CalculateDetail.Floor),
                    Log = new DelCal<Int64>(CalculateDetail.Log),
                    Sign = new DelCal<Int64>(CalculateDetail.Sign),
                    Truncate = new DelCal<Int64>(CalculateDetail.Truncate)
                };
            }
        }
        /// <summary>
        /// Gives the float table; every float operand goes through the float overloads, which widen
        /// to double for the Math calls and narrow back.
        /// </summary>
        public static DelCalDetail<float> DelegateFloat
        {
            get
            {
                return new DelCalDetail<float>()
                {
                    Add = new DelCal<float>(CalculateDetail.Add),
                    Dec = new DelCal<float>(CalculateDetail.Dec),
                    Ride = new DelCal<float>(CalculateDetail.Ride),
                    Div = new DelCal<float>(CalculateDetail.Div),
                    Mod = new DelCal<float>(CalculateDetail.Mod),
                    Sin = new DelCal<float>(CalculateDetail.Sin),
                    Asin = new DelCal<float>(CalculateDetail.Asin),
                    Cos = new DelCal<float>(CalculateDetail.Cos),
                    Acos = new DelCal<float>(CalculateDetail.Acos),
                    Tan = new DelCal<float>(CalculateDetail.Tan),
                    Atan = new DelCal<float>(CalculateDetail.Atan),
                    Pow = new DelCal<float>(CalculateDetail.Pow),
                    Sqrt = new DelCal<float>(CalculateDetail.Sqrt),
                    Abs = new DelCal<float>(CalculateDetail.Abs),
                    Ceiling = new DelCal<float>(CalculateDetail.Ceiling),
                    Floor = new DelCal<float>(CalculateDetail.Floor),
                    Log = new DelCal<float>(CalculateDetail.Log),
                    Sign = new DelCal<float>(CalculateDetail.Sign),
                    Truncate = new DelCal<float>(CalculateDetail.Truncate)
                };
            }
        }
        /// <summary>
        /// Gives the double table. Example: DoCal(2.0, 10.0, DelegateType.DelegateDouble.Pow)
        /// returns 1024, and DoCal(16.0, 0.0, DelegateDouble.Sqrt) returns 4 because Sqrt ignores
        /// its second operand.
        /// </summary>
        public static DelCalDetail<double> DelegateDouble
        {
            get
            {
                return new DelCalDetail<double>()
                {
                    Add = new DelCal<double>(CalculateDetail.Add),
                    Dec = new DelCal<double>(CalculateDetail.Dec),
                    Ride = new DelCal<double>(CalculateDetail.Ride),
                    Div = new DelCal<double>(CalculateDetail.Div),
                    Mod = new DelCal<double>(CalculateDetail.Mod),
                    Sin = new DelCal<double>(CalculateDetail.Sin),
                    Asin = new DelCal<double>(CalculateDetail.Asin),
                    Cos = new DelCal<double>(CalculateDetail.Cos),
                    Acos = new DelCal<double>(CalculateDetail.Acos),
                    Tan = new DelCal<double>(CalculateDetail.Tan),
                    Atan = new DelCal<double>(CalculateDetail.Atan),
                    Pow = new DelCal<double>(CalculateDetail.Pow),
                    Sqrt = new DelCal<double>(CalculateDetail.Sqrt),
                    Abs = new DelCal<double>(CalculateDetail.Abs),
                    Ceiling = new DelCal<double>(CalculateDetail.Ceiling),
                    Floor = new DelCal<double>(CalculateDetail.Floor),
                    Log = new DelCal<double>(CalculateDetail.Log),
                    Sign = new DelCal<double>(CalculateDetail.Sign),
                    Truncate = new DelCal<double>(CalculateDetail.Truncate)
                };
            }
        }
    }
}
