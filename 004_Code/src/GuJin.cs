/*
 * Lays out the stirrups of one beam span along x, where the span runs from SX to EX and DataLis
 * holds either three stirrup groups (start dense zone, normal middle, end dense zone) or a single
 * group. CalSL turns the zone lengths and each group's Jianju into counts and x positions, adds
 * head-tie stirrups inside any extension made by setTopLL, and then calls CalLagouSL to place ties
 * on one group. CalLisX re-spreads a given count evenly, and CalNeigu sizes inner hoops per group
 * from the shared LiangGC settings and bar list, using CeilModulus to round hoop widths. setTopLL
 * depends on SetJmq_out having stored the extension amounts in orginData, while orginData[0] and
 * [1] keep the unmoved span ends that CalSL, CalLagouSL and CalNeigu measure from. Methods change
 * a DataLis entry through a local and then assign it back into the list.
 */
using Cherry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Code
{
    [Serializable]
    public class GuJin
    {
        /// <summary>
        /// sX and eX are the span's x range; setTopLL can push them outward, so code that needs the
        /// unmoved range reads orginData[0] and [1] instead.
        /// </summary>
        private double sX=0.0, eX=0.0, y=0.0;//标高
        /// <summary>
        /// Holds three entries when dense zones exist (index 0 start zone, 1 middle, 2 end zone)
        /// and one otherwise; CalSL removes entries 1 and 2 when it gives up the dense layout.
        /// </summary>
        private List<GujinData> dataLis;
        /// <summary>
        /// jmqLen1 belongs to the SX end and jmqLen2 to the EX end.
        /// </summary>
        private double jmqLen1=900.0, jmqLen2=1000.0;//两端入扣尺寸
        private bool isJiami=true;//是否是需要加密区
        /// <summary>
        /// Slots 0 to 3 are filled by the five-argument constructor (the two-argument one fills
        /// only 0 and 1), and slots 4 and 5 by SetJmq_out.
        /// </summary>
        private double[] orginData = new double[6];//原始数据，0:sx ,1:ex, 2:jmqlen1, 3:jmqlen2 ,4:out1 ,5:out2
        private double bhc_w=25.0, bhc_h=25.0;//绑扎槽
        private double moveY = 0, moveZ = 0;
        private int kua = 0;
        private bool topLL = false;//原本是否头部拉筋

        [XmlAttribute]
        public double SX
        {
            get
            {
                return sX;
            }
            set
            {
                sX = value;
            }
        }

        [XmlAttribute]
        public double EX
        {
            get
            {
                return eX;
            }

            set
            {
                eX = value;
            }
        }

        [XmlAttribute]
        public double Y
        {
            get
            {
                return y;
            }

            set
            {
                y = value;
            }
        }

        [XmlAttribute]
        public double JmqLen1
        {
            get
            {
                return jmqLen1;
            }

            set
            {
                jmqLen1 = value;
            }
        }

        [XmlAttribute]
        public double JmqLen2
        {
            get
            {
                return jmqLen2;
            }

            set
            {
                jmqLen2 = value;
            }
        }

        [XmlAttribute]
        public bool IsJiami
        {
            get
            {
                return isJiami;
            }

            set
            {
                isJiami = value;
            }
        }

        [XmlAttribute]
        public double Bhc_w
        {
            get
            {
                return bhc_w;
            }

            set
            {
                bhc_w = value;
            }
        }

        [XmlAttribute]
        public double Bhc_h
        {
            get
            {
                return bhc_h;
            }

            set
            {
                bhc_h = value;
            }
        }
        [XmlAttribute]
        public double MoveZ
        {
            get
            {
                return moveZ;
            }

            set
            {
                moveZ = value;
            }
        }
        [XmlAttribute]
        public double MoveY
        {
            get
            {
                return moveY;
            }

            set
            {
                moveY = value;
            }
        }
        [XmlAttribute]
        public double[] OrginData
        {
            get
            {
                return orginData;
            }

            set
            {
                orginData = value;
            }
        }
        [XmlElement(IsNullable = false)]
        public List<GujinData> DataLis
        {
            get
            {
                return dataLis;
            }

            set
            {
                dataLis = value;
            }
        }
        [XmlAttribute]
        public int Kua
        {
            get
            {
                return kua;
            }

            set
            {
                kua = value;
            }
        }
        /// <summary>
        /// 设置加密区值
        /// </summary>
        /// <param name="out1"></param>
        /// <param name="out2"></param>
        public void SetJmq_out(int out1,int out2)
        {
            // These are the amounts setTopLL later subtracts from sX and adds to eX and to the two
            // zone lengths.
            orginData[4] = (double)out1;
            orginData[5] = (double)out2;
        }
        public bool TopLL
        {
            get
            {
                return topLL;
            }

            set
            {
                topLL = value;
            }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one leaves dataLis null, so
        /// DataLis must be set before any Cal method runs.
        /// </summary>
        public GuJin()
        {
            sX = 0.0; eX = 0.0; y = 0.0;
            jmqLen1 = 900.0; jmqLen2 = 1000.0;//两端入扣尺寸
            isJiami = true;//是否是需要加密区
            orginData = new double[6];//原始数据，0:sx ,1:ex, 2:jmqlen1, 3:jmqlen2 ,4:out1 ,5:out2
            bhc_w = 25.0; bhc_h = 25.0;//绑扎槽
           moveY = 0; moveZ = 0;
             kua = 0;
             topLL = false;//原本是否头部拉筋
        }

        public GuJin(double sx1,double ex1)
        {
            sX = 0.0; eX = 0.0; y = 0.0;
            jmqLen1 = 900.0; jmqLen2 = 1000.0;//两端入扣尺寸
            isJiami = true;//是否是需要加密区
            orginData = new double[6];//原始数据，0:sx ,1:ex, 2:jmqlen1, 3:jmqlen2 ,4:out1 ,5:out2
            bhc_w = 25.0; bhc_h = 25.0;//绑扎槽
            moveY = 0; moveZ = 0;
            kua = 0;
            topLL = false;//原本是否头部拉筋
            // orginData keeps the passed span ends so later calls can still find them after
            // setTopLL moves sX and eX.
            sX = sx1; eX = ex1;
            orginData[0] = sx1;
            orginData[1] = ex1;
            dataLis = new List<GujinData>();
        }

        public GuJin(double sx1, double ex1, List<GujinData> dataLis1, double jiamiquLen1, double jiamiquLen2)
        {
            sX = 0.0; eX = 0.0; y = 0.0;
            jmqLen1 = 900.0; jmqLen2 = 1000.0;//两端入扣尺寸
            isJiami = true;//是否是需要加密区
            orginData = new double[6];//原始数据，0:sx ,1:ex, 2:jmqlen1, 3:jmqlen2 ,4:out1 ,5:out2
            bhc_w = 25.0; bhc_h = 25.0;//绑扎槽
            moveY = 0; moveZ = 0;
            kua = 0;
            topLL = false;//原本是否头部拉筋
            sX = sx1; eX = ex1;
            orginData[0] = sx1;
            orginData[1] = ex1;
            // The caller's list itself is stored, so later changes made by CalSL and the other
            // methods show up in that list.
            dataLis = dataLis1;
            jmqLen1 = jiamiquLen1;
            jmqLen2 = jiamiquLen2;
            orginData[2] = jiamiquLen1;
            orginData[3] = jiamiquLen2;
            // Any count other than three means no separate dense zones, so the dense layout is
            // switched off from the start.
            if (dataLis1.Count != 3)
                isJiami = false;
        }
        /// <summary>
        /// 标记头部拉筋
        /// </summary>
        public void setTopLL()
        {
            //标记头部拉筋，且将位置向两端扩展
            topLL = true;
            // Example: with out1 = 300 and sX = 1000, sX becomes 700 and jmqLen1 grows by 300, so
            // the start zone still ends at the same x; with both outs at zero only the flag
            // changes.
            sX -= orginData[4];
            eX +=  orginData[5];
            jmqLen1 += orginData[4];
            jmqLen2 += orginData[5];
        }
        public void CalSL()
        {
            // An empty list leaves every position as it was and skips the tie calculation.
            if (dataLis.Count == 0) return;
            // len3 is the length still to fill and lenOrg the x where the middle group begins;
            // both move as each end zone is placed.
            double len3 = eX - sX;
            double lenOrg = sX;

            jmqLen1 = LSettingFunc.DelGeWei(jmqLen1,10,0.01);//去除毫米以下的,如将60.00001去除成60
            jmqLen2 = LSettingFunc.DelGeWei(jmqLen2, 10, 0.01);
            // Dense zones are used only when the span is longer than both zones plus two
            // start-zone spacings, e.g. 6000 > 900 + 1000 + 2 * 100.
            bool isJiamiNow = len3 > jmqLen1 + jmqLen2 + dataLis[0].Jianju * 2;
            if (dataLis.Count != 3)
                isJiami = false;
            //头部拉筋长度
            double len5 = topLL && sX < orginData[0] ? orginData[0] - sX : 0;
            double len6 = topLL && eX > orginData[1] ? eX - orginData[1] : 0;

            if (isJiami && isJiamiNow)
            {
                bool havebegin = false;
                bool haveend = false;
                var jmH = dataLis[0];
                var normalH = dataLis[1];
                var jmH2 = dataLis[2];

  
                   
                // A zone shorter than 50 gets no dense stirrups; instead havebegin adds one
                // stirrup at sX + 50 to the middle group.
                if (jmqLen1 >= 50)
                {
                    double x = dataLis[0].Jianju;//箍筋间距
                double y = (jmqLen1 - len5 - 50) / x; //根数
                // Count is whole steps + 1, plus one more for any remainder. Example: jmqLen1 =
                // 900, spacing 100, no head ties: y = 8.5, num = 10, stirrups at sX + 50 to sX +
                // 950, len3 drops by 950 and lenOrg becomes sX + 950.
                int num = (int)y + 1;
                if (y % 1 != 0) num++;

                    jmH.SetSL(num);
                    len3 -= (50 + (num - 1) * x) + len5;
                    lenOrg += 50 + (num - 1) * x + len5;

                    List<double> jmq1 = new List<double>();//加密区箍筋x坐标
                    for (int i = 0; i < num; i++)
                    {
                        jmq1.Add(sX + 50 + i * x + len5);
                    }
                    //加入头部拉筋
                    if(len5>=200)
                    {
                        // Head ties are spaced 150 apart starting 100 inside the original start,
                        // and a remainder under 0.3 of a step drops one. Example: len5 = 400 gives
                        // num2 ≈ 1.67, n = 3, ties at orginData[0] - 350, - 250 and - 100,
                        // inserted in ascending order before the zone stirrups.
                        double num2 = (len5-150)/150;
                        int n = (int)num2 + 2;
                        if (num2 % 1 < 0.3) n--;
                        jmH.SetSL(num + n);
                        List<double> lis = new List<double>();
                        for (int i = 0; i < n - 1; i++)
                        {
                            lis.Add(orginData[0] - 100 - i * 150);
                        }
                        lis.Add(orginData[0] - len5 + 50);
                        lis.Reverse();
                        jmq1.InsertRange(0, lis);
                    }
                    
                    jmH.Lis_x = jmq1.ToArray();//将加密区箍筋位置存入
                    dataLis[0] = jmH;//保存回去
                }
                else
                {
                    jmH.SetSL(0);
                    jmH.Lis_x = new double[0];//将加密区箍筋位置存入
                    dataLis[0] = jmH;//保存回去
                    havebegin = true;
                    len3 -= 50;
                    lenOrg += 50;
                }


                // Mirror of the start zone measured back from eX; positions are built descending
                // and reversed so Lis_x ends up ascending. Example: jmqLen2 = 1000, spacing 100: y
                // = 9.5, num = 11, stirrups from eX - 1050 to eX - 50.
                if (jmqLen2 >= 50)
                {
                    double x = dataLis[2].Jianju;//箍筋间距
                    double y = (jmqLen2 - 50 - len6) / x; //根数
                    int num = (int)y + 1;
                    if (y % 1 != 0) num++;
                    jmH2.SetSL(num);
                    len3 -= (50 + (num - 1) * x) + len6;


                    List<double> jmq1 = new List<double>();//加密区箍筋x坐标
                    for (int i = 0; i < num; i++)
                    {
                        jmq1.Add(eX - (50 + i * x + len6));
                    }
                    jmq1.Reverse();
                    //加入头部拉筋
                    if (len6 >= 200)
                    {
                        double num2 = (len6 - 150) / 150;
                        int n = (int)num2 + 2;
                        if (num2 % 1 < 0.3) n--;
                        jmH2.SetSL(num + n);
                        List<double> lis = new List<double>();
                        for (int i = 0; i < n - 1; i++)
                        {
                            lis.Add(orginData[1] + 100 + i * 150);
                        }
                        // The outermost end tie sits 50 inside the moved eX, and the ties are
                        // appended after the zone stirrups.
                        lis.Add(orginData[1] + len6 -50);
                        jmq1.AddRange(lis);
                    }

                    jmH2.Lis_x = jmq1.ToArray();//将加密区箍筋位置存入
                    dataLis[2] = jmH2;//保存回去
                }
                else
                {
                    jmH2.SetSL(0);
                    jmH2.Lis_x = new double[0];//将加密区箍筋位置存入
                    dataLis[2] = jmH2;//保存回去
                    haveend = true;
                    len3 -= 50;
                }


                // The middle count uses whatever length is left after both ends, and a remainder
                // below 0.3 of a spacing removes one stirrup. Example: len3 = 4000, spacing 200:
                // y2 = 20, remainder 0, num3 = 19, stirrups at lenOrg + 200 to lenOrg + 3800,
                // leaving 200 to the first end-zone stirrup.
                double x2 = dataLis[1].Jianju;//箍筋间距
                double y2 = len3 / x2; //根数
                int num3 = (int)y2;
                if (y2 % 1 < 0.3) num3--;
                normalH.SetSL(num3);
                List<double> normal1 = new List<double>();//加密区箍筋x坐标
                // When a zone was skipped, its single stirrup 50 from the span end joins the
                // middle group instead.
                if (havebegin) normal1.Add(sX + 50);
                for (int i = 0; i < num3; i++)
                {
                    normal1.Add(lenOrg + (i + 1) * x2);
                }
                if (haveend) normal1.Add(eX - 50);
                normalH.Lis_x = normal1.ToArray();//将加密区箍筋位置存入
                dataLis[1] = normalH;//保存回去
            }
            else
            {
                var h = dataLis[0];
                double x = dataLis[0].Jianju;//箍筋间距
                
                // This branch runs both when dense zones never applied and when the span is too
                // short for them; only the latter clears the zone lengths and removes entries 1
                // and 2, leaving one group.
                if (!isJiamiNow&&isJiami)//本来是要加密的，但是现在不是，是hrb500的钢筋
                {
                    isJiami = false;
                    jmqLen1 = 0;
                    jmqLen2 = 0;
                    h.Position = 1;
                    if (dataLis.Count == 3)
                        dataLis.RemoveRange(1, 2);
                }
                    // One group covers the span between the two head-tie extensions: num - 1
                    // stirrups step from sX + 50 + len5 and a last one sits at eX - 50 - len6.
                    // Example: 3000 long, spacing 200, no ties: y = 14.5, num = 16, positions 50
                    // to 2850 and 2950 from sX; a remainder under 0.3 drops one.
                    double y = (eX - sX - 100 - len5 - len6) / x; //根数
                int num = (int)y + 2;
                if (y % 1 < 0.3) num--;
                h.SetSL(num);
                List<double> list_x = new List<double>();
                
                for (int i = 0; i < num - 1; i++)
                {
                    list_x.Add(sX + 50 + i * x+len5);
                }
                if (num > 0)
                    list_x.Add(eX - 50 - len6);
                //加入头部拉筋
                if (len5 > 0)
                {
                    double num2 = (len5 - 150) / 150;
                    int n = (int)num2 + 2;
                    if (num2 % 1 < 0.3) n--;
                    num += n;
                    h.SetSL(num);
                    List<double> lis = new List<double>();
                    for (int i = 0; i < n - 1; i++)
                    {
                        lis.Add(orginData[0] - 100 - i * 150);
                    }
                    lis.Add(orginData[0] - len5 + 50);
                    lis.Reverse();
                    list_x.InsertRange(0, lis);
                }
                if (len6 > 0)
                {
                    double num2 = (len6 - 150) / 150;
                    int n = (int)num2 + 2;
                    if (num2 % 1 < 0.3) n--;
                    num += n;
                    h.SetSL(num);
                    List<double> lis = new List<double>();
                    for (int i = 0; i < n - 1; i++)
                    {
                        lis.Add(orginData[1] + 100 + i * 150);
                    }
                    lis.Add(orginData[1] + len6 - 50);
                    list_x.AddRange(lis);
                }
                    h.Lis_x = list_x.ToArray();
                    dataLis[0] = h;
            }
            // Danzhi_num is 1 for a single leg or an odd leg count of 3 or more; Zhi == 1 is
            // tested on its own because (1 - 2) % 2 is -1 in C#.
            for (int i = 0; i < dataLis.Count; i++)
            {
                var h = dataLis[i];

                //确定单支个数
                if ((h.Zhi - 2) % 2 == 1 || h.Zhi == 1)
                    h.Danzhi_num = 1;
                else h.Danzhi_num = 0;
                if (h.Zhi == 1)
                    h.Jiemian = "10" +"侧B向"+h.GetJmH();

                dataLis[i] = h;
            }
            // Runs last because it chooses its group from the list count that this method may just
            // have reduced.
            CalLagouSL();//计算拉勾数量
        }
        /// <summary>
        /// 计算拉勾数量，以及拉勾x轴位置
        /// </summary>
        public void CalLagouSL()
        {
            // With three groups the ties go on the middle group at index 1, otherwise on the only
            // group.
            var jmH = dataLis.Count == 3 ? 1 : 0;//加密区箍筋
            GujinData h = dataLis[jmH];
            List<GangJin> gjLis = LiangGC.ListGJ.OfType<GangJin>().Where(u => u.Layer == "层顶钢筋跨中截面配筋/底钢筋内侧").ToList();//上排 层顶钢筋
            double len1 = orginData[1] - orginData[0];
            // Only top bars reaching into the middle three fifths of the original span count; e.g.
            // a span from 0 to 5000 keeps bars with EX >= 1000 and SX <= 4000. Fewer than two such
            // bars means no ties.
            List<GangJin> gjLis1 = gjLis.Where(u => u.EX >= orginData[0] + len1 / 5 && u.SX <= orginData[1] - len1 / 5).ToList();
            int sl1 = (int)gjLis1.Count() / 2;
            if (sl1 == 0)
            {
                h.Lagou_num = 0;
                h.Lis_lagou_x = new double[0];
                dataLis[jmH] = h;
                return;
            }
            //判断布置间距
            int maxjj = dataLis.Max(u => u.Jianju) * 2;//取顶筋，拉勾间距
            // The current span is the first KuaData whose X plus 80% of its length reaches SX,
            // else the last one.
            KuaData k = LiangGC.Liang.LiangList.Find(u => u.X + u.Lenght * 0.8 >= this.SX);//找到当前跨
            if(k==null)
              k = LiangGC.Liang.LiangList.Last();
            if (k != null && k.guJin.JJ > 0)
                maxjj = Math.Max(k.guJin.JJ, k.guJin.JJ2) * 2;//取顶筋，拉勾间距
            if (k != null && k.LaGou.JJ != 0 )
                maxjj = (int)k.LaGou.JJ;//取拉勾间距
            // Ties start 100 from sX and the count is truncated; e.g. 6000 long with spacing 400
            // gives 5900 / 400 = 14.75, so 14 ties at sX + 100 to sX + 5300.
            int num = (int)((eX - sX - 100) / maxjj);
            h.Lagou_num = num;
            // Diameter and grade are filled only while Lagou_len is still 0, so values already set
            // are kept.
            if (h.Lagou_len == 0)
            {
                h.Lagou_len =(int) LSettingFunc.GetGuJinSet(3, k.Width);//计算拉勾直径
                h.Lagou_jbzj = (Seltetix.JB_ZJ)LSettingFunc.GetLagouJBZJ(k.Height, k.Width);//计算拉勾级别
            }


            double[] lisx = new double[num];
            for (int i = 0; i < num; i++)
            {
                lisx[i] = sX + 100 + i * maxjj;
            }
            h.Lis_lagou_x = lisx;
            dataLis[jmH] = h;

        }
        /// <summary>
        /// 计算箍筋位置，区别为数量，位置
        /// </summary>
        /// <param name="sl"></param>
        public void CalLisX(int sl,int position)
        {
           // Spreads sl stirrups evenly inside one group and overwrites only its Lis_x; SetSL is
           // not called, and a list count other than 1 or 3 changes nothing.
           double[] lisx = new double[sl];

            
            if(dataLis.Count==1)//没有加密区时
            {
                //底下不用计算
                double x1 = (eX - sX - 50) / sl;//均分剩余间距
                for (int i = 0; i < sl; i++)
                {
                    lisx[i] = sX + 50 + i * x1;
                    
                }
                var h = dataLis[0];
                h.Lis_x = lisx;
                dataLis[0] = h;
            }
            else if(dataLis.Count==3)//有加密区时
            {

                    // Zone groups put their first stirrup 50 from the span end and their last at
                    // the zone's inner edge, so sl must be at least 2; the end zone is filled from
                    // eX downward, leaving its Lis_x descending.
                    if (position == 0)//加密区箍筋
                    {
                        double x1 = (jmqLen1 - 50) / (sl - 1);
                        for (int i = 0; i < sl; i++)
                        {
                            lisx[i] = sX + 50 + i * x1;

                        }
                    }
                    else if (position == 2)//加密区箍筋
                    {
                        double x1 = (jmqLen2 - 50) / (sl - 1);
                        for (int i = 0; i < sl; i++)
                        {
                            lisx[i] = eX - 50 - i * x1;

                        }
                    }
                    else if (position == 1)//普通区箍筋
                    {
                        // The middle group splits the gap between the two zones into sl + 1 parts
                        // and leaves both zone edges empty.
                        double x1 = (eX - sX - jmqLen1 - jmqLen2) / (sl + 1);
                        for (int i = 0; i < sl; i++)
                        {
                            lisx[i] = sX + jmqLen1 + (i + 1) * x1;

                        }
                    }
                    var h = dataLis[position];
                    h.Lis_x = lisx;
                    dataLis[position] = h;
                
            }
        }
        /// <summary>
        /// 计算内箍数量，位置
        /// </summary>
        public void CalNeigu()
        {
          // Setting 1 lays every group out evenly; 2 and 3 try the comb layout from bar counts
          // near the span ends; 4 uses the top bars crossing the middle third; any other value
          // changes nothing.
          var junfen=  LiangGC.setting.neiguJunfen;
            var ListAll_Liang_X1 = LiangGC.ListGJ.Where(u => u.Layer == "层顶钢筋跨中截面配筋/底钢筋内侧" && u.CengShu == 1).ToList();
            var ListAll_Liang_X2 = LiangGC.ListGJ.Where(u => u.Layer == "下通长筋内侧" && u.CengShu == 1).ToList();
            double x1 = orginData[0];
            double x2 = orginData[1];
            if (junfen == 1)//按全跨均分
            {
               for(int i=0;i<dataLis.Count;i++)
                {
                    CalNeigu_zhi(i);
                }
                    
            }
            else if (junfen == 2 || junfen == 3)//从跨中1/3开始均分
            {

                // Counts first-layer top bars covering the first sixth of the original span and
                // those covering the last sixth, keeping the larger.
                double len6 = (x2 - x1) / 6;
                int max_shangnum = ListAll_Liang_X1.Where(u => u.SX <= x1 && u.EX >= x1 + len6).ToList().Count;//跨头判定
                int max_shangnum1 = ListAll_Liang_X1.Where(u => u.SX <= x2 - len6 && u.EX >= x2).ToList().Count;//跨头判定
                if (max_shangnum1 > max_shangnum) max_shangnum = max_shangnum1;

                int max_xianum = ListAll_Liang_X2.Where(u => u.SX <= x1 && u.EX >= x1 + len6).ToList().Count;//跨头判定
                int max_xianum1 = ListAll_Liang_X2.Where(u => u.SX <= x2 - len6 && u.EX >= x2).ToList().Count;//跨头判定
                if (max_xianum1 > max_xianum) max_xianum = max_xianum1;
              
               
                for (int i = 0; i < dataLis.Count; i++)
                {
                    // Setting 3 also weighs the bottom-bar count; calXia is false, so only this
                    // top count chooses a table row.
                    int shang = junfen == 2 ? max_shangnum : Math.Max(max_shangnum, max_xianum);
                    bool f= CalNeigu_tuji(i, shang, 0, false);
                    if (!f)
                        CalNeigu_zhi(i);
                }
            }
            else if (junfen == 4)//按梁截面1/3均分
            {
                int max_shang = ListAll_Liang_X1.Where(u => u.SX <= x1 + (x2 - x1) / 3 && u.EX >= x1 + (x2 - x1) / 3 * 2).ToList().Count;

                for (int i = 0; i < dataLis.Count; i++)
                {
                    // The group's leg count acts as a floor for the top-bar count.
                    bool f = CalNeigu_tuji(i, Math.Max(max_shang, dataLis[i].Zhi), 0, false);
                    if (!f)
                        CalNeigu_zhi(i);
                }
            }

        }
        /// <summary>
        /// 计算单支式内箍
        /// </summary>
        public void CalNeigu_zhi(int k)
        {
            var gujinData = dataLis[k];

            // Two legs or fewer need no inner hoops.
            if (gujinData.Zhi <= 2)
            {
                gujinData.Neigu_y2 = new double[0];
                gujinData.Neigu_num = 0;
                dataLis[k] = gujinData;
                return;
            }
            int zhengjinbaojuller = LiangGC.setting.gujinzj_zjbj;//箍筋直径钢筋包护层
           
            // Clear width between the cover lines; the legs split it into Zhi - 1 equal gaps of
            // y1, and each inner hoop is one gap plus the cover on both sides plus neigu_widthadd,
            // then rounded by CeilModulus.
            double neigujuriqulu_mianb1 = gujinData.Jm.W - 2 * zhengjinbaojuller;//内箍净尺面板1
            int zhengjinzjsl = gujinData.Zhi;
            var num = (zhengjinzjsl - 2) / 2;
            gujinData.Neigu_num = num;
            double y1 = neigujuriqulu_mianb1 / (zhengjinzjsl - 1);//内箍净尺面板
            int widget4 = (int)y1 + zhengjinbaojuller * 2;
            int neigu_widthadd= LiangGC.setting.neigu_widthadd;
            widget4 += neigu_widthadd;

            int[] modList = LiangGC.setting.neigu_quzhengmo2;
            if (modList == null)
                modList = new int[] { 1 };
            gujinData.Neigu_jiemian = CeilModulus(widget4, modList) + "C16@" + gujinData.GetJmH();
            gujinData.Neigu_y2 = new double[num * 2];
            //把箍筋内胶的偏移值算好
            for (int i = 0; i < num; i++)
            {
                // Example: W = 300, cover 30, Zhi = 4: clear width 240, y1 = 80, one hoop,
                // Neigu_y2 = {70, -70}, width rounded from 140 plus neigu_widthadd.
                double wed = neigujuriqulu_mianb1 / 2 + zhengjinbaojuller;//净尺+钢筋直径/2
                double wed1 = neigujuriqulu_mianb1 / 2 - zhengjinbaojuller;//净尺+钢筋直径/2
                wed -= (i * 2 + 1) * y1;//从-上边开始画
                wed1 -= (i * 2 + 2) * y1;//从+上边开始画
                gujinData.Neigu_y2[i * 2] = (int)wed;
                gujinData.Neigu_y2[i * 2 + 1] = (int)wed1;
            }
            // With five legs the one hoop covers two gaps, so its lower edge moves down one more
            // y1 and the width is doubled before rounding; e.g. W = 300, cover 30 gives y1 = 60
            // and offsets 90 and -90.
            if (zhengjinzjsl == 5)//这种一个箍筋两个O型筋，所以组合不一样
            {
                gujinData.Neigu_y2[1] = gujinData.Neigu_y2[1] - (int)y1;
                gujinData.Neigu_jiemian = CeilModulus(widget4 * 2, modList) + "C16@" + gujinData.GetJmH();//直径16的内箍钢筋间距除以模

            }
            dataLis[k] = gujinData;
        }
        /// <summary>
        /// 计算梳式内箍
        /// </summary>
        /// <param name="k">箍筋number</param>
        /// <param name="shang">设置的上部筋根数</param>
        /// <param name="xia">设置的下部筋根数</param>
        /// <param name="calXia">这个方法是否考虑下部筋</param>
        ///<return>是否是梳式</return>
        public bool CalNeigu_tuji(int k, int shang, int xia, bool calXia = true)
        {
            int zhengjinbaojuller = LiangGC.setting.gujinzj_zjbj;//箍筋直径钢筋包护层
           
            var gujinData = dataLis[k];
            // Returns true here so the caller does not fall back to CalNeigu_zhi.
            if (gujinData.Zhi <= 2)
            {
                gujinData.Neigu_y2 = new double[0];
                gujinData.Neigu_num = 0;
                dataLis[k] = gujinData;
                return true;
            }

            int zhengjinzjsl = gujinData.Zhi;
             // Only 3, 4 and 6 legs have comb tables; false sends the caller to the even layout.
             bool con = zhengjinzjsl == 3  ||  zhengjinzjsl == 4  ||   zhengjinzjsl == 6;
            if (!con)
                return false;
            // Each row is a top-bar count, a bottom-bar count, then Zhi - 2 gap counts that are
            // summed from the top to place each successive hoop edge.
            int[,] huan3zhi = new int[,] { { 5, 5, 2 } };
            int[,] huan4zhi = new int[,] { { 5, 5, 1, 2 }, { 5, 4, 1, 2 }, { 4, 5, 1, 2 }  , /* 6x(3+1)计算3+3 比如6 6 2 1*/ { 6, 6, 2, 1 }, { 6, 5, 1, 3 }, { 6, 4, 2, 1 }, { 5, 6, 1, 3 }, { 4, 6, 2, 1 }
            , /*7x(1+2) 计算3+5*/{ 7, 7, 2, 2 }, { 7, 6, 2, 2 }, { 7, 5, 2, 2 }
            , /*8x(2+3) 计算5+5*/ { 8, 8, 2, 3 }, { 8, 7, 2, 3 }, { 8, 6, 2, 3 }
            , /*9x(3+2) 计算5+7*/ { 9, 9, 3, 2 }, { 9, 8, 3, 2 }, { 9, 7, 3, 2 }
            , /*10x(4+3) 计算7+7*/ { 10, 10, 3, 3 }, { 10, 9, 3, 3 }, { 10, 8, 3, 3 } };
            //{7,7,1,1,2,1]是上下各一排 上面是7根筋 下面7根筋 总共两根梢棍 布置方式是1-1-2-1=7根筋
            int[,] huan6zhi = new int[,] { { 7, 7, 1, 1, 2, 1 }, { 7, 6, 1, 1, 2, 1},
                             {8, 8, 1, 1, 3, 1 }, { 8, 7, 1, 1, 3, 1 }, { 8, 6, 1, 1, 3, 1 },                             
                            { 9, 9, 1, 2, 2, 2 }, { 9, 8, 1, 2, 2, 2 }, { 9, 7, 1, 2, 2, 2 }  ,
                            { 10, 10, 1, 2, 3, 2 }, { 10, 9, 1, 2, 3, 2 }, { 10, 8, 1, 2, 3, 2 }};

            //设计这些种类应该是为了适应各种内箍数量的情况

            int[,] list;
            if (zhengjinzjsl == 3)
                list = huan3zhi;
            else if (zhengjinzjsl == 4)
                list = huan4zhi;
            else
                list = huan6zhi;
            int[] neigudata = null;

            bool isfind = false;
            for (int i = 0; i < list.GetLength(0); i++)
            {
                // With calXia true a row must match both counts; with false the first row whose
                // top count matches and whose bottom count does not exceed it is taken, e.g. shang
                // = 5 picks {5, 5, 1, 2}.
                if (list[i, 0] == shang && list[i, 1] == xia && calXia == true) isfind = true;
                else if (list[i, 0] == shang && list[i, 1] <= shang && calXia == false)//只设置了上部筋，实际上下部筋等于或小于上部筋根数
                    isfind = true;
                if (isfind)
                {
                    neigudata = new int[zhengjinzjsl - 2];
                    for (int j = 0; j < zhengjinzjsl - 2; j++)
                        neigudata[j] = list[i, j + 2];
                    break;
                }
            }
            if (!isfind) return false;//如果没有就不改变间距以一般输出方式输出

            int max = calXia ? Math.Max(shang, xia) : shang;
            double neigujuriqulu_mianb1 = gujinData.Jm.W - 2 * zhengjinbaojuller;//内箍净尺面板1
            // y1 is the gap between top bars, and the hoop width uses the second gap count when
            // there are two or more as the number of gaps it spans.
            double y1 = neigujuriqulu_mianb1 / (max - 1);//内箍净尺面板
            int diameter = neigudata.Length > 1 ? neigudata[1] : neigudata[0];
            int widget4 = (int)y1 * diameter + 2 * zhengjinbaojuller;
            int neigu_widthadd = LiangGC.setting.neigu_widthadd;
            widget4 += neigu_widthadd;

            int[] modList = LiangGC.setting.neigu_quzhengmo2;
            if (modList == null)
                modList = new int[] { 1 };

            widget4 = CeilModulus(widget4, modList);
            gujinData.Neigu_jiemian = widget4 + "C16@" + gujinData.GetJmH();//直径16的内箍钢筋间距除以模


            // For Zhi = 3 num is 0, so only Neigu_jiemian changes and Neigu_y2 is left empty.
            int num = (zhengjinzjsl - 2) / 2;
            gujinData.Neigu_num = num;
            gujinData.Neigu_y2 = new double[num * 2];
            int shangshu = 0;
            // Example: W = 300, cover 30, Zhi = 4, row {5, 5, 1, 2}: y1 = 60, width 2 * 60 + 60 =
            // 180 before neigu_widthadd and rounding; edges at 150 - 60 = 90 and 90 - 180 = -90,
            // enclosing the second to fourth of five bars.
            for (int i = 0; i < num; i++)
            {
                double wed = neigujuriqulu_mianb1 / 2 + zhengjinbaojuller;//净尺+钢筋直径/2
                double wed1 = neigujuriqulu_mianb1 / 2 - zhengjinbaojuller;//净尺+钢筋直径/2
                shangshu += neigudata[i * 2];
                wed -= (shangshu) * y1;//从-上边开始画
                shangshu += neigudata[i * 2 + 1];
                wed1 -= (shangshu) * y1;//从+上边开始画
                gujinData.Neigu_y2[i * 2] = (int)wed;
                gujinData.Neigu_y2[i * 2 + 1] = (int)wed1;
            }
            dataLis[k] = gujinData;
            return isfind;
        }

        public int ceiling(double num,int intr)
        {
            // Rounds num to the nearest multiple of intr with the halfway point moved down by 0.05
            // of a step; e.g. 184.6 with intr 10 gives 18.51, rounded to 19, so 190. Math.Round's
            // default sends an exact .5 to the even neighbour.
            return (int)(Math.Round((num / intr)+0.05) * intr);
        }
        /// <summary>
        /// 按照模数去整数(如果num大于10且mod数组长度大于1，那么就考虑额外加100去整，目的是箍筋修正成预制构件的状态)
        /// </summary>
        /// <param name="num"></param>
        /// <param name="mod"></param>
        /// <returns></returns>
        public int CeilModulus(double num, int[] mod)
        {
            // temp is num rounded to a whole number; an empty mod returns it and a single mod
            // rounds num to that step.
            int temp = ceiling(num, 1);
            if (mod.Length == 0) return temp;
            else if (mod.Length == 1) return ceiling(num, mod[0]);
            else
            {
                // With several mods, values of 10 or less pass through unchanged.
                if (temp > 10 && mod.Length>1 )
                {
                    if (mod[mod.Length - 1] != 100)
                    {
                        //最后加100修正
                        //箍筋修改成预制构件是带100尾巴的数字，所以需要额外判断mod数组的最后一个值是不是100,如果不是，那么加上一个100
                        
                        int[] temp1 = new int[1];
                        if (mod[0] > 10)
                            temp1[0] = 100;
                        else
                            temp1[0] = mod[0] + 100;
                        // The extra step (mod[0] + 100, or 100 when mod[0] exceeds 10) goes into a
                        // new local array, so the caller's array stays as it was.
                        mod= mod.Concat(temp1).ToArray();

                    }
                    if (temp % 100 == 0 && mod[mod.Length - 1] == 100)
                    {
                        return temp; //这说明本来就符合 预制构件的规格了
                    }
                    //刷新箍筋设置2固定后，temp2修改了，导致出现99.99999999的数字，导致temp%100不正常，所以先减去大概的
                    temp -= (mod[1] - mod[0]) / 3;//尝试去除精度误差

                    int temp2 = temp % 100;
                    for (int j = 0; j < mod.Length; j++)
                    {
                        // Raises the remainder to the first mod not below it, or to the last mod
                        // when none is.
                        if (temp2 <= mod[j] || j == mod.Length-1)
                        {
                            temp = temp + mod[j] - temp2;
                            break;
                        }
                    }
                }
                return temp;
            }
       }
        /// <summary>
        /// Copies each group through its own Copy and orginData into a new array; Y, Bhc_w and
        /// TopLL are not assigned, so the copy keeps the parameterless constructor's values for
        /// them.
        /// </summary>
        public GuJin Copy()
        {
            GuJin newgj = new GuJin();
            newgj.SX = this.SX;
            newgj.EX = this.EX;
            newgj.DataLis=this.DataLis.Select(f=> f.Copy()).ToList();
            newgj.JmqLen1 = this.JmqLen1;
            newgj.JmqLen2 = this.JmqLen2;
            newgj.IsJiami = this.IsJiami;
            newgj.OrginData = this.OrginData.ToArray();
            newgj.Bhc_h = this.Bhc_h;
            newgj.MoveY = this.MoveY;
            newgj.MoveZ = this.MoveZ;
            newgj.Kua = this.Kua;
            return newgj;

        }
    }
}
