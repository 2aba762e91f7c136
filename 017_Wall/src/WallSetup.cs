/*
 * Holds a serializable set of default settings. The constructor fills every field except hbspjsj,
 * and the Serializable attribute lets the whole object be serialized as it stands. Most values are
 * strings that pack lists, using "|" between entries, ":" between a key and a number and ","
 * between items. Any reader of these fields must split on those characters.
 */
using System;
using System.Collections.Generic;

namespace Wall
{
    [Serializable]
    public class WallSetup
    {
        public WallSetup()
        {
            // The set must exist before the Add calls further down, and adding a string it already
            // holds leaves it unchanged.
            this.ldwz = new HashSet<string>();
            this.xm_bw = "";
            this.xscj = false;
            this.xsfjj = false;
            this.hbsjsj = true;
            this.kzdj = 3;
            // Splitting on "|" and then ":" gives three pairs: 4→3.5, 2→1.8 and a non-numeric key
            // →2. A parser can't assume every key is a number.
            this.tqd = "4:3.5|2:1.8|其他:2";
            this.mgcs = "构件数量|混凝土量:一侧钢筋面积/截面,两侧钢筋面积/截面,钢筋率,钢筋率和,每层每边配筋率,边缘顶部钢筋面积,边缘底部钢筋面积,荷载比例系数";
            this.djxs = 1.4f;
            this.mrbhc = 25;
            this.qdbhc = 50;
            this.jtxs = "2m以内门柱箍筋加密的配箍率增大系数1.3|3m以上门柱箍筋加密的配箍率增大系数1.2|2m以内洞口两侧箍筋加密的配箍率增大系数1.3|2~3m之间洞口两侧箍筋加密的配箍率增大系数1.25";
            this.ldwz.Add("临端");
            this.ldwz.Add("端柱端部边缘构件");
            this.ldwz.Add("与门窗洞边相邻的构件");
            this.ldwz.Add("短肢剪力墙端部");
            this.ldwz.Add("临洞口部位的连梁");
            this.ldwz.Add("2m以内门柱");
            this.ldwz.Add("洞口两侧");
            this.spjdbwz = "边缘临柱约束边缘构件|计算公式规定要设置构造边缘暗柱的长度范围（计算书最大值）";
            // The first "|" segment has no ":", unlike the rest, so a reader can't treat every
            // segment as a key:value pair.
            this.bjqd = "1m以内|4:3.2|3:2|其他:2";
            this.bw = "JLQ2";
            this.lghbh = "9@100/200";
            this.lg = "9";
            this.cjmw = "外墙、钢筋砼外墙";
            this.jcncd = "4~6";
            this.jd1 = "";
            this.jd2 = "";
            this.dmw = "G01";
            this.cg = "3.53";
            this.qh = "3";
            this.sj = "0.1+3.4+0.1";
            this.spj = "0.6|0.6";
            this.lckj = "3";
            this.ldkj = "3";
            // These two defaults, and cd1's below, are strings that were also added to ldwz above.
            this.zwz = "端柱端部边缘构件";
            this.ywz = "端柱端部边缘构件";
            this.cd1 = "临端";
            this.djxs1 = "3";
            this.sqpj = true;
            this.sqqh = true;
            this.hzjt = true;
            this.bzpj = true;
            this.fzjq = false;
        }

        public string xm_bw;
        public bool xscj;
        public bool xsfjj;
        public bool hbsjsj;
        /// <summary>
        /// Not assigned in the constructor, so a new instance starts with false here.
        /// </summary>
        public bool hbspjsj;
        public int kzdj;
        public string tqd;
        public string mgcs;
        public float djxs;
        public int mrbhc;
        public int qdbhc;
        public string spjdbwz;
        public string bjqd;
        public string jtxs;
        /// <summary>
        /// A new instance starts with the seven strings added in the constructor.
        /// </summary>
        public HashSet<string> ldwz;

        public string bw; // 编号
        public string lghbh;
        public string lg;
        public string cjmw;
        public string jcncd;
        public string jd1;
        public string jd2;
        public string dmw;
        public string cg; // 层高
        public string qh;
        public string sj;
        public string spj;
        public string lckj;
        public string ldkj;
        public string zwz;
        public string ywz;
        public string cd1;
        public string djxs1;
        public bool sqpj;
        public bool sqqh;
        public bool hzjt;
        public bool bzpj;
        public bool fzjq;
    }
}
