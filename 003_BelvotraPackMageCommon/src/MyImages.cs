using Belvotra.PackMage.Common;
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 创建一个结构体表示图层中的图片属性
    /// </summary>
    public struct MyImages
    {
        //创建了一个“图像”对象，表明图片
        public Image Img;

        //图片属性中的坐标：左下角尖端的坐标
        public PointF Pt;

        //图片属性中的宽度和高度
        public float Width, Height;

        //图片是否被选中的属性
        public bool Selected;

        /// <summary>
        /// 和原点离矩形左下角位置
        /// </summary>
        public TempRect TRect;
    }
}
