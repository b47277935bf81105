/*
 * Holds a name, a parameter-name list and detail text, and declares a generic two-operand
 * delegate.
 */
using System.Collections.Generic;
namespace Belvotra.PackMage.DynamicLogic
{
    public struct CustomFunc
    {
        public string Name;
        public List<string> Params;
        public string Detail;
    }
    public delegate T DelCal<T>(T t1, T t2);
}
