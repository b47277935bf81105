using System.Collections.Generic;
using System.Drawing;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 面
    /// </summary>
    public interface IPlane
    {
        /// <summary>
        /// 面Id
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// 点的坐标（min，max）
        /// </summary>
        PointF MinPoint { get; set; }

        /// <summary>
        /// MinPoint and MaxPoint together give the bounding corners of the plane, smallest and
        /// largest coordinates.
        /// </summary>
        PointF MaxPoint { get; set; }

        /// <summary>
        /// 包含线路
        /// </summary>
        List<List<PointF>> ContainList { get; set; }

        /// <summary>
        /// 被包含的线路
        /// </summary>
        List<List<PointF>> CoverList { get; set; }
    }
}
