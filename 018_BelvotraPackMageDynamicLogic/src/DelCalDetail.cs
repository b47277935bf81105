namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// One table of operations for one number type; DelegateType fills it from CalculateDetail.
    /// </summary>
    public class DelCalDetail<T>
    {
        public DelCal<T> Add;
        public DelCal<T> Dec;
        public DelCal<T> Ride;
        public DelCal<T> Div;
        public DelCal<T> Mod;
        public DelCal<T> Sin;
        public DelCal<T> Asin;
        public DelCal<T> Cos;
        public DelCal<T> Acos;
        public DelCal<T> Tan;
        public DelCal<T> Atan;
        public DelCal<T> Pow;
        public DelCal<T> Sqrt;
        public DelCal<T> Abs;
        public DelCal<T> Ceiling;
        public DelCal<T> Floor;
        public DelCal<T> Log;
        public DelCal<T> Sign;
        public DelCal<T> Truncate;
    }
}
