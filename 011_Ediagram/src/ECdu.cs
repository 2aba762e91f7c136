/*
 * Holds a text label for a length or dimension value that is tied to a base point (X, Y) and
 * shifted by a text offset (P_x, P_y), and it can be saved as XML attributes. Draw works out an
 * anchor point from these, optionally rotating it with Angle, then draws the text there and
 * records its hit area through GetTextRect. GetTextRect fills the shared points array and textRect
 * field, which ContainsPoint, ContainsPoint_Rect and GetTextRect1 then read. Move, ChangeBili,
 * Scale and Mirror edit the stored coordinates in place, so any later draw or hit test follows the
 * new values.
 */
using System;
using System.Windows;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Timers;

namespace Ediagram
{
    [Serializable]
    public class ECdu
    {
        /// <summary>
        /// Fields marked XmlAttribute are saved. Fields marked XmlIgnore are runtime drawing state
        /// and come back with their defaults after loading.
        /// </summary>
        [XmlAttribute("length")]
        public String Length;          

        [XmlAttribute("x")]
        public int X;

        [XmlAttribute("y")]
        public int Y;

        /// <summary>
        /// Offset of the text from the base point, in the same scaled units as X and Y. Move keeps
        /// it on a grid of 3.
        /// </summary>
        [XmlAttribute("P_x")]
        public int P_x;

        [XmlAttribute("P_y")]
        public int P_y;

        //标记在左侧，还是右侧,1代表左端，2代表中间，3代表右端
        [XmlAttribute("align")]
        public int align = 2;       //中间

        //是否跟随触点或继电器符号旋转，true表示跟随
        [XmlAttribute("rotate")]
        public bool Rotate = true;         

        //是否需要丈量值换算
        [XmlAttribute("huansuan")]
        public Boolean Huansuan =true;

        /// <summary>
        /// Rotation in degrees, passed to Matrix.RotateAt. It is used only while Rotate is true.
        /// </summary>
        [XmlAttribute("angle")]
        public float Angle;  

        //字号大小,mm  
        [XmlAttribute("fontSize")]
        public float FontSize = 10;

        //直接画电脑绘图不需要赋值
        [XmlIgnore]
        public  bool isSelected = false;

        //画笔颜色，直接画电脑绘图不需要赋值
        [XmlIgnore]
        private Color penColor;           

        //画图比例，直接画电脑绘图不需要赋值
        [XmlIgnore]
        public double bili =1;

        //文字矩形框，直接画电脑绘图不需要赋值
        [XmlIgnore]       
        public System.Drawing.Rectangle textRect;          

        //字体，直接画电脑绘图不需要赋值
        [XmlIgnore]
        public Font font;               

        /// <summary>
        /// Two end points of a line through the middle of the text. GetTextRect sets them and
        /// ContainsPoint widens them into a hit band.
        /// </summary>
        [XmlIgnore]
        private System.Drawing.Point[] points;   //用于检测点击

        [XmlIgnore]
        public bool isEdited =false;   //双击所在的点击文本

        [XmlIgnore]
        public int danwei=1;   //单位，直接画电脑绘图不需要赋值

        [XmlIgnore]
        public int quzheng = 1;   //是否取整，直接画电脑绘图不需要赋值

        private Point location;

        [XmlIgnore]
        public System.Drawing.Point Location
        {
            get
            {
                return new System.Drawing.Point(X, Y);
            }
        }

        //构造函数
        public ECdu()
        {
            Length = "";     //文本

            align = 2;       //中间
            Rotate = true;
            Huansuan = true;

            FontSize = 10;
            isSelected = false;

            bili = 1;

            isEdited = false;

            danwei = 1;
            quzheng = 1;
        }

        //构造函数  
        public ECdu(Point location,float angle)
        {
            Length = "";     //文本

            align = 2;       //中间
            Rotate = true;
            Huansuan = true;

            FontSize = 10;
            isSelected = false;

            bili = 1;

            isEdited = false;

            danwei = 1;
            quzheng = 1;

            X = location.X;
            Y = location.Y;
            this.location = location;
            this.Angle = angle;
        }

