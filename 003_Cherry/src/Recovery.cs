using System;
using System.Collections.Generic;
using System.Linq;

namespace Cherry
{
    /// <summary>
    /// 对当前命令的相反操作的类
    /// </summary>
    public class Recovery
    {
        /// <summary>
        /// 改命令的字符串
        /// </summary>
        public string COMMAND = "";

        /// <summary>
        /// 一组撤消步骤（Drawing 的 Record_Begin/Record_End 收集）
        /// </summary>
        public List<Recovery> L = new List<Recovery>();

        public Recovery() { }

        /// <summary>
        /// 一组实体的撤消；t 为 2：这些实体是新添加的
        /// </summary>
        public Recovery(Drawing d, List<Entity> es, int t) { if (t == 2) foreach (Entity e in es) L.Add(new Recovery_Add(e)); }

        /// <summary>
        /// 执行相反操作的虚函数
        /// </summary>
        /// <param name="dr">图形类对象</param>
        /// <returns>撤消命令对象</returns>
        public virtual Recovery Operation(Drawing dr) { Recovery r = new Recovery(); for (int i = L.Count - 1; i >= 0; i--) r.L.Add(L[i].Operation(dr)); return r; }

        /// <summary>
        /// 对象设置属性值
        /// </summary>
        /// <param name="o">对象</param>
        /// <param name="v">属性名称</param>
        /// <param name="value">设置的值</param>
        protected void SetV(object o, string v, object value)
        {
            // A property is tried first and then a public field with the same name. A name that
            // matches neither is silently ignored.
            System.Reflection.PropertyInfo pn = o.GetType().GetProperty(v); if (pn != null) { pn.SetValue(o, value, null); }
            System.Reflection.FieldInfo vn = o.GetType().GetField(v); if (vn != null) { vn.SetValue(o, value); }
        }

        /// <summary>
        /// 获取对象的属性值
        /// </summary>
        /// <param name="o">对象</param>
        /// <param name="v">属性名称</param>
        /// <returns>属性值</returns>
        protected object GetV(object o, string v)
        {
            System.Reflection.PropertyInfo pn = o.GetType().GetProperty(v); if (pn != null) { return pn.GetValue(o, null); }
            System.Reflection.FieldInfo vn = o.GetType().GetField(v); if (vn != null) { return vn.GetValue(o); }
            // Null is returned both for an unknown name and for a member whose value is null.
            return null;
        }
    }

    /// <summary>
    /// 设置值的命令的撤销
    /// </summary>
    class Recovery_SetValue:Recovery
    {
        /// <summary>
        /// 操作的实体
        /// </summary>
        Entity E;

        /// <summary>
        /// 操作的属性
        /// </summary>
        string name = "";

        /// <summary>
        /// 操作的属性写入的值
        /// </summary>
        object Value;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="e">实体对象</param>
        /// <param name="n">属性名称</param>
        /// <param name="v">属性写入的值</param>
        public Recovery_SetValue(Entity e, string n, object v)
        {
            E = e; name = n; Value = v;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="e">实体对象</param>
        /// <param name="n">属性名称</param>
        public Recovery_SetValue(Entity e, string n)
        {
            // Captures the member's current value, so this should be built before the change it is
            // meant to undo.
            E = e; name = n; Value = GetV(E, n);
        }

        /// <summary>
        /// 执行相反操作的函数
        /// </summary>
        /// <param name="dr">图形类对象</param>
        /// <returns>撤消命令对象</returns>
        public override Recovery Operation(Drawing dr)
        {
            // The current value is read before the stored value is written back, so the returned
            // object restores it; calling Operation on the results in turn toggles between the two
            // values.
            Object tn = GetV(E, name); SetV(E, name, Value); return new Recovery_SetValue(E, name, tn);
        }
    }

    /// <summary>
    /// 执行移除图形的命令的撤销
    /// </summary>
    class Recovery_Remove:Recovery
    {
        /// <summary>
        /// 操作的图形实体
        /// </summary>
        Entity E;

        /// <summary>
        /// 操作的图形实体在列表中的索引
        /// </summary>
        int Index;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="e">实体对象</param>
        /// <param name="i">该实体在列表中的索引</param>
        public Recovery_Remove(Entity e, int i) { E = e; Index = i; }

        /// <summary>
        /// 执行相反操作的函数
        /// </summary>
        /// <param name="dr">图形类对象</param>
        /// <returns>撤消命令对象</returns>
        public override Recovery Operation(Drawing dr)
        {
            // An index beyond the current count falls back to appending, so undo does not throw
            // when the list has shrunk.
            if (Index >= dr.Count) { dr.AddEntity(E); }
            else { dr.Insert(Index, E);  }
            return new Recovery_Add(E);
        }
    }

    /// <summary>
    /// 执行插入图形的命令的撤销
    /// </summary>
    class Recovery_Add:Recovery
    {
        /// <summary>
        /// 操作的实体
        /// </summary>
        Entity E;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="e">实体对象</param>
        public Recovery_Add(Entity e) { E = e; }

        /// <summary>
        /// 执行相反操作的函数
        /// </summary>
        /// <param name="dr">图形类对象</param>
        /// <returns>撤消命令对象</returns>
        public override Recovery Operation(Drawing dr)
        {
            // The index is taken before removal so that redo reinserts at the same place. It is -1
            // if E is absent, and Recovery_Remove then calls Insert(-1, E).
            int i = dr.FindIndex(E);  dr.Remove(E); return new Recovery_Remove(E, i);
        }
    }
}
