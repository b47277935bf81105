/*
 * Finds the closed outer outline of a set of parts by writing each part as a line expression and
 * passing the joined text to the string overload of GoGetClosedLoop.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belvotra.PackMage.BaseForDraw;

namespace Belvotra.PackMage.Design
{
    public static partial class TestFor97Class
    {
        /// <summary>
        /// 一组零件的外轮廓：零件写成线段表达式后同样求闭合外框
        /// </summary>
        private static PointF[] GoGetClosedLoop(Dictionary<int, Parts> parts)
        {
            // Expressions are joined in dictionary enumeration order with nothing added between
            // them.
            return GoGetClosedLoop(string.Concat(parts.Values.Select(p => p.ToLineExpressPoly())));
        }
    }
}
