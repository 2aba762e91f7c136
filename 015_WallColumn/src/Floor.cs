/*
 * Holds one storey of a drawing: its entity list, its elevation, height and count values, and a
 * per-floor Setting whose blank or zero entries fall back to the Engineering's Setting. The floor
 * is read from and written back to XML. Child elements become objects by matching element names to
 * types in GetEntity, and ToString emits the same attribute set. For DayangT columns, SetDayangT
 * works out each bar's start, cut and end heights from this floor's elevation, the formulas in the
 * settings, and matching bars on the floors that Engineering reports as neighbours. The OutRowS_*
 * methods and SetGuJinTaoZengDataB gather columns or labels by name and send tables, images or bar
 * pairs onward. Most height and setting methods read this.Engineering, so it must be assigned
 * first.
 */
namespace WallColumn {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using Cherry; using Bamboo; using DataTables;

    public class Floor {
        public string Name;
        /// <summary>
        /// Every DayangT placed here through Add, the XML constructor, the XmlNode overload of
        /// AddEntityS or SetDayangT gets its Floor pointed back at this instance.
        /// </summary>
        public List<Entity> Blocks;

        /// <summary>
        /// Vx and Vy are only stored, read from XML and written back by ToString in this class.
        /// </summary>
        public double Vx = 0;
        public double Vy = 0;

        /// <summary>
        /// Raw stored value; the Zoom property reports 1 in place of zero or a negative number.
        /// </summary>
        double _Zoom = 1;

        public Engineering Engineering = null;
        /// <summary>
        /// Elevation value; the height code multiplies it by 1000, so 3.00 gives 3000 for bar
        /// SY/CY.
        /// </summary>
        float _SBGAO = 0;
        /// <summary>
        /// Storey height, added to SBGAO and scaled by 1000 to get the top height O used in
        /// SetDayangT.
        /// </summary>
        float _CENGAO = 3;
        /// <summary>
        /// Read through CENSU, which never reports less than 1.
        /// </summary>
        int _CENSU = 1;
        public List<PiPei> PipeiS = new List<PiPei>();
        /// <summary>
        /// Floor-level overrides; each accessor below uses Engineering.Setting when the value here
        /// is "" or not positive.
        /// </summary>
        public Setting Setting = new Setting(false);

