/*
 * Draws a GuJin object as a horizontal line at height y with end ticks, optional inner boundary
 * ticks, per-segment text labels and short vertical ticks, and lets the user edit it. DrawShow
 * draws lines, labels (drawText with count 0) and ticks (DrawWaigu); GetBox reruns drawText with
 * count starting at 1 so each editable label is named and recorded in selBox2D. GetTextBox maps a
 * pick back to a selBox2D entry, remembers it in updatePosition, and textBox_Leave parses the
 * typed text into the matching GujinData. Pinch drags change SX, EX, JmqLen1 and JmqLen2, then
 * clamp them, call gujin.CalSL and redraw through Created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

using Cherry;
using Bamboo;
using Seltetix;


namespace Code
{
    public class GujinC : Entity
    {
        public GuJin gujin;
        /// <summary>
        /// Height of the drawing; the Y setter also pushes it into gujin.
        /// </summary>
        private double y;        

        /// <summary>
        /// 1-based index into selBox2D of the label being edited, set by GetTextBox and read by
        /// textBox_Leave.
        /// </summary>
        private int updatePosition = 0;

        /// <summary>
        /// Rebuilt by GetBox; entry n-1 belongs to the pick name n passed to Document.LoadName, so
        /// additions must follow the same order as the names.
        /// </summary>
        List<Select> selBox2D = new List<Select>();

        private Color3ub gujcolor = Color3ub.DeepPink;
        private Color3ub txtcolor = Color3ub.Cyan;

        public GujinC(GuJin gj, double y1)
        {
            gujin = gj;
            y = y1;
        }

        public GujinC()
        { }

        /// <summary>
        /// Setting Y keeps gujin.Y in step and calls Created so the drawing is rebuilt.
        /// </summary>
        public double Y
        {
            get { return y; }
            set
            {
                y = value;

                gujin.Y = y;

                Created();
            }
        }
        /// <summary>
        /// Draws the main line from SX to EX, ticks 400 tall at both ends and, when IsJiami,
        /// 200-tall ticks at SX+JmqLen1 and EX-JmqLen2, then the labels and the per-segment ticks.
        /// </summary>
        public override void DrawShow(bool a = false)
        {
            double SX = gujin.SX;
            double EX = gujin.EX;
            double JmqLen1 = gujin.JmqLen1;
            double JmqLen2 = gujin.JmqLen2;
            bool Isjiami = gujin.IsJiami;
            ZAN.DrawLineS(gujcolor, new Point2D[] { new Point2D(SX, y, 0), new Point2D(EX, y, 0) }, 10, false);
            ZAN.DrawLineS(gujcolor, new Point2D[] { new Point2D(SX, y - 200, 0), new Point2D(SX, y + 200, 0) }, 10, false);
            ZAN.DrawLineS(gujcolor, new Point2D[] { new Point2D(EX, y - 200, 0), new Point2D(EX, y + 200, 0) }, 10, false);
            if (Isjiami)
            {
                ZAN.DrawLineS(gujcolor, new Point2D[] { new Point2D(SX + JmqLen1, y - 100, 0), new Point2D(SX + JmqLen1, y + 100, 0) }, 10, false);
                ZAN.DrawLineS(gujcolor, new Point2D[] { new Point2D(EX - JmqLen2, y - 100, 0), new Point2D(EX - JmqLen2, y + 100, 0) }, 10, false);
            }
            // A count of 0 makes drawText only draw, without naming pick boxes or filling
            // selBox2D.
            uint count = 0;
            drawText(ref count);

            DrawWaigu();

        }
        /// <summary>
        /// Draws the labels of each segment in gujin.DataLis whose Sjz.SL is above 0. When count is
        /// non-zero (the GetBox pass), it also names two pick boxes per segment: one for the first
        /// line and one covering the lower lines, with their joined text.
        /// </summary>
        private void drawText(ref uint count)
        {
            double SX = gujin.SX;
            double EX = gujin.EX;
            double JmqLen1 = gujin.JmqLen1;
            double JmqLen2 = gujin.JmqLen2;
            List<GujinData> GujData = gujin.DataLis;

            OpenGLV.VGL.Color3ub(txtcolor);

            int size = 210;
            // Drawn text scales with LiangGC.bili, while the pick boxes below use a fixed 0.8.
            double bili = 0.8 * LiangGC.bili;

            // With exactly three segments and LiangGC.bili above 1.2, if all three segments share
            // data[2], data[3] and data[5], the outer segments show only their first two lines and
            // only the middle one shows the rest.
            bool issame = false;
            if (GujData.Count == 3 && LiangGC.bili > 1.2)
            {
                string[] dataZZ = new string[3];
                for (int i = 0; i < GujData.Count; i++)
                {
                    string[] data = GujData[i].GetText();
                    dataZZ[i] = data[2] + "疏筋" + data[3] + "通长筋" + data[5];
                }
                if (dataZZ[0].Equals(dataZZ[1]) && dataZZ[1].Equals(dataZZ[2])) issame = true;
            }

            for (int i = 0; i < GujData.Count; i++)
            {
                double top = y + 60;
                // Position 0 places the label in the left zone, 1 in the middle, 2 in the right
                // zone. Example: SX=0, EX=6000, JmqLen1=JmqLen2=1000 gives x=560, 3000 and 5440.
                double newX = SX + JmqLen1 / 2 + 60;
                if (GujData[i].Position == 1)
                {
                    if (GujData.Count == 1) newX = (SX + EX) / 2;
                    else newX = (SX + JmqLen1 + EX - JmqLen2) / 2;
                }
                else if (GujData[i].Position == 2) newX = EX - JmqLen2 / 2 - 60;
                if (GujData[i].Sjz.SL > 0)
                {
                    string[] data = GujData[i].GetText();
                    string s0 = ZAN.CR(data[0]);
                    // Each name passed to LoadName is followed by exactly one selBox2D.Add and one
                    // count++, which keeps names and list indexes matched.
                    if (count != 0)
                    {
                        Document.LoadName(count);
                        Box2D boxT = SHX.DrawTextBox(s0, new Point2D(newX, top), size, 0, 0.8, 1);
                        Select selectT = new Select(i, 1, 1, boxT, data[0]);
                        selBox2D.Add(selectT);
                        count++;
                    }
                    SHX.DrawText(s0, new Point2D(newX, top), size, 0, bili, 1);
                    // Lines go downward from y+60: 320 below the first line, then 260 per further
                    // line.
                    top -= 320;

                    string s1 = data[1];
                    SHX.DrawText(s1, new Point2D(newX, top), size, 0, bili, 1);

                    // Skipping here also skips the second pick entry for this segment, and count
                    // stays matched because it is not incremented.
                    if (issame && LiangGC.bili > 1.2 && GujData.Count == 3 && (i == 0 || i == 2)) continue;
                    top -= 260;

                    string s2 = data[2];
                    // The lower lines are shown as separate rows, but their boxes are joined into
                    // one pick area and their texts into one "/"-separated string, e.g. "a/b/c".
                    Box2D box = new Box2D();
                    string str = data[2];
                    if (count != 0)
                    {
                        Document.LoadName(count);
                        box = SHX.DrawTextBox(s2, new Point2D(newX, top), size, 0, 0.8, 1);
                    }

                    SHX.DrawText(s2, new Point2D(newX, top), size, 0, bili, 1);

                    if (GujData[i].Neigu_num > 0)
                    {
                        top -= 260;
                        string s3 = data[3];
                        str += "/" + s3;
                        if (count != 0) box = box.Union(SHX.DrawTextBox(s3, new Point2D(newX, top), size, 0, 0.8, 1));
                        SHX.DrawText(s3, new Point2D(newX, top), size, 0, bili, 1);

                    }

                    if (GujData[i].Danzhi_num == 1)
                    {
                        top -= 260;
                        string s5 = data[5];
                        str += "/" + s5;
                        if (count != 0) box = box.Union(SHX.DrawTextBox(s5, new Point2D(newX, top), size, 0, 0.8, 1));
                        SHX.DrawText(s5, new Point2D(newX, top), size, 0, bili, 1);
                    }

                    if (GujData[i].Lagou_num > 0)
                    {
                        top -= 260;
                        string s4 = data[4];
                        str += "/" + s4;
                        if (count != 0) box = box.Union(SHX.DrawTextBox(s4, new Point2D(newX, top), size, 0, 0.8, 1));
                        // This line is drawn in SkyBlue; the text color is restored afterwards so
                        // later lines keep txtcolor.
                        OpenGLV.VGL.Color3ub(Color3ub.SkyBlue);
                        SHX.DrawText(s4, new Point2D(newX, top), size, 0, bili, 1);
                        OpenGLV.VGL.Color3ub(txtcolor);
                    }

                    if (count != 0)
                    {
                        // This entry's 2 values are read back by GetTextBox (IsUp) and
                        // textBox_Leave (Position) to choose the multi-line parse.
                        Select select = new Select(i, 2, 2, box, str);
                        selBox2D.Add(select);
                        count++;
                    }
                }
            }
        }
        /// <summary>
        /// Fills in missing tick x positions (CalLisX) and inner stirrup offsets on first use, then
        /// draws one short tick per x in Lis_x at height y, with line width Sjz.ZJ.
        /// </summary>
        public void DrawWaigu()
        {
            ZAN.SuspendData();

            List<GujinData> GujData = gujin.DataLis;
            for (int j = 0; j < GujData.Count; j++)
            {
                //计算箍筋排布
                if (GujData[j].Sjz.SL > 0)
                {
                    if (GujData[j].Lis_x == null) gujin.CalLisX(GujData[j].Sjz.SL, j);
                }
                if (GujData[j].Neigu_num > 0)
                {
                    if (GujData[j].Neigu_y2 == null)
                    {
                        GujinData gj = GujData[j];
                        //计算内箍间距
                        double neiguZJ = gj.Neigu_jm.W;
                        int zj = LiangGC.setting.gujinzj_zjbj;
                        double jmw2 = gj.Jm.W - 2 * zj;
                        gj.Neigu_jiemian = neiguZJ + "-" + gj.GetJmH();
                        // Inner stirrups of width neiguZJ share the width minus both covers with
                        // equal gaps on each side. Example: Jm.W=300, zj=25, neiguZJ=100, one
                        // inner stirrup gives jmw2=250, LZJ=75, yt=50, yb=-50, which is centred on
                        // 0.
                        double LZJ = (jmw2 - neiguZJ * gj.Neigu_num) / (gj.Neigu_num + 1);
                        gj.Neigu_y2 = new double[gj.Neigu_num * 2];
                        for (int i = 0; i < gj.Neigu_num; i++)
                        {
                            double yt = jmw2 / 2 - (i + 1) * LZJ - i * neiguZJ;
                            double yb = yt - neiguZJ;
                            // Offsets are stored as whole numbers, top then bottom, two per inner
                            // stirrup.
                            gj.Neigu_y2[i * 2] = (int)yt;
                            gj.Neigu_y2[i * 2 + 1] = (int)yb;
                        }
                        GujData[j] = gj;
                    }
                }

                int jmW = GujData[j].Jm.W;
                Color3ub color;
                // When IsJiami, the segments other than index 1 are drawn DarkOrange, so the end
                // zones stand out from the middle.
                if (j == 1 || !gujin.IsJiami) color = Color3ub.DarkSlateBlue;
                else color = Color3ub.DarkOrange;

                double ZJ = GujData[j].Sjz.ZJ;

                // Segments with no positions yet (e.g. Sjz.SL of 0) are skipped.
                if (GujData[j].Lis_x == null) continue;
                for (int i = 0; i < GujData[j].Lis_x.Length; i++)
                {
                    double x = (GujData[j].Lis_x)[i];
                    // With TopLL set, ticks left of OrginData[0] or right of OrginData[1] are
                    // drawn Yellow.
                    Color3ub color2 = (gujin.TopLL && (x < gujin.OrginData[0] || x > gujin.OrginData[1])) ? Color3ub.Yellow : color;
                    ZAN.DrawLineS(color2, new Point2D[] { new Point2D(x, y - 50, 0), new Point2D(x, y + 50, 0) }, ZJ, false);
                }
            }
            ZAN.SuspendData();

        }
        /// <summary>
        /// Document.AloneSelect runs GetBox to rebuild selBox2D and returns the 1-based name under
        /// the cursor, or below 1 when none is hit. An editor is returned only if the mouse lies
        /// inside that entry's non-empty box and its text is not empty.
        /// </summary>
        public override TextBox GetTextBox()
        {
            int count = Document.AloneSelect(GetBox);
            if (count < 1) return null;
            Select selectBox = selBox2D[count - 1];
            Box2D box2 = selectBox.box2d;
            Point3D pointTextBox = Document.MousePoint;
            if (!box2.isZero && box2.Intersection((Point2D)pointTextBox))
            {
                int width = 280;
                string Txt = selectBox.Txt;
                if (string.IsNullOrEmpty(Txt)) return null;
                // Stored so textBox_Leave can find the same selBox2D entry after the editor
                // closes.
                updatePosition = count;
                TextBox txtBox = ThisTextBox(box2.X1, box2.Y2, width, Txt);
                // Tag 1 marks the editor of a multi-line label.
                if (selectBox.IsUp == 2) txtBox.Tag = 1;
                txtBox.TextAlign = HorizontalAlignment.Center;
                txtBox.Leave += new EventHandler(textBox_Leave);
                txtBox.BackColor = System.Drawing.Color.Black;
                txtBox.ForeColor = System.Drawing.Color.White;
                txtBox.BorderStyle = BorderStyle.None;
                return txtBox;
            }
            return null;
        }
        /// <summary>
        /// Applies the edited text when the editor loses focus. It records an undo step first, and
        /// after either branch it replaces the entry's label with the typed text and calls Created
        /// to redraw.
        /// </summary>
        private void textBox_Leave(object sender, System.EventArgs e)
        {
            string newtxt1 = ((TextBox)sender).Text;
            Select selectBox = selBox2D[updatePosition - 1];

            List<GujinData> GujData = gujin.DataLis;

            
            // Type holds the segment index i given when the entry was built, used here to index
            // gujin.DataLis.
            int id = selectBox.Type;
            //  修改 变更钢筋
            UndoClass.AddUndo();
            if (selectBox.Position == 1)
            {
                // Accepts a whole number, one whitespace character, then a number with exactly
                // three decimals, e.g. "12 8.100"; "12 8.1" does not match and leaves the data
                // unchanged.
                string pattern = @"^([1-9]\d*|0)(\s)(([1-9]\d*|0)\.\d{3})$";
                if (Regex.IsMatch(newtxt1, pattern))
                {
                    SL_JB_ZJ sl_jb_zj1 = new SL_JB_ZJ(newtxt1);
                    // Tick positions are recalculated only when the count in the new text differs
                    // from the stored one.
                    if (GujData[id].Sjz.SL != sl_jb_zj1.SL)
                    {
                        gujin.CalLisX(sl_jb_zj1.SL, id);
                    }
                    GujinData gj = GujData[id];
                    gj.Sjz = newtxt1;
                    GujData[id] = gj;
                }
            }
            else if (selectBox.Position == 2)
            {
                GujinData gj = GujData[id];

                // This pattern has ten capture groups, so Groups.Count is 11 and the branch below
                // never runs: the typed text changes only the label, not the stirrup data.
                string pattern = @"^(([\w]+[,./].*|[\w]+)-[\d,]+-[\w,]+/(\d,)?[1-9]\d*)?([+](\d,)?[1-9]\d*[A-Z][A-Z]\d{1,}-\d+)?([+](([\w]+[,./].*|[\w]+)-[\d,]+-[\w,]+|\+[\w,]+-\d+)?)?([*](\d+))?$";
                Match m1 = Regex.Match(newtxt1, pattern);
                string[] data = new string[6];
                string[] line_res2 = new string[m1.Groups.Count];
                for (int i = 0; i < m1.Groups.Count; i++)
                {
                    line_res2[i] = m1.Groups[i].Value;
                }

                if (m1.Groups.Count == 10)
                {
                    data[0] = m1.Groups[1].Value;
                    data[1] = m1.Groups[3].Value;
                    data[2] = m1.Groups[4].Value;
                    data[3] = m1.Groups[6].Value;
                    data[4] = m1.Groups[8].Value;
                    data[5] = m1.Groups[9].Value;
                    if (data[0] != "") gj.Jiemian = new Jiemian(data[0]) + "";
                    if (data[1] == "") gj.Neigu_num = 0;
                    else if (data[1] != "")
                    {
                        gj.Neigu_jiemian = data[1];
                        if (data[2] == "") gj.Neigu_num = 1;
                        else gj.Neigu_num = int.Parse(data[2]);

                        //更改内箍数量 重新计算间距
                        double neiguZJ = new Jiemian(data[1]).W;
                        int zj = LiangGC.setting.gujinzj_zjbj;
                        double jmw2 = gj.Jm.W - 2 * zj;
                        gj.Neigu_jiemian = neiguZJ + "-" + gj.GetJmH();
                        double LZJ = (jmw2 - neiguZJ * gj.Neigu_num) / (gj.Neigu_num + 1);
                        gj.Neigu_y2 = new double[gj.Neigu_num * 2];
                        for (int i = 0; i < gj.Neigu_num; i++)
                        {
                            double yt = jmw2 / 2 - (i + 1) * LZJ - i * neiguZJ;
                            double yb = yt - neiguZJ;
                            gj.Neigu_y2[i * 2] = (int)yt;
                            gj.Neigu_y2[i * 2 + 1] = (int)yb;
                        }
                    }
                    if (data[3] != "") gj.Danzhi_len = int.Parse(data[3]);
                    if (data[4] != "" && data[5] != "")
                    {
                        gj.Lagou_jbzj = data[4];
                        gj.Lagou_len = int.Parse(data[5]);
                    }
                    GujData[id] = gj;
                }
            }
            selBox2D[updatePosition - 1] = new Select(selBox2D[updatePosition - 1], newtxt1);

            Created();
        }
        /// <summary>
        /// Rebuilds the pick list. count starts at 1 so drawText names boxes and fills selBox2D;
        /// the text is drawn again as part of the pick pass.
        /// </summary>
        private void GetBox(Drawing doc)
        {
            selBox2D.Clear();

           uint count = 1;
            drawText(ref count);
        }
        /// <summary>
        /// Handles 1 and 2 sit at the two ends; handles 3 and 4 at the inner boundaries are offered
        /// only when IsJiami.
        /// </summary>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            double SX = gujin.SX;
            double EX = gujin.EX;

            Pinchs.Add(new Pinch(this, new Point2D(SX, y), 1, MovePinch1));
            Pinchs.Add(new Pinch(this, new Point2D(EX, y), 2, MovePinch1));

            if (gujin.IsJiami)
            {
                Pinchs.Add(new Pinch(this, new Point2D(SX + gujin.JmqLen1, y), 3, MovePinch2));
                Pinchs.Add(new Pinch(this, new Point2D(EX - gujin.JmqLen2, y), 4, MovePinch2));
            }
        }

        /// <summary>
        /// Runs for this entity and for others moved with it. Only this one records undo and goes
        /// through UpdateX's snapping; the others get only CalSL, and only if SX is still left of
        /// EX.
        /// </summary>
        private void MovePinch1(Pinch p, Entity e)
        {
            GujinC gjc = (GujinC)e;
            if (e.Equals(this)) UndoClass.AddUndo();
            if (p.ID == 1) gjc.gujin.SX = p.X;
            else if (p.ID == 2) gjc.gujin.EX = p.X;
            
            if (e.Equals(this)) UpdateX(p.ID);
            else
            {
                if (gjc.gujin.SX < gjc.gujin.EX) gjc.gujin.CalSL();
            }
        }
        /// <summary>
        /// Sets the zone length from the handle position. Only this entity records undo and gets
        /// the clamping in UpdateJmq; others keep the raw value.
        /// </summary>
        private void MovePinch2(Pinch p, Entity e)
        {
            GujinC gjc = (GujinC)e;
            if (e.Equals(this)) UndoClass.AddUndo();
            if (p.ID == 3) gjc.gujin.JmqLen1 = p.X - gjc.gujin.SX;
            else if (p.ID == 4) gjc.gujin.JmqLen2 = gjc.gujin.EX - p.X;           
            if (e.Equals(this)) UpdateJmq(p.ID);
        }
        /// <summary>
        /// Snaps the dragged end against OrginData, then keeps at least 100 between the two zones.
        /// Example for ID 1 with OrginData[0]=1000, [4]=500, [2]=300: SX=550 snaps to 500 with
        /// JmqLen1=800; SX=800 keeps SX and sets JmqLen1=500; SX=950 snaps to 1000.
        /// </summary>
        public void UpdateX(int ID)
        {
            double SX = gujin.SX;
            double EX = gujin.EX;
            List<GujinData> gjData = gujin.DataLis;
            // Zone lengths count as 0 when not IsJiami, so the minimum 1000 span then depends on
            // SX and EX alone.
            double JmqLen1 = gujin.IsJiami ? gujin.JmqLen1 : 0;
            double JmqLen2 = gujin.IsJiami ? gujin.JmqLen2 : 0;
            double[] rang = gujin.OrginData;

            if (ID == 1)
            {
                if (SX < rang[0] - rang[4] + 100)
                {
                    SX = rang[0] - rang[4];
                    JmqLen1 = rang[2] + rang[4];
                }
                else if (SX < rang[0] - 100) JmqLen1 = (rang[2] + rang[0] - SX);
               else if (SX < rang[0] + 100) SX = rang[0];
               else if (SX > EX - JmqLen1 - JmqLen2 - 1000) SX = EX - JmqLen1 - JmqLen2 - 1000;
                if (SX + JmqLen1 > EX - JmqLen2 - 100) JmqLen1 = EX - JmqLen2 - 100 - SX;

                gujin.SX = SX;
                gujin.JmqLen1 = JmqLen1;
            }
            else
            {
                // This mirrors the ID 1 case for the right end, using OrginData[1], [5] and [3].
                if (EX > rang[1] + rang[5] - 100)
                {
                    EX = rang[1] + rang[5];
                    JmqLen2 = rang[3] + rang[5];
                }
                else if (EX > rang[1] + 100) JmqLen2 = rang[3] + (EX - rang[1]); 
                else if (EX > rang[1] - 100) EX = rang[1];
                else if (EX < SX + JmqLen1 + JmqLen2 + 1000) EX = SX + JmqLen1 + JmqLen2 + 1000;
                if (EX - JmqLen2 < SX + JmqLen1 + 100) JmqLen2 = EX - (SX + JmqLen1 + 100);


                gujin.EX = EX;
                gujin.JmqLen2 = JmqLen2;
            }
            //  更改左右两端搭接长度 钢筋也可能会变更

            gujin.CalSL();
            
            Created();
        }
        /// <summary>
        /// Clamps the zone length set by MovePinch2: no less than 20, and leaving at least 100
        /// before the other zone. Example: SX=0, EX=5000, JmqLen2=1000, JmqLen1 dragged to 4500
        /// becomes 3900; dragged to 10 it becomes 20.
        /// </summary>
        public void UpdateJmq(int ID)
        {
            double SX = gujin.SX;
            double EX = gujin.EX;
            double JmqLen1 = gujin.JmqLen1;
            double JmqLen2 = gujin.JmqLen2;

            double pox;
            if (ID == 3)
            {
                pox = SX + JmqLen1;
                if (pox > EX - JmqLen2 - 100) JmqLen1 = EX - JmqLen2 - 100 - SX;
                else if (pox > SX + 20) JmqLen1 = pox - SX;
                else JmqLen1 = 20;
                gujin.JmqLen1 = JmqLen1;
            }
            else if (ID == 4)
            {
                pox = EX - JmqLen2;
                if (pox < SX + JmqLen1 + 100) JmqLen2 = EX - (SX + JmqLen1 + 100);
                else if (pox < EX - 20) JmqLen2 = EX - pox;
                else JmqLen2 = 20;
                gujin.JmqLen2 = JmqLen2;
            }

            gujin.CalSL();
            Created();
        }

        /// <summary>
        /// 从边柱边节点起点或者终点
        /// </summary>
        public void MovetoPoint(bool start = true)
        {
            // Toggles the chosen end between OrginData[0] and OrginData[0]-OrginData[4] (or
            // OrginData[1] and OrginData[1]+OrginData[5] for the end), adjusting the zone length
            // by the distance moved.
            double SX = start ? gujin.SX : gujin.EX;
            double SX2 = start ? gujin.OrginData[0] : gujin.OrginData[1];
            double orginSX = start ? SX2 - gujin.OrginData[4] : SX2 + gujin.OrginData[5];
            if (SX != orginSX)
            {
                if (start)
                {
                    // Example: OrginData[0]=1000, [4]=500, SX=1000, JmqLen1=800 gives SX=500,
                    // JmqLen1=1300, so the inner boundary stays at 1800; calling again restores
                    // 1000 and 800.
                    gujin.JmqLen1 += Math.Abs(orginSX - SX);
                    gujin.SX = orginSX;
                }
                else
                {
                    gujin.JmqLen2 += Math.Abs(orginSX - SX);
                    gujin.EX = orginSX;
                }
            }
            else
            {
                if (start)
                {
                    gujin.JmqLen1 -= Math.Abs(SX2 - SX);
                    gujin.SX = SX2;
                }
                else
                {
                    gujin.JmqLen2 -= Math.Abs(SX2 - SX);
                    gujin.EX = SX2;
                }
            }

            gujin.CalSL();
            Created();
        }

        public override bool GridPick(Box2D e)
        {
            return e.Intersection(DBox());
        }

        public override Box2D DBox()
        {
            double SX = gujin.SX;
            double EX = gujin.EX;
            // The box reaches 1100 below y so the downward label lines are inside it for picking.
            Box2D b1 = new Box2D(SX - 50, y - 1100, EX + 50, y + 500);
            return b1;
        }
        /// <summary>
        /// selBox2D is not copied; the copy starts with an empty list until its next GetBox pass.
        /// </summary>
        public override Entity Copy()
        {
            GujinC c1 = new GujinC();
            c1.gujin = gujin.Copy();
            c1.y = y;
            c1.updatePosition = updatePosition;
            return c1;
        }
    }
}
