/*
 * Renders a column section as one raster image 700 px wide. GetImage reads the outline, Z_Bar
 * items, stirrups and labels from a DayangE or DayangT. It draws four parts: a fitted outline with
 * numbered bar circles (GetImage1), a titled section with stirrups and leaders (GetImage2), the
 * note lines (GetImage3) and a numbered legend of distinct bar descriptions (RowImage). It then
 * picks one of five OutImage layouts from the sizes of those parts. GetImage1 must run first,
 * because it fills the legend list and returns the scale that GetImage2 reuses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Cherry; using Bamboo;
namespace WallColumn
{
	public static class SetImage
	{
		/// <summary>
		/// Draws one legend row from a comma list: sa[0] is the caption after the 1-based number,
		/// and sa[1] is a letter that picks the shape. A, C and D draw sa[2] first and start with a
		/// short rise. Every row has a 50 px rule with text centred over it (sa[2] for A and B,
		/// else sa[3]). C, D and G add a tail and trailing text (sa[3] for D, else sa[4]), so C and
		/// G need five fields. Returns the right edge of the row.
		/// </summary>
		private static int DrawRow(Graphics g,float X,float Y,int num,string vs)
		{
			string[] sa=vs.Split(',');
			string t=(num+1)+".";
			t+=ZAN.CR(sa[0]);
			X+=(float)SHX.GDIDrawText(g,Color.Black,t,new PointF(X,Y-5f),15d);
			X+=5f;;
			List<PointF> VS=new List<PointF>();
			// Y moves up 2 px for F and 6.5 px for every other letter.
			Y-=sa[1]=="F"?2f:6.5f;
			if(sa[1]=="A"||sa[1]=="C"||sa[1]=="D")
			{
				X+=(float)SHX.GDIDrawText(g,Color.Black,sa[2],new PointF(X,Y),12d);
				VS.Add(new PointF(X+2f,Y-2f));
			}
			VS.Add(new PointF(X+2f,Y-13f));
			VS.Add(new PointF(X+52f,Y-13f));
			string k=(sa[1]=="A"||sa[1]=="B")?sa[2]:sa[3];
			float w=(float)SHX.GetWidth(k,12);
			w/=2f;
			SHX.GDIDrawText(g,Color.Black,k,new PointF(X+27f-w,Y),12d);
			X+=52f;
			if(sa[1]=="C"||sa[1]=="D"||sa[1]=="G")
			{
				if(sa[1]=="G") {
					// A G tail rises 23 px, and its trailing text is lifted 10 px with it.
					VS.Add(new PointF(X,Y-23f));
					Y-=10f;
				} else VS.Add(new PointF(X,Y-2f));
				k=sa[1]=="D"?sa[3]:sa[4];
				X+=(float)SHX.GDIDrawText(g,Color.Black,k,new PointF(X+3f,Y),12d)+2f;
			}
			// VS always holds at least the two ends of the rule, which DrawLines needs.
			g.DrawLines(new Pen(Color.Black,1f),VS.ToArray());
			return (int)X;
		}
		/// <summary>
		/// With mH 0, rows stack 30 px apart from Y=30 and the result is cropped to the widest row
		/// plus 3 px, drawn 1 px in. With mH above 0 the canvas is 700 by mH and rows flow four
		/// across at X 0, 175, 350 and 525, because the next step reaches 700, which exceeds 600
		/// and wraps 30 px down.
		/// </summary>
		private static Bitmap RowImage(List<string> VS,int mH=0)
		{
			int w=250;
			int h=VS.Count*30;
			if(mH>0) {
				w=700;
				h=mH;
			}
			// An empty list still gets a 10 px high bitmap, since Bitmap rejects a zero size.
			if(h<10) h=10;
			Bitmap p1=new Bitmap(w,h);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			float X,Y;
			if(mH>0) {
				X=0f;
				Y=30f;
				for(int ii=0;ii<VS.Count;ii++) {
					DrawRow(g,X,Y,ii,VS[ii]);
					X+=175f;
					if(X>600f) {
						X=0f;
						Y+=30f;
					}
				}
				return p1;
			} else {
				w=10;
				Y=30f;
				for(int ii=0;ii<VS.Count;ii++) {
					float L=(float)DrawRow(g,0f,Y,ii,VS[ii]);
					Y+=30f;
					w=Math.Max(w,(int)L);
				}
				Bitmap p2=new Bitmap(w+3,h);
				Graphics xg=Graphics.FromImage(p2);
				xg.Clear(Color.White);
				xg.SmoothingMode=SmoothingMode.HighQuality;
				xg.DrawImage(p1,1,0);
				return p2;
			}
		}
		/// <summary>
		/// Maps a model point to bitmap pixels: subtract the origin op, scale by z, then flip Y
		/// against the scaled height h because image Y grows downward. Example: p=(10,20),
		/// op=(0,0), z=2 and h=100 give (20,60).
		/// </summary>
		public static PointF CPoint(Point2D p,Point2D op,double h,double z)
		{
			double x=p.X;
			double y=p.Y;
			x-=op.X;
			y-=op.Y;
			x*=z;
			y*=z;
			y=h-y;
			return new PointF((float)x,(float)y);
		}
		/// <summary>
		/// Draws the outline fitted into about 180 px, with each Z_Bar as a circle numbered by its
		/// ImageData. Distinct strings are appended to VS in the order first seen, so equal strings
		/// share a number. Each ImageData is set to null after use, so a later call on the same
		/// items draws no numbers.
		/// </summary>
		private static Bitmap GetImage1(Entity Boxs,List<Z_Bar> Arcs,List<string> VS,out double fz)
		{
			Box2D bx=Boxs.DBox();
			double w=bx.Width;
			double h=bx.Height;
			// The scale is the smaller of the two fits, floored at 0.2. A 600 by 400 box gives
			// min(0.3, 0.45)=0.3 and a 180 by 120 image, while a box 1200 wide is held at 0.2 and
			// comes out 240 px wide.
			double z=180d/w;
			double q=180d/h;
			z=Math.Min(z,q);
			if(z<0.2) z=0.2;
			w*=z;
			h*=z;
			fz=z;
			Bitmap p1=new Bitmap((int)w+2,(int)h+2);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			if(Boxs is ColumnBox)
			{
				List<Point2D> ps=(Boxs as ColumnBox).PLine.Coordinates;
				PointF[] pfs=ps.Select(p=>CPoint(p,new Point2D(bx.X1,bx.Y1,0),h,z)).ToArray();
				g.DrawPolygon(Pens.Black,pfs);
			} else if(Boxs is ColumnArc)
			{
				// A ColumnArc is drawn centred on the model origin (0,0).
				PointF p=CPoint(new Point2D(),new Point2D(bx.X1,bx.Y1,0),h,z);
				float r=(float)((Boxs as ColumnArc).Radius*z);
				g.DrawEllipse(Pens.Black,p.X-r,p.Y-r,r*2f,r*2f);
			}
			// Bar circles have a model radius of 30 units and numbers a height of 40 units, both
			// scaled by z.
			float rr=(float)(30d*z);
			float rrr=rr*2f;
			float q0=(float)(40d*z);
			for(int ii=0;ii<Arcs.Count;ii++) {
				PointF p=CPoint(Arcs[ii].Point,new Point2D(bx.X1,bx.Y1,0),h,z);
				g.DrawArc(Pens.Black,p.X-rr,p.Y-rr,rrr,rrr,0f,360f);
				if(Arcs[ii].ImageData==null||Arcs[ii].ImageData=="") continue;
				string s="";
				if(VS.Contains(Arcs[ii].ImageData)) {
					int tt=VS.IndexOf(Arcs[ii].ImageData);
					s=(tt+1).ToString();
				} else {
					VS.Add(Arcs[ii].ImageData);
					s=VS.Count.ToString();
				}
				Arcs[ii].ImageData=null;
				if(s=="") continue;
				// zo is q0 divided by the measured width of the number and is passed to
				// GDIDrawText with q0. The point shifts left and down by about half of q0.
				double zo=SHX.GetWidth(s,q0,1d);
				zo=q0/zo;
				p.X-=(q0-3)/2;
				p.Y+=q0/2;
				SHX.GDIDrawText(g,Color.Black,s,p,q0,zo);
			}
			return p1;
		}
		/// <summary>
		/// Draws the section at 0.8 of GetImage1's scale, with the name in a 20 px band on top,
		/// then the outline, filled bar dots of radius 10 units, stirrups and leader labels. If the
		/// title is wider than the drawing, the bitmap takes the title's width and the drawing
		/// shifts right by half the difference.
		/// </summary>
		private static Bitmap GetImage2(Entity Boxs,List<Z_Bar> Arcs,List<ColumnGuJin> GuJins,List<Labeling> Labelings,string name,double z)
		{
			z*=0.8;
			Box2D bx=Boxs.DBox();
			double w=bx.Width*z;
			double h=bx.Height*z;
			double w2=SHX.GetWidth(name,15d);
			int xx=0;
			if(w<w2) {
				xx=(int)((w2-w)/2d);
				w=w2;
			}
			Bitmap p1=new Bitmap((int)w+2,(int)h+22);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			SHX.GDIDrawText(g,Color.Black,name,(PointF)new Point2D((w-w2)/2,15,0),15d);
			g.TranslateTransform(xx,20);
			if(Boxs is ColumnBox)
			{
				List<Point2D> ps=(Boxs as ColumnBox).PLine.Coordinates;
				PointF[] pfs=ps.Select(p=>CPoint(p,new Point2D(bx.X1,bx.Y1,0),h,z)).ToArray();
				g.DrawPolygon(Pens.Black,pfs);
			} else if(Boxs is ColumnArc)
			{
				PointF p=CPoint(new Point2D(),new Point2D(bx.X1,bx.Y1,0),h,z);
				float r=(float)((Boxs as ColumnArc).Radius*z);
				g.DrawEllipse(Pens.Black,p.X-r,p.Y-r,r*2f,r*2f);
				// A ColumnArc gets a second circle 25 model units inside the first.
				r-=(float)(25d*z);
				g.DrawEllipse(new Pen(Color.Black,1f),p.X-r,p.Y-r,r*2f,r*2f);
			}
			float rr=(float)(10d*z);
			float rrr=rr*2f;
			for(int ii=0;ii<Arcs.Count;ii++) {
				PointF p=CPoint(Arcs[ii].Point,new Point2D(bx.X1,bx.Y1,0),h,z);
				g.FillEllipse(Brushes.Black,p.X-rr,p.Y-rr,rrr,rrr);
			}
			for(int ii=0;ii<GuJins.Count;ii++) {
				// Stirrups with fewer than two points are skipped, and DrawGuJin edits the FS list
				// it receives.
				if(GuJins[ii].Count>1) {
					List<Point2D> VS=GuJins[ii].Coordinates;
					List<PointF> FS=VS.Select(p=>CPoint(p,new Point2D(bx.X1,bx.Y1,0),h,z)).ToList();
					DrawGuJin(g,GuJins[ii],FS,z);
				}
			}
			float q0=(float)(60d*z);
			// Each label is a leader from StartPoint to EndPoint plus a horizontal tail as long as
			// the text, pointing away from the start. The text is set 1 px above the tail, from
			// its left end.
			for(int ii=0;ii<Labelings.Count;ii++) {
				Point2D p1p=(Point2D)CPoint(Labelings[ii].StartPoint,new Point2D(bx.X1,bx.Y1,0),h,z);
				Point2D p2p=(Point2D)CPoint(Labelings[ii].EndPoint,new Point2D(bx.X1,bx.Y1,0),h,z);
				Point2D p3p=p2p;
				string s=ZAN.CR((string)Labelings[ii].BiaoZhu);
				double zo=SHX.GetWidth(s,q0);
				if(p1p.X>p2p.X) p3p.X=p3p.X-zo;
				else p3p.X=p3p.X+zo;
				g.DrawLines(Pens.Black,new PointF[] {(PointF)p1p,(PointF)p2p,(PointF)p3p});
				p2p.Y=p2p.Y-1;
				p3p.Y=p3p.Y-1;
				SHX.GDIDrawText(g,Color.Black,s,(PointF)(p3p.X<p2p.X?p3p:p2p),q0);
			}
			return p1;
		}
		/// <summary>
		/// Renders TxtS from index 1, since index 0 is the title used by GetImage2, and returns a 1
		/// by 1 white bitmap for fewer than two entries. With mH 0, lines stack 20 px apart on a
		/// canvas at least 250 px wide and are cropped to the widest line plus 3 px. With mH above
		/// 0 they flow four across a 700 by mH canvas, as in RowImage.
		/// </summary>
		private static Bitmap GetImage3(List<string> VS,int mH=0)
		{
			if(VS.Count<2) {
				Bitmap p1=new Bitmap(1,1);
				Graphics g=Graphics.FromImage(p1);
				g.Clear(Color.White);
				return p1;
			}
			int H=VS.Count-1;
			int W=250;
			int L=H*20;
			if(mH>0) {
				W=700;
				L=mH;
			}
			if(mH<=0)
				for(int ii=1;ii<VS.Count;ii++) W=Math.Max(W,(int)SHX.GetWidth(VS[ii],15d)+2);
			Bitmap p2=new Bitmap(W,L);
			Graphics g2=Graphics.FromImage(p2);
			g2.Clear(Color.White);
			g2.SmoothingMode=SmoothingMode.HighQuality;
			float X,Y;
			if(mH>0) {
				X=0f;
				Y=20f;
				for(int ii=1;ii<VS.Count;ii++) {
					SHX.GDIDrawText(g2,Color.Black,VS[ii],new PointF(X,Y),15d);
					X+=175f;
					if(X>600f) {
						X=0f;
						Y+=30f;
					}
				}
				return p2;
			} else {
				W=10;
				Y=20f;
				for(int ii=1;ii<VS.Count;ii++) {
					float mp=(float)SHX.GDIDrawText(g2,Color.Black,VS[ii],new PointF(0f,Y),15d)+1f;
					Y+=20f;
					W=Math.Max(W,(int)mp);
				}
				Bitmap p3=new Bitmap(W+3,L);
				Graphics g3=Graphics.FromImage(p3);
				g3.Clear(Color.White);
				g3.SmoothingMode=SmoothingMode.HighQuality;
				g3.DrawImage(p2,1,0);
				return p3;
			}
		}
		/// <summary>
		/// Returns null when no outline is found. Any dy that is not a DayangE is cast to DayangT,
		/// and TxtS needs at least one entry for the title. Layout A puts all four parts in one
		/// row, B moves the legend under the row, C moves the notes under it, D moves both, and E
		/// stacks the section under the outline.
		/// </summary>
		public static Image GetImage(object dy,List<string> TxtS)
		{
			string name="",GuJin="";
			Entity Blocks=null;
			List<Z_Bar> ARCS=new List<Z_Bar>();
			List<ColumnGuJin> GUJINS=new List<ColumnGuJin>();
			List<Labeling> labelings=new List<Labeling>();
			if(dy is DayangE) {
				DayangE dyy=(DayangE)dy;
				name=dyy.Name;
				GuJin=dyy.GuJin;
				// For DayangE the outline is the first ColumnLine in Blocks, and the other parts
				// are picked from the same list by type.
				Blocks=dyy.Blocks.FirstOrDefault(m=>m is ColumnLine);
				ARCS=dyy.Blocks.OfType<Z_Bar>().ToList();
				GUJINS=dyy.Blocks.OfType<ColumnGuJin>().ToList();
				labelings=dyy.Blocks.OfType<Labeling>().ToList();
			} else {
				DayangT dyy=(DayangT)dy;
				name=dyy.Name;
				GuJin=dyy.GuJin;
				Blocks=dyy.Boxs;
				ARCS=dyy.Arcs;
				GUJINS=dyy.GuJins;
				labelings=dyy.Labelings;
			}
			if(Blocks==null) return null;
			double fz=1;
			List<string> VS=new List<string>();
			Bitmap bp1=GetImage1(Blocks,ARCS,VS,out fz);
			Bitmap bp2=GetImage2(Blocks,ARCS,GUJINS,labelings,TxtS[0],fz);
			Bitmap bp3=GetImage3(TxtS,0);
			// RowImage relies on VS as filled by GetImage1 above.
			Bitmap bp4=RowImage(VS,0);
			// Rows for the wrapped legend, four entries per 30 px row, rounded up: 9 entries give
			// 9%4=1, which is 1 row, plus 8/4=2 rows, so 3 rows and mhL3=90.
			int mhL=VS.Count%4;
			int mhL2=VS.Count-mhL;
			if(mhL>0) mhL=1;
			if(mhL2>0) mhL+=mhL2/4;
			int mhL3=30*mhL;
			// Row count for the notes in wrapped mode, also four per row. Rows are 30 px apart
			// after a 20 px first line.
			mhL=(TxtS.Count-1)%4;
			mhL2=(TxtS.Count-1)-mhL;
			if(mhL>0) mhL=1;
			if(mhL2>0) mhL+=mhL2/4;
			// For example, 5 notes make 2 rows and 50 px.
			int mhL4=30*mhL-10;
			// W is the width of all four parts side by side, and H is the taller of the two
			// drawings.
			int W=bp1.Width+bp2.Width+bp3.Width+bp4.Width;
			int H=Math.Max(bp1.Height,bp2.Height);
			// When one row fits, the chain first tries a row sized to the drawings, then a fixed
			// 200 px row when every part is at most 190 px. Otherwise it rewraps whichever list is
			// over 190 px.
			if(W<=680) {
				if(bp4.Height<=H&&bp3.Height<=H) {
					return OutImage_A(H+10,bp1,bp4,bp2,bp3);
				} else if(H<=190&&bp4.Height<=190&&bp3.Height<=190) {
					return OutImage_A(200,bp1,bp4,bp2,bp3);
				} else if(bp4.Height>190&&bp3.Height>190) {
					bp4=RowImage(VS,mhL3);
					bp3=GetImage3(TxtS,mhL4);
					return OutImage_D(bp1,bp4,bp2,bp3);
				} else if(bp4.Height>190) {
					bp4=RowImage(VS,mhL3);
					// Here the notes are at most 190 px, so the band is 190 when they exceed the
					// drawings; otherwise OutImage_B takes the tallest part of the top row.
					if(bp3.Height>H) return OutImage_B(190,bp1,bp4,bp2,bp3);
					return OutImage_B(0,bp1,bp4,bp2,bp3);
				} else if(bp3.Height>190) {
					bp3=GetImage3(TxtS,mhL4);
					if(bp4.Height>H) return OutImage_C(190,bp1,bp4,bp2,bp3);
					return OutImage_C(0,bp1,bp4,bp2,bp3);
				}
			} else {
				// Too wide for one row, so this tries taking the legend out of the top row, then
				// the notes, then both, and falls back to OutImage_E.
				if(W-bp4.Width<=680&&bp3.Height<=190) {
					bp4=RowImage(VS,mhL3);
					if(bp3.Height>H) return OutImage_B(190,bp1,bp4,bp2,bp3);
					return OutImage_B(0,bp1,bp4,bp2,bp3);
				} else if(W-bp3.Width<=680&&bp4.Height<=190) {
					bp3=GetImage3(TxtS,mhL4);
					if(bp4.Height>H) return OutImage_C(190,bp1,bp4,bp2,bp3);
					return OutImage_C(0,bp1,bp4,bp2,bp3);
				} else if(W-bp4.Width-bp3.Width<=680) {
					bp4=RowImage(VS,mhL3);
					bp3=GetImage3(TxtS,mhL4);
					return OutImage_D(bp1,bp4,bp2,bp3);
				}
			}
			return OutImage_E(bp1,bp4,bp2,bp3);
		}
		/// <summary>
		/// Callers pass outline, legend, section and notes, so bp2 here is the legend and bp3 the
		/// section. The four parts sit across 700 px with a 5 px margin and three equal gaps, each
		/// centred in h. With W at most 680, each gap is at least (700-680-10)/3 = 3 px.
		/// </summary>
		private static Image OutImage_A(int h,Bitmap bp1,Bitmap bp2,Bitmap bp3,Bitmap bp4)
		{
			Bitmap p1=new Bitmap(700,h);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			int xi=(700-bp1.Width-bp2.Width-bp3.Width-bp4.Width-10)/3;
			int xx=5;
			int yy=(h-bp1.Height)/2;
			g.DrawImage(bp1,xx,yy);
			xx+=bp1.Width+xi;
			yy=(h-bp2.Height)/2;
			g.DrawImage(bp2,xx,yy);
			xx+=bp2.Width+xi;
			yy=(h-bp3.Height)/2;
			g.DrawImage(bp3,xx,yy);
			xx+=bp3.Width+xi;
			yy=(h-bp4.Height)/2;
			g.DrawImage(bp4,xx,yy);
			return p1;
		}
		/// <summary>
		/// The top row holds outline, section and notes, centred in a band of height h (0 means the
		/// tallest of them) placed 5 px down. The legend bp2 is drawn under the row at x=5.
		/// </summary>
		private static Image OutImage_B(int h,Bitmap bp1,Bitmap bp2,Bitmap bp3,Bitmap bp4)
		{
			if(h==0) h=new int[] {bp1.Height,bp3.Height,bp4.Height}.Max();
			Bitmap p1=new Bitmap(700,h+bp2.Height+10);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			int xi=(700-bp1.Width-bp3.Width-bp4.Width-10)/2;
			int xx=5;
			int yy=(h-bp1.Height)/2;
			g.DrawImage(bp1,xx,yy+5);
			xx+=bp1.Width+xi;
			yy=(h-bp3.Height)/2;
			g.DrawImage(bp3,xx,yy+5);
			xx+=bp3.Width+xi;
			yy=(h-bp4.Height)/2;
			g.DrawImage(bp4,xx,yy+5);
			g.DrawImage(bp2,5,h+5);
			return p1;
		}
		/// <summary>
		/// Same as OutImage_B, except the row holds outline, legend and section and the notes bp4
		/// go underneath.
		/// </summary>
		private static Image OutImage_C(int h,Bitmap bp1,Bitmap bp2,Bitmap bp3,Bitmap bp4)
		{
			if(h==0) h=new int[] {bp1.Height,bp2.Height,bp3.Height}.Max();
			Bitmap p1=new Bitmap(700,h+bp4.Height+10);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			int xi=(700-bp1.Width-bp2.Width-bp3.Width-10)/2;
			int xx=5;
			int yy=(h-bp1.Height)/2;
			g.DrawImage(bp1,xx,yy+5);
			xx+=bp1.Width+xi;
			yy=(h-bp2.Height)/2;
			g.DrawImage(bp2,xx,yy+5);
			xx+=bp2.Width+xi;
			yy=(h-bp3.Height)/2;
			g.DrawImage(bp3,xx,yy+5);
			g.DrawImage(bp4,5,h+5);
			return p1;
		}
		/// <summary>
		/// Centres the outline and section across 700 px with three equal gaps, then stacks the
		/// legend and notes below at x=5.
		/// </summary>
		private static Image OutImage_D(Bitmap bp1,Bitmap bp2,Bitmap bp3,Bitmap bp4)
		{
			int h=Math.Max(bp1.Height,bp3.Height);
			Bitmap p1=new Bitmap(700,h+bp2.Height+bp4.Height+10);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			int xi=(700-bp1.Width-bp3.Width)/3;
			int xx=xi;
			int yy=(h-bp1.Height)/2;
			g.DrawImage(bp1,xx,yy+5);
			xx+=bp1.Width+xi;
			yy=(h-bp3.Height)/2;
			g.DrawImage(bp3,xx,yy+5);
			g.DrawImage(bp2,5,h+5);
			g.DrawImage(bp4,5,h+bp2.Height+5);
			return p1;
		}
		/// <summary>
		/// The outline goes top-left and the section (bp3) under it. The legend bp2 sits right of
		/// the outline and the notes bp4 right of the section, each centred when shorter and cut
		/// into side-by-side columns when taller.
		/// </summary>
		private static Image OutImage_E(Bitmap bp1,Bitmap bp2,Bitmap bp3,Bitmap bp4)
		{
			Bitmap p1=new Bitmap(700,bp1.Height+bp3.Height+15);
			Graphics g=Graphics.FromImage(p1);
			g.Clear(Color.White);
			g.SmoothingMode=SmoothingMode.HighQuality;
			g.DrawImage(bp1,5,5);
			g.DrawImage(bp3,5,bp1.Height+10);
			if(bp1.Height>=bp2.Height) {
				g.DrawImage(bp2,bp1.Width+10,5+(bp1.Height-bp2.Height)/2);
			} else {
				int p,zz,yy;
				// A legend taller than the outline is cut into columns. Each column's height is
				// rounded down to a multiple of the 30 px row height, but is at least one row, so
				// that no row is split. t1 shifts the source upward by one column each pass.
				p=bp1.Height-bp1.Height%30;
				if(p<30) p=30;
				yy=bp2.Height;
				zz=bp1.Width+10;
				int t1=0;
				// Example: an outline 182 px high gives p=180, so a 270 px legend becomes two
				// columns, rows 0 to 179 and 180 to 269, as t1 goes 0 then -180.
				while(yy>0) {
					Bitmap mp=new Bitmap(bp2.Width,p);
					Graphics gg=Graphics.FromImage(mp);
					gg.Clear(Color.White);
					gg.DrawImage(bp2,0,t1);
					g.DrawImage(mp,zz,5);
					yy-=p;
					t1-=p;
					zz+=bp2.Width+10;
				}
			}
			// pp centres the notes beside the section when they are shorter, and otherwise aligns
			// them with the section's top.
			int pp=bp1.Height+10+Math.Max(0,(bp3.Height-bp4.Height)/2);
			if(bp3.Height>=bp4.Height) {
				g.DrawImage(bp4,bp3.Width+10,pp);
			} else {
				int p,zz,yy;
				// Note columns use the 20 px pitch of unwrapped notes. The section bitmap is at
				// least 22 px tall, so p is at least 20.
				p=bp3.Height-bp3.Height%20;
				yy=bp4.Height;
				zz=bp3.Width+10;
				int t1=0;
				while(yy>0) {
					Bitmap mp=new Bitmap(bp4.Width,p);
					Graphics gg=Graphics.FromImage(mp);
					gg.Clear(Color.White);
					gg.DrawImage(bp4,0,t1);
					g.DrawImage(mp,zz,pp);
					yy-=p;
					t1-=p;
					zz+=bp4.Width+10;
				}
			}
			return p1;
		}
		/// <summary>
		/// Draws one stirrup offset 16 model units from its path, with start and end hooks angled
		/// by ZuanDu of SWG and EWG. A hook is drawn only when that value is positive.
		/// </summary>
		private static void DrawGuJin(Graphics g,ColumnGuJin gj,List<PointF> ps,double z)
		{
			if(ps.Count<2) return;
			int t1=ColumnGuJin.ZuanDu(gj.SWG);
			int t2=ColumnGuJin.ZuanDu(gj.EWG);
			if(ps.Count==2)
			{
				Line2D l=new Line2D((Point2D)ps[0],(Point2D)ps[1]);
				if(l.A==0&&l.B==0) return;
				l=l.Offset(-16d*z);
				Point2D pt,ept;
				pt=l.YanSpt(15d*z);
				ept=l.YanEpt(15d*z);
				ps[0]=(PointF)pt;
				ps[1]=(PointF)ept;
				double[] sico=l.SinCos();
				if(t1>0) {
					Point2D[] p1=WGPT(0,pt,sico[0]*z,sico[1]*z,t1);
					// Inserting each point at index 0 reverses the hook, so [a,b,c] becomes
					// [c,b,a,pt,...] and the path runs from the hook tip into the bar.
					for(int ii=0;ii<p1.Length;ii++) ps.Insert(0,(PointF)p1[ii]);
				}
				if(t2>0) {
					Point2D[] p2=WGPT(1,ept,sico[0]*z,sico[1]*z,t2);
					for(int ii=0;ii<p2.Length;ii++) ps.Add((PointF)p2[ii]);
				}
				Pen pen=new Pen(Color.Black,1f);
				g.DrawLines(pen,ps.ToArray());
				pen.Dispose();
			} else {
				// For three or more points, each corner ps[ii+1] joins the offset segment before
				// it to the one after it through DrawArc points. The sign of j flips when Position
				// of ps[ii+2] against l1 is negative.
				List<PointF> qs=new List<PointF>();
				Pen pen=new Pen(Color.Black,1f);
				Point2D s0=new Point2D();
				for(int ii=0;ii<ps.Count-2;ii++) {
					Line2D l1=new Line2D((Point2D)ps[ii],(Point2D)ps[ii+1]);
					double j=16d*z;
					if(l1.Position((Point2D)ps[ii+2])<0) j=-j;
					l1=l1.Offset(j);
					Line2D l2=new Line2D((Point2D)ps[ii+1],(Point2D)ps[ii+2]).Offset(j);
					if(ii==0) {
						s0=l1.StartPoint;
						if(t1>0) {
							Point2D[] kk=WanGou(true,l1,(Point2D)ps[2],z,t1);
							// The start hook is added in reverse so that it leads into s0.
							if(kk!=null)
								for(int jj=kk.Length-1;jj>=0;jj--) qs.Add((PointF)kk[jj]);
						}
					}
					qs.Add((PointF)s0);
					qs.Add((PointF)l1.EndPoint);
					DrawArc(qs,l1.EndPoint,l2.StartPoint,(Point2D)ps[ii+1]);
					s0=l2.StartPoint;
					// The last pass adds the final segment and then the end hook in forward order.
					if(ii==ps.Count-3) {
						qs.Add((PointF)l2.StartPoint);
						qs.Add((PointF)l2.EndPoint);
						if(t2>0) {
							Point2D[] kk=WanGou(false,l2,(Point2D)ps[ii],z,t2);
							for(int jj=0;jj<kk.Length;jj++) qs.Add((PointF)kk[jj]);
						}
					}
				}
				g.DrawLines(pen,qs.ToArray());
				pen.Dispose();
			}
		}
		/// <summary>
		/// Builds a straight-bar hook from a fixed template in model units, with 3 points for 90, 5
		/// for 180 and 4 for any other value. The template is rotated by the caller's z-scaled sin
		/// and cos and moved to pt, and fx 1 negates the template's X for the end hook.
		/// </summary>
		private static Point2D[] WGPT(int fx,Point2D pt,double si,double co,int du)
		{
			Point2D[] p=null;
			if(du==90) {
				p=new Point2D[3];
				p[0]=new Point2D(-12.45,5.15,0);
				p[1]=new Point2D(-17.6,17.6,0);
				p[2]=new Point2D(-17.6,42,0);
			} else if(du==180) {
				p=new Point2D[5];
				p[0]=new Point2D(-12.45,5.15,0);
				p[1]=new Point2D(-17.6,17.6,0);
				p[2]=new Point2D(-12.45,30.05,0);
				p[3]=new Point2D(0,35.2,0);
				p[4]=new Point2D(35.2,35.2,0);
			} else {
				p=new Point2D[4];
				p[0]=new Point2D(-12.45,5.15,0);
				p[1]=new Point2D(-17.6,17.6,0);
				p[2]=new Point2D(-12.45,30.05,0);
				p[3]=new Point2D(9.51,52,0);
			}
			if(fx==0) return p.Select(m=>new Point2D(pt.X+m.X*co-m.Y*si,pt.Y+m.X*si+m.Y*co,0)).ToArray();
			else return p.Select(m=>new Point2D(pt.X-m.X*co-m.Y*si,pt.Y-m.X*si+m.Y*co,0)).ToArray();
		}
		/// <summary>
		/// Adds arc points around corner O, going from P1 toward P2. The line O–P1 is rotated in
		/// fixed steps, in the direction set by P2's side, and each end point is kept while P2
		/// stays on the same side. Nothing is added when P2 lies on the line.
		/// </summary>
		private static void DrawArc(List<PointF> VS,Point2D P1,Point2D P2,Point2D O)
		{
			Line2D l=new Line2D(O,P1);
			int p=l.Position(P2);
			if(p==0) return;
			while(true)
			{
				if(p>0) l=l.Rotation(O,-0.5,0.866);
				else l=l.Rotation(O,0.5,0.866);
				if(l.Position(P2)==p) VS.Add((PointF)l.EndPoint);
				else return;
			}
		}
		/// <summary>
		/// Builds a hook for a bent stirrup at L's start (f true) or end (f false), using a
		/// template like WGPT's but with negated Y. Returns null when L has no sin and cos. The
		/// side of pt, i, chooses between the two mirror images across L.
		/// </summary>
		private static Point2D[] WanGou(bool f,Line2D L,Point2D pt,double z,int du)
		{
			double[] sico=L.SinCos();
			if(sico==null) return null;
			sico[0]*=z;
			sico[1]*=z;
			int i=L.Position(pt);
			Point2D[] p=null;
			if(du==90) {
				p=new Point2D[3];
				p[0]=new Point2D(-11.31,-4.69,0);
				p[1]=new Point2D(-16d,-16d,0);
				p[2]=new Point2D(-16d,-32d,0);
			} else if(du==180) {
				p=new Point2D[5];
				p[0]=new Point2D(-11.31,-4.69,0);
				p[1]=new Point2D(-16d,-16d,0);
				p[2]=new Point2D(-11.31,-27.31,0);
				p[3]=new Point2D(0,-32d,0);
				p[4]=new Point2D(32d,-32d,0);
			} else {
				p=new Point2D[4];
				p[0]=new Point2D(-11.31,-4.69,0);
				p[1]=new Point2D(-16d,-16d,0);
				p[2]=new Point2D(-11.31,-27.31,0);
				p[3]=new Point2D(26.37,-65,0);
			}
			if(f) {
				if(i>0) return p.Select(m=>new Point2D(L.X1+m.X*sico[1]-m.Y*sico[0],L.Y1+m.X*sico[0]+m.Y*sico[1],0)).ToArray();
				else return p.Select(m=>new Point2D(L.X1+m.X*sico[1]+m.Y*sico[0],L.Y1+m.X*sico[0]-m.Y*sico[1],0)).ToArray();
			} else {
				if(i>0) return p.Select(m=>new Point2D(L.X2-m.X*sico[1]-m.Y*sico[0],L.Y2-m.X*sico[0]+m.Y*sico[1],0)).ToArray();
				else return p.Select(m=>new Point2D(L.X2-m.X*sico[1]+m.Y*sico[0],L.Y2-m.X*sico[0]-m.Y*sico[1],0)).ToArray();
			}
		}
	}
}
