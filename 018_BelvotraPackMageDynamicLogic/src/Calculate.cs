/*
 * Applies a caller-supplied two-argument delegate to two values and returns the delegate's result.
 */
namespace Belvotra.PackMage.DynamicLogic
{
    public class Calculate<T>
    {
        public static T DoCal(T t1, T t2, DelCal<T> del)
        {
            return del(t1, t2);
        }
    }
}
