/*
 * Base for drawable document items: holds the owning Document, colour, layer, visibility,
 * selection flag and display-list id, and supplies no-op defaults for drawing, picking, snapping,
 * saving and export that subclasses override. Created compiles DrawShow into the DrawID display
 * list between Document.DelFenGe and FenGe; Draw later replays that list with the current colour
 * and, when selected, stipple. Property setters report a change through Record_SetValue before
 * storing it, and record and rebuild calls are skipped while Document is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bamboo;
using Autumn;
using System.Drawing;
using System.Windows.Forms;
using OpenGLV;

namespace Cherry
{
    public class Entity
    {
        /// <summary>
        /// Owning drawing; while it is null, setters store values without recording or recompiling.
        /// </summary>
        public Drawing Document;

        private Color3ub color;
        private string layer;
        /// <summary>
        /// Id of the GL display list that Created compiles and Draw calls.
        /// </summary>
        public uint DrawID;
        public bool isSelected;

        private bool visible;
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    // Record_SetValue runs before the field changes; of these three setters only
                    // Visible also recompiles, while Layer and Color just record.
                    Record_SetValue("Visible"); visible = value;
                    if (Document != null) Created();
                }
            }
        }
        public string Layer
        {
            get { return layer; }
            set
            {
                if (layer != value)
                {
                    Record_SetValue("Layer"); layer = value;
                }
            }
        }
        public Color3ub Color
        {
            get { return color; }
            set
            {
                // Compares R, G and B only, so a value equal in those channels is not recorded.
                // Draw sets the colour with glColor3ub before calling the list, so a colour change
                // needs no Created.
                if (color.R != value.R || color.G != value.G || color.B != value.B)
                {
                    Record_SetValue("Color"); color = value;

                }
            }
        }

        public virtual void Draw()
        {
            if (Visible) return;
            VGL.glColor3ub(Color.R, Color.G, Color.B);
            // Selected entities get line and polygon stipple enabled around the list call, and
            // both are disabled afterwards so later entities draw solid.
            if (isSelected) { VGL.glLineStipple(3, 0xAAAA); VGL.glEnable(VGL.GL_LINE_STIPPLE); VGL.glEnable(VGL.GL_POLYGON_STIPPLE); VGL.glPolygonStipple(ZAN.Image1); }
            VGL.glCallList(DrawID);
            if (isSelected) { VGL.glDisable(VGL.GL_LINE_STIPPLE); VGL.glDisable(VGL.GL_POLYGON_STIPPLE); }
            EndDraw();
        }
        /// <summary>
        /// Hook run at the end of each Draw, after stipple is turned off.
        /// </summary>
        public virtual void EndDraw() { }
        public virtual void DrawShow(bool sel = false) { }
        /// <summary>
        /// Forwards false; Created calls this overload, so subclasses override DrawShow(bool).
        /// </summary>
        public virtual void DrawShow() { DrawShow(false); }
        public virtual void Created()
        {
            if (Document == null) return;

            // Document.DelFenGe is called before the list is recompiled and Document.FenGe after
            // it, so the document's handling of this entity brackets the rebuild.
            Document.DelFenGe(this);

            // GL_COMPILE records the GL calls made by DrawShow into DrawID without drawing them; a
            // GL context must be current.
            VGL.glNewList(this.DrawID, VGL.GL_COMPILE);

            DrawShow();

            VGL.glEndList();

            Document.FenGe(this);

        }
        public void FenGe()
        {
            if (Document == null) return;
            Document.FenGe(this);
        }
        public void DelFenGe()
        {
            if (Document == null) return;
            Document.DelFenGe(this);
        }
        public virtual void Move(double x, double y, double z) { }
        public virtual string Data()
        {
            string str = "颜色：{0}    图层：{1}";
            return string.Format(str, Color.ToString(), ZAN.Xtxt(this.Layer));
        }
        public virtual void WriteFile(EFile f)
        {
            ZAN.WriteColor3ub(f, Color);
            f.WriteString(Layer);
        }
        public virtual void RedFile(EFile f)
        {
            // Reads in the order WriteFile wrote; going through the properties means each value
            // also passes Record_SetValue.
            this.Color = ZAN.RedColor3ub(f);
            this.Layer = f.RedString();
        }
        public virtual Box2D DBox()
        {
            // Default box is empty at the origin.
            return new Box2D(0, 0, 0, 0);
        }
        public virtual bool Select(Box2D e)
        {
            return false;
        }
        public virtual bool LBoxSelect(Bamboo.Box2D e)
        {
            return false;
        }
        public virtual bool isPick(Box2D e)
        {
            return false;
        }
        public virtual bool GridPick(Box2D e) { return false; }
        public virtual CatchPt FindEndCatch(Bamboo.Box2D e, Bamboo.Point2D p)
        {
            return null;
        }
        public virtual CatchPt FindLatelyCatch(Bamboo.Box2D e, Bamboo.Point2D p)
        {
            return null;
        }
        public virtual void FindInterCatch(Bamboo.Box2D e, List<Bamboo.Line2D> es)
        {

        }
        public virtual TextBox GetTextBox()
        {
            return null;
        }
        /// <summary>
        /// Byte layout is a 4-byte layer length, then the UTF-8 layer bytes, then the colour bytes.
        /// An empty layer writes only a length of 0.
        /// </summary>
        /// <summary>
        /// Entities that save into a record with layer and colour tables override this; the base
        /// writes nothing.
        /// </summary>
        public virtual void GetBytes(List<byte> BytS, Dictionary<string, int> LayerS, Dictionary<Color3ub, int> ColorS) { }
        public virtual byte[] GetBytes()
        {
            List<byte> s = new List<byte>();
            // Encoding.UTF8.GetBytes throws on null, and the constructor starts layer as an empty
            // string.
            byte[] bs = Encoding.UTF8.GetBytes(Layer);
            // BitConverter writes the length in the machine's byte order.
            s.AddRange(BitConverter.GetBytes(bs.Length));
            if (bs.Length > 0) s.AddRange(bs);
            s.AddRange(this.Color.Bytes);
            return s.ToArray();
        }
        public virtual void GetPinch(List<Pinch> Pinchs)
        {
        }
        
        protected TextBox ThisTextBox(double x, double y, double H, string txt)
        {
            //计算 H
            H /= Document.ZoomNum;

            // H is first divided by ZoomNum, then the font size is H/1.5 truncated: H = 30 at
            // ZoomNum 2 gives 15 and font 10, while any size under 1 returns null.
            int fv = (int)(H / 1.5); if (fv < 1) return null;
            // Location maps the drawing point (x, y) to a form point through
            // Document.ModeFormPoint.
            TextBox box = new TextBox()
            {
                BorderStyle = BorderStyle.FixedSingle,
                Font = new Font("宋体", fv),
                Multiline = true,
                Text = txt,
                Height = (int)H,
                Tag = 1,
                Location = Document.ModeFormPoint((Point3D)new Point2D(x, y, 0))
            };

            return box;
        }
        protected TextBox ThisTextBox(int FH, string txt, int H, System.Drawing.Point pt)
        {
            return new TextBox() { BorderStyle = BorderStyle.FixedSingle, Font = new Font("宋体", (float)FH), Multiline = true, Text = txt, Height = H, Location = pt };
        }
        protected TextBox ThisTextBox(Box2D box, double H, string txt, bool Multiline = false)
        {
            // Sizing and placement are left to the document.
            return Document.CreateTextBox(box, H, txt, Multiline);
        }
        public virtual bool Intersect(Entity e)
        {
            return false;
        }

        public virtual bool Intersect(Bamboo.Line2D L)
        {
            return false;
        }
        public virtual bool isAbove(Bamboo.Point2D Pt)
        {
            return false;
        }

        /// <summary>
        /// Takes the entity out of its document.
        /// </summary>
        public void Delete()
        {
            if (Document != null) Document.Remove(this);
        }
        /// <summary>
        /// XML element named by the full type name, with colour, layer and the attributes v.
        /// </summary>
        protected string Xml(string v)
        {
            return string.Format("<{0} Color='{1}' Layer='{2}' {3}/>", GetType().FullName, Color, ZAN.Xtxt(Layer), v);
        }
        protected void Xml(System.Xml.XmlNode n)
        {
            Color = n.AttrVal<string>("Color");
            // Layer falls back to an empty string when the attribute is missing, so GetBytes still
            // gets a non-null layer.
            Layer = n.AttrVal<string>("Layer") ?? "";
        }
        public virtual Entity Copy()
        {
            return null;
        }
        public virtual string LispText(double x, double y, string layer)
        {
            return "";
        }
        protected void Record_SetValue(string n)
        {
            // Each record helper does nothing when the entity has no Document.
            if (Document != null) Document.Record_SetValue(this, n);
        }
        protected void Record_Begin()
        {
            if (Document != null) Document.Record_Begin();
        }
        protected void Record_End()
        {
            if (Document != null) Document.Record_End();
        }
        public Entity()
        {
            // Layer starts empty rather than null, which GetBytes and the Layer checks rely on.
            this.layer = "";
        }
    }
}
