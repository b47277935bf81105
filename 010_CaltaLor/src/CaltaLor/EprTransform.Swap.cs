namespace CaltaLor
{
    public partial class EprTransform
    {
        /// <summary>
        /// A quarter turn or a diagonal mirror exchanges the two axes.
        /// </summary>
        internal void Swap()
        {
            int x = OrientX;
            OrientX = OrientY;
            OrientY = x;
        }
    }
}
