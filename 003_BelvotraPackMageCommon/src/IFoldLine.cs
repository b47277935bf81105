using System.Drawing;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 折线
    /// </summary>
    public interface IFoldLine
    {
        /// <summary>
        /// 线段Id
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// 开始点
        /// </summary>
        PointF StartPoint { get; set; }

        /// <summary>
        /// 结束点
        /// </summary>
        PointF EndPoint { get; set; }
    }
}
