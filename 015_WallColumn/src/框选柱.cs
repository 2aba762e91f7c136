/*
 * An interactive tool with two phases, switched by iss. First, left clicks box-select DayangT
 * entities with a Rectangular that MouseMove stretches to the cursor, and a right click with a
 * selection stores it in ZS. In the second phase, left clicks pick a DBLine as the axis. The next
 * right click passes every ZS entity through Mirro with that line, adds the results, and ends the
 * tool.
 */
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;
namespace WallColumn
{
    public class 框选柱:ToolBase
    {
        /// <summary>
        /// A snapshot of Doc.Selections taken on entering phase two. Mirro casts each item to
        /// DayangT, relying on the box selection filtering by that type.
        /// </summary>
        List<Entity> ZS;
        DBLine Lin;
        bool iss;
        public 框选柱()
        {
            ZS = new List<Entity>();
            Lin = null;
            iss = false;
        }
        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity =null;
            Doc.CursorV = 1;
            Doc.CoomString = "框选大样";
        }

        public override void LMouseDown(int x, int y)
        {
            if(iss)
            {
                Doc.MousePlot(true);
                if (!(Doc.SeleEntity is null))
                {
                    if (Doc.SeleEntity is DBLine)
                    {
                        Lin =(DBLine) Doc.SeleEntity;
                    }
                    else
                    {
                        Lin = null;                        
                        Doc.SeleEntity = null;
                    }
                }
            }
            else
            {
                if (Doc.DrawEntity is null)
                {
                    // When this call returns false, a rectangle starts at the mouse point. The
                    // next click selects inside its box and clears it.
                    bool WS = Doc.BoxSeleObject(new Box2D(), typeof(DayangT));
                    if (!WS)
                        Doc.DrawEntity = new Rectangular(Doc.MousePoint, Doc.MousePoint);
                }
                else
                {
                    Box2D box = Doc.DrawEntity.DBox();
                    Doc.BoxSeleObject(box, typeof(DayangT));
                    Doc.DrawEntity = null;
                }
            }
        }
        
        public override void RMouseDown(int x, int y)
        {
            if(iss && !(Lin is null))
            {
                Mirro();
            }
            // A right click in phase two, or with nothing selected, ends the tool. Any mirroring
            // has already been done just above.
            if (iss || Doc.Selections.Count==0)
            {
                Doc.SeleEntity =null;
                Doc.Tool = null;
                Doc.DPaint();
            }
            else
            {
                iss = true;
                ZS = Doc.Selections.ToList();
                Doc.CoomString ="移动 对称轴";
            }
        }

        public override void MouseMove(int x, int y)
        {
            if (Doc.DrawEntity != null)
                (Doc.DrawEntity as Rectangular).EndPoint = Doc.MousePoint;
            Doc.DPaint();
        }
        private void Mirro()
        {
            Line2D Line = Lin.Line;
            for (int i = 0; i < ZS.Count; i++)
            {
                DayangT DY = (DayangT)ZS[i];
                DY = DY.Mirro(Line);
                AddZ(DY);
            }
        }
        private void AddZ(DayangT dy)
        {
            // A mirrored copy is added only if it intersects no DayangT already in the document.
            List<DayangT> adys = Doc.OfType<DayangT>();
            if(adys.Count==0)
            {
                AddEntity(dy, false);
            }
            else
            {
                DayangT dyt=adys.FirstOrDefault(z => z.Intersect(dy));
                if (dyt is null)
                    AddEntity(dy, false);
            }
        }
    }
}
