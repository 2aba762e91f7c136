/*
 * Draws 2D and 3D geometry through VGL's immediate-mode OpenGL calls (lines, widened polylines,
 * arcs, circles, filled polygons, text), and also holds binary parsing, file, XML, string and key
 * helpers. StartData, SuspendData and EndData switch a capture mode through the shared DataS list
 * and the suspenddata flag: while WriteData is true, the methods that test it append one tagged
 * byte record per shape to DataS instead of issuing GL calls. The methods that do not test it
 * always draw, whatever the mode. The GetXxx parsers read a byte array through a ref cursor that
 * each call advances, so a record has to be read in the order it was written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Autumn;
using Bamboo;
using OpenGLV;

namespace Cherry
{
	public static class ZAN
	{
		/// <summary>
		/// 获取虚拟键值
		/// </summary>
		[DllImport("user32.dll")]
		extern static int MapVirtualKey(uint uCode, uint uMapType);
		/// <summary>
		/// GetAsyncKeyState is declared returning int; isKeyDown counts any nonzero result as
		/// pressed.
		/// </summary>
		[DllImport("user32.dll")]
		extern static int GetAsyncKeyState(uint Key);
		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool PostMessage(IntPtr hWnd,uint Msg,int wParam,int lParam);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);
		[DllImport("user32.dll", SetLastError = true)]
		public static extern int PostThreadMessage(int idThread,int msg,IntPtr wParam,string lParam);
		[DllImport("user32.dll")]
		public static extern int SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("user32.dll")]  
		public static extern int OpenIcon(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsIconic(IntPtr hWnd);
		/// <summary>
		/// The 32-bit and 64-bit builds of the same native Fill entry point; DrawFillPolyline picks
		/// one by pointer size. As used there, f receives a triangle count and the returned pointer
		/// is read as consecutive pairs of doubles.
		/// </summary>
		[DllImport("poly2triX32.dll", EntryPoint = "Fill")]
		public extern static IntPtr Fill32(Point2D[] v, Int32 len,ref Int32 f);

		[DllImport("poly2triX64.dll", EntryPoint = "Fill")]
		public extern static IntPtr Fill64(Point2D[] v, Int32 len,ref Int32 f);
				
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StartData(){DataS = new List<byte[]>();suspenddata = true;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EndData(){DataS = null; suspenddata = false;}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SuspendData(){suspenddata = !suspenddata;}
		/// <summary>
		/// Capture is active only when the flag is set and a list exists. Drawing methods test this
		/// to choose between recording and GL output.
		/// </summary>
		public static bool WriteData{[MethodImpl(MethodImplOptions.NoInlining)]get{ return suspenddata && DataS != null;}}
		
		/// <summary>
		/// Each element is one shape record whose first byte is a tag for its kind, followed by
		/// that kind's fields as described at each writer.
		/// </summary>
		public static List<byte[]> DataS;
		static bool suspenddata;
		//写出文字样式
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddTextTypeData(string name ,double height ,string font,string bigfont)
		{
			// Unlike the drawing methods, this writes whether or not WriteData is true, so DataS
			// must already be non-null or the Add below throws NullReferenceException. Strings are
			// UTF-16 here, while GetString/WriteString use UTF-8.
			byte[] bszName = System.Text.Encoding.Unicode.GetBytes(name);
			byte[] bszfont  = System.Text.Encoding.Unicode.GetBytes(font);
			byte[] bszbigfont  = System.Text.Encoding.Unicode.GetBytes(bigfont);

		
			// The 12 fixed bytes are one tag byte, an 8-byte height and three one-byte length
			// prefixes. For name "A" (2 bytes), font "xy" (4 bytes) and an empty bigfont the
			// record is 18 bytes: tag at 0, height at 1–8, 2 at 9, name at 10–11, 4 at 12, font at
			// 13–16, 0 at 17.
			byte[] b = new byte[bszName.Length+bszfont.Length+bszbigfont.Length + 12];
			byte c;
			b[0] = 2;
			Array.Copy(BitConverter.GetBytes(height),0,b,1,8);
			// The cursor is a byte, and each prefix is a byte cast of a length, so each encoded
			// string must stay under 256 bytes for its prefix to hold its length.
			c = 9;
			b[c] = (byte)bszName.Length;
			// The pre-increment leaves the length byte at c and starts the string data one byte
			// after it. The following += moves c onto the next prefix slot.
			Array.Copy(bszName,0,b,++c,bszName.Length);
			c+=(byte)bszName.Length;
			
			b[c] = (byte)bszfont.Length;
			Array.Copy(bszfont,0,b,++c,bszfont.Length);
			c+=(byte)bszfont.Length;
			
			b[c] = (byte)bszbigfont.Length;
			Array.Copy(bszbigfont,0,b,++c,bszbigfont.Length);
			c+=(byte)bszbigfont.Length;

	
			DataS.Add(b);
		}
		

		#region 构画图形
		/// <summary>
		/// 显示一条线
		/// </summary>
		/// <param name="x1">起始坐标 x</param>
		/// <param name="y1">起始坐标 y</param>
		/// <param name="x2">结束坐标 x</param>
		/// <param name="y2">结束坐标 y</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLine(double x1, double y1, double x2, double y2)
		{
			if(WriteData)
			{
				// Line record: tag, then x1, y1, x2, y2 as 8-byte doubles at offsets 1, 9, 17 and
				// 25, which gives 33 bytes.
				byte[] b = new byte[33];
				b[0] = 10;
				Array.Copy((BitConverter.GetBytes(x1)),0,b,1,8);
				Array.Copy((BitConverter.GetBytes(y1)),0,b,9,8);
				Array.Copy((BitConverter.GetBytes(x2)),0,b,17,8);
				Array.Copy((BitConverter.GetBytes(y2)),0,b,25,8);
				DataS.Add(b);
			}
			else
			{
				// Immediate mode: two vertices inside GL_LINES give one segment in the current
				// colour and stipple state.
				VGL.glBegin(VGL.GL_LINES);
				
					VGL.glVertex2d(x1,y1);
					VGL.glVertex2d(x2,y2);
				
				VGL.glEnd();
			}
		}
		/// <summary>
		/// 显示一条3D线
		/// </summary>
		/// <param name="x1">起始坐标 x</param>
		/// <param name="y1">起始坐标 y</param>
		/// <param name="z1">起始坐标 z</param>
		/// <param name="x2">结束坐标 x</param>
		/// <param name="y2">结束坐标 y</param>
		/// <param name="z2">结束坐标 z</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLine3D(double x1, double y1, double z1, double x2, double y2, double z2)
		{
			// Has no capture branch, so it always draws, even while WriteData is true.
			VGL.glBegin(VGL.GL_LINES);
			VGL.glVertex3d(x1, y1, z1);
			VGL.glVertex3d(x2, y2, z2);
            VGL.glEnd();
		}

		/// <summary>
		/// 显示一条线
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="x1">起始坐标 x</param>
		/// <param name="y1">起始坐标 y</param>
		/// <param name="x2">结束坐标 x</param>
		/// <param name="y2">结束坐标 y</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLine(Color3ub Color, double x1, double y1, double x2, double y2,int t = 0,UInt16 f = 0)
		{
			// In capture mode the colour and stipple only change GL state; the record written by
			// the plain DrawLine holds coordinates only.
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			// Stipple is used only when both the repeat factor t and the 16-bit pattern f are
			// positive. The default zeros give a solid line.
			if(t > 0 & f > 0)
			{
				// glLineStipple takes the repeat factor first and the bit pattern second.
				// Stippling is disabled right after the draw so that later lines come out solid.
				VGL.glLineStipple(t,f);
				VGL.glEnable(VGL.GL_LINE_STIPPLE);
				DrawLine(x1,y1,x2,y2);
				VGL.glDisable(VGL.GL_LINE_STIPPLE);
			}
			else
			{
				DrawLine(x1,y1,x2,y2);
			}
		}
		/// <summary>
		/// 显示一条线
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="x1">起始坐标 x</param>
		/// <param name="y1">起始坐标 y</param>
		/// <param name="x2">结束坐标 x</param>
		/// <param name="y2">结束坐标 y</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLine(Color4ub Color, double x1, double y1, double x2, double y2,int t = 0,UInt16 f = 0)
		{
			VGL.glColor4ub(Color.R,Color.G,Color.B,Color.A);
			VGL.glEnable(VGL.GL_BLEND);  //允许激活混合功能.

			if(t > 0 & f > 0)
			{
				VGL.glLineStipple(t,f);
				VGL.glEnable(VGL.GL_LINE_STIPPLE);
				DrawLine(x1,y1,x2,y2);
				VGL.glDisable(VGL.GL_LINE_STIPPLE);
			}
			else
			{
				DrawLine(x1,y1,x2,y2);}
			VGL.glDisable(VGL.GL_BLEND);

		}
		/// <summary>
		/// 显示一个线
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="sp">起始点</param>
		/// <param name="ep">结束点</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLine(Color3ub Color, Point2D sp, Point2D ep,int t = 0,UInt16 f = 0)
		{
			// Unpacks the points and forwards the stipple arguments to the coordinate overload,
			// which handles capture mode.
			DrawLine(Color,sp.X,sp.Y,ep.X,ep.Y,t,f);
		}
		/// <summary>
		/// 显示一个3D线
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="sp">起始点</param>
		/// <param name="ep">结束点</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLine3D(Color3ub Color, Point3D sp, Point3D ep,int t = 0,UInt16 f = 0)
		{
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			// Same stipple rule as the 2D overload; the 3D line is drawn with no capture path.
			if(t > 0 & f > 0)
			{
				VGL.glLineStipple(t,f);
				VGL.glEnable(VGL.GL_LINE_STIPPLE);
				DrawLine3D(sp.X, sp.Y, sp.Z, ep.X, ep.Y, ep.Z);
				VGL.glDisable(VGL.GL_LINE_STIPPLE);
			}
			else
			{
				DrawLine3D(sp.X, sp.Y, sp.Z, ep.X, ep.Y, ep.Z);
			}
		}


		/// <summary>
		/// 显示一个带宽度的线
		/// </summary>
		/// <param name="ps">点集</param>
		/// <param name="w">线宽</param>
		/// <param name="c">是否是一个封闭的区域</param>

		[MethodImpl(MethodImplOptions.NoInlining)]
		static void DrawLineS(double[] ps, double w, bool c)
		{
			//检查是否足够的点
			if(ps.Length < 4)
			{
				// ps holds flat x,y pairs, so at least four values (two points) are needed. The
				// loops read ps[i+1], so an odd length would index past the end.
				return;
			}
			// Polyline record: tag, closed flag (1 or 0), 8-byte width, then every coordinate as a
			// double. Three points (six values) give 6*8+10 = 58 bytes. The Point2D and List
			// overloads write the same layout.
			if(WriteData)
			{
				byte[] b = new byte[ps.Length *8 + 10];
				b[0] = 11;
				b[1] = (byte)( c ? 1 : 0);
				Array.Copy((BitConverter.GetBytes(w)),0,b,2,8);
				int n = 10;
				foreach(double v in ps)
				{
					double V =(double)v;
					Array.Copy((BitConverter.GetBytes(V)),0,b,n,8);
					n+=8;
				}
				DataS.Add(b);
				return;
			}
		
				//逐个连线
				if(c)
				{
					// The centre line is always drawn first as a thin strip, or as a loop when
					// closed. The width pass below adds filled quads on top of it.
					VGL.glBegin(VGL.GL_LINE_LOOP);
				}
				else
				{
					VGL.glBegin(VGL.GL_LINE_STRIP);
				}

				for( int i = 0; i < ps.Length; i+=2)
				{
					VGL.glVertex2d(ps[i],ps[i+1]);
				}
				VGL.glEnd();
				//检查需要宽度吗?
				if(w <= 1)
				{
					// A width of 1 or less keeps just the thin line drawn above.
					return;
				}

				// ln holds the corner line of the previous point, and each new quad spans from ln
				// to the current corner. lf keeps the first corner of a closed ring so the final
				// quad can join back to it.
				Line2D lf = new Line2D();
				Line2D ln = new Line2D();

				for( int i = 0; i < ps.Length; i+=2)
				{
					if(i == 0)
					{
						if(c && ps.Length > 4)
						{
							// For a closed ring the last point acts as the predecessor of the
							// first. Only three or more points make a real corner here.
							ln = RLibrary.TurnAngle(new Point2D(ps[ps.Length - 2],ps[ps.Length - 1],0),new Point2D(ps[0],ps[1],0),new Point2D(ps[2],ps[3],0),w);
							lf = ln;
						}
						else
						{
							// An open start has no predecessor, so the next point stands in on
							// both sides of TurnAngle. The result is reversed before it becomes
							// the first edge.
							ln = RLibrary.TurnAngle(new Point2D(ps[2],ps[3],0),new Point2D(ps[0],ps[1],0),new Point2D(ps[2],ps[3],0),w).Reverse();
						}
					}
					else
					{
						//计算一个角落区
						Line2D f;
						// At the last point a closed ring wraps to ps[0] as the successor and
						// draws one extra quad from lf to this corner, which closes the band. An
						// open end reuses the previous point on both sides.
						if(i == ps.Length - 2)
						{
							if(c && ps.Length > 4)
							{
								f = RLibrary.TurnAngle(new Point2D(ps[ps.Length - 4],ps[ps.Length - 3],0),new Point2D(ps[ps.Length - 2],ps[ps.Length - 1],0),new Point2D(ps[0],ps[1],0),w);
								VGL.glBegin(VGL.GL_POLYGON);
								{
									VGL.glVertex2d(lf.X1,lf.Y1);
									VGL.glVertex2d(f.X1,f.Y1);
									VGL.glVertex2d(f.X2,f.Y2);
									VGL.glVertex2d(lf.X2,lf.Y2);
								}
								VGL.glEnd();
							}
							else
							{
								f = RLibrary.TurnAngle(new Point2D(ps[ps.Length - 4],ps[ps.Length - 3],0),new Point2D(ps[ps.Length - 2],ps[ps.Length - 1],0),new Point2D(ps[ps.Length - 4],ps[ps.Length - 3],0),w);
							}
						}
						else
						{
							// An interior point uses its two real neighbours, so the band turns at
							// that corner.
							f = RLibrary.TurnAngle(new Point2D(ps[i-2],ps[i-1],0),new Point2D(ps[i],ps[i+1],0),new Point2D(ps[i+2],ps[i+3],0),w);
						}

						// Each quad runs ln.X1 → f.X1 → f.X2 → ln.X2, joining the previous corner
						// line to the current one as one band segment.
						VGL.glBegin(VGL.GL_POLYGON);
						{
							VGL.glVertex2d(ln.X1,ln.Y1);
							VGL.glVertex2d(f.X1,f.Y1);
							VGL.glVertex2d(f.X2,f.Y2);
							VGL.glVertex2d(ln.X2,ln.Y2);
						}
						VGL.glEnd();
						// The current corner line becomes the start edge of the next segment.
						ln = f;
					}
				}
		}

		/// <summary>
		/// Same algorithm and record layout as the flat-array overload, with indices stepping one
		/// Point2D at a time instead of two doubles. Two points is the minimum.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void DrawLineS(Point2D[] ps, double w, bool c)
		{
			//检查是否足够的点
			if(ps.Length < 2)
			{
				return;
			}
			if(WriteData)
			{
				// 16 bytes per point (X then Y) after the 10-byte header, so three points give 58
				// bytes, the same as the flat form.
				byte[] b = new byte[ps.Length * 16  + 10];
				b[0] = 11;
				b[1] = (byte)( c ?1 : 0);
				Array.Copy((BitConverter.GetBytes(w)),0,b,2,8);
				int n = 10;
				foreach(Point2D p in ps)
				{
					Array.Copy((BitConverter.GetBytes(p.X)),0,b,n,8); n+=8;
					Array.Copy((BitConverter.GetBytes(p.Y)),0,b,n,8); n+=8;
				}
				DataS.Add(b);
				return;
			}
			
				//逐个连线
				if(c)
				{
					VGL.glBegin(VGL.GL_LINE_LOOP);
				}
				else
				{
					VGL.glBegin(VGL.GL_LINE_STRIP);
				}

				for( int i = 0; i < ps.Length; i++)
				{
					VGL.glVertex2d(ps[i].X,ps[i].Y);
				}
				VGL.glEnd();

				//检查需要宽度吗?
				if(w <= 1)
				{
					return;
				}
				
				Line2D lf = new Line2D();
				Line2D ln = new Line2D();
				
				
				for( int i = 0; i < ps.Length; i++)
				{
					if(i == 0)
					{
						// A wrap-around first corner needs more than two points; with exactly two,
						// a closed flag still gets the open-end treatment here.
						if(c && ps.Length >2 )
						{
							ln = RLibrary.TurnAngle(ps[ps.Length - 1],ps[0],ps[1],w);
							lf = ln;
						}
						else
						{
							// The next point stands in for the missing predecessor, as in the flat
							// version.
							ln = RLibrary.TurnAngle(ps[1],ps[0],ps[1],w).Reverse();
						}
					}
					else
					{
						//计算一个角落区
						Line2D f;
						if(i == ps.Length-1)
						{
							if(c && ps.Length > 2)
							{
								// Closing corner: the last point is joined back to ps[0], and an
								// extra quad from lf to this corner finishes the ring.
								f = RLibrary.TurnAngle(ps[ps.Length - 2],ps[ps.Length - 1],ps[0] ,w);
								VGL.glBegin(VGL.GL_POLYGON);
								{
									VGL.glVertex2d(lf.X1,lf.Y1);
									VGL.glVertex2d(f.X1,f.Y1);
									VGL.glVertex2d(f.X2,f.Y2);
									VGL.glVertex2d(lf.X2,lf.Y2);
								}
								VGL.glEnd();
							}
							else
							{
								// An open end reuses the second-to-last point on both sides.
								f = RLibrary.TurnAngle(ps[ps.Length - 2],ps[ps.Length - 1],ps[ps.Length - 2],w);
							}
						}
						else
						{
							f = RLibrary.TurnAngle(ps[i-1],ps[i],ps[i+1],w);
						}
						
						VGL.glBegin(VGL.GL_POLYGON);
						{
							VGL.glVertex2d(ln.X1,ln.Y1);
							VGL.glVertex2d(f.X1,f.Y1);
							VGL.glVertex2d(f.X2,f.Y2);
							VGL.glVertex2d(ln.X2,ln.Y2);
						}
						VGL.glEnd();
						ln = f;
					}
				}

		}

		/// <summary>
		/// 3D polyline with no width and no capture record; it always emits GL vertices.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void DrawLineS3D(Point3D[] ps, bool c)
		{
			//检查是否足够的点
			if (ps.Length < 2)
				return;

			//逐个连线
			if(c)
			{
				VGL.glBegin(VGL.GL_LINE_LOOP);
			}
			else
			{
				VGL.glBegin(VGL.GL_LINE_STRIP);
			}

			for( int i = 0; i < ps.Length; i++)
			{
				VGL.glVertex3d(ps[i].X,ps[i].Y, ps[i].Z);
			}
            VGL.glEnd();
        }

		/// <summary>
		/// List form of the Point2D[] overload, with the same minimum count, record layout and
		/// corner rules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        static void DrawLineS(List<Point2D> ps, double w, bool c)
        {
            //检查是否足够的点
            if (ps.Count < 2)
            {
                return;
            }
            if (WriteData)
            {
                // Header of 10 bytes plus 16 per point, in list order.
                byte[] b = new byte[ps.Count*16+10];
                b[0] = 11;
                b[1] = (byte)(c ? 1 : 0);
                Array.Copy((BitConverter.GetBytes(w)), 0, b, 2, 8);
                int n = 10;
                foreach (Point2D p in ps)
                {
                    Array.Copy((BitConverter.GetBytes(p.X)), 0, b, n, 8); n += 8;
                    Array.Copy((BitConverter.GetBytes(p.Y)), 0, b, n, 8); n += 8;
                }
                DataS.Add(b);
                return;
            }

            //逐个连线
            if (c)
            {
                VGL.glBegin(VGL.GL_LINE_LOOP);
            }
            else
            {
                VGL.glBegin(VGL.GL_LINE_STRIP);
            }

            for (int i = 0; i < ps.Count; i++)
            {
                VGL.glVertex2d(ps[i].X, ps[i].Y);
            }
            VGL.glEnd();

            //检查需要宽度吗?
            if (w <= 1)
            {
                return;
            }

            Line2D lf = new Line2D();
            Line2D ln = new Line2D();


            for (int i = 0; i < ps.Count; i++)
            {
                if (i == 0)
                {
                    if (c && ps.Count > 2)
                    {
                        // The closed ring takes the last point as the first point's predecessor.
                        ln = RLibrary.TurnAngle(ps[ps.Count - 1], ps[0], ps[1], w);
                        lf = ln;
                    }
                    else
                    {
                        // An open start uses ps[1] on both sides and reverses the result.
                        ln = RLibrary.TurnAngle(ps[1], ps[0], ps[1], w).Reverse();
                    }
                }
                else
                {
                    //计算一个角落区
                    Line2D f;
                    if (i == ps.Count - 1)
                    {
                        if (c && ps.Count > 2)
                        {
                            f = RLibrary.TurnAngle(ps[ps.Count - 2], ps[ps.Count - 1], ps[0], w);
                            VGL.glBegin(VGL.GL_POLYGON);
                            {
                                VGL.glVertex2d(lf.X1, lf.Y1);
                                VGL.glVertex2d(f.X1, f.Y1);
                                VGL.glVertex2d(f.X2, f.Y2);
                                VGL.glVertex2d(lf.X2, lf.Y2);
                            }
                            VGL.glEnd();
                        }
                        else
                        {
                            f = RLibrary.TurnAngle(ps[ps.Count - 2], ps[ps.Count - 1], ps[ps.Count - 2], w);
                        }
                    }
                    else
                    {
                        f = RLibrary.TurnAngle(ps[i - 1], ps[i], ps[i + 1], w);
                    }

                    VGL.glBegin(VGL.GL_POLYGON);
                    {
                        VGL.glVertex2d(ln.X1, ln.Y1);
                        VGL.glVertex2d(f.X1, f.Y1);
                        VGL.glVertex2d(f.X2, f.Y2);
                        VGL.glVertex2d(ln.X2, ln.Y2);
                    }
                    VGL.glEnd();
                    ln = f;
                }
            }

        }

        /// <summary>
        /// 显示一个带宽的线
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="ps">点集</param>
        /// <param name="w">宽度</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLineS(Color3ub Color, double[] ps,double w = 0, bool c = false)
		{
			if(ps.Length < 4)
			{
				return;
			}
			// The count check above runs before the colour is set, so input that is too short
			// leaves the GL colour unchanged.
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			DrawLineS(ps,w,c);
		}
		/// <summary>
		/// 显示一个带宽的线
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="ps">点集</param>
		/// <param name="w">宽度</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLineS(Color3ub Color, Point2D[] ps,double w = 0, bool c = false)
		{
			// A Point2D array needs two points, the same minimum the private overload checks.
			if(ps.Length < 2)
			{
				return;
			}
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			DrawLineS(ps,w,c);
		}
		/// <summary>
		/// 显示一个3D线集
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="ps">点集</param>
		/// <param name="c">是否封闭</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLineS3D(Color3ub Color, Point3D[] ps, bool c = false)
		{
			// Sets the colour and then draws with no width pass and no capture.
			if(ps.Length < 2)
				return;

			VGL.glColor3ub(Color.R,Color.G,Color.B);
			DrawLineS3D(ps,c);
		}

		/// <summary>
		/// Colour wrapper for the List overload; w defaults to 0, so only the thin line is drawn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawLineS(Color3ub Color, List<Point2D> ps,double w = 0, bool c = false)
		{
			if(ps.Count < 2)
			{
				return;
			}
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			DrawLineS(ps,w,c);
		}

        /// <summary>
        /// Uses GL's own line width instead of quads, and has no capture path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawWidthLineS(Color3ub Color, List<Point2D> ps, float w = 1, bool c = false)
        {
            if (ps.Count < 2)
            {
                return;
            }
            VGL.glColor3ub(Color.R, Color.G, Color.B);
            VGL.glLineWidth(w);
            //逐个连线
            if (c)
            {
                VGL.glBegin(VGL.GL_LINE_LOOP);
            }
            else
            {
                VGL.glBegin(VGL.GL_LINE_STRIP);
            }

            for (int i = 0; i < ps.Count; i++)
            {
                VGL.glVertex2d(ps[i].X, ps[i].Y);
            }
            VGL.glEnd();
            VGL.glLineWidth(1);
        }

        
        /// <summary>
        /// 显示一个带宽度的圆
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="pt">圆心</param>
        /// <param name="R">半径</param>
        /// <param name="w">宽度</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawWidthArc(Color3ub Color,Point2D pt, double R,float w = 1)
        {
            // Draws an outlined circle with a GL line width and no capture branch.
            VGL.glColor3ub(Color.R,Color.G,Color.B);
        
            // Segment count: radii under 50 use 30 segments, and larger ones use R/2.5 truncated.
            // R = 100 gives 40 segments of 2π/40 (9°) each.
            int i = R< 50? 30: (int)(R/2.5); ;//精度
            double j = Math.PI * 2 / i;
            VGL.glLineWidth(w);


            VGL.glBegin(VGL.GL_LINE_LOOP);
            // k runs to i inclusive, so the last vertex repeats the first at angle 2π.
            for (int k = 0; k <= i; k++)
            {
                VGL.glVertex2d(pt.X + R * Math.Cos(j * k), pt.Y + R * Math.Sin(j * k));
            }
            VGL.glEnd();
            // Resets the line width to 1 so later lines are not drawn wide.
            VGL.glLineWidth(1);
        }
        /// <summary>
        /// 显示一个带面的线
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="ps">点集</param>
        /// <param name="pt">基点</param>
        /// <param name="v">法线</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawFillLineS(Color3ub Color, List<Point2D> ps, Point3D pt ,VECTOR3D v)
		{
			// Rotates the 2D outline's XY plane so its normal follows v, then moves its origin to
			// pt. The matrix push and pop confine the change to this draw.
			VECTOR3D Y = new VECTOR3D(0,0,1);
			// x is the axis passed to glRotated, and a is the angle between v and the Z axis.
			VECTOR3D x = v & Y;
			//计算需要的角度
			double a = ZhangLin.ToDu(v.Angle(Y));
			
			VGL.glPushMatrix();

			//平移并旋转
			VGL.glTranslated(pt.X,pt.Y,pt.Z);
			// glRotated takes degrees, hence the ZhangLin.ToDu call above. Translation comes
			// before rotation in the call order, so points are rotated in the local frame first
			// and then placed at pt.
			VGL.glRotated(-a,x.X,x.Y,x.Z);

			DrawFillLineS(Color,ps);

			VGL.glPopMatrix();
		}

		/// <summary>
		/// Fills a polygon in one colour. The colour is set before the capture check, so it also
		/// changes GL state in capture mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawFillLineS(Color3ub Color, List<Point2D> ps)
		{
			if(ps.Count < 2)
			{
				return;
			}
			VGL.glColor3ub(Color.R,Color.G,Color.B);

			//输出数据
			if(WriteData)
			{
				// Fill record: tag, flag byte 1, a width slot holding the constant 50.0 rather
				// than any caller value, then X,Y doubles per point, which is 16 bytes per point
				// plus 10.
				byte[] b = new byte[ps.Count * 16  + 10];
				b[0] = 21;
				b[1] = 1;
				Array.Copy((BitConverter.GetBytes(50.0)),0,b,2,8);
				int n = 10;
				foreach(Point2D p in ps)
				{
					Array.Copy((BitConverter.GetBytes(p.X)),0,b,n,8); n+=8;
					Array.Copy((BitConverter.GetBytes(p.Y)),0,b,n,8); n+=8;
				}
				DataS.Add(b);
			}
			else
			{
				
				// GL_POLYGON fills correctly only for convex outlines, so concave shapes need
				// DrawFillLineS2 or DrawFillPolyline.
				VGL.glBegin(VGL.GL_POLYGON);
				for( int i= 0;i < ps.Count;i++)
				{
					VGL.glVertex2d(ps[i].X,ps[i].Y);
				}
				VGL.glEnd();
			}
		}

		/// <summary>
		/// 显示一个带面的填充线
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="ps">点集</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawFillLineS2(Color3ub Color, List<Point2D> ps)
		{
			// Scanline fill: each distinct vertex Y becomes a scanline, LineSToPS gives the sorted
			// edge crossings at it, and every pair of neighbouring scanlines is filled as a band
			// of quads.
			if(ps.Count < 2)
			{
				return;
			}
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			//获取所有的Y值
			List<double> Ys = (from p in ps select p.Y).Distinct().OrderBy((v)=>v).ToList();
			//逐条填充
			List<double[]> ds = new List<double[]>();
			// One crossing array per scanline, kept index-aligned with Ys so band i lies between
			// Ys[i] and Ys[i+1].
			for(int i = 0; i < Ys.Count;i++)
			{
				// LineSToPS can return null when a scanline is ambiguous; bands touching such a
				// scanline are skipped below.
				ds.Add(LineSToPS(ps,Ys[i]));
			}
			// All points on one Y give a single scanline, which leaves no band to fill.
			if(ds.Count < 2)
			{
				return;
			}
			// A null crossing array on either side skips that band only; the other bands are still
			// drawn.
			for(int i = 0;i < ds.Count - 1;i++)
			{
				if(ds[i] == null || ds[i + 1] == null)
				{
					continue;
				}
				VGL.glBegin(VGL.GL_POLYGON);
				double[] n = ds[i];
				double[] m = ds[i+ 1];
				double Y1 = Ys[i];
				double Y2 = Ys[i + 1];
				// When the lower scanline has just two crossings, one quad spans from its two ends
				// to the first and last crossings of the upper one. The next branch handles the
				// reverse case.
				if(n.Length == 2)
				{
					VGL.glVertex2d(n[0],Y1);
					VGL.glVertex2d(m[0],Y2);
					VGL.glVertex2d(m.Last(),Y2);
					VGL.glVertex2d(n[1],Y1);
				}
				else if(m.Length == 2)
				{
					
					VGL.glVertex2d(n[0],Y1);
					VGL.glVertex2d(m[0],Y2);
					VGL.glVertex2d(m[1],Y2);
					VGL.glVertex2d(n.Last(),Y1);
				}
				else
				{
					// Several crossings on both lines are paired from the right, two at a time.
					// With four crossings each, the quads use indices 2–3 and then 0–1.
					int nn = n.Length - 1;
					int nm = m.Length - 1;
					// The walk stops when either side runs out, so with unequal counts the extra
					// leftmost crossings of the longer side get no quad.
					while(nn >= 1 && nm >= 1)
					{
						VGL.glVertex2d(n[nn-1],Y1);
						VGL.glVertex2d(m[nm-1],Y2);
						VGL.glVertex2d(m[nm],Y2);
						VGL.glVertex2d(n[nn],Y1);
						nn-=2;
						nm-=2;
						// Clamping to 0 after stepping past index 1 fails the loop test, which
						// ends the walk.
						if(nn <1)
						{
							nn = 0;
						}
						if(nm <1)
						{
							nm = 0;
						}
					}
				}
				VGL.glEnd();
			}
		}

		/// <summary>
		/// 指定高度获取多边形的线段
		/// </summary>
		/// <param name="ps">多边形</param>
		/// <param name="Y">高度</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double[] LineSToPS(List<Point2D> ps,double Y)
		{
			// Returns the sorted X positions where the closed outline's edges meet height Y, or
			// null when none or when an odd count cannot be reduced to pairs.
			List<double> xs = new List<double>();
			for(int i = 0; i < ps.Count;i++)
			{
				Point2D p1 = ps[i];
				// The last index pairs with ps[0], so the closing edge of the polygon is included.
				Point2D p2 = i < ps.Count - 1?  ps[i + 1] : ps[0];
				Line2D ln = new Line2D(p1,p2);
				// Only edges for which Line2D.isLevel(Y) holds add a crossing, at the X that
				// LevelPoint gives.
				if(ln.isLevel(Y))
				{
					xs.Add(ln.LevelPoint(Y));
				}
			
			}
			int n = xs.Count;
			// No crossing means Y lies outside the outline's vertical range.
			if(n == 0)
			{
				return null;
			}
			//排序
			xs = (from v in xs orderby v ascending select v).ToList();

			//处理边界上的点
            if(n > 2  && n % 2 ==1)
            {
				// An odd count above two comes from a vertex reported by both of its edges. A
				// duplicate at the left or right end is dropped, so [1,1,5] becomes [1,5]. A count
				// like [1,3,5] returns null. Counts of one or two are returned as they are.
				if(xs[0] == xs[1])
				{
					xs.RemoveAt(0);
				}
				else if(xs[n-1] == xs[n-2])
				{
					xs.RemoveAt(n-1);
				}
				else
				{
					return null;
				}
				
			}
			double[] d = xs.ToArray();
			return d;
		}

		/// <summary>
		/// 绘国单行文字
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="txt">文字</param>
		/// <param name="pt">起始点</param>
		/// <param name="H">高度</param>
		/// <param name="A">角度</param>
		/// <param name="Alignment">对齐方式</param>
		/// <param name="fz">放缩</param>
		/// <returns>文字宽度</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double DrawString(Color3ub Color, string txt, Point2D pt, double H, double A = 0, int Alignment = 0 ,double fz = 1)
		{
			VGL.glColor3ub(Color.R, Color.G, Color.B);
			// Sets the colour and passes the work to SHX.DrawText, whose result is the return
			// value. Note that fz and Alignment are passed in the opposite order to this method's
			// parameters.
			return SHX.DrawText(txt,(Point3D)pt,H,A,fz,Alignment);

		}
		#endregion



		#region 绘制曲线函数定义

		/// <summary>
		/// 显示一个圆
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="pt">圆心</param>
		/// <param name="R">半径</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawArc(Color3ub Color, Point2D pt, double R)
        {
            VGL.glColor3ub(Color.R, Color.G, Color.B);
            // Circle record: tag, centre X, centre Y, radius as doubles, 25 bytes. DrawCake writes
            // the same layout.
            if (WriteData)
            {
                byte[] b = new byte[25];
                b[0] = 13;
                Array.Copy((BitConverter.GetBytes(pt.X)), 0, b, 1, 8);
                Array.Copy((BitConverter.GetBytes(pt.Y)), 0, b, 9, 8);
                Array.Copy((BitConverter.GetBytes(R)), 0, b, 17, 8);
                DataS.Add(b);
            }
            else
            {
                // The same segment rule as the other circles: 30 below radius 50, otherwise R/2.5.
                int i = R < 50 ? 30 : (int)(R / 2.5); ;//精度
                double j = Math.PI * 2 / i;


                VGL.glBegin(VGL.GL_LINE_STRIP);
                // A strip of i+1 vertices closes the ring because the last vertex equals the
                // first.
                for (int k = 0; k <= i; k++)
                {
                    VGL.glVertex2d(pt.X + R * Math.Cos(j * k), pt.Y + R * Math.Sin(j * k));
                }
                VGL.glEnd();
            }
        }

		/// <summary>
		/// 显示一个弧
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="pt">圆心</param>
		/// <param name="R">半径</param>
		/// <param name="sA">起始角度</param>
		/// <param name="A">旋转的弧度</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawArc(Color3ub Color, Point2D pt, double R, double sA, double A)
		{
			// Draws an arc from start angle sA through sweep A, both in radians, counterclockwise
			// for a positive A. It has no capture path.
			VGL.glColor3ub(Color.R, Color.G, Color.B);
			
				// The step is a full circle's segment angle, so the spacing depends on the radius
				// and not on the sweep.
				int i = R< 50? 30: (int)(R/2.5); ;//精度
				double j = Math.PI*2 /i ;
				VGL.glBegin(VGL.GL_LINE_STRIP);
				VGL.glVertex2d(pt.X + R * Math.Cos(sA),pt.Y + R*Math.Sin(sA));
				sA+=j;
				// Full steps are emitted while more than one step of sweep remains. With R = 10 (j
				// = π/15 ≈ 0.209) and A = 0.5, vertices go at sA, sA+j and sA+2j, leaving A ≈
				// 0.081.
				while(A > j)
				{
					VGL.glVertex2d(pt.X + R*Math.Cos(sA),pt.Y + R*Math.Sin(sA));
					A -=j;
					sA+=j;
				}
				if(A > 0)
				{
					// sA is one step past the last vertex, so backing off j and adding the
					// remainder lands exactly on the end angle: sA+2j+0.081 = sA+0.5 in the
					// example. A sweep of zero or less draws only the start vertex.
					sA= sA - j + A;
					VGL.glVertex2d(pt.X + R*Math.Cos(sA),pt.Y + R*Math.Sin(sA));
				}
				VGL.glEnd();
		
		}

		/// <summary>
		/// 绘制一个宽弧
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="pt">圆心</param>
		/// <param name="R">外环半径</param>
		/// <param name="A">旋转的弧度</param>
		/// <param name="W">外环宽度</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawArc(Color3ub Color, Point2D pt, double R, double sA, double A ,double W)
		{
			// The loops below change sA and A, so the values at entry are kept for the outline
			// drawn at the end.
			double sA0 = sA, A0 = A;
			// W of zero or less skips the filled band and draws only the outer outline.
			if(W > 0)
			{
				
				VGL.glColor3ub(Color.R,Color.G,Color.B);
		
				int i = R< 50? 30: (int)(R/2.5); ;//精度
				double j = Math.PI*2 /i ;
				// The inner radius of the band; R = 10 with W = 3 gives r = 7.
				double r = R - W;
				// An inner radius of at least 1 gives a ring drawn as a quad strip of outer/inner
				// vertex pairs. Anything smaller, such as W = 9.5 on R = 10, draws a filled pie
				// sector of triangles to the centre.
				if(r >=1)
				{
					// Each step adds an outer and an inner vertex, and the quad strip joins each
					// pair to the one before it.
					VGL.glBegin(VGL.GL_QUAD_STRIP);
					VGL.glVertex2d(pt.X + R*Math.Cos(sA),pt.Y + R*Math.Sin(sA));
					VGL.glVertex2d(pt.X + r*Math.Cos(sA),pt.Y + r*Math.Sin(sA));
					sA+=j;
					while(A > j)
					{
						VGL.glVertex2d(pt.X + R*Math.Cos(sA),pt.Y + R*Math.Sin(sA));
						VGL.glVertex2d(pt.X + r*Math.Cos(sA),pt.Y + r*Math.Sin(sA));
						A -=j;
						sA+=j;
					}
					if(A > 0)
					{
						sA= sA - j + A;
						VGL.glVertex2d(pt.X + R*Math.Cos(sA),pt.Y + R*Math.Sin(sA));
						VGL.glVertex2d(pt.X + r*Math.Cos(sA),pt.Y + r*Math.Sin(sA));
					}
				}
				else
				{
					// Pie fill: each step makes a triangle from the previous rim point (m,n), the
					// current rim point and the centre.
					VGL.glBegin(VGL.GL_TRIANGLES);
					double m = pt.X + R*Math.Cos(sA);
					double n = pt.Y + R*Math.Sin(sA);
					sA+=j;
					while(A > j)
					{
						double x = pt.X + R*Math.Cos(sA);
						double y = pt.Y + R*Math.Sin(sA);
						VGL.glVertex2d(m,n);
						VGL.glVertex2d(x,y);
						VGL.glVertex2d(pt.X,pt.Y);
						A -=j;
						m = x;
						n = y;
						sA+=j;
					}
					// The last partial step lands on the end angle with the same back-off used in
					// the outline arc.
					if(A > 0)
					{
						sA= sA - j + A;
						VGL.glVertex2d(pt.X + R*Math.Cos(sA),pt.Y + R*Math.Sin(sA));
						VGL.glVertex2d(m,n);
						VGL.glVertex2d(pt.X,pt.Y);
					}
				
				
				}
				VGL.glEnd();

			}
			// sA and A have been advanced by the loops above when W > 0, so this outline pass
			// uses the angles saved at entry.
			DrawArc(Color,pt,R,sA0,A0);

		}
		/// <summary>
		/// 显示一个填充的圆
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="pt">中心点</param>
		/// <param name="R">半径</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawCake(Color3ub Color, Point2D pt, double R)
		{
			// Filled disc. The colour is set first, so it also changes GL state in capture mode.
			VGL.glColor3ub(Color.R,Color.G,Color.B);
			// The record uses the circle layout of DrawArc: tag, centre X, centre Y, radius.
			if(WriteData)
			{
				byte[] b = new byte[25];
				b[0] = 13;
				Array.Copy((BitConverter.GetBytes(pt.X)),0,b,1,8);
				Array.Copy((BitConverter.GetBytes(pt.Y)),0,b,9,8);
				Array.Copy((BitConverter.GetBytes(R)),0,b,17,8);
				DataS.Add(b);
			}
			else
			{
					  
				int i = R< 50? 30: (int)(R / 2.5); ;//精度
				double j = Math.PI*2 /i ;


				// The fan pivots on the first rim vertex at angle 0. Because a circle is convex,
				// the fan from that point still covers the whole disc.
				VGL.glBegin(VGL.GL_TRIANGLE_FAN);
				for(int k = 0; k <=i; k++)
				{
					VGL.glVertex2d(pt.X + R*Math.Cos(j*k),pt.Y + R*Math.Sin(j*k));
				}
				VGL.glEnd();
			}


		}
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Xtxt(string C)
		{
			// Null becomes an empty string. Otherwise the XML special characters <, >, &, " and '
			// are replaced by their entity forms.
			return C == null? "" :System.Security.SecurityElement.Escape(C);
		}

		/// <summary>
		/// 属性值
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T AttrVal<T>(this XmlNode Node, string N)
		{
            // A missing node, a missing attribute or a blank value all give default(T).
            // AttrVal<int> on a value of " " returns 0.
            if(Node == null)
            {
                return default(T);
            }
            XmlAttribute a = Node.Attributes[N];
            if(a == null)
            {
                return default(T);
            }
            string s = a.Value;
            if(s.Trim() == "")
            {
                return default(T);
            }
            // Conversion goes through T's TypeConverter, so "12" gives 12 for int. Text the
            // converter cannot read throws instead of falling back to default(T).
            return (T)System.ComponentModel.TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(s);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CDbl(this string N)
        {
            double n = 0;
            // TryParse sets n to 0 on failure, so "abc", null and "" all return 0.
            double.TryParse(N, out n);
            return n;
        }
        /// <summary>
        /// 以 sep 分隔的文本转为数组；空文本为空数组
        /// </summary>
        public static T[] StrToArr<T>(this string s, char sep = ',')
        {
            // Null gives an empty array. Empty entries are removed and each entry is trimmed
            // before conversion, so "1, 2,,3" as int gives [1,2,3].
            if (s == null) return new T[0];
            return s.Split(new char[] { sep }, StringSplitOptions.RemoveEmptyEntries).Select(v => (T)System.ComponentModel.TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(v.Trim())).ToArray();
        }
        /// <summary>
        /// Builds a new 128-byte array on each read, so a caller may change its copy without
        /// affecting others.
        /// </summary>
        public static byte[] Image1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new byte[]{ 51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 ,
                    51 ,51 ,51 ,51 ,204 ,204 ,204 ,204 } ;
			}
		}
		
		/// <summary>
		/// 解析字符
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>字符，且累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetString(byte[] b, ref Int32 n)
		{
			int i = GetInt32(b,ref n);
			// The length prefix counts bytes of UTF-8 text (as GetBytes and WriteString write it),
			// not characters; zero or a negative value gives an empty string with only the 4-byte
			// prefix consumed.
			if(i > 0)
			{
				string s = System.Text.Encoding.UTF8.GetString(b,n,i);
				n+= i;
				return s;
			}
			else
			{
				return "";
			}
		
		}
		/// <summary>
		/// 解析颜色
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>颜色，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color3ub GetColor3ub(byte[] b,ref Int32 n)
		{
			// Takes the next 3 bytes for the Color3ub byte constructor and moves the cursor past
			// them.
			byte[] c = new byte[3];
			Array.Copy(b,n,c,0,3);
			n+=3;
			return new Color3ub(c);
		}
		/// <summary>
		/// 解析2ｄ点
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>2ｄ点，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point2D GetPoint2D(byte[] b,ref Int32 n)
		{
			// Takes the next 16 bytes for the Point2D byte constructor and advances the cursor by
			// 16.
			byte[] c = new byte[16];
			Array.Copy(b,n,c,0,16);
			n+=16;
			return new Point2D(c);
		}

		/// <summary>
		/// 解析3D点
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>3D点，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Point3D GetPoint3D(byte[] b,ref Int32 n)
		{
			// Takes the next 24 bytes for the Point3D byte constructor and advances the cursor by
			// 24.
			byte[] c = new byte[24];
			Array.Copy(b,n,c,0,24);
			n+=24;
			return new Point3D(c);
		}
		/// <summary>
		/// 解析浮点数
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>浮点数，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetDouble(byte[] b, ref Int32 n)
		{
			// BitConverter reads in the machine's byte order, the same order BitConverter.GetBytes
			// uses in the writers here.
			double v = BitConverter.ToDouble(b,n);
			n+= 8;
			return v;
		}
		/// <summary>
		/// 解析整数
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>整数，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32 GetInt32(byte[] b, ref Int32 n)
		{
			Int32 v = BitConverter.ToInt32(b,n);
			n+= 4;
			return v;
		}
		/// <summary>
		/// 解析布尔
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>布尔，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBool(byte[] b, ref Int32 n)
		{
			// Any nonzero byte reads as true, and only one byte is consumed.
			bool v = BitConverter.ToBoolean(b,n);
			n+= 1;
			return v;
		}
		/// <summary>
		/// 解析二维点集
		/// </summary>
		/// <param name="b">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>点集，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Point2D> GetPoint2DS(byte[] b, ref Int32 n)
		{
			List<Point2D> v = new List<Point2D>();
			// Layout: an Int32 count followed by count X,Y double pairs. A count of 2 consumes
			// 4+32 = 36 bytes.
			int m = GetInt32(b,ref n);
			// A count of zero or less returns an empty list and consumes only the 4-byte count.
			// Every point gets Z = 0.
			if(m > 0 )
			{
				for(int i = 0; i < m; i++)
				{
					double x = GetDouble(b,ref n);
					double y = GetDouble(b,ref n);
					v.Add(new Point2D(x,y,0));
				}
			}
			return v;
		}
		/// <summary>
		/// 解析文字
		/// </summary>
		/// <param name="f">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>文字，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DBText ToDBText(byte[] f,ref Int32 n)
		{
			// Field order: layer, colour, text, insertion point, height, angle, then the third
			// double passed to DBText. Each read moves n, so this order must match how the record
			// was written.
			string la = GetString(f,ref n);
			Color3ub c = GetColor3ub(f,ref n);
			string st = GetString(f,ref n);
			Point2D ip = GetPoint2D(f,ref n);
			double hg = GetDouble(f,ref n);
			double ag = GetDouble(f,ref n);
			double wh = GetDouble(f,ref n);
			return new DBText(st,ip,hg,ag,wh){Layer = la,Color = c};
		}
		/// <summary>
		/// 解析多段线
		/// </summary>
		/// <param name="f">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>多段线，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Polyline ToPolyline(byte[] f,ref Int32 n)
		{
			// Field order: layer, colour, width, closed flag, then the counted point list.
			string la = GetString(f,ref n);
			Color3ub c = GetColor3ub(f,ref n);
			double w = GetDouble(f,ref n);
			bool b = GetBool(f,ref n);
			List<Point2D> v = GetPoint2DS(f,ref n);
			return new Polyline(v.ToArray()){Layer = la,Color = c, Width = w,Closed= b};
		}
		/// <summary>
		/// 解析线段
		/// </summary>
		/// <param name="f">字节集</param>
		/// <param name="n">开始位置</param>
		/// <returns>线段，并累加位置</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DBLine ToDBLine(byte[] f,ref Int32 n)
		{
			// Field order: layer, colour, start point, end point. Each point is 24 bytes, read as
			// Point3D.
			string la = GetString(f,ref n);
			Color3ub c = GetColor3ub(f,ref n);
			Point3D sp = GetPoint3D(f,ref n);
			Point3D ep = GetPoint3D(f,ref n);
			return new DBLine(sp,ep){Layer = la,Color = c};
		}
		/// <summary>
		/// 写入字符
		/// </summary>
		/// <param name="f">文件</param>
		/// <param name="txt">字符</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteString(FileStream f, string txt)
		{
			// UTF-8 with a 4-byte length, as GetString reads it.
			byte[] m = System.Text.Encoding.UTF8.GetBytes(txt);
			// A null txt makes GetBytes throw ArgumentNullException before anything is written.
			int l = m.Length;
			f.Write(BitConverter.GetBytes(l),0,4);
			// An empty string writes only its zero length, which GetString reads back as "".
			if(l > 0)
			{
				f.Write(m,0,l);
			}
		}	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string KeyCodeToStr(Keys k)
		{
			// Map type 2 asks MapVirtualKey for the key's unshifted character. Keys with no
			// character map to 0.
			char c = KeyCodeToChar(k);
			string s = c.ToString();
			// Whitespace, line breaks, and results equal to F1's mapping (a key with no character)
			// fall back to the Keys enum name. Keys.A gives "A" and Keys.Space gives "Space".
			if(char.IsWhiteSpace(c) || string.IsNullOrEmpty(s) || c == '\r' || c == '\n' || c == KeyCodeToChar(Keys.F1) )
			{
				return k.ToString(); 
			}
			else
			{
				return s == null?"" : s;
			}

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static char KeyCodeToChar(Keys k)
		{
			int m = ZAN.MapVirtualKey((uint)k,2);
			char c = Convert.ToChar(m);
			return c;
		}
    
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool isKeyDown(uint Key)
		{
			// GetAsyncKeyState is nonzero when the key is down or was pressed since the previous
			// call, and both count as down here.
			return ZAN.GetAsyncKeyState(Key) == 0?false:true;
		}

		/// <summary>
		/// In-place insertion sort over Ls. F(a,b) &lt; 0 means a goes before b. Equal items stop
		/// the shift, so their original order is kept. The cost is quadratic in the worst case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OrderBy<U>(List<U> Ls, Func<U,U,int> F)
		{
			//排序
			for(int i = 1; i < Ls.Count; i++)
			{
				U t = Ls[i];
				int j = i - 1 ;
				while(j >= 0)
				{
					// For [3,1,2] with F = a-b, the 1 shifts past the 3, giving [1,3,2]. The 2
					// then shifts past the 3 and stops at the 1, giving [1,2,3].
					if(F(t,Ls[j]) >= 0)
					{
						break;
					}
					else
					{
						Ls[j+1] = Ls[j];
					}
					j--;
				}
				// j has stopped one place left of the insertion point, or at -1 when t is the
				// smallest so far.
				Ls[j+1] = t;
			}
		}
		/// <summary>
		/// 比较两个文件名
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int CompareName(string A, string B)
		{
			// Natural order: null counts as empty, empty sorts first, digit runs compare by
			// numeric value, and other characters compare by UTF-16 code.
			if(A == null){ A = "";}
			if(B == null){ B = "";}
			if(A == B){return 0;}
			if(A == ""){ return -1;}
			if(B == ""){ return 1;}
			//获取比较长度
		
			int lA = A.Length;
			int lB = B.Length;
			int l = lA < lB ? lA : lB; //取短的
		
			for(int i = 0; i < l; i++)
			{
				char cA = A[i];
				char cB = B[i];
				//是否是数字
				bool NA = (cA > 47 && cA < 58) ;
				// Codes 48–57 are '0'–'9'. At the same position a digit sorts before a non-digit.
				bool NB = (cB > 47 && cB < 58);
				if(NA && !NB)
				{
					return -1;	//左边是
				}
				if(!NA && NB)
				{
					return 1;
				}
				if(NA && NB)
				{
					//获取数字所有位数
					int aA = 1;
					int aB = 1;
					
					// Measures the whole digit run starting at i in each string.
					for(int j = i + 1; j < lA; j++)
					{
						if(A[j] <= 47 || A[j] >= 58)
						{
							break;
						}
						aA++;
                    }

					for(int j = i + 1; j <lB; j++)
					{
						if(B[j] <= 47 || B[j] >= 58)
						{
							break;
						}
						aB++;
                    }
					// "file9" against "file10" compares the runs 9 and 10 here and returns -1,
					// where a plain ordinal comparison would put "file10" first.
					string sA = A.Substring(i,aA);
					string sB = B.Substring(i,aB);
					int nA = 0;
					int nB = 0;
					Int32.TryParse(sA,out nA);
					Int32.TryParse(sB,out nB);
					if(nA < nB)
					{
                        return -1;
                    }

					if(nA > nB)
					{
                        return 1;
                    }

					// Equal numbers skip past A's run. The loop's own i++ lands on the first
					// character after it.
					i+= aA - 1;
				}
				else
				{
					// Non-digit characters compare by code, so the comparison is case-sensitive:
					// 'B' (66) sorts before 'a' (97).
					if(cA < cB)
					{
						return -1;
					}
				
					if(cA > cB)
					{
						return 1;
					}
				}
			}
			
			// When every compared position matches, the shorter string sorts first.
			if(lA < lB)
			{
                return -1;
            }

			if(lA > lB)
			{
                return 1;
            }
			return 0;
		}
		/// <summary>
		/// 获取一个XML结点
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlNode XmlNode(string v)
		{
			try
			{
								
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the text are not
				// fetched.
				doc.XmlResolver = null;
				doc.LoadXml(v);
				if(!doc.HasChildNodes)
				{
					return null;
				}
				// Returns the document's first child node. For text that starts with an XML
				// declaration that node is the declaration, not the root element.
				return doc.ChildNodes[0];
			}
			catch
			{
				// Text that does not parse returns null instead of throwing.
				return null;
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] Narrow(string v)
		{
			// Gzip-compresses the UTF-8 bytes of v. The Narrow(byte[]) overload below does the
			// reverse.
			byte[] b = System.Text.Encoding.UTF8.GetBytes(v);
			byte[] o = new byte[0];
			//压缩
			using (MemoryStream s = new MemoryStream(b, 0, b.Length))
			{
				using (MemoryStream m = new MemoryStream())
				{
					using (System.IO.Compression.GZipStream G = new System.IO.Compression.GZipStream(m, System.IO.Compression.CompressionMode.Compress))
					{
						s.CopyTo(G);
					}

					// Read only after the GZipStream's using block has closed it, which writes the
					// remaining compressed data and the gzip footer into m.
					o = m.GetBuffer();
				}
			}

			return o;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Narrow(byte[] by)
		{
			string s = "";
			using (MemoryStream m = new MemoryStream(by, 0, by.Length))
			{
				using (System.IO.Compression.GZipStream G = new System.IO.Compression.GZipStream(m, System.IO.Compression.CompressionMode.Decompress))
				{
					using (MemoryStream M = new MemoryStream())
					{
						// Decompresses the whole stream into memory, then decodes it as UTF-8.
						G.CopyTo(M);
						byte[] bv = M.ToArray();
						s = System.Text.Encoding.UTF8.GetString(bv, 0, bv.Length);
					}
				}
			}
			return s;
		}
		/// <summary>
		/// 精确到0.5的四舍五入
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Round(int v,int rv, float f = 0.5F)
		{
			int ri ;

			// Snaps v to a multiple of rv. The C# remainder has the sign of v, so -18 % 5 is -3
			// and the default becomes -15.
			int vr = v % rv;
			ri = v - vr;	//默认
			// An exact multiple returns unchanged. rv = 0 throws DivideByZeroException at the %
			// above.
			if(vr != 0)
			{
				float br = (float)vr / rv;
				// A remainder fraction of at least f rounds away from zero. With rv = 5: 17 gives
				// 15 (0.4) and 18 gives 20 (0.6).
				if(Math.Abs(br) >= f)
				{
					// A negative remainder steps down, so -18 gives -20.
					if(vr < 0)
					{
						ri = ri - rv;
					}
					else
					{
						ri = ri + rv;
					}
				}
			}
			return ri;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Round(double v,int rv, float f = 0.5F)
		{
			// The double is truncated toward zero before rounding, so 17.9 is treated as 17 and
			// gives 15.
			return Round((int)v,rv,f);
		}
		/// <summary>
		/// 一个字符勾进一个字符
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GouJinan(string N,ref string v,bool dl = false)
		{
			// Finds text of the form N="…" inside v and returns the whole match, including N, the
			// equals sign and the quotes.
			if(v == null || v == "")
			{
				return "";
			}
			// N is placed into the pattern unescaped, so regex characters in N act as pattern
			// syntax. The value part may contain anything but a comma.
			string p = String.Format(@"{0}"+'='+'\u0022'+@"([^,]*)"+'\u0022',N);
			if(System.Text.RegularExpressions.Regex.IsMatch(v,p) )
			{
				System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(v,p);
				// When dl is set, the first match is removed from the caller's string through the
				// ref parameter.
				if(dl)
				{
					v = new System.Text.RegularExpressions.Regex(p).Replace(v,"",1);
					
				}
				// For N = "w" and v = a w="12" b, this returns w="12".
				return m.Value;
			}
			else
			{
				return "";
			}

		}
	
		/// <summary>
		/// 将线转多段线
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Polyline> LineToPolyline(List<DBLine> LS)
		{
			// Joins segments into chains by matching endpoints. It consumes the caller's list,
			// which is empty on return.
			List<Polyline> Lps = new List<Polyline>();
			// Each pass takes the first remaining line as a seed, grows it backward from its start
			// and then forward from its end, and emits one polyline.
			while(LS.Count > 0)
			{
				DBLine b = LS[0];
				LS.RemoveAt(0);
				Polyline p = new Polyline(new Point2D[]{(Point2D)b.StartPoint,(Point2D)b.EndPoint});
				//往起始点继续
                Point2D pt = (Point2D)b.StartPoint;
                DBLine f;
				while(true)
				{
					// A line counts as joined when the Point2D & operator gives less than 2
					// between its start and the current tip. The line's end then becomes the new
					// tip and is prepended.
					f = LS.FirstOrDefault(m=>((Point2D)m.StartPoint & pt) < 2);
					if(f == null)
					{
						// With no start match, a line whose end is at the tip is used reversed:
						// its start becomes the new tip.
						f = LS.FirstOrDefault(m=>((Point2D)m.EndPoint & pt) < 2);
						if(f == null)
						{
							break;
						}
						else
						{
							pt = (Point2D)f.StartPoint;
							p.Insert(0,pt);
							LS.Remove(f);
						}
					}
					else
					{
						pt = (Point2D)f.EndPoint;
						p.Insert(0,pt);
						LS.Remove(f);
					}
				}
				//往结尾继续
				pt = (Point2D)b.EndPoint;
				DBLine l;
				while(true)
				{
					// Same matching forward from the seed's end, appending points. Lines
					// (0,0)-(10,0) and (10,0)-(10,5) give the chain (0,0),(10,0),(10,5).
					l =LS.FirstOrDefault(m=>((Point2D)m.StartPoint & pt) < 2);
					if(l == null)
					{
						l = LS.FirstOrDefault(m=>((Point2D)m.EndPoint & pt) < 2);
						if(l == null)
						{
							break;
						}
						else
						{
							pt = (Point2D)l.StartPoint;
							p.AddPoint(pt);
							LS.Remove(l);
						}
					}
					else
					{
						pt = (Point2D)l.EndPoint;
						p.AddPoint(pt);
						LS.Remove(l);
					}
				}
				// A seed with no neighbours still yields a two-point polyline. Z values are
				// dropped by the Point2D casts.
				Lps.Add(p);

			}
			return Lps;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CR(string s)
		{
			// Swaps the capitals A, B, C and D for the characters U+0082 to U+0085. Every other
			// character is left as it is.
			string a = s;
			a = a.Replace('A','\u0082');
			a = a.Replace('B','\u0083');
			a = a.Replace('C','\u0084');
			a = a.Replace('D','\u0085');
			return a;
		}
		/// <summary>
		/// 变成CAD颜色的字符
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string LispColor(Color3ub C)
		{
			// Pure white maps to "7". Any other colour becomes the expression "(+ 256 N)" with N
			// the packed RGB value, so red (255,0,0) gives "(+ 256 16711680)".
			if(C.R == 255 && C.G ==255 && C.B == 255)
			{
				return "7";
			}
			else
			{
				return "(+ 256 " + ColorTo16(C).ToString() + ")";
			}
	
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32 ColorTo16(Color3ub C)
		{
			// Two hex digits per channel, concatenated and parsed back, which equals R*65536 +
			// G*256 + B. (1,2,3) gives "010203", which is 66051.
			string sr = Convert.ToString(C.R,16); 
			string sg = Convert.ToString(C.G,16); 
			string sb = Convert.ToString(C.B,16); 
			if(sr.Length == 1)
			{
				sr = "0" + sr;
			}
			if(sg.Length == 1)
			{
				sg = "0" + sg;
			}
			if(sb.Length == 1)
			{
				sb = "0" + sb;
			}
			return Convert.ToInt32(sr + sg + sb,16); 
		}

		/// <summary>
		/// 填充一个多边形
		/// </summary>
		/// <param name="Color">颜色</param>
		/// <param name="ps">点集</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawFillPolyline(Color3ub Color, List<Point2D> ps)
		{
			// Triangulates the outline with the native Fill routine and draws the triangles, so
			// concave outlines also fill. There is no capture path.
			if(ps.Count < 2)
			{
				return;
			}
			int di = 0; 
			IntPtr By = IntPtr.Zero;
			// IntPtr.Size is 8 in a 64-bit process, which selects the matching native build.
			if(IntPtr.Size == 8)
			{
				//64位系统
				By = Fill64(ps.ToArray(),ps.Count,ref di);
			}
			else
			{
				//32位系统
				By =  Fill32(ps.ToArray(),ps.Count,ref di);
			}
			// A zero triangle count draws nothing and leaves the GL colour unchanged.
			if(di == 0)
			{
				return;
			}
			// Three vertices per triangle; two triangles give six vertices, or 96 bytes.
			di = di * 3;
            int secd = 8;

			VGL.glColor3ub(Color.R,Color.G,Color.B);
			//逐点绘画
			VGL.glBegin(VGL.GL_TRIANGLES);
			for(int i = 0; i < di;i++)
			{
				// Each vertex is 16 bytes, X then Y as doubles, copied out of native memory before
				// conversion.
				int n = secd * 2;
				byte[] b = new byte[n];
				Marshal.Copy(By,b,0,n);
				double x = BitConverter.ToDouble(b,0);
				double y = BitConverter.ToDouble(b,secd);
				VGL.glVertex2d(x,y);
				// Moves the native pointer to the next vertex. The buffer's start address is not
				// kept here.
				By+=n;
			}
			VGL.glEnd();

		}

		#region 矩阵计算



		/// <summary>
		/// 矩阵乘法运算
		/// </summary>
		/// <param name="a">矩阵A</param>
		/// <param name="b">矩阵B</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double[] Ride (double[] a ,double[] b)
		{
			// Multiplies two 4x4 affine matrices. a and b are read with index = column*4 + row, as
			// GL stores them, but the result is written with index = row*4 + column.
			double[] ab = new double[16];

			// Each entry is a row of a times a column of b over the first three components. The
			// bottom row of b is never read and is taken as 0,0,0,1.
			ab[0] = a[0]*b[0] + a[4]*b[1] + a[8]*b[2];
			ab[1] = a[0]*b[4] + a[4]*b[5] + a[8]*b[6];
			ab[2] = a[0]*b[8] + a[4]*b[9] + a[8]*b[10];
			// The translation entries add a's translation (a[12], a[13], a[14]) to a's rotation
			// applied to b's translation.
			ab[3] = a[0]*b[12] + a[4]*b[13] + a[8]*b[14] + a[12];

			ab[4] = a[1]*b[0] + a[5]*b[1] + a[9]*b[2];
			ab[5] = a[1]*b[4] + a[5]*b[5] + a[9]*b[6];
			ab[6] = a[1]*b[8] + a[5]*b[9] + a[9]*b[10];
			ab[7] = a[1]*b[12] + a[5]*b[13] + a[9]*b[14] + a[13];

			ab[8] = a[2]*b[0] + a[6]*b[1] + a[10]*b[2];
			ab[9] = a[2]*b[4] + a[6]*b[5] + a[10]*b[6];
			ab[10] = a[2]*b[8] + a[6]*b[9] + a[10]*b[10];
			ab[11] = a[2]*b[12] + a[6]*b[13] + a[10]*b[14] + a[14];

			// Entries 12–14 stay 0 from allocation and entry 15 is 1, so the result's bottom row
			// is 0,0,0,1.
			ab[15] = 1;
			return ab;
		}

		#endregion
        #region 文件流扩展自定义读写
        /// <summary>
        /// X then Y as doubles. RedPoint2D reads them back in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePoint2D(this EFile f, Point2D pt)
        {
            f.WriteDouble(pt.X);
            f.WriteDouble(pt.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D RedPoint2D(this EFile f)
        {
            // Object initializers run in written order, so X reads its double before Y does,
            // matching WritePoint2D.
            return new Point2D
            {
                X = f.RedDouble(),
                Y = f.RedDouble()
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePoint3D(this EFile f, Point3D pt)
        {
            f.WriteDouble(pt.X);
            f.WriteDouble(pt.Y);
            f.WriteDouble(pt.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D RedPoint3D(this EFile f)
        {
            return new Point3D
            {
                X = f.RedDouble(),
                Y = f.RedDouble(),
                Z = f.RedDouble()
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteColor3ub(this EFile f, Color3ub c)
        {
            // Three raw bytes in R, G, B order. RedColor3ub reads them back in the same order
            // through the initializer below.
            f.Write(new byte[] { c.R, c.G, c.B });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color3ub RedColor3ub(this EFile f)
        {
            return new Color3ub()
            {
                R =(byte) f.RedByte(),
                G = (byte)f.RedByte(),
                B = (byte)f.RedByte()
            };
        }
        #endregion
    }

}
