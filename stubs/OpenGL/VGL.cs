// Stands in for OpenGL 1.1 / WGL / GLU (opengl32.dll, glu32.dll, gdi32.dll) behind the OpenGLV
// wrapper the CAD engine (003_Cherry) draws through. It is a renderer that accepts every call and
// draws nothing; display lists are kept as the recorded calls (VGL.Lists) so what an entity
// compiled can be read back. No real GL context is made.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpenGLV
{
    /// <summary>A colour with byte channels (Cherry.Color3ub), for the AddMaterial/Color3ub helpers.</summary>
    public interface IRGB { byte R { get; } byte G { get; } byte B { get; } }

    public static class VGL
    {
        public const uint GL_LINES = 1, GL_LINE_LOOP = 2, GL_LINE_STRIP = 3, GL_TRIANGLES = 4, GL_TRIANGLE_FAN = 6,
            GL_QUADS = 7, GL_QUAD_STRIP = 8, GL_POLYGON = 9, GL_DEPTH_BUFFER_BIT = 0x100, GL_COLOR_BUFFER_BIT = 0x4000,
            GL_LEQUAL = 0x203, GL_LINE_STIPPLE = 0xB24, GL_POLYGON_STIPPLE = 0xB42, GL_DEPTH_TEST = 0xB71, GL_BLEND = 0xBE2,
            GL_COMPILE = 0x1300, GL_MODELVIEW = 0x1700, GL_PROJECTION = 0x1701;

        /// <summary>Display lists of this thread's context: id → the calls compiled into it, as "name arg arg ...".</summary>
        public static Dictionary<uint, List<string>> Lists { get { return lists ?? (lists = new Dictionary<uint, List<string>>()); } }
        [ThreadStatic] static Dictionary<uint, List<string>> lists;
        [ThreadStatic] static List<string> compiling;
        [ThreadStatic] static uint next;

        /// <summary>
        /// Outside glNewList/glEndList a call is dropped, where OpenGL would run it at once; inside
        /// a list it is stored as text, never executed.
        /// </summary>
        static void R(string n, params object[] a)
        {
            if (compiling != null) compiling.Add(a.Length == 0 ? n : n + " " + string.Join(" ", a));
        }

        public static uint glGenLists(int n) { uint i = ++next; next += (uint)n - 1; return i; }
        /// <summary>
        /// The mode is ignored, so nothing is run even for GL_COMPILE_AND_EXECUTE.
        /// </summary>
        public static void glNewList(uint id, uint mode) { compiling = Lists[id] = new List<string>(); }
        public static void glEndList() { compiling = null; }
        public static void glCallList(uint id) { R("glCallList", id); }
        public static void glDeleteLists(uint id, int n) { for (uint i = 0; i < n; i++) Lists.Remove(id + i); }

        public static void glBegin(uint mode) { R("glBegin", mode); }
        public static void glEnd() { R("glEnd"); }
        public static void glVertex2d(double x, double y) { R("glVertex2d", x, y); }
        public static void glVertex3d(double x, double y, double z) { R("glVertex3d", x, y, z); }
        public static void glNormal3d(double x, double y, double z) { R("glNormal3d", x, y, z); }
        public static void glColor3ub(byte r, byte g, byte b) { R("glColor3ub", r, g, b); }
        public static void glColor4ub(byte r, byte g, byte b, byte a) { R("glColor4ub", r, g, b, a); }
        public static void glColor4d(double r, double g, double b, double a) { R("glColor4d", r, g, b, a); }
        public static void Color3ub(IRGB c) { glColor3ub(c.R, c.G, c.B); }
        public static void AddMaterial(IRGB c) { R("AddMaterial", c.R, c.G, c.B); }
        public static void glEnable(uint cap) { R("glEnable", cap); }
        public static void glDisable(uint cap) { R("glDisable", cap); }
        public static void glLineStipple(int factor, ushort pattern) { R("glLineStipple", factor, pattern); }
        public static void glLineWidth(float w) { R("glLineWidth", w); }
        public static void glPolygonStipple(byte[] mask) { R("glPolygonStipple"); }
        public static void glPushMatrix() { R("glPushMatrix"); }
        public static void glPopMatrix() { R("glPopMatrix"); }
        public static void glTranslated(double x, double y, double z) { R("glTranslated", x, y, z); }
        public static void glRotated(double a, double x, double y, double z) { R("glRotated", a, x, y, z); }
        public static void glScaled(double x, double y, double z) { R("glScaled", x, y, z); }
        public static void glMatrixMode(uint mode) { R("glMatrixMode", mode); }
        public static void glLoadIdentity() { R("glLoadIdentity"); }
        public static void glLoadMatrixd(double[] m) { R("glLoadMatrixd", m.Cast<object>().ToArray()); }
        public static void glOrtho(double l, double r, double b, double t, double n, double f) { R("glOrtho", l, r, b, t, n, f); }
        public static void glViewport(int x, int y, int w, int h) { R("glViewport", x, y, w, h); }
        public static void glClearColor(float r, float g, float b, float a) { R("glClearColor", r, g, b, a); }
        public static void glClear(uint mask) { R("glClear", mask); }
        public static void glClearDepth(double d) { R("glClearDepth", d); }
        public static void glDepthFunc(uint f) { R("glDepthFunc", f); }
        public static void glLoadName(uint name) { R("glLoadName", name); }

        public static void LoadOpenGL() { }
        /// <summary>
        /// Format 1 and success come back whatever the descriptor asks for, and wglCreateContext
        /// gives handle 1 with no context made.
        /// </summary>
        public static int ChoosePixelFormat(IntPtr hdc, PixelFormatDescriptor pfd) { return 1; }
        public static bool SetPixelFormat(IntPtr hdc, int format, PixelFormatDescriptor pfd) { return true; }
        public static int wglDescribePixelFormat(IntPtr hdc, int format, uint size, PixelFormatDescriptor pfd) { return 1; }
        public static IntPtr wglCreateContext(IntPtr hdc) { return new IntPtr(1); }
        public static bool wglMakeCurrent(IntPtr hdc, IntPtr hrc) { return true; }
        public static bool wglDeleteContext(IntPtr hrc) { return true; }
    }

    public static class VGLU
    {
        public static IntPtr gluNewQuadric() { return new IntPtr(1); }
        /// <summary>
        /// Records nothing, so a cylinder drawn inside a display list leaves no entries, whereas
        /// GLU issues its GL calls into the list being compiled.
        /// </summary>
        public static void gluCylinder(IntPtr q, double baseR, double topR, double h, int slices, int stacks) { }
    }

    public static class Windows
    {
        public static IntPtr GetDC(IntPtr hwnd) { return hwnd; }
        public static int ReleaseDC(IntPtr hwnd, IntPtr hdc) { return 1; }
        public static bool SwapBuffers(IntPtr hdc) { return true; }
    }

    public class PixelFormatDescriptor
    {
        [Flags] public enum FLAGS : uint { PFD_DOUBLEBUFFER = 1, PFD_DRAW_TO_WINDOW = 4, PFD_SUPPORT_OPENGL = 0x20 }
        public enum PIXEL_TYPE : byte { RGBA = 0 }
        public short Size = 40;
        public FLAGS Flags;
        public PIXEL_TYPE PixelType;
    }
}
