/*
 * Wraps fixed-function OpenGL calls made through Tao for a 3D view: blend modes, texture upload,
 * projection, lighting and box drawing all change global state of the current GL context, so their
 * effect depends on call order. FaceData holds one panel's outline expression, its cut and fold
 * lines and callbacks. Its Init tessellates the outline, and only after that can InitSplitLines
 * cut the lines against that polygon. The image helpers pad bitmaps to power-of-two sides, leave
 * rectangles out of them or copy their pixels into byte arrays, and Movie drives repeated redraws
 * from a Windows Forms timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Belvotra.PackMage.Show3D
{
    #region Blend
    public class Blend
    {
        /// <summary>
        /// Each listed mode sets all three switches (blending, depth test, alpha test), so the
        /// result does not depend on which mode ran before; an unlisted mode leaves the state as it
        /// was.
        /// </summary>
        static public void SetBlend(BlendMode mode)
                {
                    switch (mode)
                    {
                        // Additive mode: glBlendFunc(GL_SRC_COLOR, GL_ONE) weights each fragment
                        // by its own colour and adds it to the framebuffer, so a source channel of
                        // 0.5 adds 0.25. The current colour becomes half grey, and with depth
                        // testing off the surface neither hides nor is hidden by depth.
                        case BlendMode.HalphAlpha:
                            Tao.OpenGl.Gl.glColor4f(0.5f,0.5f,0.5f,1.0f );
                            Tao.OpenGl.Gl.glBlendFunc(Tao.OpenGl.Gl.GL_SRC_COLOR, Tao.OpenGl.Gl.GL_ONE);
                            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_BLEND);
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_DEPTH_TEST);
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_ALPHA_TEST);
                            break;
                        // Cut-out mode: fragments whose alpha is not above 0.9 are discarded, so
                        // texels with alpha 0 leave holes while the rest is drawn opaque with
                        // normal depth testing.
                        case BlendMode.Hole:
                            Tao.OpenGl.Gl.glAlphaFunc(Tao.OpenGl.Gl.GL_GREATER, 0.9f);
                            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_DEPTH_TEST);
                            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_ALPHA_TEST);
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_BLEND);
                            break;
                        // Turns blending and both tests off, which also leaves depth testing
                        // disabled for whatever is drawn next.
                        case BlendMode.Close:
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_DEPTH_TEST);
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_ALPHA_TEST);
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_ALPHA);
                            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_BLEND); 
                            break;
                        default:
                            break;
                    }

                }
    }
    #endregion

    #region Texture

    public class Texture
    {
        /// <summary>
        /// Layout used to lock bitmaps in LoadTextures. GDI+ stores 32bppArgb bytes as B, G, R, A,
        /// hence GL_BGRA_EXT in the upload. A format with another pixel size would make
        /// glTexImage2D read the wrong number of bytes per pixel.
        /// </summary>
        public static PixelFormat PixelFormat = PixelFormat.Format32bppArgb;

        static public void On()
        {
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_TEXTURE_2D);
        }
        static public void Off()
        {
            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_TEXTURE_2D);
        }

        /// <summary>
        /// Uploads the bitmap to the given texture name with nearest-neighbour filtering and a
        /// single level; because the minifying filter is GL_NEAREST, no mipmaps are needed for the
        /// texture to be complete. The bitmap is unlocked and disposed here, so the caller must not
        /// use it afterwards. A failure is rethrown as ArgumentException carrying the texture
        /// number, and a GL context must be current.
        /// </summary>
        public static void LoadTextures(Bitmap bitmap, int texture)
        {
            BitmapData bitmapdata = null;
            try
            {
                Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                bitmapdata = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat);

                Tao.OpenGl.Gl.glBindTexture(Tao.OpenGl.Gl.GL_TEXTURE_2D, texture);
                Tao.OpenGl.Gl.glTexParameteri(Tao.OpenGl.Gl.GL_TEXTURE_2D, Tao.OpenGl.Gl.GL_TEXTURE_MIN_FILTER, Tao.OpenGl.Gl.GL_NEAREST);
                Tao.OpenGl.Gl.glTexParameteri(Tao.OpenGl.Gl.GL_TEXTURE_2D, Tao.OpenGl.Gl.GL_TEXTURE_MAG_FILTER, Tao.OpenGl.Gl.GL_NEAREST);
                // Rows of 32-bit pixels are always a multiple of four bytes long, which matches
                // OpenGL's default unpack alignment, so Scan0 can be passed directly.
                Tao.OpenGl.Gl.glTexImage2D(Tao.OpenGl.Gl.GL_TEXTURE_2D, 0, Tao.OpenGl.Gl.GL_RGBA, bitmap.Width, bitmap.Height, 0, Tao.OpenGl.Gl.GL_BGRA_EXT, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE, bitmapdata.Scan0);



            }
            catch (Exception ex)
            {
                throw new ArgumentException("加载材质[" + texture + "]出错：" + ex.Message);
            }
            finally
            {
                if (bitmap != null)
                {
                    bitmap.UnlockBits(bitmapdata);
                    bitmap.Dispose();
                }
            }


        }

        /// <summary>
        /// 生成不同的图像头的位图，如24位转为32.用于纹理
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pixelFormat"></param>
        /// <returns></returns>
        static public Bitmap GetNewPixelFormat(Bitmap input, PixelFormat pixelFormat)
        {
            // When no conversion is needed, the input itself is returned; a caller that disposes
            // the result, as LoadTextures does, then disposes the input too.
            if (pixelFormat == input.PixelFormat) return input;

            Bitmap output = new Bitmap(input.Width, input.Height, pixelFormat);
            output.SetResolution(input.HorizontalResolution, input.VerticalResolution);

            using (Graphics g = Graphics.FromImage(output))
            {

                // Drawing at the origin with matching resolution copies the pixels one to one
                // while GDI+ converts them, for example 24bpp into 32bpp with opaque alpha.
                g.DrawImage(input, new Point(0, 0));
            }
            return output;
        }
    }
    #endregion

    #region  View
    public class View
    {
        /// <summary>
        /// Sets the viewport to the whole size and rebuilds the projection: a 25 degree vertical
        /// field of view, aspect width/height, near 1 and far 15, then a move of 4 units along -z
        /// baked into the projection, so eye-space z = -10 ends up 14 deep, inside the far plane.
        /// The matrix mode is left at GL_MODELVIEW. The push acts on the stack current on entry and
        /// the pop on the modelview stack. A height of 0 makes the aspect infinite or NaN.
        /// </summary>
        static public void Init(System.Drawing.Size size)
        {
            Tao.OpenGl.Gl.glViewport(0, 0, size.Width, size.Height);
            Tao.OpenGl.Gl.glPushMatrix();
            Tao.OpenGl.Gl.glMatrixMode(Tao.OpenGl.Gl.GL_PROJECTION);
            Tao.OpenGl.Gl.glLoadIdentity();
            Tao.OpenGl.Glu.gluPerspective(25, (double)size.Width / size.Height, 1, 15);
            Tao.OpenGl.Gl.glTranslatef(0f, 0f, -4f);
            Tao.OpenGl.Gl.glMatrixMode(Tao.OpenGl.Gl.GL_MODELVIEW);
            Tao.OpenGl.Gl.glPopMatrix();
        }

        /// <summary>
        /// Same projection as the other overload, but the viewport's lower-left corner sits at (x,
        /// y) in window pixels, which lets the view occupy a sub-rectangle of the window; the
        /// aspect still comes from size alone.
        /// </summary>
        static public void Init(int x,int y,System.Drawing.Size size)
        {
            Tao.OpenGl.Gl.glViewport(x, y, size.Width, size.Height);
            Tao.OpenGl.Gl.glPushMatrix();
            Tao.OpenGl.Gl.glMatrixMode(Tao.OpenGl.Gl.GL_PROJECTION);
            Tao.OpenGl.Gl.glLoadIdentity();
            Tao.OpenGl.Glu.gluPerspective(25, (double)size.Width / size.Height, 1, 15);
            Tao.OpenGl.Gl.glTranslatef(0f, 0f, -4f);
            Tao.OpenGl.Gl.glMatrixMode(Tao.OpenGl.Gl.GL_MODELVIEW);
            Tao.OpenGl.Gl.glPopMatrix();
        }

        static public void SetBackColor(System.Drawing.Color backColor)
        {
            // Byte channels are scaled to 0–1 (128 gives about 0.502), and alpha is always 1
            // whatever backColor.A holds.
            Tao.OpenGl.Gl.glClearColor(backColor.R / 255f, backColor.G / 255f, backColor.B / 255f, 1.0f);
        }

        static public void SetBackColor(float r, float g, float b, float a)
        {
            Tao.OpenGl.Gl.glClearColor(r, g, b, a);
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        static public void SetBackground()
        {

            // One quad spanning -5.3 to 5.3 in x and y at z = -10, with the whole bound texture
            // mapped once; binding and enabling the texture are left to the caller. With an
            // identity modelview and View.Init's projection it lies 14 units away, where the
            // visible half-height is about 14 × tan(12.5°) ≈ 3.1. The quad therefore fills the
            // view for aspects up to about 1.7.
            Tao.OpenGl.Gl.glBegin(Tao.OpenGl.Gl.GL_QUADS);
            Tao.OpenGl.Gl.glNormal3f(0.0f, 1.0f, 1.0f);
            float k = 5.3f;
            float deep = 10.0f;
            Tao.OpenGl.Gl.glTexCoord2f(0.0f, 0.0f); Tao.OpenGl.Gl.glVertex3f(-k, -k, -deep);
            Tao.OpenGl.Gl.glTexCoord2f(1.0f, 0.0f); Tao.OpenGl.Gl.glVertex3f(k, -k, -deep);
            Tao.OpenGl.Gl.glTexCoord2f(1.0f, 1.0f); Tao.OpenGl.Gl.glVertex3f(k, k, -deep);
            Tao.OpenGl.Gl.glTexCoord2f(0.0f, 1.0f); Tao.OpenGl.Gl.glVertex3f(-k, k, -deep);
            Tao.OpenGl.Gl.glEnd();
        }


        /// <summary>
        /// Rotates the current matrix by rotateAngle degrees about the line through p1 and p2
        /// rather than an axis through the origin. OpenGL multiplies each new transform on the
        /// right, so vertices are shifted by -p1, rotated about direction p2 - p1, then shifted
        /// back; reordering the calls would move the pivot. A zero angle leaves the matrix
        /// untouched.
        /// </summary>
        public static void RorateByLine(float rotateAngle, Vertex3D p1,Vertex3D p2)
        {
            if (rotateAngle == 0) return;
            Tao.OpenGl.Gl.glTranslatef(p1.x, p1.y, p1.z);
            Tao.OpenGl.Gl.glRotatef(rotateAngle,p2.x-p1.x,p2.y-p1.y,p2.z-p1.z);
            Tao.OpenGl.Gl.glTranslatef(-p1.x,-p1.y,-p1.z);
        }
        /// <summary>
        /// Smoothed lines carry edge coverage in alpha, so they need source-alpha /
        /// one-minus-source-alpha blending to merge into the background; GL_BLEND stays on for
        /// everything drawn afterwards.
        /// </summary>
        public static void  LineSmooth()
        {
            float[] _Color = new float[2];
            Tao.OpenGl.Gl.glGetFloatv(Tao.OpenGl.Gl.GL_LINE_WIDTH_GRANULARITY, _Color);//获取线宽的粒度
            Tao.OpenGl.Gl.glGetFloatv(Tao.OpenGl.Gl.GL_LINE_WIDTH_RANGE, _Color);//获取支持的线宽范围
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_LINE_SMOOTH); //开启线的反走样
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_BLEND);//启用线的混合性能来实现反走样
            Tao.OpenGl.Gl.glBlendFunc(Tao.OpenGl.Gl.GL_SRC_ALPHA, Tao.OpenGl.Gl.GL_ONE_MINUS_SRC_ALPHA);
            Tao.OpenGl.Gl.glHint(Tao.OpenGl.Gl.GL_LINE_SMOOTH_HINT, Tao.OpenGl.Gl.GL_DONT_CARE);//设置反走样的提示
            Tao.OpenGl.Gl.glLineWidth(1.0f);//设置线宽

        }


    }
    #endregion

    #region 灯光明暗
    public class Light
    {
        /// <summary>
        /// These arrays are read only when On runs, so changes to them take effect at the next On
        /// call.
        /// </summary>
        public static float[] LightAmbient = {0.5f, 0.5f, 0.5f, 1.0f}; //模拟光（向四面八方发射）的亮度及颜色。
        public static float[] LightDiffuse = { 1.0f, 1.0f, 1.0f, 1.0f };//漫射光（照射物体通过表面反射出来）的亮度及颜色。
        /// <summary>
        /// A nonzero fourth value makes this a positional light at xyz/w, here (-22.5, 7.5, -30),
        /// transformed by the modelview matrix current when On is called.
        /// </summary>
        public static float[] LightPosition = { 225.0f, -75.0f, 300.0f, -10.0f };//光的位置：前三个参数是位置，最后一个参数确定灯光位置
        //镜面光(光源直接照射表面，且被表面反射出去――物体表面越平滑光亮）
        public static float[] LightSpecular = { 0.8f, 0.8f, 0.8f, 1.0f };
        private static float[] MaterialSpecular = { 0.8f, 0.8f, 0.8f, 1.0f };
        /// <summary>
        /// Specular exponent for front faces; OpenGL accepts 0 to 128, and a high value like 96
        /// gives a small, sharp highlight.
        /// </summary>
        private static float[] SurfaceShininess = {96};
        //SurfaceShininess 材质反射系数，材质对镜面光的反射系数，对镜面光被材质反射亮度的百分比进行控制,反光系数低，光亮面积大，也就是百分之七十的光被反射,

        static public void On()
        {

            //材质的颜色由它们反射的颜色决定。
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_LIGHTING);
            // Light 1 takes all four parameters from the static arrays, while light 0 is only
            // switched on and so runs with OpenGL's defaults: white diffuse and specular,
            // directional along -z in eye space.
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_LIGHT1);
            Tao.OpenGl.Gl.glLightfv(Tao.OpenGl.Gl.GL_LIGHT1, Tao.OpenGl.Gl.GL_AMBIENT, LightAmbient);

            Tao.OpenGl.Gl.glLightfv(Tao.OpenGl.Gl.GL_LIGHT1, Tao.OpenGl.Gl.GL_DIFFUSE, LightDiffuse);
            Tao.OpenGl.Gl.glLightfv(Tao.OpenGl.Gl.GL_LIGHT1, Tao.OpenGl.Gl.GL_POSITION, LightPosition);
            Tao.OpenGl.Gl.glLightfv(Tao.OpenGl.Gl.GL_LIGHT1, Tao.OpenGl.Gl.GL_SPECULAR, LightSpecular);


            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_LIGHT0);//点亮0号灯
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_COLOR_MATERIAL);//开启颜色跟踪
            // With colour tracking on, each glColor call sets the ambient and diffuse material of
            // front faces, so vertex colours stay visible under lighting; specular and shininess
            // are fixed by the two glMaterialfv calls.
            Tao.OpenGl.Gl.glColorMaterial(Tao.OpenGl.Gl.GL_FRONT, Tao.OpenGl.Gl.GL_AMBIENT_AND_DIFFUSE);//设置颜色跟踪的材质和面
            Tao.OpenGl.Gl.glMaterialfv(Tao.OpenGl.Gl.GL_FRONT, Tao.OpenGl.Gl.GL_SPECULAR, MaterialSpecular);
            Tao.OpenGl.Gl.glMaterialfv(Tao.OpenGl.Gl.GL_FRONT, Tao.OpenGl.Gl.GL_SHININESS, SurfaceShininess);
            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_COLOR_MATERIAL);//开启颜色跟踪

        }
        static public void Off()
        {
            // Only the lighting switch is cleared; lights 0 and 1 and colour tracking stay enabled
            // for the next On.
            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_LIGHTING);

        }
    }

    #endregion

    #region 角度曲线

    public class AngleEquation
    {
        /// <summary>
        /// Linear gives factor[0]·x, or x itself when the list is empty; Quadratic gives
        /// factor[0]·x² + factor[1]·x + factor[2], so [2, 0, 1] at x = 3 gives 19. The lambdas
        /// capture the list itself, so later edits to it change the result. The quadratic's count
        /// is checked only when it is called, where fewer than three factors throws
        /// ArgumentOutOfRangeException. Unlisted modes give the identity.
        /// </summary>
        public  Func<double,double> GetEquation(EquationMode mode, List<double> factor )
        {
            switch (mode)
            {
                case  EquationMode.Linear :
                    if (factor.Count>=1)
                    {
                        return (x)=>{return factor[0]*x;};
                    }
                    else
                    {
                        return (x)=>{return x;};
                    }
                    
                case  EquationMode.Quadratic :
                    return (x)=>{return factor[0]*x*x+factor[1]*x+factor[2];};
                default :
                    return (x)=>{return x;};
            }
        }
    }

    #endregion

    #region 立方体和Cube

    public class DrawCore
    {
        #region 画3D物体

        /// <summary>
        /// Emits the chosen faces of an axis-aligned box from the origin to (x, y, z) in the
        /// current model space, all in one GL_QUADS block. Each flag is tested on its own, so any
        /// combination of faces can be drawn; the box is placed with the modelview matrix before
        /// the call.
        /// </summary>
        public static void DrawCube(float x, float y, float z, CubeFace face)
        {
            Tao.OpenGl.Gl.glBegin(Tao.OpenGl.Gl.GL_QUADS);
            Tao.OpenGl.Gl.glNormal3f(0.0f, 0.0f, 1.0f);

            // The Font face lies at z, the Back face at z = 0.
            if (face.HasFlag(CubeFace.Font))
            {
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(x, y, z);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, z);
            }

            if (face.HasFlag(CubeFace.Back))
            {
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, y, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, 0.0f);
            }

            if (face.HasFlag(CubeFace.Top))
            {
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, y, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, y, z);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, z);
            }

            if (face.HasFlag(CubeFace.Bottom))
            {
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, z);
            }

            if (face.HasFlag(CubeFace.Left))
            {
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, z);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, 0.0f);
            }

            if (face.HasFlag(CubeFace.Right))
            {
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(x, y, z);
                Tao.OpenGl.Gl.glVertex3f(x, y, 0.0f);
            }

            Tao.OpenGl.Gl.glEnd();
        }

        /// <summary>
        /// Draws a shell of thickness t: the outer box with the CubeFace.Conner faces, then an
        /// inner box from (t, t, t) to (x, y, z) with the same faces, then the rim joining them.
        /// For x = y = z = 1 and t = 0.1 the inner box spans 0.1 to 1 on each axis. The reverse
        /// translate restores the matrix, and t must stay below x, y and z or the inner box gets a
        /// negative size.
        /// </summary>
        public static void DrawConner(float x, float y, float z, float t, bool isLineMode)
        {
            DrawCube(x, y, z, CubeFace.Conner);

            Tao.OpenGl.Gl.glTranslatef(t, t, t);
            DrawCube(x - t, y - t, z - t, CubeFace.Conner);
            Tao.OpenGl.Gl.glTranslatef(-t, -t, -t);

            if (isLineMode)
            {
                // Line mode draws only the three short edges joining an outer corner such as (x,
                // 0, z) to its inner counterpart (x, t, z).
                Tao.OpenGl.Gl.glBegin(Tao.OpenGl.Gl.GL_LINES);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(x, t, z);
                Tao.OpenGl.Gl.glVertex3f(x, y, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, y, t);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, z);
                Tao.OpenGl.Gl.glVertex3f(t, y, z);
                Tao.OpenGl.Gl.glEnd();
            }
            else
            {
                // Fill mode closes the rim with a ring of six quads. Each vertex pair is an outer
                // point and its inner counterpart, walking (x,0,z), (x,0,0), (x,y,0), (0,y,0),
                // (0,y,z), (0,0,z) and back to (x,0,z), so the strip ends where it started.
                Tao.OpenGl.Gl.glBegin(Tao.OpenGl.Gl.GL_QUAD_STRIP);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(x, t, z);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, t, t);
                Tao.OpenGl.Gl.glVertex3f(x, y, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(x, y, t);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, 0.0f);
                Tao.OpenGl.Gl.glVertex3f(t, y, t);
                Tao.OpenGl.Gl.glVertex3f(0.0f, y, z);
                Tao.OpenGl.Gl.glVertex3f(t, y, z);
                Tao.OpenGl.Gl.glVertex3f(0.0f, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(t, t, z);
                Tao.OpenGl.Gl.glVertex3f(x, 0.0f, z);
                Tao.OpenGl.Gl.glVertex3f(x, t, z);
                Tao.OpenGl.Gl.glEnd();
            }
        }

        #endregion
    }
    #endregion

    #region 文件数据
    /// <summary>
    /// Holds one panel's outline expression, its cut and fold lines, and callbacks for an optional
    /// hole, the hole's cut lines and the box bounds. Init must run before InitSplitLines, which
    /// splits every line against the tessellated outline; PData and both split arrays stay null
    /// until then.
    /// </summary>
    public class FaceData
    {
        //面数据
        public string ID;           //面板ID
        public string BaseID;       //依附面板ID
        public string Exp;          //面的顶点数据
        public PointF FoldFrom;     //基准面上的折叠边起点
        public PointF FoldTo;       //基准面的折叠边终点
        public PointF MinPt;        //面数据的范围
        public PointF MaxPt;        //面数据的范围
        public string AngleExp;     //表达式，暂时没有使用
       
                

        //需要使用的列表数据
        public PointF[][]    CutLinesClose;  //切线，暂时没有用到 
        
        /// <summary>
        /// Both lists must be set before InitSplitLines, which iterates them without a null check.
        /// </summary>
        public List<Tuple <PointF, PointF>> CutLines  ;   //切线列表（更加复合使用需求）
        public List<Tuple <PointF, PointF>> FoldLines  ;    //折线列表

        //切线的分段
        private PointF[][] _CutLinesSplit = null;   //切线分段，为了在运算中提高效率使用的数据
        /// <summary>
        /// Each entry is a two-point segment built by InitSplitLines, start then end.
        /// </summary>
        public PointF[][] CutLinesSplit
        {
            get { return _CutLinesSplit; }
        }

        //折线的分段
        private PointF[][] _FoldLinesSplit = null;  //折叠线分段，为了在运算中提高效率使用的数据
        public PointF[][] FoldLinesSplit
        {
            get { return _FoldLinesSplit; }
        }

        //面数据曲线经过TESS多变形处理后的数据
        private TessBed.PolygonSet _PData = null;   //多变形，而非之前的PointF[][] PData，使运算更精确
        public TessBed.PolygonSet PData
        {
            get { return _PData; }
        }

        private TessBed.PolygonSet _PDataBleed = null;  //带有出血部分的面板（当前未使用）
        public TessBed.PolygonSet PDataBleed
        {
            get { return _PDataBleed; }
        }

        //初始化面数据
        public void Init()
        {
            // The hole callback's expression is appended as text to Exp, so outline and hole are
            // tessellated together into one polygon set; without the callback Exp is used alone.
            _PData = TessBed.For3D.PBox(Exp+ (OuterHole == null ? "" : OuterHole()));
        }


        //初始化切线和折线的分段
        public void  InitSplitLines()
        {
            // GetSplitLine can turn one source line into several segments; cut lines and the
            // hole's cut lines are gathered in that order into one list, and fold lines into
            // another.
            List<Tuple<TessBed.PolygonPoint, TessBed.PolygonPoint>> _CutLinesSplitArray = new List<Tuple<TessBed.PolygonPoint, TessBed.PolygonPoint>>();
            List<Tuple<TessBed.PolygonPoint, TessBed.PolygonPoint>> _FoldLinesSplitArray = new List<Tuple<TessBed.PolygonPoint, TessBed.PolygonPoint>>();
            List<Tuple<TessBed.PolygonPoint, TessBed.PolygonPoint>> Lines;

            foreach (Tuple< PointF,  PointF>  Line in CutLines )
            {
                TessBed.For3D.GetSplitLine(_PData, Line.Item1, Line.Item2, out Lines);
                _CutLinesSplitArray.AddRange(Lines);
            }


            //天窗的切切线
            if (OuterHoleCutLines != null)
            {
                // Hole cut lines join the ordinary cut-line list, so CutLinesSplit does not
                // distinguish them.
                foreach (Tuple<PointF, PointF> Line in OuterHoleCutLines())
                {
                    TessBed.For3D.GetSplitLine(_PData, Line.Item1, Line.Item2, out Lines);
                    _CutLinesSplitArray.AddRange(Lines);

                }
            }


            foreach (var item in FoldLines)
            {
                TessBed.For3D.GetSplitLine(_PData, item.Item1, item.Item2, out Lines);
                _FoldLinesSplitArray.AddRange(Lines);
            }

            // Tuples of polygon points are flattened into two-element PointF arrays, keeping start
            // before end.
            _CutLinesSplit = new  PointF [_CutLinesSplitArray.Count][];
            for (int i = 0; i < _CutLinesSplitArray.Count; i++)
                _CutLinesSplit[i] = new PointF[] {  _CutLinesSplitArray[i].Item1.ToPointF() , _CutLinesSplitArray[i].Item2.ToPointF() };


            _FoldLinesSplit = new  PointF[_FoldLinesSplitArray.Count][];
            for (int i = 0; i < _FoldLinesSplitArray.Count; i++)
                _FoldLinesSplit[i] = new PointF[] { _FoldLinesSplitArray[i].Item1.ToPointF(), _FoldLinesSplitArray[i].Item2.ToPointF() };




        }

        /// <summary>
        /// Width and height call BoxMinMaxPt on every read and return 0 when no callback is set;
        /// Item1 is the minimum corner, so (10, 20) and (110, 70) give 100 by 50.
        /// </summary>
        public float BoxWidth
        {
            get
            {
                if (BoxMinMaxPt == null) return 0;

                Tuple<PointF, PointF> _mm = BoxMinMaxPt();
                return _mm.Item2.X - _mm.Item1.X;
            }
        }
        public float BoxHeight
        {
            get
            {
                if (BoxMinMaxPt == null) return 0;

                Tuple<PointF, PointF> _mm = BoxMinMaxPt();
                return _mm.Item2.Y - _mm.Item1.Y;
            }
        }

        /// <summary>
        /// Builds a rectangle expression from the box bounds, passing 10 to GenerateExp; when a
        /// hole callback is set, the rectangle is tessellated together with the hole under the
        /// positive winding rule. With neither callback set the result is null.
        /// </summary>
        public TessBed.PolygonSet GetMeng()
        {
            TessBed.PolygonSet  _figure = null;
            if (BoxMinMaxPt != null)
            {
                Tuple<PointF, PointF> _mm = BoxMinMaxPt();
                _figure = TessBed.For3D.GetFaceByExp(
                     TessBed.For3D.GenerateExp(_mm.Item1.X, _mm.Item1.Y, _mm.Item2.X, _mm.Item2.Y, 10));//扩大盒面SIDE
            }

            if (OuterHole !=null)
            {
                TessBed.PolygonSet _hole = TessBed.For3D.GetFaceByExp(OuterHole());  
                _figure = TessBed.For3D.DoTess(_figure, _hole, LibTessDotNet.WindingRule.Positive);   
            }

            return _figure;
        }

        //外部天窗回调函数
        public Func<string > OuterHole = null;
        /// <summary>
        /// A null callback turns off the hole, its cut lines or the bounds; Init, InitSplitLines,
        /// BoxWidth, BoxHeight and GetMeng each check for null before calling.
        /// </summary>
        public Func<List<Tuple<PointF, PointF>>> OuterHoleCutLines = null;
        public Func<Tuple<PointF, PointF >> BoxMinMaxPt = null;

    }

    #endregion

    #region 图像处理

    static public class ImageTreament
    {
        /// <summary>
        /// 获得
        /// 当中自动扣除一个长方形！
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static public byte[, ,] GetImageDataWithHole(this Bitmap input)
        {
            // The array is indexed [x, y, channel] with channels R, G, B, A. Pixels under the mask
            // keep all four bytes 0, and the rest copy RGB from input with alpha 255, so the
            // input's own alpha is dropped.
            byte[, ,] data = new byte[input.Width,input.Height, 4];
            using (Bitmap tmp = new Bitmap(input.Width, input.Height))
            {
                using (Graphics g = Graphics.FromImage(tmp))
                {
                    g.Clear(Color.White);
                    // The mask is a black rectangle at (10, 10), a third of each side, on white;
                    // for 90 by 60 it covers x 10–39 and y 10–29.
                    g.FillRectangle(Brushes.Black, 10, 10,input.Width/3,input.Height/3);

                }

                for (int x = 0; x < input.Width ; x++)
                {
                    for (int y = 0; y < input.Height ; y++)
                    {
                        Color xy = tmp.GetPixel(x, y);
                        // Any mask pixel that is not pure black counts as kept.
                        if (xy.R!=0 || xy.G !=0 || xy.B != 0)
                        {
                            Color xy2 = input.GetPixel(x, y);
                            data[x, y, 0] = xy2.R;
                            data[x, y, 1] = xy2.G;
                            data[x, y, 2] = xy2.B;
                            data[x, y, 3] = 255;
                        }

                        
                    }
                    
                }


            }
            return data;


        }

        /// <summary>
        /// Paints a copy of input through a texture brush, which tiles from the origin so each
        /// pixel lands at its own position. A top-left rectangle a quarter of each side is excluded
        /// from the region; for 200 by 100 that is x 0–49, y 0–24. The skipped area keeps the new
        /// bitmap's initial pixels.
        /// </summary>
        static public Bitmap GetImageWithHole(this Bitmap input)
        {
            Bitmap output = new Bitmap(input.Width, input.Height);
            output.SetResolution(input.HorizontalResolution, input.VerticalResolution);

            using (Graphics g = Graphics.FromImage(output))
            {
                Region reg = new Region(new Rectangle(0,0,input.Width ,input.Height) );
                reg.Exclude(new Region(new Rectangle(0, 0, input.Width / 4, input.Height / 4)));

                TextureBrush tb = new TextureBrush(input);
                g.FillRegion ( tb,reg);
            }
            return output;
        }

        /// <summary>
        /// 不继承一切，完全只生成图像，在应用于纹理时，使用它
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        static public byte[] GetImgByte(this Bitmap bmp)
        {
            // Locking as 24bpp makes GDI+ supply 3 bytes per pixel in B, G, R order, whatever the
            // bitmap's own format.
            BitmapData bmpdata = bmp.LockBits(new Rectangle(new Point(0, 0), bmp.Size), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);


            // Stride × Height includes row padding up to a multiple of four bytes: a 5-pixel row
            // is 15 bytes of colour plus 1 pad byte.
            byte[] rgbdata = new byte[bmpdata.Stride * bmpdata.Height];

            IntPtr ptr = bmpdata.Scan0;

            Marshal.Copy(ptr, rgbdata, 0, rgbdata.Length);


            bmp.UnlockBits(bmpdata);
            return rgbdata;
        }

        /// <summary>
        /// 自动生成补足边长的图片
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static public Bitmap GetFomartBmp(Bitmap input)
        {
            // Each side is rounded up to a power of two and the original is centred on a white
            // canvas of that size; 300 by 200 becomes 512 by 256 with the image at (106, 28).
            // Integer division puts any odd extra pixel to the right and below.
            int newWide = GetFomartWide(input.Width);
            int newHeight= GetFomartWide(input.Height);


            // If both sides are already powers of two, the input itself is returned, not a copy.
            if (newWide == input.Width && newHeight == input.Height) return input;

            Bitmap output = new Bitmap(newWide, newHeight, input.PixelFormat);
            output.SetResolution(input.HorizontalResolution, input.VerticalResolution);

            using (Graphics g = Graphics.FromImage(output))
            {
                g.Clear(Color.White);
                g.DrawImage(input, new Point((newWide - input.Width )/2, (newHeight  - input.Height)/2));
            }
            return output;
        }

                /// <summary>
        /// 自动生成补足边长的图片，并靠下左补足
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static public Bitmap GetFomartBmpLeftDown(Bitmap input)
        {
            // Same padding, aligned left and bottom: 300 by 200 lands at (0, 56) on 512 by 256,
            // leaving white only to the right and above.
            int newWide = GetFomartWide(input.Width);
            int newHeight= GetFomartWide(input.Height);


            if (newWide == input.Width && newHeight == input.Height) return input;

            Bitmap output = new Bitmap(newWide, newHeight, input.PixelFormat);
            output.SetResolution(input.HorizontalResolution, input.VerticalResolution);

            using (Graphics g = Graphics.FromImage(output))
            {
                g.Clear(Color.White);
                g.DrawImage(input, new Point(0, (newHeight - input.Height)));
            }
            return output;
        }

        /// <summary>
        /// 根据一个数字，返回不小于它的2的幂
        /// </summary>
        /// <param name="wide"></param>
        /// <returns></returns>
        static private int GetFomartWide(int wide)
        {
            // Two raised to the ceiling of log2: 300 gives log2 ≈ 8.23, rounded up to 9, so 512;
            // 256 stays 256 and 1 stays 1.
            return (int)(Math.Pow(2,Math.Ceiling(Math.Log (wide,2))));
        }

    }
    #endregion

    #region 动画
    /// <summary>
    /// Calls Refrash on each tick of a Windows Forms timer, which fires on the UI thread running
    /// the message loop. With RunTimes above zero the timer stops itself after that many ticks; at
    /// zero or below it runs until IsRunning is set false.
    /// </summary>
    public class Movie
    {
        public Action Refrash = null;
        Timer _timer = new Timer();

        /// <summary>
        /// 动画计数器
        /// </summary>
        int _nowCount = 0;
        int _RunTimes = 0;

        public Movie()
        {
            _timer.Enabled = false;
            _timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Refrash runs before the count, so the final tick still redraws; Interval 40 with
        /// RunTimes 25 gives 25 redraws over about a second.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if (Refrash != null) Refrash();
            if (_RunTimes >0)
            {
                _nowCount++;
                // Equality is checked once per tick, so the run ends after exactly RunTimes
                // refreshes, and _nowCount is left equal to RunTimes.
                if (_nowCount   == _RunTimes)  IsRunning = false;
            }
        }


        public bool IsRunning
        {
            get { return _timer.Enabled; }
            set { _timer.Enabled = value; }
        }


        /// <summary>
        /// Milliseconds between ticks, passed straight to the timer.
        /// </summary>
        public int Interval
        {
            get
            {
                return _timer.Interval;
            }
            set
            {
                _timer.Interval = value;
            }
        }


        /// <summary>
        /// 动画运行次数
        /// </summary>
        public int RunTimes
        {
            get
            {
                return _RunTimes;
            }
            set
            {
                // Assigning resets the counter and stops the timer, so it is set before starting;
                // since this is the only place the counter is reset, a second bounded run needs
                // RunTimes assigned again.
                _nowCount = 0;
                IsRunning = false;
                _RunTimes = value;
            }
        }

    }
    #endregion
}
