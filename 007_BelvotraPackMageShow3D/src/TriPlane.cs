/*
 * Splits one outline into triangles with LibTessDotNet and stores each triangle as three points;
 * GetVertex2D returns scaled copies of them.
 */
using LibTessDotNet;

namespace Belvotra.PackMage.Show3D
{
    /// <summary>
    /// 将面的轮廓点分成三角形（用于画面）
    /// </summary>
    public class TriPlane
    {
        /// <summary>
        /// 三角形，每个三个点（逆时针）
        /// </summary>
        public Vertex2D[][] ResultVertex2D;

        public TriPlane(Vertex2D[] vertexs)
        {
            var cv = new ContourVertex[vertexs.Length];
            for (int i = 0; i < vertexs.Length; i++)
                cv[i].Position = new Vec3() { X = vertexs[i].x, Y = vertexs[i].y };
            var tess = new Tess();
            tess.AddContour(cv, ContourOrientation.CounterClockwise);
            // The contour is declared counterclockwise, and the positive winding rule keeps
            // regions of positive winding. Polygons of at most 3 points are triangles.
            tess.Tessellate(WindingRule.Positive, ElementType.Polygons, 3);

            ResultVertex2D = new Vertex2D[tess.ElementCount][];
            for (int i = 0; i < tess.ElementCount; i++)
            {
                ResultVertex2D[i] = new Vertex2D[3];
                for (int j = 0; j < 3; j++)
                {
                    // Elements holds three vertex indices per triangle, so triangle i uses entries
                    // 3i to 3i+2.
                    var p = tess.Vertices[tess.Elements[i * 3 + j]].Position;
                    ResultVertex2D[i][j] = new Vertex2D(p.X, p.Y);
                }
            }
        }

        /// <summary>
        /// 缩放后的三角形
        /// </summary>
        public Vertex2D[][] GetVertex2D(float zoom)
        {
            var res = new Vertex2D[ResultVertex2D.Length][];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = new Vertex2D[ResultVertex2D[i].Length];
                for (int j = 0; j < res[i].Length; j++)
                    res[i][j] = ResultVertex2D[i][j].Scale(zoom);
            }
            return res;
        }
    }
}