        //构造函数  2015
        public ECdu(Point location, float angle, bool rotate)
        {
            Length = "";     //文本

            align = 2;       //中间
            Rotate = true;
            Huansuan = true;

            FontSize = 10;
            isSelected = false;

            bili = 1;

            isEdited = false;

            danwei = 1;
            quzheng = 1;

            X = location.X;
            Y = location.Y;
            this.location = location;
            this.Angle = angle;
            this.Rotate = rotate;
        }


        //构造函数  2016
        public ECdu(Point location, String length)
        {
            Length = "";     //文本

            align = 2;       //中间
            Rotate = true;
            Huansuan = true;

            FontSize = 10;
            isSelected = false;

            bili = 1;

            isEdited = false;

            danwei = 1;
            quzheng = 1;

            X = location.X;
            Y = location.Y;
            this.location = location;
            this.Length = length;
        }

        //构造函数
        public ECdu(int p_x1, int p_y1, String length,int align1 = 2)
        {

            // Every constructor first sets the same defaults. This one then stores the given
            // position as the text offset P_x/P_y and leaves X and Y at 0, turns rotation off and
            // applies the requested alignment.
            Length = "";     //文本

            align = 2;       //中间
            Rotate = true;
            Huansuan = true;

            FontSize = 10;
            isSelected = false;

            bili = 1;

            isEdited = false;

            danwei = 1;
            quzheng = 1;

            P_x = p_x1;
            P_y = p_y1;
            this.Length = length;

            Rotate = false;

            align = align1;


        }



        /// <summary>
        /// 画出尺寸标记
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="DrawAlign">是否画出原点位置</param>
        public void Draw(Graphics g,int x1=0,int y1=0,bool DrawAlign =false)
        {
            // Clears any transform left by earlier drawing so that the anchor is worked out in
            // plain coordinates.
            g.ResetTransform();

            if (Length==null || Length =="")   //无长度信息
            {
                
                Length = "0";
            }

            // Text height in pixels. For example, FontSize 10 and bili 1 give 16, so the anchor
            // sits 16 above the base point.
            int h = (int)((double)FontSize*1.6*bili);
            Point[] m;
            if (Rotate)
            {
               
                 // The anchor (X, Y-h) is rotated around the base point by Angle, then shifted by
                 // the offset, so the label turns with its symbol but the offset does not turn.
                 m = new System.Drawing.Point[1] { new Point(X, Y-h) };

                 Matrix mx = new Matrix();
                 mx.RotateAt(Angle, Location);
                 mx.Translate(P_x, P_y, MatrixOrder.Append);
                 mx.TransformPoints(m);
            }
            else
            {
                 m = new System.Drawing.Point[1] { new Point(X+P_x, Y-h+P_y) };
            }

            //将旋转后的坐标进行平移
            Matrix matrix = new Matrix();
            
            // Rotating about the anchor itself makes the text run along Angle. The x1, y1 shift is
            // added afterwards, so it moves the whole label without changing its direction.
            if (Rotate)
                matrix.RotateAt(Angle, m[0]);
            
            matrix.Translate(x1,y1, MatrixOrder.Append);
            g.Transform = matrix;


     
            // While isEdited is true the text is not drawn, which leaves the spot clear for an
            // editor. The leader line and the hit area are still updated.
            if (!isEdited)
            {
                if (isSelected)
                    penColor = Color.Red;
                else
                    penColor = Color.Black;

                SolidBrush brush = new SolidBrush(penColor);

                
                //根据字号计算所绘字体大小,100：10mm字为基准
                font = new Font("仿宋", (float)(FontSize*bili), FontStyle.Regular);

                //字体插入设置
                StringFormat format = new StringFormat();

                if (align ==1)
                    format.Alignment = StringAlignment.Near;
                else if (align == 3)
                    format.Alignment = StringAlignment.Far;
                else       //默认为居中
                    format.Alignment = StringAlignment.Center;

                 string temp = Length;
               
                // With Huansuan on, the stored Length is passed through List_diagram.GetFinalData
                // along with the unit and rounding settings, and its result is drawn. Otherwise
                // the raw text is drawn.
                if (Huansuan)
                    temp = List_diagram.GetFinalData(Length, danwei,quzheng);

                //根据处理后的结果绘制尺寸
                g.DrawString(temp, font, brush, m[0], format);

                // "AL" is drawn at the same anchor and with the same format as the value, so the
                // two overlap.
                if (DrawAlign && !Huansuan)
                    g.DrawString("AL", font, brush, m[0], format);
       
                 brush.Dispose();

                //若设置了需要画出原点
                if (DrawAlign)
                {
                    //绘制原点

                    Rectangle rect = new System.Drawing.Rectangle(m[0].X-2,m[0].Y, 4, 4);
                    g.FillEllipse(Brushes.DeepSkyBlue, rect);
                }

                
            }
            // The leader line below is drawn with no transform, so neither Angle nor the x1, y1
            // shift applies to it.
            g.ResetTransform();

            Pen pen2 = new Pen(Color.LightGray);

            if (isSelected)
                g.DrawLine(pen2,m[0],Location);  

            pen2.Dispose();


            // Refreshes points and textRect so that hit tests match what was just drawn.
            GetTextRect();
          
        }

