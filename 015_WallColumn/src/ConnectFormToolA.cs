/*
 * A mouse tool for dragging a pinch point, or dragging a ZuJinLineS sideways. LMouseDown first
 * tries to pick a pinch at the click. If there is none, it picks an entity, and for a ZuJinLineS
 * it stores the click's X offset in GANX and sets LUP. MouseMove then moves the picked pinch to
 * the found point, or shifts the line while LUP is set. MouseUp clears LUP.
 */
using Cherry; using Bamboo;

namespace WallColumn
{
    public class ConnectFormToolA : ToolBase {
        ConnectForm EVForm;
        double GANX;
        bool LUP;

		public ConnectFormToolA(ConnectForm f):base() {
			EVForm = null;
			GANX = 0;
			LUP = false;
			EVForm = f;
		}

		public override void LMouseDown(int x, int y) {
			Point3D pt1 = MousePoint;
			Doc.SelectPinch(pt1);
			
            if (Doc.SelePinch != null)
            {

            }
			else
            {
				Doc.MousePlot(true);

                if (Doc.SeleEntity is ZuJinLineS)
                {
					LUP = true;
					// Keeps the grab point under the cursor: a click at X=120 on a line at X=100
					// gives GANX=20, so moving to X=150 puts the line at 130.
					GANX = pt1.X - ((ZuJinLineS)Doc.SeleEntity).X;
                }

				Doc.SelectPinch(pt1);
				Doc.DPaint();
			}
		}


		public override void RMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            Doc.DPaint();
        }


		public override void MouseUp(int x, int y)
        {
			LUP = false;
		}

		public override void MouseMove(int x, int y) {
            if (Doc.SelePinch != null)
            {
                Point3D pt1 = (Point3D)Doc.FindPoint();
                Doc.SelePinch.Point = pt1;
                Doc.DPaint();                
            }

            if (Doc.SeleEntity is ZuJinLineS)
            {
                if (LUP)
                {
                    ((ZuJinLineS)Doc.SeleEntity).X = MousePoint.X - GANX;
					Doc.UpdatePinch();

					Doc.DPaint();
				}
            }
        }
    }
}
