/*
 * Keeps the drawing's entities in an ordered list and also files each one into square cells 5000
 * units wide (Administ_Grid), so that viewport queries only look at entities in nearby cells.
 * Every insert path (Add, Insert, indexer set) indexes the entity with FenGe. Every removal path
 * deletes its OpenGL display list, unindexes it with DelFenGe, clears Document and isSelected,
 * then drops it from the list. FindEntity and FindDraw gather the entities of cells that overlap a
 * viewport. FindDraw also draws them under sequential OpenGL names for picking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bamboo;

namespace Cherry
{
    /// <summary>
    /// 管理图形实体的类对象
    /// </summary>
    public class Administ
    {
        /// <summary>
        /// 所有图形实体
        /// </summary>
        public List<Entity> Blocks;
        /// <summary>
        /// 空间分格
        /// </summary>
        List<Administ_Grid> GridS;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Administ() { Blocks = new List<Entity>(); GridS = new List<Administ_Grid>();
        }

        /// <summary>
        /// 图形实体的数目
        /// </summary>
        public int Count { get { return Blocks.Count; } }

        /// <summary>
        /// 按索引访问集合中的实体
        /// </summary>
        /// <param name="i">索引</param>
        /// <returns>图形实体</returns>
        public Entity this[int i]
        {
            get { return Blocks[i]; }
            set
            {
                // Assigning the same instance would otherwise delete its display list and detach
                // it, then store the now-detached object back.
                if (ReferenceEquals(Blocks[i], value)) { return; }
                // DelFenGe must run before the slot is overwritten, because it locates cells from
                // the old entity's DBox.
                OpenGLV.VGL.glDeleteLists(Blocks[i].DrawID, 1); DelFenGe(Blocks[i]);
                Blocks[i].Document = null; Blocks[i].isSelected = false;
                Blocks[i] = value; FenGe(value);
            }
        }

        /// <summary>
        /// 获取类型符合要求的实体
        /// </summary>
        /// <typeparam name="t">类型</typeparam>
        /// <returns>符合要求的实体列表</returns>
        public List<t> OfType<t>() { return Blocks.OfType<t>().ToList(); }

        /// <summary>
        /// 获取符合要求的第一个实体
        /// </summary>
        /// <param name="F">判断函数</param>
        /// <returns>符合要求的第一个实体，不存在返回NULL</returns>
        public Entity First(Func<Entity, bool> F)
        {
            return Blocks.FirstOrDefault(F);
        }

        /// <summary>
        /// 将实体对象e在尾部添加到实体列表中
        /// </summary>
        /// <param name="e">实体对象</param>
        public void Add(Entity e) { Blocks.Add(e); FenGe(e); }

        /// <summary>
        /// 将实体对象e插入到实体列表中指定的索引处
        /// </summary>
        /// <param name="i">索引</param>
        /// <param name="e">实体对象</param>
        public void Insert(int i, Entity e)
        {
            Blocks.Insert(i, e);
            FenGe(e);
        }

        /// <summary>
        /// 将指定索引处的实体删除
        /// </summary>
        /// <param name="i">索引</param>
        public void RemoveAt(int i)
        {
            // Out-of-range indices, including negatives, are silently ignored.
            if (i < Blocks.Count && i >= 0)
            {
                OpenGLV.VGL.glDeleteLists(Blocks[i].DrawID, 1); DelFenGe(Blocks[i]);
                Blocks[i].Document = null; Blocks[i].isSelected = false; Blocks.RemoveAt(i);
            }
        }

        /// <summary>
        /// 将实体e从实体列表中删除掉
        /// </summary>
        /// <param name="e">实体对象</param>
        public void Remove(Entity e)
        {
            // An entity not in the list is a no-op; Blocks.Remove drops only its first occurrence.
            if (Blocks.Contains(e))
            {
                OpenGLV.VGL.glDeleteLists(e.DrawID, 1); DelFenGe(e); e.Document = null; e.isSelected = false; Blocks.Remove(e);
            }
        }

        /// <summary>
        /// 获取实体在实体列表中的索引
        /// </summary>
        /// <param name="e">实体对象</param>
        /// <returns>实体对象在实体列表中的索引，如果未找到，则为-1</returns>
        public int FindIndex(Entity e) { return Blocks.FindIndex(f => f.Equals(e)); }

        /// <summary>
        /// 将实体列表清空
        /// </summary>
        public void Clear()
        {
            foreach (Entity d in Blocks) { OpenGLV.VGL.glDeleteLists(d.DrawID, 1); d.isSelected = false; d.Document = null; }
            // The grid is emptied wholesale rather than entity by entity.
            Blocks.Clear(); GridS.Clear();
        }

        /// <summary>
        /// 判断实体列表中是否存在实体e
        /// </summary>
        /// <param name="e">实体对象</param>
        /// <returns>鼓征或假</returns>
        public bool Contains(Entity e) { return Blocks.Contains(e); }

        /// <summary>
        /// 获取实体列表中所有实体的名称
        /// </summary>
        public string[] TextS => Blocks.Select(p => p.ToString()).ToArray();

        /// <summary>
        /// 绘制所有实体
        /// </summary>
        public void Draw()
        {
            foreach (Entity d in Blocks) { OpenGLV.VGL.AddMaterial(d.Color); d.Draw(); }
        }

        /// <summary>
        /// 获取所有实体的包络矩形
        /// </summary>
        public Box2D Box { get {
                // With no entities, Min and Max throw InvalidOperationException on the empty
                // sequence.
                List<Box2D> blo = Blocks.Select(w => w.DBox()).ToList();
                double X1 = blo.Min(b => b.X1), x2 = blo.Max(b => b.X2), y1 = blo.Min(b => b.Y1), y2 = blo.Max(b => b.Y2);
                return new Box2D(X1, y1, x2, y2);
            } }

        //空间分割 START
        /// <summary>
        /// 将实体e分格进入GridS列表中
        /// </summary>
        /// <param name="e">实体对象</param>
        internal void FenGe(Entity e)
        {
            Box2D bp = e.DBox();
            // Entities with a zero box are never indexed, so FindEntity and FindDraw never return
            // them.
            if (bp.isZero) { return; }
            // Aligns the start to the cell holding X1, including for negatives. X1=7200: Truncate
            // gives 5000, and 7200-5000≥0 keeps it. X1=-7200: Truncate gives -5000, 7200 is left
            // of it, so it shifts to -10000, a cell covering -10000..-5000.
            double X = Math.Truncate(bp.X1 / 5000) * 5000, Y = Math.Truncate(bp.Y1 / 5000) * 5000;
            double nx = (bp.X1 - X < 0) ? -5000 : 0, ny = (bp.Y1 - Y < 0) ? -5000 : 0; X += nx; Y += ny;
            // The <= bounds also visit the next cell when a box edge lies exactly on a cell line.
            while (Y <= bp.Y2)
            {
                for (double i = X; i <= bp.X2; i += 5000)
                {
                    Administ_Grid bc = new Administ_Grid(i, Y);
                    // The entity's own GridPick decides, so cells its box spans but its geometry
                    // misses get no entry.
                    if (bc.Intersect(e))
                    {
                        // Exact double comparison works because both sides are built from the same
                        // multiples of 5000.
                        Administ_Grid g = GridS.FirstOrDefault(q => q.X == i && q.Y == Y);
                        if (g == null) { bc.Add(e); GridS.Add(bc); }
                        else { g.Add(e); }
                    }
                }
                Y += 5000;
            }
        }

        /// <summary>
        /// 将实体e从GridS列表中删除
        /// </summary>
        /// <param name="e">实体对象</param>
        internal void DelFenGe(Entity e)
        {
            Box2D bb = e.DBox();
            if (bb.isZero) { return; }
            // Candidate cells are chosen by box overlap, and the entity is removed from each one.
            List<Administ_Grid> g = GridS.Where(en => en.Intersect(bb)).ToList();
            if (g.Count == 0) { return; }
            for (int i = 0; i < g.Count; i++) { g[i].Remove(e); }
            // Cells left empty are discarded, keeping GridS limited to occupied cells.
            GridS.RemoveAll(en => en.Count == 0);
        }

        /// <summary>
        /// 根据视口查找实体
        /// </summary>
        /// <param name="b">视口</param>
        /// <returns>可视实体</returns>
        internal List<Entity> FindEntity(Box2D b)
        {
            List<Administ_Grid> g = GridS.Where(e => e.Intersect(b)).ToList();
            // Returns null, not an empty list, when no cell overlaps the viewport, so callers must
            // check for null.
            if (g.Count == 0) { return null; }
            List<Entity> en = new List<Entity>();
            for (int i = 0; i < g.Count; i++)
            {
                for (int k = 0; k < g[i].Count; k++)
                {
                    // An entity filed in several cells is added once, and only if its Select test
                    // passes for the viewport.
                    if (!en.Contains(g[i][k]) && g[i][k].Select(b)) { en.Add(g[i][k]); }
                }
            }
            return en;
        }

        /// <summary>
        /// 根据视口查找实体
        /// </summary>
        /// <param name="b">视口</param>
        /// <returns>可视实体</returns>
        internal List<Entity> FindDraw(Box2D b)
        {
            List<Administ_Grid> g = GridS.Where(e => e.Intersect(b)).ToList();
            List<Entity> ens= new List<Entity>();
            if(g.Count == 0){ return ens;    }
            // a gives each drawn entity its selection-buffer name.
            int a = 0;// 对图素进行命名，
            for (int i = 0; i < g.Count; i++)
            {
                // Within each cell, entities are visited from last to first.
                for (int k = g[i].Count - 1; k >= 0; k--)
                {
                    if (!ens.Contains(g[i][k]))
                    {
                        ens.Add(g[i][k]);a++;
                        // Names start at 1 and follow the order of ens, so a picked name n maps to
                        // ens[n-1].
                        OpenGLV.VGL.glLoadName((uint)a);
                        g[i][k].Draw();
                    }
                }
            }
         return ens;
        }
        //空间分割 END
        #region 拾取图素

        /// <summary>
        /// 绘制所有图素
        /// </summary>
        internal void FindDrawShow(int w , int h)
        {
            // Draws every entity with its color material, without consulting the grid.
            foreach (Entity d in Blocks) { OpenGLV.VGL.AddMaterial(d.Color); d.Draw();}
        }

        /// <summary>
        /// 开启深度测试后绘制所有图素
        /// </summary>
        internal void DrawShow()
        {
            // Depth testing with LEQUAL lets fragments at equal depth overwrite, so coplanar
            // entities drawn later still show.
            OpenGLV.VGL.glEnable(OpenGLV.VGL.GL_DEPTH_TEST);
            OpenGLV.VGL.glDepthFunc(OpenGLV.VGL.GL_LEQUAL);
            OpenGLV.VGL.glClear(OpenGLV.VGL.GL_DEPTH_BUFFER_BIT);
            OpenGLV.VGL.glClearDepth(1);
            foreach (Entity e in Blocks) {  OpenGLV.VGL.AddMaterial(e.Color); e.Draw(); }
            // Switched off again so later drawing is not depth tested.
            OpenGLV.VGL.glDisable(OpenGLV.VGL.GL_DEPTH_TEST);
        }
        #endregion
    }

    /// <summary>
    /// 空间分割用到的类
    /// </summary>
    class Administ_Grid : List<Entity>
    {
        /// <summary>
        /// 当前格，标边线左下角为定位点
        /// </summary>
        double nX, nY;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        public Administ_Grid(double x, double y) { nX = x; nY = y; }

        /// <summary>
        /// X坐标
        /// </summary>
        public double X { get { return nX; } }

        /// <summary>
        /// Y坐标
        /// </summary>
        public double Y { get { return nY; } }

        /// <summary>
        /// 判断图元是否与此方格相交
        /// </summary>
        /// <param name="e">图元</param>
        /// <returns>鼓征或假</returns>
        public bool Intersect(Entity e)
        {
           // The cell is the square from its lower-left corner (nX, nY) to 5000 units up and
           // right; the entity's GridPick does the test.
           return e.GridPick(new Box2D(nX, nY, nX + 5000, nY + 5000));
        }

        /// <summary>
        /// 判断包络矩形是否与此方格相交
        /// </summary>
        /// <param name="b">包络矩形</param>
        /// <returns>鼓征或假</returns>
        public bool Intersect(Box2D b)
        {
            // A plain rectangle overlap test, used for viewport queries and for removal, where
            // only the box is known.
            Box2D b1 = new Box2D(nX, nY, nX + 5000, nY + 5000); return b.Intersection(b1);
        }
    }
}
