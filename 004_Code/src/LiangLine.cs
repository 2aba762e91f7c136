/*
 * Defines a vertical drawable entity at X, running from SY to EY on LiangArc.LayerName in royal
 * blue. It supports picking, end-point and nearest-point snapping, and two drag handles that move
 * one end each. Copy returns a new LiangLine with the same coordinates.
 */
using System;
using System.Collections.Generic;
using Cherry;
using Bamboo;
using Seltetix;
using static Code.LSettingFunc;

namespace Code
{
    public class LiangLine : Entity
    {
        public LiangLine(double x, double sy, double ey)
        {
            X = x; SY = sy; EY = ey;
            this.Layer = LiangArc.LayerName;
            this.Color = Color3ub.RoyalBlue;
        }
        public double X { get; set; }
        public double SY { get; set; }
        public double EY { get; set; }

        public override void DrawShow(bool a = false)
        {
            ZAN.DrawLine(X, SY, X, EY);
        }


        public override bool GridPick(Box2D e)
        {
            return e.Intersection(DBox());
        }
        public override Entity Copy()
        {
            return new LiangLine(X, SY, EY);
        }

        public override Box2D DBox()
        {
            // Pads the line by 15 units on each side for picking.
            return new Box2D(this.X-15, this.EY-15, this.X+15, this.SY+15);
        }
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            // When both ends fall in the box, the SY end wins.
            if (e.Intersection(new Point2D(this.X, this.SY)))
                return new CatchEndPoint(this.X, this.SY);
            else if (e.Intersection(new Point2D(this.X, this.EY)))
                return new CatchEndPoint(this.X, this.EY);
            else
                return null;
        }

        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            Line2D l = new Line2D(this.X, this.SY, this.X, this.EY);
            if (!e.Intersection(l))
                return null;
            else
            {
                Point2D pt2 = l.RecentlyPt(p);
                return new CatchLatelyPoint(pt2);
            }
        }


        /// <summary>
        /// Handle 1 moves SY and handle 2 moves EY. X is never changed, so the line stays vertical.
        /// </summary>
        void MovePinch1(Pinch p, Entity e)//6.25号改
        {
            LiangLine L = (LiangLine)e;
            if (p.ID == 1)
                L.SY = p.Y;
            else
            {
                L.EY = p.Y;
            }

            if(e.Equals(this))
                this.Created();
        }
        public override void GetPinch(List<Pinch> Pinchs)//6.25号改
        {
            Pinch p1 = new Pinch(this, new Point2D(X, SY), 1, MovePinch1);
            Pinchs.Add(p1);
            Pinch p2 = new Pinch(this, new Point2D(X, EY), 2, MovePinch1);
            Pinchs.Add(p2);
        }
    }
}
