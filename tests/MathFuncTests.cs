/*
 * Checks segment intersection on two cases: the crossing diagonals of a 10 x 10 square, and two
 * parallel horizontal segments 5 apart.
 */
using System.Drawing;
using Belvotra.PackMage.MathFunc;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class MathFuncTests
    {
        [Fact]
        public void CrossingSegmentsIntersectAndParallelOnesDoNot()
        {
            Assert.True(LineFunction.SegmentIntersect(new PointF(0, 0), new PointF(10, 10), new PointF(0, 10), new PointF(10, 0)));
            Assert.False(LineFunction.SegmentIntersect(new PointF(0, 0), new PointF(10, 0), new PointF(0, 5), new PointF(10, 5)));
        }
    }
}
