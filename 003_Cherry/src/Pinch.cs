using System;
using Bamboo;

namespace Cherry
{
    /// <summary>
    /// A snap result: the point the cursor is caught at and the name shown for it.
    /// </summary>
    public class CatchPt
    {
        public Point2D Point;
        public string Name;
        public CatchPt(Point2D p, string n) { Point = p; Name = n; }
        public CatchPt(double x, double y, string n) : this(new Point2D(x, y), n) { }
        public void Move(Point2D v) { Point += v; }
    }
    public class CatchEndPoint : CatchPt
    {
        public CatchEndPoint(Point2D p) : base(p, "端点") { }
        public CatchEndPoint(double x, double y) : this(new Point2D(x, y)) { }
    }
    public class CatchMidpoint : CatchPt
    {
        public CatchMidpoint(Point2D p) : base(p, "中点") { }
        public CatchMidpoint(double x, double y) : this(new Point2D(x, y)) { }
    }
    public class CatchLatelyPoint : CatchPt
    {
        public CatchLatelyPoint(Point2D p) : base(p, "最近点") { }
    }
    /// <summary>A joint snap: Start tells whether the length n is measured from the bar's start.</summary>
    public class CatchJetouPoint : CatchPt
    {
        public bool Start;
        public CatchJetouPoint(double x, double y, bool start, string n) : base(x, y, n) { Start = start; }
    }
    public class CatchVertical : CatchPt
    {
        public CatchVertical(Point2D p) : base(p, "垂足") { }
    }

    /// <summary>
    /// A grip. X, Y follow the drag and nX, nY keep where it started. A grip made with an owner
    /// entity applies its move to that entity on Change (to CopyEntity while the drag is only
    /// shown); a grip made without one runs Operation whenever Point is set, and OperationEnd
    /// when the drag is let go.
    /// </summary>
    public class Pinch
    {
        public int ID;
        public string N;
        public double X, Y, nX, nY;
        public Entity Entity;
        public Entity CopyEntity;
        public Action<Pinch, Entity> MoveObj, DrawSub;
        public Func<Pinch, Entity, bool> MoveEnd;
        public Action<Pinch> Operation, OperationEnd;

        public Pinch(Entity e, Point2D p, int id, Action<Pinch, Entity> m = null)
        {
            Entity = e; X = nX = p.X; Y = nY = p.Y; ID = id; MoveObj = m;
            if (e != null && m != null) Operation = q => m(q, e);
        }
        public Pinch(double x, double y, int id, Action<Pinch> op, Action<Pinch> end = null)
        {
            X = nX = x; Y = nY = y; ID = id; Operation = op; OperationEnd = end;
        }
        public Pinch(Point2D p, int id, Action<Pinch> op, Action<Pinch> end = null) : this(p.X, p.Y, id, op, end) { }
        public Pinch(double x, double y, string n, Action<Pinch> op, Action<Pinch> end) : this(x, y, 0, op, end) { N = n; }

        public Point2D Point
        {
            get { return new Point2D(X, Y); }
            set { X = value.X; Y = value.Y; if (Operation != null) Operation(this); }
        }
        /// <summary>Applies the move to the owner entity; MoveEnd, where set, decides whether it is applied.</summary>
        public void Change()
        {
            if (MoveEnd != null && !MoveEnd(this, Entity)) return;
            if (MoveObj != null && Entity != null) MoveObj(this, Entity);
        }
    }
}
