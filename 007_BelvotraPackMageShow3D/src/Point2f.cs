/*
 * Mutable 2D point with public float x and y coordinates.
 */
namespace Belvotra.PackMage.Show3D
{
    public class Point2f
    {
        public float x;
        public float y;

        public Point2f(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
