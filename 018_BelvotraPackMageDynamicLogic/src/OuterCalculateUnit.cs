/*
 * Declares an internal class whose only constructor takes no arguments and does nothing.
 */
namespace Belvotra.PackMage.DynamicLogic
{
    class OuterCalculateUnit
    {
        public OuterCalculateUnit()
        { 
        
        }
    }
}
