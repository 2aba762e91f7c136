/*
 * Holds an editable 2D polyline as an ordered list of points, a closed flag and a width, and
 * serves drawing, hit testing, snapping, handle dragging and several output formats. The wrapping
 * indexer is shared by most methods: an index at or past Count reads the first point and a
 * negative index reads the last, so loops running to Count use index Count for the closing segment
 * from the last point back to the first. Every editing member calls Created() after a change, but
 * only while Document is set. Serialization comes in matched pairs, XML read and write and EFile
 * read and write, plus write-only byte, draw-record and LISP text forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bamboo;
using Autumn;
using OpenGLV;

namespace Cherry
{
	public class Polyline:Entity
	{
		public List<Point2D> Coordinates;  // 多角形の点座標のリスト
		private bool isClosed; // 多角形が閉じている場合はtrue
		private double nWidth; // 多角形の幅

		public Polyline()
		{
			Coordinates = new List<Point2D>();
			Color = new Color3ub(255, 255, 255);
		}

		/// <summary>
		/// Chains to the double-array constructor with the numbers parsed from the PS attribute,
		/// then Xml(n) reads the shared entity attributes before the closed flag and width are set.
		/// </summary>
		public Polyline(System.Xml.XmlNode n) : this(n.AttrVal<string>("PS").StrToArr<double>())
		{
			Xml(n);
			isClosed = n.AttrVal<bool>("C");
			nWidth = n.AttrVal<double>("W");
		}
		public string ToXml()
		{
			return Xml(string.Format("PS='{0}' C='{1}' W='{2}'", string.Join(",", Coordinates), isClosed, nWidth));
		}

		/// <summary>
		/// Reads the values as x,y pairs, so the length must be even; an odd final value makes ps[i
		/// + 1] throw an IndexOutOfRangeException.
		/// </summary>
		public Polyline(params double[] ps)
		{
			Coordinates = new List<Point2D>();
			for (int i = 0; i < ps.Length; i += 2) {
				double X = (double)ps[i];
				double Y = (double)ps[i + 1];
				Coordinates.Add(new Point2D(X, Y, 0));
			};
			Color = new Color3ub(255, 255, 255);
		}

		public Polyline(params Point2D[] ps)
		{
			Coordinates = new List<Point2D>();
			Coordinates.AddRange(ps);
			Color = new Color3ub(255, 255, 255);
		}
		/// <summary>
		/// 多角形のコピー
		/// </summary>
		/// <returns></returns>
		public override Entity Copy()
		{
			return new Polyline(Coordinates.ToArray()){
				isClosed = isClosed,
				nWidth = nWidth,
				Color = Color,
				Layer = Layer
			};
		}
		/// <summary>
		/// 点の数
		/// </summary>
		public int Count { get { return Coordinates.Count; } }
		/// <summary>
		/// 最後の座標
		/// </summary>
		public Point2D Last {
			get{ return Coordinates.Last(); }
			set {
				// Throws when the list is empty, because Count - 1 is then -1.
				Coordinates[Count - 1] = value;
				if (Document != null)
					Created();
			}
		}
		/// <summary>
		/// 指定した座標
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public Point2D this[int i] {
			get {
				// Only the getter wraps; the setter below indexes the list directly and throws
				// outside 0..Count-1.
				if (i >= Count)
					return (Point2D)Coordinates[0];
				if (i < 0)
					return (Point2D)Coordinates.Last();
				return Coordinates[i];
			}
			set {
				// An equal value returns early, so no Created() call is made for an unchanged
				// point.
				if (Coordinates[i] == value)
					return;
				Coordinates[i] = value;
				if (Document != null)
					Created();
			}
		}
		/// <summary>
		/// 指定した線セグメント
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public Line2D Line(int i)
		{
			// Any index at or past the last point, and any negative index, gives the closing
			// segment from the last point to the first.
			if (i >= Count - 1)
				return new Line2D(this[Count - 1], this[0]);
			if (i < 0)
				return new Line2D(this[Count - 1], this[0]);
			return new Line2D(this[i], this[i + 1]);
		}
		/// <summary>
		/// 閉じている場合はtrue
		/// </summary>
		public bool Closed{
			get{ return isClosed; }
			set{
				if (isClosed == value)
					return;
				isClosed = value;
				if (Document != null)
					Created();
			}
		}
		/// <summary>
		/// 幅
		/// </summary>
		public double Width{
			get{ return nWidth; }
			set{
				if (nWidth == value)
					return;
				nWidth = value;
				if (Document != null)
					Created();
			}
		}

		// 多角形に座標を追加
		public void AddPoint(double x, double y)
		{
			(Coordinates as List<Point2D>).Add(new Point2D(x, y, 0));
			if (Document != null)
				Created();
		}

		public void AddPoint(Point2D pt)
		{
			(Coordinates as List<Point2D>).Add(pt);
			if (Document != null)
				Created();
		}

		public void Insert(int i, Point2D pt)
		{
			// An index past the end appends rather than throwing.
			if (i > Count - 1)
				AddPoint(pt);
			else
				(Coordinates as List<Point2D>).Insert(i, pt);
			if (Document != null)
				Created();
		}

		public override void DrawShow(bool sel=false)
		{
			if (Count < 2)
				return;
			// In data-writing mode a record is queued instead of drawn: one tag byte, the closed
			// flag, the 8-byte width, then 16 bytes per point; for 3 points that is 3*16+10 = 58
			// bytes.
			if(ZAN.WriteData){
				byte[] Q0 = new byte[Count * 16 + 10];
				Q0[0] = 0x0b;
				Q0[1] = (byte)(isClosed ? 1 : 0);
				Array.Copy(BitConverter.GetBytes(nWidth), 0, Q0, 2, 8);
				int n = 10;
				foreach(Point2D p in Coordinates){
					Array.Copy(BitConverter.GetBytes(p.X), 0,Q0,n, 8);
					n += 8;
					Array.Copy(BitConverter.GetBytes(p.Y), 0,Q0,n, 8);
					n += 8;
				}
				ZAN.DataS.Add(Q0);
				return;
			}
			// 中心線
			if (isClosed)
				VGL.glBegin(VGL.GL_LINE_LOOP);
			else
				VGL.glBegin(VGL.GL_LINE_STRIP);
			for(int i=0;i<Count;i++){
				VGL.glVertex2d(this[i].X,this[i].Y);
			}
			VGL.glEnd();
			// 幅が1ミリ以下の場合
			if (nWidth <= 1)
				return;
			// 幅の線
			Bamboo.Line2D l1 = new Bamboo.Line2D();
			Bamboo.Line2D p1 = new Bamboo.Line2D();
			Bamboo.Line2D p2;
			for (int i = 0; i < Count; i++) {
				if (i == 0) { // 始点
					if(isClosed && Count>2){
						p1 = RLibrary.TurnAngle(this[Count-1], this[0], this[1], nWidth);
						l1 = p1;
					}else{
						// An open start has no previous point, so the second point stands in for
						// both neighbours and the result is reversed.
						p1 = RLibrary.TurnAngle (this [1], this [0], this [1], nWidth).Reverse();
					}
					continue;
				}
				p2 = new Line2D(); // 線
				// A closed outline with more than two points gets an extra quad from the last
				// vertex back to the saved first cross-section.
				if(i==Count - 1){ // 終点
					if(isClosed && Count>2){
						p2 = RLibrary.TurnAngle(this[Count - 2], this[Count-1], this[0], nWidth);
						VGL.glBegin(VGL.GL_POLYGON);
						VGL.glVertex2d(l1.X1,l1.Y1);
						VGL.glVertex2d(p2.X1,p2.Y1);
						VGL.glVertex2d(p2.X2,p2.Y2);
						VGL.glVertex2d(l1.X2,l1.Y2);
						VGL.glEnd();
					}else{
						p2 = RLibrary.TurnAngle(this [Count - 2], this [Count - 1], this[Count-2], nWidth);
					}
				}else{
					p2 = RLibrary.TurnAngle (this [i - 1], this [i], this [i + 1], nWidth);
				}
				// Each quad joins the previous cross-section p1 to the current one p2, and p2 then
				// becomes p1 for the next vertex.
				VGL.glBegin(VGL.GL_POLYGON);
				VGL.glVertex2d(p1.X1,p1.Y1);
				VGL.glVertex2d(p2.X1,p2.Y1);
				VGL.glVertex2d(p2.X2,p2.Y2);
				VGL.glVertex2d(p1.X2,p1.Y2);
				VGL.glEnd();
				p1=p2;
			}
		}

		/// <summary>
		/// z is ignored because points are kept in 2D.
		/// </summary>
		public override void Move(double x, double y, double z)
		{
			for (int i = 0; i < Count; i++) {
				Point2D p = this[i];
				p.X += x;
				p.Y += y;
				this[i] = p;
			}
			if (Document != null)
				Created();
		}

		public override string ToString()
		{
			string s = "POLYLINE\n  [{0},{1},{2}]\n  {3}";
			string[] ss = Coordinates.Select(p => p.ToString()).ToArray();
			string w = string.Join(":", ss);
			return string.Format(s,w,Width,isClosed.ToString(),base.Data());
		}
		/// <summary>
		/// ファイル書込
		/// </summary>
		/// <param name="f"></param>
		public override void WriteFile(EFile f)
		{
			// Order must match RedFile: version byte, base entity data, width, closed flag, point
			// count, then the points.
			f.WriteByte(1);
			base.WriteFile(f);
			f.WriteDouble(Width);
			f.WriteBool(isClosed);
			f.WriteInt32(Coordinates.Count);
			if(Coordinates.Count>0){
				foreach(Point2D p in Coordinates){
					ZAN.WritePoint2D(f,p);
				}
			}
		}
		/// <summary>
		/// ファイル読込
		/// </summary>
		/// <param name="f"></param>
		public override void RedFile(EFile f)
		{
			// The version byte is read and discarded. Points are appended to whatever Coordinates
			// already holds.
			f.RedByte();
			base.RedFile(f);
			Width = f.RedDouble();
			isClosed = f.RedBool();
			int n = f.RedInt32();
			while(n>0){
				Coordinates.Add(ZAN.RedPoint2D(f));
				n--;
			}
			Coordinates.TrimExcess();
		}

		/// <summary>
		/// 四角囲いを計算
		/// </summary>
		/// <returns></returns>
		public override Box2D DBox(){
			// LINQ Min and Max throw on an empty list, so at least one point is required.
			double minX = Coordinates.Min(P=>P.X);
			double minY = Coordinates.Min(P=>P.Y);
			double maxX = Coordinates.Max(P=>P.X);
			double maxY = Coordinates.Max(P=>P.Y);
			return new Box2D(minX,minY,maxX,maxY);
		}
		/// <summary>
		/// 選択処理
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public override bool Select(Box2D e)
		{
			if(Count<2)
				return false;
			int j = Count - 1;
			// For a closed polyline the extra iteration reads this[Count], which wraps to the
			// first point and tests the closing segment.
			if(isClosed)j++;
			for(int i=0;i<j;i++){
				if(e.Intersection(new Line2D(this[i],this[i+1])))
					return true;
			}
			return false;
		}
		/// <summary>
		/// グリッドスナップ探索
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public override bool GridPick(Box2D e)
		{
			if(Count<2)
				return false;
			int j = Count - 1;
			if(isClosed)j++;
			// Each vertex is tested before its segment, so a box over a point matches even when
			// the segment test would not.
			for(int i=0;i<j;i++){
				if(e.Intersection(this[i]))
					return true;
				if(e.Intersection(new Line2D(this[i],this[i+1])))
					return true;
			}
			return false;
		}
		/// <summary>
		/// 範囲選択処理
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public override bool LBoxSelect(Box2D e)
		{
			if(Count<2)
				return false;
			int j = Count - 1;
			if(isClosed)j++;
			for(int i=0;i<j;i++){
				if(e.Intersection(new Line2D(this[i],this[i+1])))
					return true;
				if(e.Intersection(this[i]))
					return true;
			}
			return false;
		}
		/// <summary>
		/// 端点カーソル捕捉
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public override CatchPt FindEndCatch(Box2D e,Point2D p)
		{
			if (Count < 2)
				return null;
			// End points take priority; segment midpoints are tried only when no vertex lies in
			// the box. For (0,0) and (4,2) the midpoint is (2,1).
			for (int i = 0; i < Count; i++) {
				if (e.Intersection (this [i]))
					return new CatchEndPoint(this[i]);
			}
			int j = Count - 1;
			if (isClosed)
				j++;
				for (int i = 0; i < j; i++) {
					double x = (this [i].X + this [i + 1].X) / 2;
					double y = (this [i].Y + this [i + 1].Y) / 2;
					if(e.Intersection(new Point2D(x,y,0)))
						return new CatchMidpoint(x,y);
				}
			return null;
		}
		/// <summary>
		/// 直近カーソル捕捉
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public override CatchPt FindLatelyCatch(Box2D e,Point2D p)
		{
			int j = Count - 1;
			if (isClosed)
				j++;
				// Returns the point that RecentlyPt gives for p on the first segment that meets
				// the box.
				for (int i = 0; i < j; i++) {
					Line2D l = new Line2D(this [i], this [i + 1]);
					if (e.Intersection (l)) {
						Point2D p2 = l.RecentlyPt(p);
						return new CatchLatelyPoint(p2);
					}
				}
			return null;
		}
		/// <summary>
		/// 交点探索用の線を集める
		/// </summary>
		/// <param name="e"></param>
		/// <param name="es"></param>
		/// <returns></returns>
		public override void FindInterCatch(Box2D e, List<Bamboo.Line2D> es)
		{
			if(Count<2)
				return;
			int j = Count - 1;
			if(isClosed)j++;
			for(int i=0;i<j;i++){
				Bamboo.Line2D l = new Bamboo.Line2D(this[i],this[i+1]);
				// Only the first segment meeting the box is collected.
				if (e.Intersection (l)) {
					es.Add (l);
					return;
				}
			}
		}

		/// <summary>
		/// Layout: base bytes, 8-byte width, 1-byte flag, 4-byte count, then each point's Bytes.
		/// </summary>
		public override byte[] GetBytes()
		{
			List<byte> data = new List<byte>();
			data.AddRange(base.GetBytes());
			data.AddRange(BitConverter.GetBytes(Width));
			data.AddRange(BitConverter.GetBytes(isClosed));
			data.AddRange(BitConverter.GetBytes(Count));
			for(int i=0;i<Count;i++){
				data.AddRange(Coordinates[i].Bytes);
			}
			return data.ToArray();
		}
		/// <summary>
		/// 指定した座標が多角形の中に含まれればtrue
		/// </summary>
		/// <param name="Pt"></param>
		/// <returns></returns>
		public override bool isAbove(Point2D Pt)
		{
			int i2 =0;
			// Even-odd ray test over all Count edges, always including the wrapped closing edge.
			// For the square (0,0),(10,0),(10,10),(0,10) and Pt (5,5), only the right edge lies to
			// the right of Pt, so the count is 1 (odd) and the result is true.
			for(int i=0;i<Count;i++){
				Point2D p0 = this[i];
				Point2D p1 = this[i+1];
				if(Pt.Y>=Math.Min(p0.Y,p1.Y) && Pt.Y<=Math.Max(p0.Y,p1.Y)){
					double max = Math.Max(p0.X,p1.X);
					if(Pt.X<max){
						// The test segment reaches 50 units past the edge's larger x so that it
						// spans the edge; a positive result from Intersect counts as one crossing.
						int i1 = (new Line2D(Pt,new Point2D(max + 50,Pt.Y,0))).Intersect(new Line2D(p0,p1));
						if(i1>0)
							i2++;
					}
				}
			}
			if(i2==0)return false;
			if(i2%2==0)return false;
			return true;
		}

		/// <summary>
		/// オフセットした多角形の交点を求める
		/// </summary>
		/// <param name="u"></param>
		/// <returns></returns>
		public Point2D[] Offset(double u)
		{
			Point2D[] Ps = new Point2D[Count];
			Bamboo.Line2D[] Ls = new Bamboo.Line2D[Count];
			for(int i=0;i<Count;i++){
				// Line(Count-1) gives the closing segment, so Ls always holds Count offset lines.
				Ls[i] = Line(i).Offset(u);
			}
			for(int i = 0; i<Count-1 ;i++){
				if(i==0){
					Ps[0] = Ls[0].StartPoint;
				}else{
					Line2D w = Line(i);
					// When Intersect on the two original segments returns 1, the offset start
					// point is used as is; otherwise the two offset lines are intersected to find
					// the corner.
					if(w.Intersect(Line(i-1))==1){
						Ps[i] = Ls[i].StartPoint;
					}else{
						Ps[i] = Ls[i].IntersectPt(Ls[i-1]);
					}
				}
				if(i==Count-2){
					Ps[Count-1] = Ls[Count-2].EndPoint;
					}
			}
			// Line(Count) gives the closing segment, so a closed shape recomputes its first and
			// last corners against it.
			if(isClosed){
				Line2D w = Line(Count);
				if(w.Intersect(Line(0))!=1){
					Ps[0] = Ls[0].IntersectPt(Ls[Count-1]);
				}
				if(Line(Count).Intersect(Line(Count-2))!=1){
					Ps[Count-1] = Ls[Count-1].IntersectPt(Ls[Count-2]);
				}
			}

			return Ps;
		}
		/// <summary>
		/// ハンドルポリゴンを得る
		/// </summary>
		/// <param name="Pinchs"></param>
		public override void GetPinch(List<Pinch> Pinchs)
		{
			// The handle ID is the vertex index, which MovePinch uses to find the neighbours.
			for(int i=0;i<Count;i++){
				Pinchs.Add(new Pinch(this,this[i],i,MovePinch));
			}
		}

		void MovePinch(Pinch p, Entity e){
			Polyline pl = (Polyline)e;
			double X = p.X;
			double Y = p.Y;
			// 現在の隣をベースラインにカーソルを釘付けする。
			if(Math.Abs(pl[p.ID - 1].X-X)<Document.ALIGNMENT)X = pl[p.ID - 1].X;
			if(Math.Abs(pl[p.ID - 1].Y-Y)<Document.ALIGNMENT)Y = pl[p.ID - 1].Y;
			if(Math.Abs(pl[p.ID + 1].X-X)<Document.ALIGNMENT)X = pl[p.ID + 1].X;
			if(Math.Abs(pl[p.ID + 1].Y-Y)<Document.ALIGNMENT)Y = pl[p.ID + 1].Y;
			pl[p.ID] = new Point2D(X,Y,0);
			pl.Created();
		}
		/// <summary>
		/// LISPの記述を出力
		/// </summary>
		/// <returns></returns>
		public override string LispText(double x, double y,string layer)
		{
			// Fewer than two points give an empty string.
			if(Count<2)
				return "";
			// Placeholders: {0} color, {1} point count, {2} closed flag, {3} width, {4} point
			// entries followed by closure and layer entries.
			string top =
"(entmake(list '(0 . \"LWPOLYLINE\")\n\"  (100 . \"AcDbEntity\")\n\"  (100 . \"AcDbPolyline\")\n{0}  (cons 90 {1})\n\"  (70 . {2})\n(43 . {3})\n\"  {4})\n";
			string pdata = ";  (cons 10 '({0} {1}))\n";
			string las = "";
			if(Closed)
			{las = " (cons 70 1)\n";}
			if(Layer!=null && Layer != ""){
				las = las + " (cons 8 \"" + Layer + "\")\n";
			}
			string color = ZAN.LispColor(Color);
			string data = "";
			// Each point is shifted by x and y before output.
			foreach(Point2D p in Coordinates){
				data = data + string.Format(pdata,(p.X+x).ToString(),(p.Y+y).ToString(),Width.ToString());
			}
            return String.Format(top,color,Count.ToString(),(Closed ? 1 : 0).ToString(),Width.ToString(),data + las);
		}
	}
}
