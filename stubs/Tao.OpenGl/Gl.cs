// Stand-in for the outside library Tao.OpenGl (a binding of the OpenGL renderer, not served).
// It holds only the calls and constants that the 3D preview (part 007) uses. It draws nothing:
// each call only keeps the little state that tells a wrong call order apart (a glBegin inside a
// glBegin, a glEnd without glBegin, a glPopMatrix without glPushMatrix), and throws there, so
// the drawing code can run here without a GL context.
using System;
using System.Collections.Generic;

namespace Tao.OpenGl
{
    public static class Gl
    {
        public const int GL_LINES = 0x0001;
        public const int GL_TRIANGLES = 0x0004;
        public const int GL_QUADS = 0x0007;
        public const int GL_QUAD_STRIP = 0x0008;
        public const int GL_ONE = 1;
        public const int GL_SRC_COLOR = 0x0300;
        public const int GL_SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int GL_GREATER = 0x0204;
        public const int GL_FRONT = 0x0404;
        public const int GL_LINE_SMOOTH = 0x0B20;
        public const int GL_LINE_WIDTH_RANGE = 0x0B22;
        public const int GL_LINE_WIDTH_GRANULARITY = 0x0B23;
        public const int GL_LIGHTING = 0x0B50;
        public const int GL_COLOR_MATERIAL = 0x0B57;
        public const int GL_DEPTH_TEST = 0x0B71;
        public const int GL_ALPHA_TEST = 0x0BC0;
        public const int GL_BLEND = 0x0BE2;
        public const int GL_LINE_SMOOTH_HINT = 0x0C52;
        public const int GL_TEXTURE_2D = 0x0DE1;
        public const int GL_DONT_CARE = 0x1100;
        public const int GL_AMBIENT = 0x1200;
        public const int GL_DIFFUSE = 0x1201;
        public const int GL_SPECULAR = 0x1202;
        public const int GL_POSITION = 0x1203;
        public const int GL_SHININESS = 0x1601;
        public const int GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;
        public const int GL_ALPHA = 0x1906;
        public const int GL_RGBA = 0x1908;
        public const int GL_UNSIGNED_BYTE = 0x1401;
        public const int GL_NEAREST = 0x2600;
        public const int GL_TEXTURE_MAG_FILTER = 0x2800;
        public const int GL_TEXTURE_MIN_FILTER = 0x2801;
        public const int GL_LIGHT0 = 0x4000;
        public const int GL_LIGHT1 = 0x4001;
        public const int GL_BGRA_EXT = 0x80E1;
        public const int GL_DEPTH_BUFFER_BIT = 0x0100;
        public const int GL_COLOR_BUFFER_BIT = 0x4000;

        static bool _inBegin;
        static readonly Dictionary<int, int> _depth = new Dictionary<int, int>();
        static int _matrixMode = GL_MODELVIEW;

        static void Outside(string call)
        {
            // Real OpenGL does not throw for a call made between glBegin and glEnd. It only
            // records GL_INVALID_OPERATION for glGetError, while this stub throws an
            // InvalidOperationException.
            if (_inBegin) throw new InvalidOperationException(call + " between glBegin and glEnd");
        }

        public static void glBegin(int mode) { Outside("glBegin"); _inBegin = true; }
        public static void glEnd()
        {
            if (!_inBegin) throw new InvalidOperationException("glEnd without glBegin");
            _inBegin = false;
        }
        /// <summary>
        /// These vertex, normal, texture-coordinate and colour calls do nothing here, while OpenGL
        /// feeds them into the primitive being drawn.
        /// </summary>
        public static void glVertex3f(float x, float y, float z) { }
        public static void glNormal3f(float x, float y, float z) { }
        public static void glTexCoord2f(float s, float t) { }
        public static void glColor4f(float r, float g, float b, float a) { }

        public static void glEnable(int cap) { Outside("glEnable"); }
        public static void glDisable(int cap) { Outside("glDisable"); }
        public static void glClear(int mask) { Outside("glClear"); }
        public static void glClearColor(float r, float g, float b, float a) { Outside("glClearColor"); }
        public static void glViewport(int x, int y, int width, int height) { Outside("glViewport"); }
        public static void glFlush() { Outside("glFlush"); }
        public static void glMatrixMode(int mode) { Outside("glMatrixMode"); _matrixMode = mode; }
        public static void glLoadIdentity() { Outside("glLoadIdentity"); }
        public static void glPushMatrix()
        {
            Outside("glPushMatrix");
            int d;
            _depth.TryGetValue(_matrixMode, out d);
            _depth[_matrixMode] = d + 1;
        }
        public static void glPopMatrix()
        {
            Outside("glPopMatrix");
            int d;
            _depth.TryGetValue(_matrixMode, out d);
            // Real OpenGL records GL_STACK_UNDERFLOW and leaves the stack as it is, while this
            // stub throws.
            if (d == 0) throw new InvalidOperationException("glPopMatrix on an empty stack");
            _depth[_matrixMode] = d - 1;
        }
        public static void glTranslatef(float x, float y, float z) { Outside("glTranslatef"); }
        public static void glRotatef(float angle, float x, float y, float z) { Outside("glRotatef"); }
        public static void glScalef(float x, float y, float z) { Outside("glScalef"); }

        public static void glBlendFunc(int sfactor, int dfactor) { Outside("glBlendFunc"); }
        public static void glAlphaFunc(int func, float reference) { Outside("glAlphaFunc"); }
        public static void glHint(int target, int mode) { Outside("glHint"); }
        public static void glLineWidth(float width) { Outside("glLineWidth"); }
        public static void glLightfv(int light, int pname, float[] parameters) { Outside("glLightfv"); }
        public static void glMaterialfv(int face, int pname, float[] parameters) { Outside("glMaterialfv"); }
        public static void glColorMaterial(int face, int mode) { Outside("glColorMaterial"); }

        /// <summary>Line width queries answer 1 (the only width every GL supports).</summary>
        public static void glGetFloatv(int pname, float[] parameters)
        {
            Outside("glGetFloatv");
            // Every element is set to 1 whatever pname asks for, while OpenGL writes the
            // implementation's own values.
            for (int i = 0; i < parameters.Length; i++) parameters[i] = 1f;
        }

        public static void glBindTexture(int target, int texture) { Outside("glBindTexture"); }
        public static void glTexParameteri(int target, int pname, int param) { Outside("glTexParameteri"); }
        public static void glTexImage2D(int target, int level, int internalformat, int width, int height, int border, int format, int type, IntPtr pixels)
        {
            Outside("glTexImage2D");
            if (width < 0 || height < 0) throw new ArgumentException("negative texture size");
        }
    }

    public static class Glu
    {
        /// <summary>
        /// This does nothing here, while GLU multiplies the current matrix by a perspective
        /// projection.
        /// </summary>
        public static void gluPerspective(double fovy, double aspect, double zNear, double zFar) { }
    }
}