        /// <summary>
        /// 生成文本区域
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Rectangle GetTextRect()
        {
            // Here an empty Length is replaced with a fixed placeholder text, while Draw replaces
            // it with "0". Whichever method runs first decides the stored value.
            if (Length==null || Length =="")   //无长度信息
            {
                
                Length = "过渡";
            }

            int h = (int)((double)FontSize*1.6*bili);
            Point[] m = new System.Drawing.Point[1] { new Point(X, Y - h) };
            

            Matrix matrix = new Matrix();

            if (Rotate)
            {

                 m = new System.Drawing.Point[1] { new Point(X, Y-h) };

                 matrix = new Matrix();
                 matrix.RotateAt(Angle, Location);
                 matrix.Translate(P_x, P_y, MatrixOrder.Append);
                 matrix.TransformPoints(m);
            }
            else
            {
                 m = new System.Drawing.Point[1] { new Point(X+P_x, Y-h+P_y) };
            }

            //取整数位长度,预估
            int intP = Length.Length;
            if (intP < 3)
                intP = 3;
            int tmpw = (int)(FontSize *bili* intP *0.9);
            int tmph = (int)(FontSize * bili*1.6);

            // The hit line runs across the text at half its height. For align 2 and the example
            // above it goes from m.X-13 to m.X+13 at m.Y+8, because the integer division drops the
            // half pixel.
            if (align ==1)
                points = new System.Drawing.Point[2] { new Point(m[0].X, m[0].Y + tmph / 2), new Point(m[0].X + tmpw, m[0].Y + tmph/2) };
            else if (align == 2)
                points = new System.Drawing.Point[2] { new Point(m[0].X - tmpw / 2, m[0].Y + tmph / 2), new Point(m[0].X + tmpw / 2, m[0].Y + tmph / 2) };
            else if (align == 3)
                points = new System.Drawing.Point[2] { new Point(m[0].X-tmpw, m[0].Y + tmph / 2), new Point(m[0].X , m[0].Y + tmph / 2) };
    
            // The hit line is turned about the anchor, the same way Draw turns the text. textRect
            // below is not rotated.
            if (Rotate)
            {

                 matrix = new Matrix();
                 matrix.RotateAt(Angle, m[0]);
                 matrix.TransformPoints(points);
            }
          

            textRect = new System.Drawing.Rectangle();

            if (align ==1)
                textRect.Location = m[0];
            else if (align ==2)
                textRect.Location = new Point(m[0].X - tmpw / 2, m[0].Y); 
            else if (align == 3)
               textRect.Location = new Point(m[0].X - tmpw, m[0].Y); 

            textRect.Width = tmpw;
            textRect.Height = tmph;

            return textRect;
        }

        /// <summary>
        /// Above a scale of 2 a regular font is chosen, otherwise a bold one. The result is stored
        /// in the shared font field, replacing whatever Draw stored.
        /// </summary>
        public System.Drawing.Font GetFont()
        {
            
            if (bili>2)
                font = new Font("黑体", (float)(FontSize*bili), FontStyle.Regular);
            else
                font = new Font("Consolas", (float)(FontSize * bili), FontStyle.Bold);

            return font;
        }

