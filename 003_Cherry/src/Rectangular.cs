/*
 * A selection rectangle drawn with OpenGL, stored as two opposite corners that may come in any
 * order. Setting either corner through its property calls Created() only when the value actually
 * changes and the rectangle belongs to a Document. DrawShow uses isR, the horizontal drag
 * direction, to choose the fill colour and the outline style, and DBox returns the corners sorted
 * into a min/max box.
 */
using System;
using Bamboo;
using System.Runtime.CompilerServices;
using OpenGLV;
namespace Cherry
{
    public class Rectangular : Entity
    {
        private Point2D startPoint;
        private Point2D endPoint;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangular(Point2D sp, Point2D ep)
            : base()
        {
            startPoint = sp;
            endPoint = ep;
            Color = new Color3ub(255, 255, 255);
        }

        public Point2D StartPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return startPoint;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Returning early on an equal value means Created() is not called when the corner
                // has not moved; without a Document, only the field changes.
                if (startPoint == value)
                {
                    return;
                }
                startPoint = value;
                if (Document != null) Created();
            }
        }
        public Point2D EndPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return endPoint;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (endPoint == value)
                {
                    return;
                }
                endPoint = value;
                if (Document != null) Created();
            }
        }
        /// <summary>
        /// True when the end corner lies to the left of the start corner, meaning the box was
        /// dragged right to left; equal X values give false.
        /// </summary>
        public bool isR
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return startPoint.X > endPoint.X; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow(bool sel = false)
        {
            VGL.glEnable(VGL.GL_BLEND);
            // Right-to-left boxes are filled green and others blue, both at alpha 0.3; blending is
            // turned on only for the fill quad.
            if (isR) VGL.glColor4d(0, 255, 0, 0.3);
            else VGL.glColor4d(0, 0, 255, 0.3);
            VGL.glBegin(VGL.GL_QUADS);
            VGL.glVertex2d(startPoint.X, startPoint.Y);
            VGL.glVertex2d(startPoint.X, endPoint.Y);
            VGL.glVertex2d(endPoint.X, endPoint.Y);
            VGL.glVertex2d(endPoint.X, startPoint.Y);
            VGL.glEnd();
            VGL.glDisable(VGL.GL_BLEND);
            // The stipple is turned on only for the outline of a right-to-left box and turned off
            // afterwards, so the dashed style does not carry over into later line drawing.
            if (isR)
            {
                VGL.glLineStipple(3, 43690);
                VGL.glEnable(VGL.GL_LINE_STIPPLE);
            }
            ZAN.DrawLineS(Color, new double[] {startPoint.X, startPoint.Y,
            startPoint.X,endPoint.Y,
            endPoint.X,endPoint.Y,
            endPoint.X,startPoint.Y,
             }, 0, true);
            if (isR)
            {
                VGL.glDisable(VGL.GL_LINE_STIPPLE);
            }
        }
          [MethodImpl(MethodImplOptions.NoInlining)]    
        public override Box2D DBox()
          {
            // Sorting with min and max gives a valid box whichever way the corners were dragged;
            // for example, start (5,8) and end (2,1) give (2,1)–(5,8).
            return new Box2D(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y),
                Math.Max(startPoint.X, endPoint.X), Math.Max(startPoint.Y, endPoint.Y));
          }
    }
}
