/*
 * Wraps a WGL rendering context on either a window handle or a GDI Graphics object. Both
 * constructors load OpenGL, obtain a device context, set a double-buffered RGBA OpenGL pixel
 * format and create the context; callers then use MakeCurrent before drawing and SwapBuffers to
 * show the back buffer. Dispose deletes the context and releases the device context the same way
 * it was obtained.
 */
using System;
using System.Drawing;


namespace OpenGLV
{
    public class OpenGLContext : IDisposable
    {
        /// <summary>
        /// fdc is the device context and frc the GL context; hwnd is set only by the handle
        /// constructor and used to release fdc.
        /// </summary>
        IntPtr fdc, frc, hwnd;
        Graphics graphics;
        PixelFormatDescriptor pfd;

        public OpenGLContext(IntPtr handle)
        {
            hwnd = handle;
            VGL.LoadOpenGL();
            fdc = Windows.GetDC(this.hwnd);
            pfd = new PixelFormatDescriptor();
            pfd.Flags = OpenGLV.PixelFormatDescriptor.FLAGS.PFD_SUPPORT_OPENGL | OpenGLV.PixelFormatDescriptor.FLAGS.PFD_DRAW_TO_WINDOW | OpenGLV.PixelFormatDescriptor.FLAGS.PFD_DOUBLEBUFFER;
            pfd.PixelType = OpenGLV.PixelFormatDescriptor.PIXEL_TYPE.RGBA;
            int v = VGL.ChoosePixelFormat(fdc, this.pfd);
            VGL.SetPixelFormat(this.fdc, v, this.pfd);
            // Fills pfd with the details of the format actually chosen.
            VGL.wglDescribePixelFormat(this.fdc, v, (uint)this.pfd.Size, this.pfd);
            this.frc = VGL.wglCreateContext(this.fdc);
        }
        /// <summary>
        /// Takes the device context from g, so Dispose must ReleaseHdc it before g is used again
        /// for GDI drawing.
        /// </summary>
        public OpenGLContext(Graphics g)
        {
            VGL.LoadOpenGL();
            graphics = g;
            fdc = g.GetHdc();
            pfd = new PixelFormatDescriptor();
            pfd.Flags = OpenGLV.PixelFormatDescriptor.FLAGS.PFD_SUPPORT_OPENGL | OpenGLV.PixelFormatDescriptor.FLAGS.PFD_DRAW_TO_WINDOW | OpenGLV.PixelFormatDescriptor.FLAGS.PFD_DOUBLEBUFFER;
            pfd.PixelType = OpenGLV.PixelFormatDescriptor.PIXEL_TYPE.RGBA;
            int v = VGL.ChoosePixelFormat(fdc, this.pfd);
            VGL.SetPixelFormat(this.fdc, v, this.pfd);
            VGL.wglDescribePixelFormat(this.fdc, v, (uint)this.pfd.Size, this.pfd);
            this.frc = VGL.wglCreateContext(this.fdc);
        }

        public void MakeCurrent()
        {
            VGL.wglMakeCurrent(fdc, frc);
        }
        public void SwapBuffers()
        {
            Windows.SwapBuffers(fdc);
        }
        public void Dispose()
        {
            // Handles are zeroed after release so a second Dispose does nothing; the GL context is
            // deleted before the device context is released.
            if (frc != IntPtr.Zero)
            {
                VGL.wglDeleteContext(frc);
                frc = IntPtr.Zero;
            }
            if (fdc != IntPtr.Zero)
            {
                if (graphics != null)
                    graphics.ReleaseHdc(fdc);
                else
                    Windows.ReleaseDC(hwnd, fdc);
                fdc = IntPtr.Zero;
            }
        }
    }
}
