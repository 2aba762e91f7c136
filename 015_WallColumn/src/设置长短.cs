/*
 * A mouse tool that inverts the isC flag of Z_Bar objects. A left click first tries a selection
 * with a default Box2D and toggles any hit at once. Otherwise it starts a rectangle that MouseMove
 * stretches and the next left click uses to select and toggle. A right click drops the tool.
 */
using Cherry; using Bamboo;

namespace WallColumn
{
    public class 设置长短 : ToolBase
    {
        #region 初始化

        public override void Initialization()
        {
            // Clearing both entities makes the first left click take the no-rectangle branch.
            Doc.SeleEntity = null;
            Doc.DrawEntity =  null;
            Doc.CursorV = 1;
            Doc.CoomString = "墙体长度设置";
        }
        #endregion

        #region 左键按下
        public override void LMouseDown(int x, int y)
        {
            if(Doc.DrawEntity == null)
            {
                // A true result means Z_Bar objects were picked without drawing a rectangle.
                bool v = Doc.BoxSeleObject(new Box2D(), typeof(Z_Bar));
                if(!v)
                Doc.DrawEntity = new Rectangular(Doc.MousePoint, Doc.MousePoint);
                else
                {
                    for(int i = 0;i<Doc.Selections.Count;i++)
                    {
                        (Doc.Selections[i] as Z_Bar).isC = !(Doc.Selections[i] as Z_Bar).isC;
                    }
                    Doc.SeleEntity = null;
                    Doc.DPaint();
                
                }


            }else
            {
                // Toggling rather than setting means picking the same bar twice restores its isC.
                Box2D movebox = Doc.DrawEntity.DBox();
                Doc.BoxSeleObject(movebox, typeof(Z_Bar));//框选对象
                for (int i = 0; i < Doc.Selections.Count; i++)
                {
                    (Doc.Selections[i] as Z_Bar).isC = !(Doc.Selections[i] as Z_Bar).isC;
                }
                Doc.DrawEntity = null;
                Doc.SeleEntity = null;
                Doc.DPaint();
            }
        }
        #endregion

        #region 右键按下
        public override void RMouseDown(int x, int y)
        {
            // Setting Tool to null ends this tool.
            Doc.Tool = null;
            Doc.DrawEntity = null;
            Doc.SeleEntity = null;
            Doc.DPaint();
          
        }
        #endregion

        #region 鼠标移动
        public override void MouseMove(int x, int y)
        {
            
            // Only a Rectangular preview is stretched, but the repaint runs on every move.
            if(Doc.DrawEntity is Rectangular)
            (Doc.DrawEntity as Rectangular).EndPoint = Doc.MousePoint;
            Doc.DPaint();
        }
        #endregion

        #region 构造函数
        public 设置长短()
        {
    
        }
        #endregion



    }
}
