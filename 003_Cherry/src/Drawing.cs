/*
 * Entity changes go through Insert and Remove, which log a Recovery into the group opened by
 * Record_Begin. Record_End commits the outermost group to the undo list and clears redo. Mouse and
 * key events are handled here first (pan, wheel zoom, undo keys, delete, grip dragging, inline
 * text editing) and are then passed to the current Tool. Selection changes are followed by
 * UpdatePinch so the grip list matches the selection. Nothing is drawn until the GL context
 * exists, which is created with the window handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Bamboo;
using OpenGLV;

namespace Cherry
{
    /// <summary>
    /// The CAD canvas: it keeps the entities (an Administ store with undo records), hands mouse,
    /// key and typed input to the current tool, converts between screen and world points, snaps,
    /// selects by the entities' own hit tests, shows grips and paints through OpenGL.
    /// World Y runs up; ZoomNum is world units per pixel and (vx, vy) the world point at the
    /// centre of the control.
    /// </summary>
    public class Drawing : UserControl, IEnumerable<Entity>
    {
        /// <summary>
        /// Holds the entities in draw order. AloneSelect and Plot take the last hit, so later
        /// entities win over earlier ones.
        /// </summary>
        Administ store = new Administ();
        /// <summary>
        /// Null until the window handle exists, and null again after it is destroyed; DPaint does
        /// nothing while it is null.
        /// </summary>
        OpenGLContext gl;
        double vx, vy;
        /// <summary>
        /// Last middle-button position. It is updated on every move, so each move pans only by the
        /// step since the previous one.
        /// </summary>
        Point pan = Point.Empty;
        ToolBase tool;
        List<Entity> sel = new List<Entity>();
        /// <summary>
        /// Each entry is one Recovery group. Undo runs the last entry and stores the Recovery that
        /// Operation returns on the opposite list.
        /// </summary>
        List<Recovery> undo = new List<Recovery>(), redo = new List<Recovery>();
        /// <summary>
        /// The open group between the outermost Record_Begin and Record_End. When it is null,
        /// Record drops changes, so an add or remove outside a group cannot be undone.
        /// </summary>
        Recovery group;
        /// <summary>
        /// Nesting depth of Record_Begin calls; only the outermost End commits. For example Begin,
        /// Begin, End, End gives one undo step.
        /// </summary>
        int depth;
        /// <summary>
        /// True while an undo step runs or while an entity is added without recording; Record
        /// ignores every change made then.
        /// </summary>
        bool undoing;
        /// <summary>
        /// Non-null only while AloneSelect(Action) runs; names[i] is the first data record drawn
        /// under pick name i + 1.
        /// </summary>
        List<int> names;
        /// <summary>
        /// input is the text typed on the command line, coom the prompt shown in front of it.
        /// </summary>
        string input = "", coom = "";
        Label line = new Label { Dock = DockStyle.Bottom, Height = 18, ForeColor = Color.White, BackColor = Color.Black };

        public Drawing()
        {
            // Starts at one world unit per pixel.
            ZoomNum = 1;
            Camera = new GLCamera();
            Record_Allow = true;
            Controls.Add(line);
            // Going through the setter installs a plain ToolBase when there is no UpTool, so Tool
            // is not null after construction.
            Tool = null;
        }

        #region 实体
        public List<Entity> Blocks { get { return store.Blocks; } }
        public int Count { get { return store.Count; } }
        public Entity this[int i] { get { return store[i]; } }
        public List<T> OfType<T>() { return store.OfType<T>(); }
        public Entity First(Func<Entity, bool> f) { return store.First(f); }
        public int FindIndex(Entity e) { return store.FindIndex(e); }
        public IEnumerator<Entity> GetEnumerator() { return store.Blocks.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public Box2D AllBox { get { return Count == 0 ? new Box2D() : store.Box; } }
        public event Func<Entity, bool> DeleteEntityStart;
        public event Action<Entity> DeleteEntityEnd;

        /// <summary>Adds e; the add is an undo step only inside Record_Begin/Record_End.</summary>
        public void AddEntity(Entity e) { Insert(Count, e); }
        /// <summary>Adds e as an undo step of its own (record) or with none.</summary>
        public void AddEntity(Entity e, bool record)
        {
            // The previous undoing value is restored rather than cleared, so an unrecorded add
            // made during an undo leaves the flag set.
            if (!record) { bool u = undoing; undoing = true; AddEntity(e); undoing = u; return; }
            // Inside an outer group depth becomes 2, so this add joins the outer step instead of
            // forming its own.
            Record_Begin(); AddEntity(e); Record_End();
        }
        public void Insert(int i, Entity e)
        {
            // A repeated insert of the same entity does nothing, so it is not given a second
            // display list or recorded twice.
            if (store.Contains(e)) return;
            store.Insert(i, e);
            e.Document = this;
            // Each entity gets its own OpenGL display list name.
            e.DrawID = VGL.glGenLists(1);
            e.Created();
            Record(new Recovery_Add(e));
        }
        public void Remove(Entity e)
        {
            int i = FindIndex(e);
            if (i < 0) return;
            // Recorded while e is still in the store, with its current index i.
            Record(new Recovery_Remove(e, i));
            store.Remove(e);
            // The entity also leaves the selection; grips are rebuilt by the caller, for example
            // through Selections = null in DeleteSelections.
            sel.Remove(e);
        }
        /// <summary>
        /// Matches are copied to a list first, so removing entities does not alter the sequence
        /// being enumerated.
        /// </summary>
        public void RemoveAll(Predicate<Entity> p) { foreach (Entity e in Blocks.Where(q => p(q)).ToList()) Remove(e); }
        /// <summary>
        /// Also drops grips and the whole undo and redo history. The clear itself is not recorded.
        /// </summary>
        public void Clear() { store.Clear(); sel.Clear(); Pinchs.Clear(); SelePinchS.Clear(); undo.Clear(); redo.Clear(); }
        /// <summary>Shows these entities in place of the present ones.</summary>
        public void InFile(List<Entity> es) { Clear(); foreach (Entity e in es) AddEntity(e, false); }
        public void FenGe(Entity e) { store.FenGe(e); }
        public void DelFenGe(Entity e) { store.DelFenGe(e); }
        #endregion

        #region 撤消
        /// <summary>
        /// When false, no change and no group is stored at all.
        /// </summary>
        public bool Record_Allow { get; set; }
        public void Record_Begin() { if (depth++ == 0) group = new Recovery(); }
        /// <summary>
        /// The depth &gt; 0 guard makes an unmatched End harmless; an empty group is discarded by
        /// Record_L_Add.
        /// </summary>
        public void Record_End() { if (depth > 0 && --depth == 0) { Record_L_Add(group); group = null; } }
        public void Record_SetValue(Entity e, string n) { Record(new Recovery_SetValue(e, n)); }
        public void Record_L_Add(Recovery r)
        {
            // Empty steps are ignored, so a Begin/End with no change keeps redo; any real step
            // clears redo.
            if (!Record_Allow || r.L.Count == 0) return;
            undo.Add(r); redo.Clear();
        }
        void Record(Recovery r) { if (group != null && Record_Allow && !undoing) group.L.Add(r); }
        /// <summary>Runs the last step of from and keeps its reverse in to (Ctrl+Z / Ctrl+Y).</summary>
        void Undo(List<Recovery> from, List<Recovery> to)
        {
            // With nothing to undo or redo, the selection and the screen stay as they are.
            if (from.Count == 0) return;
            Recovery r = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            undoing = true;
            // undoing stops the changes made through this Drawing by the step from being recorded;
            // finally resets the flag even if the step throws.
            try { to.Add(r.Operation(this)); } finally { undoing = false; }
            // The selection is cleared because the entities it held may have just been removed.
            Selections = null;
            DPaint();
        }
        #endregion

        #region 工具与输入
        /// <summary>
        /// The tool that the Tool setter falls back to when it is given null.
        /// </summary>
        public ToolBase UpTool;
        public ToolBase Tool
        {
            get { return tool; }
            set
            {
                // The fallback order is the given tool, then UpTool, then a new ToolBase.
                tool = value ?? UpTool ?? new ToolBase();
                ENDCOMM = false;
                DrawEntity = null;
                // Doc is set before Initialization, so the tool can already use the drawing while
                // it initialises.
                tool.Doc = this;
                tool.Initialization();
            }
        }
        public bool ENDCOMM;
        public SelectionPoint SelectionPoint;
        public Entity DrawEntity;
        public CatchPt SangPoint;
        public int CursorV;
        /// <summary>
        /// The status line shows the prompt followed by the typed text; null counts as an empty
        /// prompt.
        /// </summary>
        public string CoomString { get { return coom; } set { coom = value ?? ""; line.Text = coom + " " + input; } }

        /// <summary>
        /// Returning true lets arrows, Tab and Enter reach OnKeyDown instead of being used for
        /// focus movement.
        /// </summary>
        protected override bool IsInputKey(Keys k) { return true; }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on a click sends later typing and keys here.
            Focus();
            // The mouse state is reset only if the point moved, so a snap found on the last
            // MouseMove is still valid for this click.
            if (e.Location != MousePoint2) SetMouse(e.Location);
            if (e.Button == MouseButtons.Left) Tool.LMouseDown(e.X, e.Y);
            else if (e.Button == MouseButtons.Right) Tool.RMouseDown(e.X, e.Y);
            else pan = e.Location;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Middle)
            {
                // Dragging 10 px right at ZoomNum 2 lowers vx by 20, so the drawing follows the
                // cursor. Y is added because screen Y and world Y run opposite ways.
                vx -= (e.X - pan.X) * ZoomNum; vy += (e.Y - pan.Y) * ZoomNum; pan = e.Location;
            }
            SetMouse(e.Location);
            if (SelePinchS.Count > 0)
            {
                // Every grabbed grip moves to the same snapped point. MoveObj reshapes the grip's
                // preview copy, not the entity itself.
                Point2D p = FindPoint();
                foreach (Pinch q in SelePinchS)
                {
                    q.X = p.X; q.Y = p.Y;
                    if (q.CopyEntity != null && q.MoveObj != null) q.MoveObj(q, q.CopyEntity);
                }
            }
            // The tool sees the move after the grips have been updated.
            Tool.MouseMove(e.X, e.Y);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The tool gets the mouse-up before a grip drag is finished.
            Tool.MouseUp(e.X, e.Y);
            if (SelePinch == null) return;
            // OperationEnd applies the drag; grips are then rebuilt from the selection.
            if (SelePinch.OperationEnd != null) SelePinch.OperationEnd(SelePinch);
            SelePinch = null;
            UpdatePinch();
            DPaint();
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Tool.DoubleClick(e.X, e.Y);
            // The tool receives every double-click, but only a left double-click opens inline
            // editing.
            if (e.Button != MouseButtons.Left) return;
            Entity en = AloneSelect(e.X, e.Y);
            // An entity whose GetTextBox returns null cannot be edited inline.
            TextBox t = en == null ? null : en.GetTextBox();
            if (t == null) return;
            // The box removes itself when it loses focus (see textBox_Leave).
            t.Leave += textBox_Leave;
            Controls.Add(t);
            t.Focus();
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Zooms about the cursor. The world point under the cursor is taken before and after
            // the scale change, and the centre is shifted by the difference so that point stays
            // under the cursor. A wheel-up step divides ZoomNum by 1.2, so 1 becomes about 0.833.
            Point3D p = FormModePoint(e.X, e.Y);
            ZoomNum *= e.Delta > 0 ? 1 / 1.2 : 1.2;
            Point3D q = FormModePoint(e.X, e.Y);
            vx += p.X - q.X; vy += p.Y - q.Y;
            SetMouse(e.Location);
            DPaint();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Undo and redo reuse one routine with the two lists swapped. The tool still receives
            // the key afterwards.
            if (e.Control && e.KeyCode == Keys.Z) Undo(undo, redo);
            else if (e.Control && e.KeyCode == Keys.Y) Undo(redo, undo);
            else if (e.KeyCode == Keys.Delete) DeleteSelections();
            Tool.KeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); Tool.KeyUp(e); }
        /// <summary>The command line: typed text is sent to the tool on Enter; Esc drops it.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            char c = e.KeyChar;
            // input is cleared before InputEvent, so the tool starts from an empty line and may
            // set a new prompt.
            if (c == '\r') { string s = input; input = ""; Tool.InputEvent(s); }
            else if (c == '\b') { if (input.Length > 0) input = input.Remove(input.Length - 1); }
            else if (c == 27) input = "";
            else if (!char.IsControl(c)) input += c;
            // Rewrites the status line with the current prompt and the edited input.
            CoomString = coom;
        }
        /// <summary>Deletes the selection; DeleteEntityStart may keep an entity, DeleteEntityEnd follows each removal.</summary>
        void DeleteSelections()
        {
            // The whole deletion becomes one undo step.
            Record_Begin();
            // A copy is walked because Remove takes entities out of sel.
            foreach (Entity e in sel.ToList())
            {
                // A handler that returns false keeps that entity; with several subscribers only
                // the last one's return value counts.
                if (DeleteEntityStart != null && !DeleteEntityStart(e)) continue;
                Remove(e);
                if (DeleteEntityEnd != null) DeleteEntityEnd(e);
            }
            Record_End();
            // Clears the selection flags and rebuilds the grips.
            Selections = null;
            DPaint();
        }
        #endregion

        #region 坐标
        public double ZoomNum { get; set; }
        public double MouseZoom { get { return ZoomNum; } }
        /// <summary>
        /// 10 pixels in world units.
        /// </summary>
        public double ALIGNMENT { get { return 10 * ZoomNum; } }
        public Point3D MousePoint { get; private set; }
        public Point MousePoint2 { get; set; }
        public Point2D FindMousePoint { get; private set; }
        public CatchPt CatchPoint;
        public Func<Box2D, Point2D, CatchPt> FindPointFunc;
        /// <summary>
        /// FindMousePoint falls back to the raw point, and the snap is dropped until FindPoint runs
        /// again.
        /// </summary>
        void SetMouse(Point p) { MousePoint2 = p; MousePoint = FormModePoint(p.X, p.Y); FindMousePoint = MousePoint; CatchPoint = null; }
        public Point3D FormModePoint(int x, int y)
        {
            // With Width 800, ZoomNum 2 and vx 100, pixel x 400 gives 100 and x 500 gives 300; a
            // pixel above the centre gives a larger world Y.
            return new Point3D(vx + (x - Width / 2.0) * ZoomNum, vy - (y - Height / 2.0) * ZoomNum, 0);
        }
        public Point ModeFormPoint(Point3D p)
        {
            // The inverse of FormModePoint, rounded to whole pixels.
            return new Point((int)Math.Round((p.X - vx) / ZoomNum + Width / 2.0), (int)Math.Round(Height / 2.0 - (p.Y - vy) / ZoomNum));
        }
        public Point GetFromPoint(double x, double y) { return ModeFormPoint(new Point3D(x, y, 0)); }
        public void SetMousePosition(Point2D p)
        {
            Point s = GetFromPoint(p.X, p.Y);
            // Moves the real cursor as well as the stored mouse state.
            Cursor.Position = PointToScreen(s);
            SetMouse(s);
        }
        /// <summary>The pick box, 5 pixels each way round a screen point, in world units.</summary>
        public Box2D SeleBox(int x, int y) { return Around(FormModePoint(x, y)); }
        Box2D Around(Point2D p) { double d = 5 * ZoomNum; return new Box2D(p.X - d, p.Y - d, p.X + d, p.Y + d); }
        public void ShowAll()
        {
            // An empty drawing keeps the current view.
            if (Count == 0) return;
            Box2D b = AllBox;
            vx = (b.X1 + b.X2) / 2; vy = (b.Y1 + b.Y2) / 2;
            // Fits both axes, leaves out the status line and adds a 10% margin; Math.Max(...,1)
            // avoids division by zero on a collapsed control. A 1000×500 box in a 500×318 control
            // (300 without the status line) gives max(2, 1.667) × 1.1 = 2.2.
            double z = Math.Max(b.Width / Math.Max(Width, 1), b.Height / Math.Max(Height - line.Height, 1)) * 1.1;
            // A box of zero size, for example a single point, leaves the zoom unchanged.
            if (z > 0) ZoomNum = z;
            DPaint();
        }

        public Point2D FindPoint() { return FindPoint(null); }
        /// <summary>
        /// Snaps the mouse: FindPointFunc where set, else end/mid points, then crossings of the
        /// lines in the pick box, then the nearest point on an entity. A catch at the grip p being
        /// dragged (or SelePinch) is passed over so a grip does not stick to itself.
        /// </summary>
        public Point2D FindPoint(Pinch p)
        {
            p = p ?? SelePinch;
            Point2D m = MousePoint;
            Box2D b = Around(m);
            // A catch is accepted only if it is not exactly at the point of the grip being
            // dragged.
            Func<CatchPt, bool> ok = c => c != null && (p == null || c.Point != p.Point);
            CatchPt r = null;
            // When set, FindPointFunc replaces all built-in snapping.
            if (FindPointFunc != null) r = FindPointFunc(b, m);
            else
            {
                List<Entity> es = Blocks.Where(e => !e.Visible).ToList();
                // The first entity in store order that gives an accepted end or mid catch wins.
                r = es.Select(e => e.FindEndCatch(b, m)).FirstOrDefault(ok);
                List<Line2D> ls = new List<Line2D>();
                // Each entity adds its lines within the pick box to ls for the crossing search.
                if (r == null) foreach (Entity e in es) e.FindInterCatch(b, ls);
                // Pairs are tried in list order, and the first crossing that lies inside the pick
                // box wins.
                for (int i = 0; r == null && i < ls.Count; i++)
                    for (int j = i + 1; r == null && j < ls.Count; j++)
                        if (ls[i].Intersect(ls[j]) == 2 && b.Intersection(ls[i].IntersectPt(ls[j])))
                            r = new CatchPt(ls[i].IntersectPt(ls[j]), "交点");
                if (r == null) r = es.Select(e => e.FindLatelyCatch(b, m)).FirstOrDefault(ok);
            }
            // The result of FindPointFunc is checked with the same rule as the built-in catches.
            CatchPoint = ok(r) ? r : null;
            // Returns the snapped point, or the raw mouse point when nothing was caught, and
            // stores it in FindMousePoint.
            return FindMousePoint = CatchPoint == null ? m : CatchPoint.Point;
        }
        #endregion

        #region 选择
        public List<Entity> Selections
        {
            get { return sel; }
            set
            {
                // The old entities lose their flag first. The given list itself, not a copy,
                // becomes sel, and null becomes an empty list.
                foreach (Entity e in sel) e.isSelected = false;
                sel = value ?? new List<Entity>();
                foreach (Entity e in sel) e.isSelected = true;
                UpdatePinch();
            }
        }
        public Entity SeleEntity
        {
            get { return sel.Count > 0 ? sel[0] : null; }
            // Setting null clears the selection; otherwise the selection becomes this one entity.
            set { Selections = value == null ? null : new List<Entity> { value }; }
        }
        bool Hit(Entity e, Box2D b) { return !e.Visible && (e.Select(b) || e.GridPick(b)); }
        static bool Inside(Entity e, Box2D b)
        {
            Box2D d = e.DBox();
            // An empty DBox never counts as inside.
            return !d.isZero && d.X1 >= b.X1 && d.X2 <= b.X2 && d.Y1 >= b.Y1 && d.Y2 <= b.Y2;
        }
        /// <summary>
        /// Adding an entity that is already selected does nothing, so the list holds no duplicates.
        /// </summary>
        void Add(Entity e) { if (sel.Contains(e)) return; sel.Add(e); e.isSelected = true; }
        public bool isSeleEntity(Entity e, int x, int y) { return Hit(e, SeleBox(x, y)); }
        /// <summary>The entity under screen point x, y (the last drawn wins); sel adds it to the selection.</summary>
        public Entity AloneSelect(int x, int y, bool add = false)
        {
            Box2D b = SeleBox(x, y);
            Entity e = Blocks.LastOrDefault(q => Hit(q, b));
            // Grips are rebuilt only when something was added.
            if (e != null && add) { Add(e); UpdatePinch(); }
            return e;
        }
        /// <summary>Crossing takes what the box touches, else only what lies wholly inside it.</summary>
        public void BoxSelect(Box2D b, bool crossing, bool add)
        {
            // Without add the previous selection is dropped first.
            if (!add) Selections = null;
            // A window pick takes entities wholly inside the box; a crossing pick also takes those
            // the box only touches.
            foreach (Entity e in Blocks.Where(q => !q.Visible && (Inside(q, b) || crossing && Hit(q, b))).ToList()) Add(e);
            UpdatePinch();
        }
        /// <summary>
        /// Selects entities of type t passing f: with an empty box the one under the mouse, else
        /// those the box touches. True when any was found.
        /// </summary>
        public bool BoxSeleObject(Box2D b, Type t, Func<Entity, bool> f = null)
        {
            // An empty box means a single pick at the mouse.
            bool one = b.isZero;
            if (one) b = Around(MousePoint);
            List<Entity> es = Blocks.Where(e => (t == null || t.IsInstanceOfType(e)) && (f == null || f(e))
                && (Hit(e, b) || !one && Inside(e, b))).ToList();
            // A single pick keeps only the last hit, the one drawn on top.
            if (one && es.Count > 1) es = new List<Entity> { es.Last() };
            // Matches are added to the existing selection; duplicates are skipped by Add.
            es.ForEach(Add);
            UpdatePinch();
            return es.Count > 0;
        }
        /// <summary>Picks under the mouse (or in box b, or of type t) into SeleEntity; alone drops the rest first.</summary>
        public void MousePlot(bool alone) { MousePlot(new Box2D(), alone); }
        public void MousePlot(Type t, bool alone) { Plot(new Box2D(), t, alone); }
        public void MousePlot(Box2D b, bool alone) { Plot(b, null, alone); }
        void Plot(Box2D b, Type t, bool alone)
        {
            // An empty box falls back to the pick box at the mouse.
            if (b.isZero) b = Around(MousePoint);
            Entity e = Blocks.LastOrDefault(q => (t == null || t.IsInstanceOfType(q)) && Hit(q, b));
            // With alone set and nothing hit, the selection is cleared.
            if (alone) SeleEntity = e;
            else if (e != null) { Add(e); UpdatePinch(); }
        }

        /// <summary>GL pick names (see AloneSelect(Action)).</summary>
        public void LoadName(uint n)
        {
            // Pads names up to n with the current record count. After LoadName(1), three records,
            // then LoadName(2), names is [0, 3], so records 0–2 belong to name 1. Names that are
            // skipped get empty ranges, and a repeated or lower name starts no new range.
            if (names != null && ZAN.DataS != null) while (names.Count < n) names.Add(ZAN.DataS.Count);
            VGL.glLoadName(n);
        }
        /// <summary>
        /// Runs f in data-record mode; what it draws after LoadName(n) belongs to name n. Returns
        /// the last name whose lines, polylines, circles or texts meet the pick box at the mouse, 0 for none.
        /// </summary>
        public int AloneSelect(Action<Drawing> f)
        {
            Box2D b = Around(MousePoint);
            ZAN.StartData();
            names = new List<int>();
            List<byte[]> d;
            try { f(this); }
            finally { d = ZAN.DataS; names.Add(d.Count); ZAN.EndData(); }
            List<int> ns = names; names = null;
            // Searches from the highest name down, so the name drawn last wins; records drawn
            // before the first LoadName belong to no name.
            for (int i = ns.Count - 2; i >= 0; i--)
                for (int k = ns[i]; k < ns[i + 1]; k++) if (RecordHit(d[k], b)) return i + 1;
            return 0;
        }
        static bool RecordHit(byte[] r, Box2D b)
        {
            int n = 1;
            // Each call reads the next double and advances n, starting at byte 1.
            Func<double> v = () => ZAN.GetDouble(r, ref n);
            if (r[0] == 10) return b.Intersection(new Line2D(v(), v(), v(), v()));
            // A hit when the value c | b.Center differs from the radius by at most half the box
            // width.
            if (r[0] == 13) { Point2D c = new Point2D(v(), v()); return Math.Abs((c | b.Center) - v()) <= b.Width / 2; }
            if (r[0] == 12)
            {
                // The text record holds height, angle and the fz value, then the insertion point,
                // and its string starts at byte 41, the same layout GLDraw reads.
                double h = v(), a = v(), fz = v();
                Point2D p = new Point2D(v(), v());
                string s = System.Text.Encoding.Unicode.GetString(r, 41, r.Length - 41);
                return b.Intersection(SHX.GetBox(p, SHX.GetWidth(s, h, fz), h, a) + p);
            }
            // Any other record type, fills included, is never hit.
            if (r[0] != 11) return false;
            bool closed = r[1] == 1;
            // Polyline points start at byte 10.
            n = 10;
            List<Point2D> ps = new List<Point2D>();
            while (n < r.Length) ps.Add(new Point2D(v(), v()));
            // The closing segment is added only for more than two points.
            if (closed && ps.Count > 2) ps.Add(ps[0]);
            for (int i = 1; i < ps.Count; i++) if (b.Intersection(new Line2D(ps[i - 1], ps[i]))) return true;
            // A one-point polyline hits when that point lies in the box.
            return ps.Count == 1 && b.Intersection(ps[0]);
        }
        #endregion

        #region 夹点
        public List<Pinch> Pinchs = new List<Pinch>();
        public List<Pinch> SelePinchS = new List<Pinch>();
        public Pinch SelePinch;
        /// <summary>
        /// Rebuilds the grip list from each selected entity in turn.
        /// </summary>
        public void UpdatePinch() { Pinchs.Clear(); foreach (Entity e in sel) e.GetPinch(Pinchs); }
        /// <summary>Catches the grips under the mouse into SelePinchS; each owner gets a copy that shows the drag.</summary>
        public void SelectPinch()
        {
            Box2D b = Around(MousePoint);
            SelePinchS.Clear();
            SelePinchS.AddRange(Pinchs.Where(p => b.Intersection(p.Point)));
            // A grip with no entity gets no preview copy.
            foreach (Pinch p in SelePinchS) p.CopyEntity = p.Entity == null ? null : p.Entity.Copy();
        }
        /// <summary>Catches the grip at pt into SelePinch (null when none).</summary>
        public void SelectPinch(Point2D pt) { Box2D b = Around(pt); SelePinch = Pinchs.LastOrDefault(p => b.Intersection(p.Point)); }
        #endregion

        #region 绘制
        public GLCamera Camera { get; set; }
        public bool ShowType { get; set; }
        public double Ortho3D_Angle_X { get; set; }
        public double Ortho3D_Angle_Y { get; set; }
        public double Ortho3D_Angle_Z { get; set; }
        public double ScissorVal { get; set; }
        /// <summary>Hooks run before and after the entities are drawn: an Action&lt;Drawing&gt; or an Action&lt;Drawing, double zoom&gt;.</summary>
        public Delegate StartDraw { get; set; }
        public Delegate EndDraw { get; set; }
        /// <summary>
        /// Any other delegate type, or null, does nothing.
        /// </summary>
        void Hook(Delegate d)
        {
            if (d is Action<Drawing>) ((Action<Drawing>)d)(this);
            else if (d is Action<Drawing, double>) ((Action<Drawing, double>)d)(this, ZoomNum);
        }
        /// <summary>
        /// Creates the context once; a later call keeps the existing one.
        /// </summary>
        public void Open() { if (gl == null) gl = new OpenGLContext(Handle); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Open(); }
        /// <summary>
        /// The context is tied to the handle, so it is dropped here and built again when a new
        /// handle is created.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) { gl?.Dispose(); gl = null; base.OnHandleDestroyed(e); }
        /// <summary>
        /// The PaintEventArgs are not used; all drawing goes through OpenGL.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) { DPaint(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); DPaint(); }

        public void DPaint()
        {
            if (gl == null) return;
            gl.MakeCurrent();
            Paint(Width, Height, vx, vy, ZoomNum);
            // The tool's preview entity is drawn over the stored entities in its own colour.
            if (DrawEntity != null) { VGL.Color3ub(DrawEntity.Color); DrawEntity.DrawShow(); }
            // Grip squares are 4 pixels each way around the grip, expressed in world units.
            Overlay(4 * ZoomNum);
            gl.SwapBuffers();
        }
        void Paint(int w, int h, double cx, double cy, double z)
        {
            VGL.glViewport(0, 0, w, h);
            VGL.glClearColor(BackColor.R / 255f, BackColor.G / 255f, BackColor.B / 255f, 1);
            VGL.glClear(VGL.GL_COLOR_BUFFER_BIT | VGL.GL_DEPTH_BUFFER_BIT);
            VGL.glMatrixMode(VGL.GL_PROJECTION);
            VGL.glLoadIdentity();
            // The same mapping as FormModePoint: a window w·z wide and h·z high centred on (cx,
            // cy), with a deep Z range.
            VGL.glOrtho(cx - w * z / 2, cx + w * z / 2, cy - h * z / 2, cy + h * z / 2, -1e7, 1e7);
            VGL.glMatrixMode(VGL.GL_MODELVIEW);
            VGL.glLoadIdentity();
            Hook(StartDraw);
            // The 3D view uses the camera's matrix, which is reset afterwards so EndDraw draws in
            // plain 2D.
            if (ShowType) { Camera.setModelViewMatrix(); store.DrawShow(); VGL.glLoadIdentity(); }
            else store.Draw();
            Hook(EndDraw);
        }
        void Overlay(double s)
        {
            foreach (Pinch p in Pinchs.Concat(SelePinchS))
            {
                if (p.CopyEntity != null) p.CopyEntity.DrawShow();
                if (p.DrawSub != null) p.DrawSub(p, p.CopyEntity ?? p.Entity);
                // Grabbed grips are drawn red, the others blue.
                Color3ub c = SelePinchS.Contains(p) || p == SelePinch ? Color3ub.Red : Color3ub.Blue;
                ZAN.DrawLineS(c, new double[] { p.X - s, p.Y - s, p.X + s, p.Y - s, p.X + s, p.Y + s, p.X - s, p.Y + s }, 0, true);
            }
            // The snap mark is a yellow triangle twice the grip size.
            if (CatchPoint != null) ZAN.DrawLineS(Color3ub.Yellow, new double[] { CatchPoint.Point.X - 2 * s, CatchPoint.Point.Y - 2 * s, CatchPoint.Point.X + 2 * s, CatchPoint.Point.Y - 2 * s, CatchPoint.Point.X, CatchPoint.Point.Y + 2 * s }, 0, true);
            // The crosshair reaches 5·s, that is 20 pixels, on each side of the mouse.
            if (CursorV > 0) ZAN.DrawLine(Color3ub.White, MousePoint.X - 5 * s, MousePoint.Y, MousePoint.X + 5 * s, MousePoint.Y);
            if (CursorV > 0) ZAN.DrawLine(Color3ub.White, MousePoint.X, MousePoint.Y - 5 * s, MousePoint.X, MousePoint.Y + 5 * s);
        }

        /// <summary>A text box over the world box b, with text height H.</summary>
        public TextBox CreateTextBox(Box2D b, double H, string txt, bool multiline)
        {
            // World Y runs up, so the box's top edge Y2 becomes the upper-left pixel.
            Point p1 = GetFromPoint(b.X1, b.Y2), p2 = GetFromPoint(b.X2, b.Y1);
            return new TextBox
            {
                BorderStyle = BorderStyle.FixedSingle,
                Font = new Font("宋体", Math.Max(1, (float)(H / ZoomNum / 1.5))),
                Multiline = multiline,
                Text = txt,
                Location = p1,
                Size = new Size(Math.Max(p2.X - p1.X, 20), Math.Max(p2.Y - p1.Y, 10))
            };
        }
        /// <summary>An edit box closes when it loses focus.</summary>
        public void textBox_Leave(object sender, EventArgs e)
        {
            // Redraws because the box covered part of the canvas.
            Controls.Remove((Control)sender);
            DPaint();
        }
        /// <summary>An edit box widens to its text.</summary>
        public void textBox_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            // The box only widens, never narrows; the two spaces leave room for the caret.
            t.Width = Math.Max(t.Width, TextRenderer.MeasureText(t.Text + "  ", t.Font).Width);
        }

        public Point2D PrintPage_Sp, PrintPage_Ep;
        /// <summary>Prints the world window PrintPage_Sp..PrintPage_Ep onto the page through a GL context on the printer.</summary>
        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle r = e.MarginBounds;
            OpenGLContext c = new OpenGLContext(e.Graphics);
            c.MakeCurrent();
            // The larger ratio keeps the whole window on the page. A 2000×1000 window on a
            // 1000×800 margin gives z = max(2, 1.25) = 2.
            double z = Math.Max(Math.Abs(PrintPage_Ep.X - PrintPage_Sp.X) / r.Width, Math.Abs(PrintPage_Ep.Y - PrintPage_Sp.Y) / r.Height);
            Paint(r.Width, r.Height, (PrintPage_Sp.X + PrintPage_Ep.X) / 2, (PrintPage_Sp.Y + PrintPage_Ep.Y) / 2, z);
            c.SwapBuffers();
            c.Dispose();
            // The screen context is made current again for the next screen paint.
            gl?.MakeCurrent();
            // Everything goes on a single page.
            e.HasMorePages = false;
        }
        #endregion
    }
}
