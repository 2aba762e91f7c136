/*
 * A tool that places copies of the DayangT held in Doc.DrawEntity. MouseMove keeps that preview at
 * the found point. KeyDown and InputEvent reshape it: Space steps SetInPoint, arrows and F1/F2
 * call Transform, and typed degrees are passed as sine and cosine. Each left click turns the
 * preview into a new DayangT, hands it to 层.SetDayangT when 层 is set, and adds it unless it
 * intersects an existing DayangT. Right click goes back to 复制柱 on the current floor when JIXU is
 * set, otherwise ends the tool.
 */
using Cherry; using Bamboo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WallColumn
{
    public class 放置柱 : ToolBase
    {
        private bool JIXU;

        Floor 层;

        public 放置柱(Floor f, bool jixu = false):base()
        {
            JIXU = false;
            层 = f;
            JIXU = jixu;
        }

        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;

            Doc.CoomString = "放置暗柱";
        }

		public override void LMouseDown(int x, int y)
		{
            if (Doc.DrawEntity != null)
            {
                DayangT dy = (DayangT)Doc.DrawEntity;
                // A fresh copy is made per click while DrawEntity is left in place, so repeated
                // clicks keep placing the same shape.
                DayangT dy2 = new DayangT(ZAN.XmlNode(dy.ToString()));

                if (层 != null)
                    层.SetDayangT(dy2);

                AddZ(dy2);
            }
        }

        public override void RMouseDown(int x, int y)
        {
            // Continue mode returns to picking the next column to copy instead of leaving the
            // tool.
            if (JIXU)
                Doc.Tool = new 复制柱(WallData.CurrentFloor);
            else
            {
                Doc.Tool = null; 
                Doc.DPaint();
            }
        }

		public override void MouseMove(int x, int y)
		{
            if(Doc.DrawEntity != null)
            {
                Point3D pt1 = (Point3D)Doc.FindPoint();
                DayangT b = (DayangT)Doc.DrawEntity;
                b.InsertionPoint = pt1;
                Doc.DPaint();
            }
        }

		public override void KeyDown(System.Windows.Forms.KeyEventArgs e)
        {            
            DayangT x = (DayangT)Doc.DrawEntity;

            if (e.KeyData == System.Windows.Forms.Keys.Space)
            {
                if (Doc.DrawEntity != null)
                    x.SetInPoint += 1;
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.Left) | e.KeyData == (System.Windows.Forms.Keys.Right))
            {
                x.Transform(true);
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.Down) | e.KeyData == (System.Windows.Forms.Keys.Up))
            {
                x.Transform(false);
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.F1))
            {
                x.Transform(-1, 0);
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.F2))
            {
                x.Transform(1, 0);
            }
            Doc.DPaint();
        }

		public override void InputEvent(string e)
        {
            if (e == null) { return; }
            e = e.Trim();
            if (e == "") { return; }

            // The converted value is truncated to whole degrees, and zero is ignored.
            int da = (int)ZAN.CDbl(e);

            if (da == 0) { return; }

            // Degrees to radians: 90 gives hud = π/2, so Transform receives sin 1 and cos 0.
            double hud= System.Math.PI * da / 180;
            double a1 = System.Math.Sin(hud);
            double a2 = System.Math.Cos(hud);

            DayangT x = (DayangT)Doc.DrawEntity;
            x.Transform(a1, a2);
            Doc.DPaint();
        }

		/// <summary>
		/// The new column is added when the document holds no DayangT yet, or when none of the
		/// existing ones intersects it; otherwise the click places nothing.
		/// </summary>
		private void AddZ(DayangT dy)
        {
            List<DayangT> vs = Doc.OfType<DayangT>();
            if (vs.Count == 0)
            {
                AddEntity(dy, true);
                return;
            }

            DayangT z = vs.FirstOrDefault((x) => x.Intersect(dy));
            if (z == null)
            {
                AddEntity(dy, true);
            }
        }

    }
}
