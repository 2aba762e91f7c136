/*
 * Base of a doubly linked chain of members. Each member knows its left and right neighbour, its X
 * is summed over the members to its left, and FistBeam walks left to the chain's first member. The
 * rebar methods here do nothing themselves except pass the call to the right neighbour. A derived
 * member that overrides one can do its own work and still reach the rest of the chain by calling
 * the base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Bamboo;

namespace Code
{
    /// <summary>
    /// 跨和支座数据的公共基类（KuaData、ZhuData），LZCommon 是它在图上的对象。
    /// 成员按链排列：l_Zhu、r_Zhu 为左右相邻成员，钢筋计算由首个成员沿链向右传递。
    /// </summary>
    [Serializable]
    public class lzCommon
    {
        /// <summary>
        /// The neighbour links are left out of XML, so after loading they are null until set again,
        /// and X and FistBeam treat each member as a chain head.
        /// </summary>
        [XmlIgnore]
        public lzCommon l_Zhu { get; set; }
        [XmlIgnore]
        public lzCommon r_Zhu { get; set; }
        /// <summary>
        /// 左侧所有成员长度之和，链首为 0
        /// </summary>
        [XmlIgnore]
        public double X { get { return l_Zhu == null ? 0 : l_Zhu.X + l_Zhu.Lenght; } }
        /// <summary>
        /// Lenght feeds X: left members of length 3000 and 4500 give X = 7500.
        /// </summary>
        [XmlAttribute]
        public long Lenght { get; set; }
        [XmlAttribute]
        public uint Num { get; set; }
        [XmlAttribute]
        public string Layer { get; set; }
        /// <summary>
        /// 在CAD中拾取的起点、终点
        /// </summary>
        public Point2D CAD_SP { get; set; }
        public Point2D CAD_EP { get; set; }
        [XmlIgnore]
        public lzCommon FistBeam
        {
            get
            {
                // Walks left until a member has no left neighbour; on a one-member chain it
                // returns this.
                lzCommon da = this;
                while (da.l_Zhu != null) da = da.l_Zhu;
                return da;
            }
        }

        public lzCommon() { }

        /// <summary>
        /// Each call stops at the last member, whose r_Zhu is null.
        /// </summary>
        public virtual void CreateTJinS() { if (r_Zhu != null) r_Zhu.CreateTJinS(); }
        public virtual void JoinTJinS() { if (r_Zhu != null) r_Zhu.JoinTJinS(); }
        public virtual void GetGangJIng(List<GangJin> js) { if (r_Zhu != null) r_Zhu.GetGangJIng(js); }
        public virtual void CreateBJinS() { if (r_Zhu != null) r_Zhu.CreateBJinS(); }
        public virtual void JoinBJinS() { if (r_Zhu != null) r_Zhu.JoinBJinS(); }
        public virtual void GetBGJin(List<GangJin> js) { if (r_Zhu != null) r_Zhu.GetBGJin(js); }
    }
}
