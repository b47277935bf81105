/*
 * Bundles a point, a box index and a transform expression string into one value; the constructor
 * sets each field from its arguments in order.
 */
namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// 包含了当和DOMDocument相交互时使用的更多的Struct 
    /// </summary>
    public struct LayoutResult
    {
        public System.Drawing.PointF Position;
        public int BoxIndex;
        public string TransformExp;
        public LayoutResult(System.Drawing.PointF pt, int exp, string trexp)
        {
            Position = pt;
            BoxIndex = exp;
            TransformExp = trexp;
        }
    }
}
