/*
 * Holds a face's fold line as an id and two end points, and turns point text of the form "x@y"
 * into a PointF.
 */
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 面的折线（Id为空时不显示）
    /// </summary>
    public struct SFoldLine
    {
        public string Id;
        public PointF StartPoint;
        public PointF EndPoint;

        public SFoldLine(string id, PointF startPoint, PointF endPoint)
        {
            Id = id;
            StartPoint = startPoint;
            EndPoint = endPoint;
        }
    }

    /// <summary>
    /// 点的文字形式 "x@y" 与 PointF 的转换
    /// </summary>
    internal static class ConvertHelp
    {
        public static PointF ConvertNToF(string s)
        {
            // float.Parse follows the thread culture, which Program sets to invariant, so "." is
            // the decimal mark; text without '@' fails at xy[1].
            var xy = s.Split('@');
            return new PointF(float.Parse(xy[0]), float.Parse(xy[1]));
        }
    }
}
