using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Plain holder; Width and Height are stored independently, not computed from edges.
    /// </summary>
    public class DataCalculate
    {
        public float T;//上边界点
        public float B;//下边界点
        public float L;//左边界点
        public float R;//右边界点
        public float Width;//宽度
        public float Height;//高度
    }
}