        /// <summary>
        /// Sets the same defaults as the XML constructor and starts with an empty Blocks list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Floor() {
            Name = "";
            Vx = 0; Vy = 0; _Zoom = 1;
            this.Engineering = null;
            _SBGAO = 0;
            _CENGAO = 3;
            _CENSU = 1;
            PipeiS = new List<PiPei>();
            this.Setting = new Setting(false);
            Blocks = new List<Entity>();
            this.Setting = new Setting(false);
        }
        /// <summary>
        /// The setter rounds to two decimals, so 3.456 is stored as 3.46; the XML constructor goes
        /// through this setter.
        /// </summary>
        public float SBGAO {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _SBGAO;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _SBGAO = (float)Math.Round(value, 2);
            }
        }
        public float CENGAO {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _CENGAO;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _CENGAO = (float)Math.Round(value, 2);
            }
        }
        /// <summary>
        /// The getter clamps stored values below 1 to 1. The setter stores the absolute value, so
        /// -2 becomes 2 and 0 is kept but read back as 1.
        /// </summary>
        public int CENSU {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (_CENSU < 1)
                    return 1;
                else
                    return _CENSU;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _CENSU = Math.Abs(value);
            }
        }
        /// <summary>
        /// The back-reference lets the column reach this floor's settings and its neighbours later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Entity e) {
            Blocks.Add(e);
            if (e is DayangT) (e as DayangT).Floor = this;
        }
        /// <summary>
        /// Fields are reset to defaults before attributes are read, so attributes that ZAN.AttrVal
        /// cannot supply leave whatever value it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Floor(XmlNode Node) {
            Name = "";
            Vx = 0; Vy = 0; _Zoom = 1;
            this.Engineering = null;
            _SBGAO = 0;
            _CENGAO = 3;
            _CENSU = 1;
            PipeiS = new List<PiPei>();
            this.Setting = new Setting(false);
            Blocks = new List<Entity>();
            this.Setting = new Setting(false);
            Name = ZAN.AttrVal<string>(Node, "Name");
            Vx = ZAN.AttrVal<double>(Node, "Vx");
            Vy = ZAN.AttrVal<double>(Node, "Vy");
            // Zoom, SBGAO and CENGAO are assigned through their properties, so SBGAO and CENGAO
            // get two-decimal rounding. _CENSU is written directly, which skips Math.Abs: "-3" is
            // stored as -3 and CENSU then reads 1, not 3.
            Zoom = ZAN.AttrVal<double>(Node, "Zoom");
            SBGAO = ZAN.AttrVal<float>(Node, "SBGAO");
            CENGAO = ZAN.AttrVal<float>(Node, "CENGAO");
            _CENSU = ZAN.AttrVal<int>(Node, "CENSU");
            if (!Node.HasChildNodes)
                return;
            XmlNodeList NS = Node.ChildNodes;
            for (int i = 0; i < NS.Count; i++) {
                // GetEntity returns null for unknown or unsuitable element names, so those
                // children are skipped. A Setting child replaces the default, and if several are
                // present the last one wins.
                object o = GetEntity(NS[i]);
                if (o is Setting)
                    this.Setting = (Setting)o;
                else if (o is Entity) {
                    Blocks.Add((Entity)o);
                    if (o is DayangT)
                        (o as DayangT).Floor = this;
                }
            }
        }
        /// <summary>
        /// Parses a text fragment and appends its entities without clearing Blocks. Each DayangT
        /// then gets its bar heights recomputed against this floor and its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddEntityS(string Data, Floor F) {
            double F_O = -1, O = 0;
            if (F != null) {
                F_O = (F.SBGAO + F.CENGAO) * 1000;
                O = (this.SBGAO + this.CENGAO) * 1000;
            }

            // The comparison ignores case and uses the current culture. A "<Data>" wrapper means
            // every child element is an entity; otherwise the whole text is taken as a single
            // entity element.
            if (Data.StartsWith("<Data>", true, null)) {
                XmlNode Node = ZAN.XmlNode(Data);
                if (Node == null)
                    return;
                try {
                    if (!Node.HasChildNodes)
                        return;
                    XmlNodeList NS = Node.ChildNodes;
                    for (int i = 0; i < NS.Count; i++) {
                        object o = GetEntity(NS[i]);
                        if (o is Entity) {
                            this.Blocks.Add((Entity)o);
                            if (o is DayangT) {
                                DayangT B = (DayangT)o;
                                // BPoint is reset and TWG/BWG are zeroed before SetDayangT. That
                                // call sets BWG again only when there is no FindFloor_B neighbour
                                // and never sets TWG, so pasted bars otherwise keep TWG and BWG at
                                // 0.
                                foreach (Z_Bar z in B.Arcs) {
                                    Z_Bar Z = z;
                                    Z.BPoint = new Point2D();
                                    Z.TWG = 0;
                                    Z.BWG = 0;
                                }
                                this.SetDayangT(B);
                            }
                        }
                    }
                }
                catch {
                    return;
                }
            }
            else {
                XmlNode Node = ZAN.XmlNode(Data);
                if (Node == null)
                    return;
                try {
                    object o = GetEntity(Node);
                    if (o is Entity) {
                        this.Blocks.Add((Entity)o);
                        if (o is DayangT) {
                            DayangT B = (DayangT)o;
                            foreach (Z_Bar z in B.Arcs) {
                                Z_Bar Z = z;
                                Z.BPoint = new Point2D();
                                Z.TWG = 0;
                                Z.BWG = 0;
                            }
                            this.SetDayangT(B);
                        }
                    }
                }
                catch {
                    return;
                }
            }
        }
        /// <summary>
        /// Does for one bar only the BPoint reset that the AddEntityS loops also perform inline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void setArcJing(Z_Bar z) {
            z.BPoint = new Point2D();
        }
        public double Zoom {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Zoom <= 0 ? 1 : _Zoom;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _Zoom = value;
            }
        }
        /// <summary>
        /// Serialises the floor as XML text: the Setting's text comes first, then each entity on
        /// its own line, all inside a WallColumn.Floor element. Name is passed through ZAN.Xtxt
        /// before it is placed in the attribute. Zoom and CENSU are written through their getters,
        /// so a stored 0 zoom is saved as 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            string res = "<WallColumn.Floor Name='{0}' Vx='{1}' Vy='{2}' Zoom='{3}' SBGAO='{4}' CENGAO='{5}' CENSU='{6}'>{7}{8}</WallColumn.Floor>";
            // The canvas's own entities (Cherry) write their XML with ToXml; their ToString is display text.
            string[] S = (from p in Blocks select (string)(p.GetType().GetMethod("ToXml")?.Invoke(p, null) ?? p.ToString())).ToArray();
            string TT = string.Join("\r\n", S);
            return string.Format(res, ZAN.Xtxt(Name), Vx, Vy, Zoom, SBGAO, CENGAO, CENSU, this.Setting.ToString(), TT);
        }
        /// <summary>
        /// Turns an element into an object when its name names a concrete Entity or Setting type. A
        /// "Screeng." prefix in any case is rewritten, so "Screeng.Line" is looked up as
        /// "Cherry.Line". The lookup ignores case and searches Entity's assembly first, then
        /// Type.GetType. The chosen type must have a constructor taking the XmlNode, or Activator
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        object GetEntity(XmlNode Node) {

            String sn = Node.Name;
            System.Type dm = null;

            if (sn.StartsWith("Screeng.", true, null))
                sn = "Cherry." + sn.Substring(8);
            dm = typeof(Entity).Assembly.GetType(sn, false, true) ?? System.Type.GetType(sn, false, true);
            if (dm == null)
                return null;
            if (dm.IsAbstract || !(typeof(Entity).IsAssignableFrom(dm) || typeof(Setting).IsAssignableFrom(dm)))
                return null;
            else
                return Activator.CreateInstance(dm, Node);

        }
        /// <summary>
        /// Replaces all of Blocks with the entities parsed from the node's children. Setting
        /// children are ignored here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddEntityS(XmlNode Node) {
            if (!Node.HasChildNodes)
                return false;
            List<Entity> Ss = new List<Entity>();
            XmlNodeList NS = Node.ChildNodes;
            for (int i = 0; i < NS.Count; i++) {
                object o = GetEntity(NS[i]);

                if (o is Entity)
                    Ss.Add((Entity)o);
                if (o is DayangT) {
                    (o as DayangT).Floor = this;
                }
            }
            // When nothing usable was parsed, false is returned and the existing Blocks are left
            // unchanged.
            if (Ss.Count == 0)
                return false;
            Blocks.Clear();
            Blocks.AddRange(Ss);
            return true;
        }
        /// <summary>
        /// Bounding box of all entities. The first box seeds the corners and later boxes widen
        /// them: (0,0,10,5) and (-2,3,4,8) give (-2,0,10,8). With no entities the result is
        /// (0,0,0,0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D DBox() {
            double X1 = 0;
            double Y1 = 0;
            double X2 = 0;
            double Y2 = 0;
            for (int i = 0; i < Blocks.Count; i++) {
                Box2D B = Blocks[i].DBox();
                if (i == 0) {
                    X1 = B.X1;
                    Y1 = B.Y1;
                    X2 = B.X2;
                    Y2 = B.Y2;
                }
                else {
                    X1 = Math.Min(B.X1, X1);
                    Y1 = Math.Min(B.Y1, Y1);
                    X2 = Math.Max(B.X2, X2);
                    Y2 = Math.Max(B.Y2, Y2);
                }
            }
            return new Box2D(X1, Y1, X2, Y2);

        }
        /// <summary>
        /// Sets t.Length from the length formula for the joint type: J1 for 搭接, J2 for 单焊, J3 for
        /// 双焊, each taken from this floor or else from Engineering. Any other type, or a blank
        /// formula, leaves length 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void JointCang(JBZJ J, ref Joint t) {
            string Ex = "";
            t.Length = 0;
            switch (t.Type) {
                case JointType.搭接:
                    Ex = this.Setting.J1 == "" ? this.Engineering.Setting.J1 : this.Setting.J1;
                    break;
                case JointType.单焊:
                    Ex = this.Setting.J2 == "" ? this.Engineering.Setting.J2 : this.Setting.J2;
                    break;
                case JointType.双焊:
                    Ex = this.Setting.J3 == "" ? this.Engineering.Setting.J3 : this.Setting.J3;
                    break;
                default:
                    t.Length = 0;
                    break;
            }
            if (Ex == "")
                return;
            int Lae = this.Lae(J);
            // The formula sees HHH as J.ZJ and LD as this floor's Lae. Its absolute value is
            // truncated to an int, so 344.9 becomes 344.
            Lae = (int)Math.Abs(Script.Eval(Ex, "HHH", J.ZJ, "LD", Lae));
            // Rounds half up to a multiple of 10: 347 gives k=7, drops to 340 and then rises to
            // 350, while 344 gives 340.
            if (Lae > 0) {
                int k = (int)(Lae % 10);
                Lae -= k;
                if (k >= 5)
                    Lae += 10;
            }

            t.Length = Lae;
        }
        /// <summary>
        /// First match wins, checking DA, DB, DC and DD on the floor before the same lists on
        /// Engineering. A ZJ in the floor's DC and in Engineering's DA therefore yields 单焊. With no
        /// match the type is 搭接.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JointType GetJointType(JBZJ Z) {
            if (this.Setting.DA.Contains(Z.ZJ)) return JointType.套筒;
            if (this.Setting.DB.Contains(Z.ZJ)) return JointType.对焊;
            if (this.Setting.DC.Contains(Z.ZJ)) return JointType.单焊;
            if (this.Setting.DD.Contains(Z.ZJ)) return JointType.双焊;
            if (this.Engineering.Setting.DA.Contains(Z.ZJ)) return JointType.套筒;
            if (this.Engineering.Setting.DB.Contains(Z.ZJ)) return JointType.对焊;
            if (this.Engineering.Setting.DC.Contains(Z.ZJ)) return JointType.单焊;
            if (this.Engineering.Setting.DD.Contains(Z.ZJ)) return JointType.双焊;
            return JointType.搭接;
        }
        /// <summary>
        /// Bf1, Bf2, LH, BJM and TJM each use the floor value when it is positive, otherwise
        /// Engineering's value as it is.
        /// </summary>
        public int Bf1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.Setting.Bf1 > 0)
                    return this.Setting.Bf1;
                return this.Engineering.Setting.Bf1;
            }
        }
        public int Bf2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.Setting.Bf2 > 0)
                    return this.Setting.Bf2;
                return this.Engineering.Setting.Bf2;
            }
        }
        public int LH {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.Setting.LH > 0)
                    return this.Setting.LH;
                return this.Engineering.Setting.LH;
            }
        }
        public int BJM {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.Setting.BJM > 0)
                    return this.Setting.BJM;
                return this.Engineering.Setting.BJM;
            }
        }
        public int TJM {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.Setting.TJM > 0)
                    return this.Setting.TJM;
                return this.Engineering.Setting.TJM;
            }
        }
        /// <summary>
        /// Type first, then length, since JointCang picks its formula from t.Type. The overloads
        /// below pass on the bar's JBZJ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Joint GetJoint(JBZJ Z) {
            JointType T = GetJointType(Z);
            Joint t = new Joint(T);
            JointCang(Z, ref t);
            return t;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Joint GetJoint(Z_Bar Z) {
            return GetJoint(Z.JBZJ);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Joint GetJoint(V_Bar Z) {
            return GetJoint(Z.JBZJ);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Joint GetJoint(Z_BarV Z) {
            return GetJoint(Z.JBZJ);
        }
        /// <summary>
        /// The BWG formula comes from the floor, else from Engineering, else the result is 0. It is
        /// evaluated with HHH=ZJ and LD=Lae and truncated to an int; GetTWG works the same way with
        /// TWG.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBWG(JBZJ Z) {
            string exp = this.Setting.BWG;
            if (exp == "")
                exp = this.Engineering.Setting.BWG;
            if (exp == "")
                return 0;
            return (int)Script.Eval(exp, "HHH", Z.ZJ, "LD", this.Lae(Z));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetTWG(JBZJ Z) {
            string exp = this.Setting.TWG;
            if (exp == "")
                exp = this.Engineering.Setting.TWG;
            if (exp == "")
                return 0;
            return (int)Script.Eval(exp, "HHH", Z.ZJ, "LD", this.Lae(Z));
        }
        /// <summary>
        /// Returns the DayangT columns on this floor whose Intersect with bx is true. It returns
        /// null, not an empty array, when bx.Boxs is null, there are no columns, or none intersect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DayangT[] FindDayang(DayangT bx) {
            if (bx.Boxs == null)
                return null;
            List<DayangT> KZ = (from p in Blocks where p is DayangT select (DayangT)p).ToList();
            if (KZ.Count == 0)
                return null;
            List<DayangT> KZ2 = (from p in KZ where bx.Intersect(p) select p).ToList();
            if (KZ2.Count == 0)
                return null;
            return KZ2.ToArray();

        }
        /// <summary>
        /// A zero from the floor setting falls back to Engineering's Lae for the same bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Lae(JBZJ J) {
            int Lae = this.Setting.Lae(J);
            if (Lae == 0)
                return this.Engineering.Setting.Lae(J);
            return Lae;
        }
        /// <summary>
        /// Insertion length from the CRU formula with the same floor-then-Engineering fallback; 0
        /// when both are blank.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ChaRu(JBZJ Z) {
            if (this.Setting.CRU != "")
                return (int)Script.Eval(this.Setting.CRU, "HHH", Z.ZJ, "LD", this.Lae(Z));
            else if (this.Engineering.Setting.CRU == "")
                return 0;
            else
                return (int)Script.Eval(this.Engineering.Setting.CRU, "HHH", Z.ZJ, "LD", this.Lae(Z));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ChaRu(Z_Bar Z) {
            return ChaRu(Z.JBZJ);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ChaRu(V_Bar Z) {
            return ChaRu(Z.JBZJ);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ChaRu(Z_BarV Z) {
            return ChaRu(Z.JBZJ);
        }
        /// <summary>
        /// Works out each bar's heights in the units given by the elevation times 1000. Example:
        /// SBGAO 3, CENGAO 3, a bar without isC, ChaRu 400 and a joint of 700. MM is 3000 and O is
        /// 6000. SY becomes 2600, CY becomes 3500+200=3700 and EY becomes 6500. Neighbour bars
        /// found on the other floors then override these values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDayangT(DayangT dy) {
            dy.Floor = this;

            Floor Fi = this.Engineering.FindFloor_T(this);
            Floor Fo = this.Engineering.FindFloor_B(this);
            double MM = this.SBGAO * 1000;
            double O = (this.SBGAO + this.CENGAO) * 1000;

            for (int k = 0; k < dy.Arcs.Count; k++) {
                Z_Bar JJ = dy.Arcs[k];
                Z_Bar fzj = null;
                Z_Bar xzj = null;
                // The Point of this bar is matched against the SBPoint of bars on the FindFloor_T
                // floor, and its SBPoint against the Point of bars on the FindFloor_B floor.
                if (Fi != null)
                    fzj = Fi.FindBar_T(JJ.Point + dy.InsertionPoint, dy);
                if (Fo != null)
                    xzj = Fo.FindBar_B(JJ.SBPoint + dy.InsertionPoint, dy);

                    // SY, CY and EY are set to the raw floor limits before GetJoint and ChaRu run,
                    // then rebuilt from them.
                    JJ.SY = (long)MM;
                    JJ.CY = JJ.SY;
                    JJ.EY = (long)O;
                    Joint t = this.GetJoint(JJ);
                    JJ.SY = JJ.SY - this.ChaRu(JJ);
                    JJ.CY = (long)(JJ.isC ? MM + 1000 : MM + 500);
                    JJ.Joint = t;
                    // The cut height rises by whatever joint length exceeds 500. A 700 joint adds
                    // 200; a 400 joint adds nothing.
                    if (t.Length > 500)
                        JJ.CY += t.Length - 500;
                    if (Fo == null) {
                        JJ.BWG = this.GetBWG(JJ.JBZJ);
                    }
                    JJ.EY += JJ.isC ? 1000 : 500;
                    // SetZbar sees the heights before the neighbour adjustments below are applied.
                    this.Engineering.SetZbar(JJ, MM, O);
                    // A matching bar on the FindFloor_B floor fixes the start to its end minus the
                    // joint length: EY 3600 with a 700 joint gives SY=CY=2900.
                    if (xzj != null) {
                        JJ.SY = xzj.EY - t.Length;
                        JJ.CY = JJ.SY;
                    }
                    // When the matching bar above has CY above SY, this bar ends 50 lower.
                    // Otherwise this bar's end moves to that bar's CY, but only if that CY is more
                    // than 100 above this bar's CY.
                    if (fzj != null) {
                        if (fzj.CY > fzj.SY) {
                            JJ.EY -= 50;
                        }
                        else {
                            if (fzj.CY - 100 > JJ.CY)
                                JJ.EY = fzj.CY;
                        }
                    }
            }
            // Runs once, after every bar of the column has its heights.
            dy.JiShanGujin();
        }
        /// <summary>
        /// Sets a single bar's heights from this floor alone, like the first part of SetDayangT,
        /// without neighbour lookups. BWG is always set. With SBGAO 3, ChaRu 400, isC and a 600
        /// joint: SY=2600 and CY=4000+100=4100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetZ_BarCa(Z_Bar JJ) {
            JJ.SY = (long)(this.SBGAO * 1000 - this.ChaRu(JJ));
            Joint t = this.GetJoint(JJ);
            JJ.CY = (long)(JJ.isC ? this.SBGAO * 1000 + 1000 : this.SBGAO * 1000 + 500);

            JJ.Joint = t;
            if (t.Length > 500)
                JJ.CY += t.Length - 500;
            JJ.BWG = GetBWG(JJ.JBZJ);
        }
        /// <summary>
        /// Keeps the bar's existing CY unless the joint reaches above it. With SBGAO 3 and CY 3400,
        /// the offset is 400; a 600 joint exceeds it, so CY becomes 3600.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetZ_BarCa2(Z_Bar JJ) {
            JJ.SY = (long)(this.SBGAO * 1000 - this.ChaRu(JJ));
            Joint t = this.GetJoint(JJ);

            JJ.Joint = t;
            if (t.Length > JJ.CY - this.SBGAO * 1000)
                JJ.CY = (long)(this.SBGAO * 1000 + t.Length);
            JJ.BWG = GetBWG(JJ.JBZJ);
        }
        /// <summary>
        /// Subtracts each column's InsertionPoint so the point is compared in that column's own
        /// coordinates. The first bar whose &amp; value against the point is under 901 is returned,
        /// searching columns in FindDayang order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Z_Bar FindBar_B(Point2D Z, DayangT bx) {
            DayangT[] DayangS = this.FindDayang(bx);
            if (DayangS == null)
                return null;
            foreach (DayangT b in DayangS) {
                Z_Bar m = b.Arcs.FirstOrDefault(p => (Z - b.InsertionPoint & p.Point) < 901);
                if (m != null)
                    return m;
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Z_Bar FindBar_T(Point2D Z, DayangT bx) {
            DayangT[] DayangS = this.FindDayang(bx);
            if (DayangS == null)
                return null;
            foreach (DayangT b in DayangS) {
                Z_Bar m = b.Arcs.FirstOrDefault(p => (Z - b.InsertionPoint & p.SBPoint) < 901);
                if (m != null)
                    return m;
            }
            return null;
        }
        /// <summary>
        /// 附表
        /// </summary>
        /// <param name="isTU">是否上柱表</param>
        /// <param name="isBook">是否上钢筋表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutRowS_T(bool isTU, bool isBook, bool isSl) {
            // Images and table rows from all groups are collected here and written in one call at
            // the end.
            System.Collections.ArrayList imageS = new System.Collections.ArrayList();
            List<DayangT> Dayangs = (from p in Blocks where p is DayangT select (DayangT)p).ToList();
            if (Dayangs.Count == 0)
                return;
            if (isSl) {
                Dayangs = (from p in Dayangs where p.isSelected select p).ToList();
                if (Dayangs.Count == 0)
                    return;
            }
            // Sorting by ZAN.CompareName makes the groups below come out in name order.
            ZAN.OrderBy<DayangT>(Dayangs, delegate (DayangT d1, DayangT d2) {
                return ZAN.CompareName(d1.Name, d2.Name);
            });
            Floor Fx = this.Engineering.FindFloor_B(this);
            Floor Fy = this.Engineering.FindFloor_T(this);
            // Each pass takes the first remaining name, gathers every column with it and removes
            // them all. The list shrinks every pass, so the loop ends.
            while (Dayangs.Count > 0) {
                string N = Dayangs[0].Name;
                List<DayangT> LS = (from dy in Dayangs where dy.Name == N select dy).ToList();
                // Lu counts every column with this name, whether or not it produced data; 3
                // columns named alike give a "(共3个)" suffix.
                int Lu = LS.Count;
                Dayangs.RemoveAll(dy => dy.Name == N);
                List<OutBookData> BookData = new List<OutBookData>();
                for (int i = 0; i < Lu; i++) {
                    List<OutBookData> BarData = LS[i].GetData_T(Fx, Fy);
                    if (BarData != null && BarData.Count > 0)
                        BookData.AddRange(BarData);
                }
                if (BookData.Count > 0) {
                    N = N + (Lu > 1 ? "(共" + Lu.ToString() + "个)" : "");
                    List<string> wbz = new List<string>();
                    wbz.Add(N + "——非标准柱表(接图中附表" + ZAN.CR(LS[0].GuJin));
                    System.Collections.ArrayList Butf = OutBookData.OutRow(BookData, wbz, N, 1);

                    // For each group its image is added before its table rows, so the output
                    // interleaves them per group.
                    if (isTU) {
                        Image I = SetImage.GetImage(LS[0], wbz);
                        if (I != null)
                            imageS.Add(I);
                    }
                    if (isBook && Butf.Count > 0)
                        imageS.AddRange(Butf);
                }
            }
            if (imageS.Count > 0)
                OutBookData.WriteArrayList(imageS);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutRowS_B(int[] GSL, bool isTU, bool isBook, bool isSl) {
            System.Collections.ArrayList imageS = new System.Collections.ArrayList();
            List<DayangT> Dayangs = (from p in Blocks where p is DayangT select (DayangT)p).ToList();
            if (Dayangs.Count == 0)
                return;
            if (isSl) {
                Dayangs = (from p in Dayangs where p.isSelected select p).ToList();
                if (Dayangs.Count == 0)
                    return;
            }
            ZAN.OrderBy<DayangT>(Dayangs, delegate (DayangT d1, DayangT d2) {
                return ZAN.CompareName(d1.Name, d2.Name);
            });
            Floor Fx = this.Engineering.FindFloor_B(this);
            Floor Fy = this.Engineering.FindFloor_T(this);
            while (Dayangs.Count > 0) {
                string N = Dayangs[0].Name;
                List<DayangT> LS = (from dy in Dayangs where dy.Name == N select dy).ToList();
                // Unlike OutRowS_T, Lu counts only the columns whose GetData_B returned a list,
                // even an empty one.
                int Lu = 0;
                Dayangs.RemoveAll(dy => dy.Name == N);
                List<OutBookData> BookData = new List<OutBookData>();
                for (int i = 0; i < LS.Count; i++) {
                    List<OutBookData> BarData = LS[i].GetData_B(Fx, Fy, GSL);
                    if (BarData != null) {
                        Lu++;
                        BookData.AddRange(BarData);
                    }
                }
                if (BookData.Count > 0) {
                    N = N + (Lu > 1 ? "(共" + Lu.ToString() + "个)" : "");
                    List<string> wbz = new List<string>();
                    wbz.Add(N + "——非标准柱表(接图中附表" + ZAN.CR(LS[0].GuJin));
                    System.Collections.ArrayList Butf = OutBookData.OutRow(BookData, wbz, N, 1);
                    if (isTU) {
                        Image I = SetImage.GetImage(LS[0], wbz);
                        if (I != null)
                            imageS.Add(I);
                    }
                    if (isBook && Butf.Count > 0)
                        imageS.AddRange(Butf);
                }
            }
            if (imageS.Count > 0)
                OutBookData.WriteArrayList(imageS);
        }
        /// <summary>
        /// 表格输出(含附表)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutRowS_N(SortedList<string, int[]> LS, bool isT, int[] GSL, bool isTU, bool isBook, bool isSl) {
            // Collects the names of library columns that could not be found, for the prompt at the
            // end.
            string Wrong = "";
            SortedList<string, int> LevKey = new SortedList<string, int>();
            List<DBText> Tx = (from p in Blocks where p is DBText select (DBText)p).ToList();
            if (Tx.Count == 0)
                return;
            if (isSl) {
                Tx = (from p in Tx where ((Entity)p).isSelected select p).ToList();
                if (Tx.Count == 0)
                    return;
            }
            // Two labels count as one when text, oblique and height are equal and the & of their
            // positions is under 401.
            bool Remove(DBText t1, DBText t2) {
                if (t1.TextString != t2.TextString) return false;
                if (t1.Oblique != t2.Oblique) return false;
                if (t1.Height != t2.Height) return false;
                if ((t1.Position & t2.Position) < 401) return true;
                return false;
            }
            // Each label is taken off the list along with its duplicates. Labels that ZAN.GouJinan
            // yields no "附表" name for are skipped. LevKey then counts how many distinct labels use
            // each name.
            while (Tx.Count > 0) {
                DBText tx = Tx[0];
                Tx.RemoveAt(0);
                string N = tx.TextString;
                string ZN = ZAN.GouJinan("附表", ref N, false);
                if (ZN == "")
                    continue;
                Tx.RemoveAll(t => Remove(tx, t));
                if (LevKey.ContainsKey(ZN)) {
                    LevKey[ZN]++;
                } else {
                    LevKey.Add(ZN, 1);
                }
            }
            if (LevKey.Count == 0)
                return;
            List<string> ZNS = LevKey.Keys.ToList<string>();
            // ZNS has exactly the keys of LevKey, so the loop bound matches its length.
            ZAN.OrderBy<string>(ZNS, ZAN.CompareName);
            List<DayangE> YZS = this.Engineering.DayangKu.DayangES(this);
            ArrayList Ims = new ArrayList();
            for (int i = 0; i < LevKey.Count; i++) {
                string zname = ZNS[i];
                int num = LevKey[zname];
                DayangE De = YZS.FirstOrDefault(d => d.Name == zname);
                if (De == null) {
                    Wrong += string.Format("<{0}>附表内容在原图库中以查到,没有附表的钢筋明细.\r\n", zname);
                    continue;
                }
                List<OutBookData> BookData = null;
                // With isT the column gets this floor's height times 1000 and its LH, BJM and TJM
                // values; otherwise zeros and the true flag. In both cases GetJointType and Lae
                // are passed in, so this floor's joint and anchorage rules apply.
                if (isT) BookData = De.GetData_C(LS, GSL, (int)(this.CENGAO * 1000), this.LH, this.BJM, this.TJM, this.Bf1, this.Bf2, false, GetJointType, Lae);
                else BookData = De.GetData_C(LS, GSL, 0, 0, 0, 0, this.Bf1, this.Bf2, true, GetJointType, Lae); 
                if (BookData == null) continue;
                if (BookData.Count > 0) {
                    zname = zname + (num > 1 ? "(共" + num.ToString() + "个)" : "");
                    List<string> wbz = new List<string>();
                    wbz.Add(zname + "——非标准柱表(接图中附表" + ZAN.CR(De.GuJin));
                    System.Collections.ArrayList Butf = OutBookData.OutRow(BookData, wbz, zname, num);

                    if (isTU) {
                        Image I = SetImage.GetImage(De, wbz);
                        if (I != null)
                            Ims.Add(I);
                    }
                    if (isBook && Butf.Count > 0)
                        Ims.AddRange(Butf);
                }
            }
            // Anything gathered is written only when there were no missing names, or when the user
            // answers Yes. The default button is No, and No returns without writing anything.
            if (Wrong != "" && MessageBox.Show("以下附表未完成,是否继续操作？该附表在本层本次操作中被忽略\r\n" + Wrong + "\r\n如果点是,未完成附表将在本层被忽略,如果点否,建议继续选择需要数据的图元,选择合适的操作来重新导出！", "导出附表", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            if (Ims.Count > 0)
                OutBookData.WriteArrayList(Ims);
        }
        /// <summary>
        /// Finds the "附表" labels the same way as OutRowS_N. For each matching library column it
        /// adds the column's GuJin pair and the BiaoZhu pair of each of its Labeling entities to
        /// data. Names missing from the library are skipped without notice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGuJinTaoZengDataB(GuJinTaoZengData data, bool isSl) {
            SortedList<string, int> LevKey = new SortedList<string, int>();
            List<DBText> Tx = (from p in Blocks where p is DBText select (DBText)p).ToList();
            if (Tx.Count == 0)
                return;
            if (isSl) {
                Tx = (from p in Tx where ((Entity)p).isSelected select p).ToList();
                if (Tx.Count == 0)
                    return;
            }
            bool Remove(DBText t1, DBText t2) {
                if (t1.TextString != t2.TextString) return false;
                if (t1.Oblique != t2.Oblique) return false;
                if (t1.Height != t2.Height) return false;
                if ((t1.Position & t2.Position) < 401) return true;
                return false;
            }
            while (Tx.Count > 0) {
                DBText tx = Tx[0];
                Tx.RemoveAt(0);
                string N = tx.TextString;
                string ZN = ZAN.GouJinan("附表", ref N, false);
                if (ZN == "")
                    continue;
                Tx.RemoveAll(t => Remove(tx, t));
                if (LevKey.ContainsKey(ZN)) {
                    LevKey[ZN]++;
                }
                else {
                    LevKey.Add(ZN, 1);
                }
            }
            if (LevKey.Count == 0)
                return;
            List<string> ZNS = LevKey.Keys.ToList<string>();
            ZAN.OrderBy<string>(ZNS, ZAN.CompareName);
            List<DayangE> YZS = this.Engineering.DayangKu.DayangES(this);
            for (int i = 0; i < LevKey.Count; i++) {
                string zname = ZNS[i];
                int num = LevKey[zname];
                DayangE De = YZS.FirstOrDefault(d => d.Name == zname);
                if (De == null){
                    continue;
                }
                JBZJ2J J2 = new JBZJ2J(De.GuJin);
                data.Add(J2.J1, J2.J2);
                IEnumerable<Labeling> LS = (from p in De.Blocks where p is Labeling select (Labeling)p).ToList();
                foreach (Labeling l in LS) {
                    J2 = l.BiaoZhu;
                    data.Add(J2.J1, J2.J2);
                }
            }
        }

    }
}
