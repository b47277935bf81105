using System.Drawing;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 素材图片对象
    /// </summary>
    public struct MyBitmapOp
    {
        //在bmp列表中的编号
        public int BmpIndex;

        //图元左下角的坐标
        public PointF Pt;

        //图元宽度
        public float Width;

        //图元高度
        public float Height;

        //是否选中
        public bool Selected;

        //样式旋转参数
        public RotateFlipType Tran;

        /// <summary>
        /// 原点离矩形左下角位置
        /// </summary>
        public TempRect TRect;
    }
}