        /// <summary>
        /// 用于判断当前光标下元件是否被选中
        /// </summary>
        /// <param name="point">光标坐标</param>
        /// <returns>true:元器件被选中; false:元器件未被选中</returns>
        public bool ContainsPoint(System.Drawing.Point point)
        {

            bool select = false;

            GraphicsPath path = new GraphicsPath();

            // Called first so that points matches the current position, angle and alignment.
            GetTextRect();
             
            // If both ends are the same point the path would have no length, so the method reports
            // no hit and leaves isSelected unchanged.
            if (points[0]== points[1])
                return false;

            path.AddLines(points);
            // Widening with a pen FontSize*bili wide turns the line into a band about one text
            // height thick around the text's centre line.
            Pen pen = new Pen(Color.Transparent, (float)(FontSize*bili));
            path.Widen(pen);
            

            // Each call also sets isSelected to the result, which changes the colour and the
            // leader line on the next Draw.
            if (path.IsVisible(point))   //如果点击在元素内,返回true
            {
                this.isSelected = true;
                select = true;
            }
            else
                isSelected = false;


            path.Dispose(); //释放资源


            return select;
        }


        /// <summary>
        /// 用于判断当前光标下元件是否被选中
        /// </summary>
        /// <param name="point">光标坐标</param>
        /// <returns>true:元器件被选中; false:元器件未被选中</returns>
        public bool ContainsPoint_Rect(System.Drawing.Point point)
        {

            bool select = false;

            // Tests against the unrotated textRect and does not touch isSelected, so for rotated
            // labels the result can differ from ContainsPoint.
            if (GetTextRect().Contains(point))
            {
                select = true;
            }

            

            return select;
        }

        
         /// <summary>
         /// 移动文字偏移量，并按3取整
         /// </summary>
         /// <param name="x"></param>
         /// <param name="y"></param>
        public void Move(int x, int y)
        {
            // Adds the move and rounds the offset to the nearest multiple of 3. For example, 4+5
            // gives 9/3+0.1 = 3.1, which rounds to 3, so P_x becomes 9. A sum of 1 gives 0 and a
            // sum of 2 gives 3.
            P_x = (int)Math.Round((double)(P_x+x)/3+0.1,0) *3;
            P_y = (int)Math.Round((double)(P_y+y) / 3+0.1, 0)*3;
        }


        /// <summary>
        /// 设置比例
        /// </summary>
        /// <param name="bili_new">比例</param>
        public void ChangeBili(double bili_new)
        {
            // Converts from the old scale to the new one by dividing by bili and multiplying by
            // bili_new. The int cast drops fractions, so X=5 going from scale 2 to 1 gives 2.5,
            // stored as 2. bili must be updated last so that all four lines use the old value.
            this.X = (int)(X / bili * bili_new);
            this.Y = (int)(Y / bili * bili_new);
            this.P_x = (int)(P_x / bili * bili_new);
            this.P_y = (int)(P_y / bili * bili_new);
            bili = bili_new;
        }

        /// <summary>
        /// 伸缩图像
        /// </summary>
        /// <param name="matrix">变换矩阵</param>
        public void Scale(Matrix matrix)
        {
            // Only the base point is transformed. The text offset keeps its value.
            Point[] p = new Point[1] { new Point(X, Y) };
            matrix.TransformPoints(p);

           this.X = p[0].X;
           this.Y = p[0].Y;
        }

        //镜像
        public void Mirror(int width,int height, bool hori = true)
        {
            if (hori)   //如果是水平镜像
            {
                // Mirrors the base point inside the given width, so X=30 with width 100 becomes
                // 70. The offset and the angle stay as they are.
                this.X = width-X;
            }
            else
            {
                this.Y = height - Y;

            }
        }

        public void ChangeAlign(int align1)
        {
            align = align1;
        }

        public void ChangeRotate(bool rotate1)
        {

            Rotate = rotate1;
        }


        /// <summary>
        /// 横向绘制，用于打印布置图
        /// </summary>
        public System.Drawing.Rectangle GetTextRect1()
        {
            // Keeps the Location and Height of the textRect made by the last GetTextRect and
            // replaces only the width, using at least 4 characters. For example, FontSize 10 and
            // bili 1 give tmph 16 and width (int)(16*4*0.57) = 36.
            int intP = Length.Length;
            if (intP < 4)
                intP = 4;


            int tmph = (int)(FontSize * bili * 1.6);
            int tmpw = (int)(tmph * intP* 0.57);
            textRect.Width =  tmpw; 

            return textRect;
        }
    
    }
}
