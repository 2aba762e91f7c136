/*
 * Draws single-line text with the SHX renderer and keeps what was drawn as a rotated rectangle for
 * hit tests, bounds and in-place editing. SHXBox does this once, in its constructor, from the
 * width that DrawText returns. DBText is a document entity whose setters, Move and edit box call
 * Created after a change. DBText.DrawShow must run before its bounds, outline, picking and GetLine
 * have anything to work with, since it fills Leng, Box, BoxPts and PenS. DBText also saves and
 * loads itself as XML attributes, a tab-separated record, an EFile stream and a byte array, and it
 * writes LISP text commands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Autumn;
using Bamboo;

/// <summary>
/// Text that is drawn once at construction and then kept as a rectangle (start point Point, unit
/// direction V, width W, height H) for hit tests, bounds and in-place editing.
/// </summary>
public class SHXBox{
    public int A = 0;
    public int B = 0;

    /// <summary>
    /// Start of the baseline after the constructor applies alignment, which need not be the point
    /// that was passed in.
    /// </summary>
    Point2D Point;
    VECTOR2D V;
    double W;
    double H;
    int Alignment;
    string Text;

    /// <summary>
    /// Sets the GL color and draws immediately, so constructing one paints the text. W is the width
    /// DrawText returns for txt at height h and factor fz. The parameter A hides the field A inside
    /// this constructor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SHXBox(Cherry.Color3ub Color, string txt, Point2D pt, double h, double A=0, int alignment=0, double fz=1) {
Point = pt;
H = h;
Alignment = alignment;
Text = txt;
OpenGLV.VGL.glColor3ub(Color.R, Color.G, Color.B);
W = Cherry.SHX.DrawText(txt, pt, h, A, fz, Alignment);
// A goes to DrawText as given and is converted by ZhangLin.ToHu only afterwards, for Math.Cos and
// Math.Sin. Since cos² + sin² = 1, V has length 1.
A = ZhangLin.ToHu(A);
V = new VECTOR2D(Math.Cos(A), Math.Sin(A));
// Alignment 1 moves Point back by half the width and 2 by the whole width; any other value leaves
// it. Point therefore ends as the left end of the baseline. Example: angle 0, pt (5,0), W 10 and
// alignment 2 give Point (-5,0).
if (Alignment != 1) {
    if (Alignment == 2) {
            Point -= V * W;
    }
    return;
}
Point -= V * W * 0.5;
    }

    /// <summary>
    /// Tests whether pt lies in the rectangle by the sign of the &amp; product of its offset with V
    /// and with the normal vv. A product of exactly 0 does not reject, so points on an edge count
    /// as inside.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Selection(Point2D pt) {
        VECTOR2D v = pt - Point;
        // A negative value puts pt behind the start of the baseline.
        if ((V & v) < 0) {
            return false;
        }
        // vv is V turned 90 degrees to the left, the way the text stands. A point below the
        // baseline, above the top or past the end is rejected.
        VECTOR2D vv = new VECTOR2D(-V.Y, V.X);
        if ((vv & v) < 0) {
            return false;
        }
        // Shifting v down by H lets the same sign test check the top edge instead of the baseline.
        v = v - vv * H;
        if ((vv & v) > 0) {
            return false;
        }
        // In the same way, shifting by W along V turns the start-side test into an end-side test.
        v = v - V * W;
        if ((V & v) > 0) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Axis-aligned bounds of the four corners Point, Point+vv*H, that plus V*W, and Point+V*W.
    /// Example: V (0,1), H 2, W 10 and Point (0,0) give corners (0,0), (-2,0), (-2,10), (0,10), so
    /// the box runs from (-2,0) to (0,10).
    /// </summary>
    Box2D Box {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            double x1 = Point.X;
            double y1 = Point.Y;
            double x2 = Point.X;
            double y2 = Point.Y;
            VECTOR2D v = new VECTOR2D(-V.Y,V.X);
            Point2D pt;
            pt = Point + v * H;
            x1 = Math.Min(pt.X, x1);
            y1 = Math.Min(pt.Y, y1);
            x2 = Math.Max(pt.X, x2);
            y2 = Math.Max(pt.Y, y2);
            pt = pt + V * W;
            x1 = Math.Min(pt.X, x1);
            y1 = Math.Min(pt.Y, y1);
            x2 = Math.Max(pt.X, x2);
            y2 = Math.Max(pt.Y, y2);
            pt = Point + V * W;
            x1 = Math.Min(pt.X, x1);
            y1 = Math.Min(pt.Y, y1);
            x2 = Math.Max(pt.X, x2);
            y2 = Math.Max(pt.Y, y2);
            return new Box2D(x1, y1, x2, y2);
        }
    }

    /// <summary>
    /// Opens an edit box over Box at the text height. Alignment 1 maps to centered and 2 to
    /// right-aligned; any other value keeps the TextBox default.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TextBox CreateTextBox(Cherry.Drawing dr, bool Multiline = false) {
TextBox txt = dr.CreateTextBox(Box, H, Text, Multiline);
if (Alignment == 1) {
    txt.TextAlign = HorizontalAlignment.Center;
}
else if (Alignment == 2) {
    txt.TextAlign = HorizontalAlignment.Right;
}
return txt;
    }}

namespace Cherry{
    /// <summary>
    /// Single-line text entity. Its drawing and picking geometry (Box, BoxPts, PenS, Leng) exists
    /// only after DrawShow and reflects the values at that draw.
    /// </summary>
    public class DBText:Entity{
        Point2D cPosition;//文字插入點 
        double cOblique;//文字扭角
        double cHeight;//文字高度
        double cScaleFactor;//寬高比
        string cTextString;//文字內容
        int alignment;//對齊方式
        //_______________以下定義屬性________________
        public Point2D Position {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return cPosition;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{
                if (cPosition==value)return;
                cPosition=value;
                Created();
            }
        }
        public double Oblique{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return cOblique;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{
                if (cOblique==value)return;
                cOblique=value;
                if(Document!=null)Created();
            }
        }
        public double Height{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return cHeight;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{
                if (cHeight==value)return;
                cHeight=value;
                if(Document!=null)Created();
            }
        }
        public double ScaleFactor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{
                // A stored 0 reads back as 1, so a text with no factor draws at normal width.
                // Serialization writes the raw field, so 0 is saved as 0.
                if(cScaleFactor== 0) return 1;
                return cScaleFactor;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (cScaleFactor==value)return;
                cScaleFactor=value;
                if(Document!=null)Created();
            }
        }
        public string TextString{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return cTextString;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{
                if(value==cTextString) return;
                cTextString=value;
                if(Document!=null)Created();
            }
        }
        public int Alignment{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return alignment;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set{
                if(alignment==value) return;
                alignment=value;
                if(Document!=null)Created();
            }
        }
        //________________構造函數_______________________
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DBText(string txt,Point2D inPt,double H,double A,double Z=1){
            // Alignment is not a parameter here, so it keeps the int default 0.
            cTextString=txt;
            cPosition=inPt;
            cHeight=H;
            cOblique=A;
            cScaleFactor=Z;
        }
        /// <summary>
        /// Reads the T, P, H, A and Z attributes that ToXml writes, then lets Xml(n) read the base
        /// entity's part. Alignment comes last, from Al.
        /// </summary>
        public DBText(System.Xml.XmlNode n) : this(n.AttrVal<string>("T"), n.AttrVal<string>("P"), n.AttrVal<double>("H"), n.AttrVal<double>("A"), n.AttrVal<double>("Z"))
        {
            Xml(n);
            alignment = n.AttrVal<int>("Al");
        }
        public string ToXml()
        {
            // The text passes through ZAN.Xtxt before going inside single quotes; the other values
            // appear in their ToString forms.
            return Xml(string.Format("T='{0}' P='{1}' H='{2}' A='{3}' Z='{4}' Al='{5}'", ZAN.Xtxt(cTextString), cPosition, cHeight, cOblique, cScaleFactor, alignment));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Entity Copy()
        {
            // The copy takes text, position, height, angle and the raw scale factor, plus Color
            // and Layer.
            return new DBText(cTextString,cPosition,cHeight,cOblique,cScaleFactor){Color=Color,Layer=Layer};
        }
        //　　　　　　繪制
        List<double[]> PenS;
        /// <summary>
        /// Bounds of the rotated outline from the last DrawShow, returned by DBox.
        /// </summary>
        Box2D Box;
        /// <summary>
        /// Width of the drawn text as returned by SHX.DrawText; 0 until the text is drawn.
        /// </summary>
        public double Leng;
        /// <summary>
        /// The four rotated corners, filled by Box2D.Rotation through ref; null before the first
        /// draw.
        /// </summary>
        Point2D[] BoxPts;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DrawShow(bool sel=false)
        {
            // PenS is rebuilt on every draw and gets the outline of the drawn text (below), which
            // Select and LBoxSelect test.
            PenS=new List<double[]>();
            Leng=0;
            // Measures while drawing. The rotation goes to DrawText in degrees, while cOblique
            // stays in radians for Rotation and Math.Cos.
            Leng+=SHX.DrawText(cTextString,cPosition,cHeight,ZhangLin.ToDu(cOblique),ScaleFactor,0);
            Box = new Box2D(cPosition, new Point2D(cPosition.X + Leng, cPosition.Y + cHeight));
            Box = Box.Rotation(cPosition, cOblique, ref BoxPts);
            // Five points with the first repeated (10 doubles), so stepping through coordinate
            // pairs walks the four edges of a closed outline.
            PenS.Add(new double[]{BoxPts[0].X,BoxPts[0].Y,BoxPts[1].X,BoxPts[1].Y,BoxPts[2].X,BoxPts[2].Y,BoxPts[3].X,BoxPts[3].Y,BoxPts[0].X,BoxPts[0].Y});
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Line2D GetLine()
        {
            // Leng is 0 before any draw or for zero width, and then an empty Line2D is returned.
            if(Leng==0) return new Line2D();
            if(cOblique==0) return new Line2D(cPosition,new Point2D(cPosition.X+Leng,cPosition.Y));
            // Example: Leng 10 and cOblique π/2 put the end at about cPosition + (0,10).
            Point2D pt1=new Point2D(Leng*Math.Cos(cOblique),Leng*Math.Sin(cOblique));
            return new Line2D(cPosition,cPosition+pt1);
        }
        //　　　　　　空間操作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Move(double x,double y,double z)//移動指定的位移
        {
            // Only X and Y move; z is ignored.
            cPosition.X+=x;
            cPosition.Y+=y;
            if(Document!=null)Created();
        }
        //　　　　　　文件操作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {//文件保存時用
            // Tab-separated name/value record that ends with the base entity's Data(). The scale
            // factor is written raw.
            string S="DBText\t1\tcTextString\t{0}\tcPosition\t{1}\tcHeight\t{2}\tcOblique\t{3}\tScaleFactor\t{4}\t{5}";
            return string.Format(S, ZAN.Xtxt(cTextString), cPosition.ToString(), cHeight, cOblique, cScaleFactor, Data());
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WriteFile(EFile f)
        {
            // The version byte 1 comes first, then the base data, then the fields. RedFile reads
            // them in exactly this order, so both must change together.
            f.WriteByte((byte)1);
            base.WriteFile(f);
            ZAN.WritePoint2D(f,cPosition);
            f.WriteString(cTextString);
            f.WriteDouble(cHeight);
            f.WriteDouble(cOblique);
            f.WriteDouble(cScaleFactor);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void RedFile(EFile f)
        {
            // The version byte is read and not checked.
            f.RedByte();
            base.RedFile(f);
            cPosition=ZAN.RedPoint2D(f);
            cTextString=f.RedString();
            cHeight=f.RedDouble();
            cOblique=f.RedDouble();
            cScaleFactor=f.RedDouble();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Box2D DBox(){
            return Box;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool GridPick(Box2D e) {
            // Returns false before the first draw. Otherwise it is a hit when any corner lies in e
            // or any edge crosses it.
            if (BoxPts == null) return false;
            for (int i = 0; i < 4; i++) {
                if (e.Intersection(BoxPts[i])) return true;
            }
            if (e.Intersection(new Line2D(BoxPts[0], BoxPts[1]))) return true;
            if (e.Intersection(new Line2D(BoxPts[1], BoxPts[2]))) return true;
            if (e.Intersection(new Line2D(BoxPts[2], BoxPts[3]))) return true;
            if (e.Intersection(new Line2D(BoxPts[3], BoxPts[0]))) return true;
            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Select(Box2D e){
            if(PenS==null)return false;
            if(PenS.Count==0)return false;
            // k stops at pts.Length-4, so with 10 values k is 0, 2, 4 and 6, which covers the four
            // edges.
            for(int i=0;i<PenS.Count;i++){
                double[] pts = PenS[i];
                for(int k=0;k<pts.Length-3;k+=2){
                    if(e.Intersection(new Line2D(pts[k],pts[k+1],pts[k+2],pts[k+3])))return true;
                }
            }
            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool LBoxSelect(Box2D e){
            if(PenS==null)return false;
            if(PenS.Count==0)return false;
            for(int i=0;i<PenS.Count;i++){
                double[] pts = PenS[i];
                for(int k=0;k<pts.Length-3;k+=2){
                    if(e.Intersection(new Line2D(pts[k],pts[k+1],pts[k+2],pts[k+3])))return true;
                    // Besides the edge, the edge's start vertex is tested for lying inside e.
                    if(e.Intersection(new Point2D(pts[k],pts[k+1])))return true;
                }
            }
            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override byte[] GetBytes()
        {
            // Layout: base bytes, a 4-byte length of the UTF-8 text, the text bytes (skipped when
            // the length is 0), the position bytes, then height, angle and the raw scale factor as
            // 8-byte doubles. Example: "AB" adds length 2, then two bytes. A null text makes
            // Encoding.UTF8.GetBytes throw ArgumentNullException.
            List<byte> bts = new List<byte>();
            bts.AddRange(base.GetBytes());
            byte[] txtbts = Encoding.UTF8.GetBytes(cTextString);
            bts.AddRange(BitConverter.GetBytes(txtbts.Length));
            if(txtbts.Length>0)bts.AddRange(txtbts);
            bts.AddRange(cPosition.Bytes);
            bts.AddRange(BitConverter.GetBytes(cHeight));
            bts.AddRange(BitConverter.GetBytes(cOblique));
            bts.AddRange(BitConverter.GetBytes(cScaleFactor));
            return bts.ToArray();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetPinch(List<Pinch> Pinchs){
            // One grip at the insertion point. MovePinch assigns through the Position setter, so
            // dragging the grip triggers Created.
            Pinchs.Add(new Pinch(this, cPosition, 0,MovePinch));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void MovePinch(Pinch p, Entity e){//移動頂點
            DBText text=(DBText)e;
            text.Position=p.Point;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override TextBox GetTextBox(){
            // Outside a document there is no edit box.
            if(Document==null)return null;
            Box2D box=DBox();
            // Example: Y1 0, Y2 2 and cHeight 2 give y = (0+2+2)/2 = 2.
            double y=(box.Y1+box.Y2+cHeight)/2;
            double x=box.X1;
            TextBox tx=ThisTextBox(x, y, cHeight, cTextString);
            // Edits are applied when the box loses focus.
            tx.Leave += textBox_Leave;
            return tx;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void textBox_Leave(object sender, EventArgs e){
            string txt=((TextBox)sender).Text;
            // Blank or unchanged input is ignored, so the text cannot be cleared this way. The
            // field is set directly, so Created runs only inside a document.
            if(txt.Trim()=="")return;
            if(txt==cTextString)return;
            cTextString=txt;
            if(Document!=null)Created();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string LispText(double x, double y, string layer){
            // Null or blank text, or a height of 0 or less, gives "" and no command.
            if(cTextString==null||cTextString.Trim()==""||cHeight<=0)return "";
            string S ="{0}{5}(command \"text\" \"{2},{3}\" {4} {6} \"{1}\")\r\n";
            string b="";
            // The optional layer switch is emitted first, then the color string, then the text
            // command.
            if(Layer!=null&&Layer!="")b+="(command \"layer\" \"l\" \""+Layer+"\" \"\") ";
            string colorstr=ZAN.LispColor(Color);
            // The x and y offsets move the insertion point. The text goes between quotes with
            // its backslashes and quotes escaped as LISP reads them, and the stored radians are
            // passed in degrees, as the text command takes its rotation.
            S=string.Format(S, b, cTextString.Replace("\\","\\\\").Replace("\"","\\\""), (cPosition.X+x), (cPosition.Y+y), cHeight, colorstr, ZhangLin.ToDu(cOblique));
            return S;
        }
    }

}
