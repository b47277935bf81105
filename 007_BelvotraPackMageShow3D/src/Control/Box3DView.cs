/*
 * Shows a box in 3D by folding its flat faces up along their fold lines and drawing them with
 * OpenGL. SetFaces builds, for each face, the chain of fold lines from the bottom base face up to
 * itself, and records the flat layout's bounds. SetTexture loads one image, which is stretched
 * over those bounds. Fold resets the progress to 0 and starts the Movie timer; its callback raises
 * the progress by 1/25 per tick and repaints. Each paint applies every face's chain at the current
 * progress and then draws that face's triangles. A left-button drag turns the view, and a double
 * click replays the folding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gl = Tao.OpenGl.Gl;

namespace Belvotra.PackMage.Show3D.Control
{
    /// <summary>
    /// 3D 盒型预览：持有 GL 画面，把各面（FaceData）沿折线折起来画，带灯光、贴图和折叠动画。
    /// </summary>
    public class Box3DView : UserControl
    {
        /// <summary>
        /// 一个面和它从最底的基准面到自己的折线（基准面的在前）
        /// </summary>
        public class Face
        {
            public FaceData Data;
            /// <summary>
            /// Render applies these base first. With OpenGL's matrix order, the face's own fold
            /// acts on its flat points first, and each base fold then carries the result along, so
            /// this order matters.
            /// </summary>
            public List<FoldLine> Folds = new List<FoldLine>();
        }

        /// <summary>
        /// 动画步数
        /// </summary>
        private const int FoldSteps = 25;
        public const int TextureId = 1;

        /// <summary>
        /// 画出的各面
        /// </summary>
        public List<Face> Faces = new List<Face>();
        /// <summary>
        /// The union of all faces' flat extents; Empty until SetFaces. It is used for scaling,
        /// centring and texture coordinates.
        /// </summary>
        private RectangleF _bounds;
        private bool _hasTexture;
        /// <summary>
        /// View rotation in degrees about X and Y, starting with a tilt of -30 about X.
        /// </summary>
        private float _rotX = -30, _rotY = 0;
        private Point _lastMouse;

        private Movie Movie = new Movie();
        /// <summary>
        /// 折叠进度，0 为展开，1 为折好
        /// </summary>
        private float Percent = 1f;

        public Box3DView()
        {
            BackColor = Color.White;
            Movie.Interval = 40;
            // Each tick adds 1/25, and Math.Min stops it at 1, so a fold from 0 takes 25 ticks.
            Movie.Refrash = () =>
            {
                Percent = Math.Min(1f, Percent + 1f / FoldSteps);
                Invalidate();
            };
        }

        /// <summary>
        /// 设置要显示的面；没有折叠角度的面按 0 到 maxAngle 折
        /// </summary>
        public void SetFaces(IDictionary<string, FaceData> faces, float maxAngle = 90)
        {
            // Must run before the bounds loop: BuildFaces calls Init on faces whose PData is null.
            Faces = BuildFaces(faces, maxAngle);
            _bounds = RectangleF.Empty;
            foreach (var f in faces.Values)
            {
                float x0, y0, x1, y1;
                f.PData.GetMinMax(out x0, out y0, out x1, out y1);
                // An extent with x0 greater than x1 is treated as empty and skipped.
                if (x0 > x1) continue;
                var r = RectangleF.FromLTRB(x0, y0, x1, y1);
                // A union with the Empty rectangle would pull in the origin, so the first extent
                // is taken as it is.
                _bounds = _bounds.IsEmpty ? r : RectangleF.Union(_bounds, r);
            }
            Invalidate();
        }

        /// <summary>
        /// 由面数据生成各面的折线链
        /// </summary>
        private static List<Face> BuildFaces(IDictionary<string, FaceData> faces, float maxAngle = 90)
        {
            // Each face's own fold line is stored by id, or null when the face has none.
            var own = new Dictionary<string, FoldLine?>();
            foreach (var item in faces)
            {
                var fd = item.Value;
                if (fd.PData == null) fd.Init();
                own[item.Key] = GetFoldLine(fd, maxAngle);
            }

            var res = new List<Face>();
            foreach (var item in faces)
            {
                var face = new Face() { Data = item.Value };
                var seen = new HashSet<string>();
                string id = item.Key;
                // 从自己往基准面走，遇到不存在或重复的面就停
                while (id != null && faces.ContainsKey(id) && seen.Add(id))
                {
                    // Insert at the front puts base folds first. Example: C has base B and B has
                    // base A; the loop visits C, then B, then A, giving [A, B, C], minus any face
                    // without a fold. The loop stops at a null BaseID, a missing id or a repeated
                    // id.
                    if (own[id].HasValue) face.Folds.Insert(0, own[id].Value);
                    id = faces[id].BaseID;
                }
                res.Add(face);
            }
            return res;
        }

        /// <summary>
        /// 面自己的折线；线的方向让面在线的右边，这样正的角度把面折向背后
        /// </summary>
        private static FoldLine? GetFoldLine(FaceData fd, float maxAngle)
        {
            // Equal end points mean the face has no fold of its own.
            if (fd.FoldFrom.Equals(fd.FoldTo)) return null;

            Vertex2D v1 = new Vertex2D(fd.FoldFrom.X, fd.FoldFrom.Y);
            Vertex2D v2 = new Vertex2D(fd.FoldTo.X, fd.FoldTo.Y);
            double cx = 0, cy = 0, area = 0;
            foreach (var t in fd.PData)
            {
                if (t.Count < 3) continue;
                // Half the absolute cross product is the triangle's area. Only the first three
                // points of each polygon count. Example: (0,0), (2,0), (0,2) gives area 2 and
                // centroid (2/3, 2/3).
                double a = Math.Abs((t[1].X - t[0].X) * (t[2].Y - t[0].Y) - (t[2].X - t[0].X) * (t[1].Y - t[0].Y)) / 2;
                cx += a * (t[0].X + t[1].X + t[2].X) / 3;
                cy += a * (t[0].Y + t[1].Y + t[2].Y) / 3;
                area += a;
            }
            // A positive cross product means the area-weighted centroid lies to the left of v1→v2
            // in x-right, y-up terms; swapping the ends puts it on the right. Example: the line
            // (0,0)→(1,0) with centroid (0,1) gives 1, so the ends are swapped. Faces with zero
            // area keep the given order.
            if (area > 0 && (v2.x - v1.x) * (cy / area - v1.y) - (v2.y - v1.y) * (cx / area - v1.x) > 0)
            {
                var t = v1; v1 = v2; v2 = t;
            }

            FoldLine f = new FoldLine();
            f.Line = new Vertex2D[] { v1, v2 };
            f.MaxAngle = maxAngle;
            // Without an angle expression the phases run from 0 to maxAngle; otherwise
            // SetFoldAngle reads AngleExp.
            if (string.IsNullOrWhiteSpace(fd.AngleExp))
                f.PhaseAngle = new float[] { 0, maxAngle };
            else
                f.SetFoldAngle(fd.AngleExp);
            return f;
        }

        /// <summary>
        /// 贴图：图片铺满整个盒子的展开范围（图片第一行在展开图的上边）
        /// </summary>
        public void SetTexture(Bitmap bmp)
        {
            // The flag is set before the null return, so passing null turns texturing off for
            // later paints.
            _hasTexture = bmp != null;
            if (bmp == null) return;
            // Converts a new Bitmap made from the image to Texture.PixelFormat, then loads it
            // under TextureId.
            Bitmap tex = Texture.GetNewPixelFormat(new Bitmap(bmp), Texture.PixelFormat);
            Texture.LoadTextures(tex, TextureId);
            Invalidate();
        }

        /// <summary>
        /// 从展开开始播放折叠动画
        /// </summary>
        public void Fold()
        {
            // Percent goes back to 0, the flat layout. RunTimes is set to the number of 1/25 steps
            // needed to return to 1.
            Percent = 0;
            Movie.RunTimes = FoldSteps;
            Movie.IsRunning = true;
        }

        private void Render()
        {
            // Math.Max keeps the viewport at least 1 by 1 when the control has zero width or
            // height.
            View.Init(new Size(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height)));
            View.SetBackColor(BackColor);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();
            Light.On();
            Blend.SetBlend(BlendMode.Hole);
            View.LineSmooth();

            Gl.glRotatef(_rotX, 1, 0, 0);
            Gl.glRotatef(_rotY, 0, 1, 0);
            float size = Math.Max(_bounds.Width, _bounds.Height);
            // Maps the larger side of the bounds to 2 * Settings.zoom. Example: bounds of 400 by
            // 300 with zoom 1 give s = 0.005. The negative Y scale flips the layout's Y axis on
            // screen.
            float s = size > 0 ? 2 * Settings.zoom / size : 1;
            Gl.glScalef(s, -s, s);
            // Because OpenGL applies this translation to the points before the scale, it centres
            // the bounds at the origin, and Settings.Offset is in layout units.
            Gl.glTranslatef(-(_bounds.Left + _bounds.Right) / 2 + Settings.Offset.x, -(_bounds.Top + _bounds.Bottom) / 2 + Settings.Offset.y, Settings.Offset.z);

            foreach (var face in Faces)
            {
                // Push and Pop keep each face's fold rotations from reaching the next face.
                Gl.glPushMatrix();
                foreach (var f in face.Folds)
                    View.RorateByLine(f.GetCurrentAngle(Percent, 0), f.Line[0].ToVertex3D(0), f.Line[1].ToVertex3D(0));

                // Texturing is switched per face and turned off again after each face.
                if (_hasTexture) Texture.On(); else Texture.Off();
                Gl.glColor4f(1f, 1f, 1f, 1f);
                Gl.glBegin(Gl.GL_TRIANGLES);
                // One +Z normal serves the whole face; the fold rotations turn it along with the
                // face.
                Gl.glNormal3f(0f, 0f, 1f);
                foreach (var poly in face.Data.PData)
                    foreach (var p in poly)
                    {
                        if (_hasTexture)
                            Gl.glTexCoord2f((p.X - _bounds.Left) / _bounds.Width, (p.Y - _bounds.Top) / _bounds.Height);
                        Gl.glVertex3f(p.X, p.Y, 0f);
                    }
                Gl.glEnd();

                Texture.Off();
                Gl.glPopMatrix();
            }
            Light.Off();
            Gl.glFlush();
            // Optional hook that runs after each frame is flushed.
            if (Settings.Render3D != null) Settings.Render3D();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Render();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _lastMouse = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // One pixel of drag turns the view by one degree. Horizontal drag turns about Y,
                // vertical drag about X.
                _rotY += e.X - _lastMouse.X;
                _rotX += e.Y - _lastMouse.Y;
                _lastMouse = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            Fold();
            base.OnMouseDoubleClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Stopping the timer keeps its callback from invalidating a disposed control.
            if (disposing) Movie.IsRunning = false;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// 3D 预览窗口（设计页的 3D 按钮和贴图页打开它）
    /// </summary>
    public class Box3DForm : Form
    {
        public Box3DView View3D = new Box3DView() { Dock = DockStyle.Fill };

        public Box3DForm()
        {
            Text = "3D";
            // The window's client size comes from Settings.RenderSize.
            ClientSize = Settings.RenderSize;
            Controls.Add(View3D);
        }

        /// <summary>
        /// 打开窗口并播放折叠动画
        /// </summary>
        public static Box3DForm Open(IDictionary<string, FaceData> faces, Bitmap texture = null, float maxAngle = 90)
        {
            var form = new Box3DForm();
            form.View3D.SetFaces(faces, maxAngle);
            form.View3D.SetTexture(texture);
            // Folding starts once the form is shown, after the Enter3D hook, so the animation
            // plays while visible.
            form.Shown += (s, e) =>
            {
                if (Settings.Enter3D != null) Settings.Enter3D();
                form.View3D.Fold();
            };
            // Shown without blocking; the caller gets the form back.
            form.Show();
            return form;
        }
    }
}
