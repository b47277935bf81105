/*
 * Shared scale values and float tolerances for the geometry helpers.
 */
namespace TessBed
{
    public class DataFor3D
    {
        public static float Cal = 12f;
        /// <summary>
        /// Set once from Cal at type initialization, while FoldWidth rereads both.
        /// </summary>
        public static float Diff = Cal / 2;
        public static float FoldWidth { get { return Cal + Diff; } }

        public const float E3 = 0.001f;
        public const float E4 = 0.0001f;
        public const float E5 = 0.00001f;
    }
}
