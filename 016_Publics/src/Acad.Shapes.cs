/*
 * Reads the entities of a drawing selection and turns reinforcing-bar shapes into preview data on
 * a grid about 120 units wide. PickShape_Info collects line and polyline vertices, segment
 * lengths, bend angles, a bend score, MText labels and the bar-mark texts into one 13-item
 * ArrayList. TransformCadShapes then reads items 0 to 3 and 6 of that list and maps the
 * coordinates onto the grid, returning point strings, label positions, label texts and a canvas
 * height. jisuanneijiao supplies the interior angle at each polyline vertex.
 * xiugaiwenziduiqifangshi is a separate pass that changes text alignment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ToCAD;

namespace Publics
{
    public partial class Acad : Methods
    {
        /// <summary>
        /// Makes two passes over one selection of everything: the first takes the geometry, and an
        /// optional second collects MText when no marker thickness was found. A fresh selection is
        /// then read for bar marks. height decides the mark pattern (0 for stirrups) and also
        /// becomes item 6, which TransformCadShapes uses as its vertical scale factor; num is
        /// passed through unchanged as item 12.
        /// </summary>
        public ArrayList PickShape_Info(int height, int num, int color)//图形信息
        {
            ArrayList arrayList = new ArrayList();//返回的信息
            List<double[]> list = new List<double[]>();//坐标
            List<double[]> list2 = new List<double[]>();//插入点
            List<string> list3 = new List<string>();//长度
            double num2 = 0.0;//高度
            List<int[]> list4 = new List<int[]>();//角度
            float num3 = 0f;//硬度

            string gkh = "";
            bool thicknessFlag = true;
            BoFang("SignalSEL");
            SelectionSet selectionSets = mySelectionSets("_all", "");
            int count = selectionSets.Count;

            for (int i = 0; i < count; i++)
            {
                // A line adds one flat array {x1, y1, x2, y2}, but no lengths, no angles and no
                // recolouring. As a result, list4 has one entry per polyline, not one per entry of
                // list.
                if (selectionSets[i].ObjectName == "AcDbLine")//无厚度
                {
                    c_Line = selectionSets[i];
                    double[] item = new double[] {
                        c_Line.StartPoint[0], c_Line.StartPoint[1],
                        c_Line.EndPoint[0], c_Line.EndPoint[1]
                    };
                    list.Add(item);
                }
                else if (selectionSets[i].ObjectName == "AcDbPolyline")//有厚度
                {
                    Entity ployLine = selectionSets[i];
                    double[] tempArray;
                    try
                    {
                        // Only the first polyline with a constant width strictly between 20 and 30
                        // and a thickness strictly between 999 and 99999 sets gkh. Clearing
                        // thicknessFlag stops further checks and also skips the MText pass. Errors
                        // from reading these properties are swallowed, so the polyline is still
                        // measured.
                        if (thicknessFlag && ployLine.ConstantWidth > 20 && ployLine.ConstantWidth < 30)//钢筋标识线线宽为25mm
                        {
                            if (ployLine.Thickness > 999 && ployLine.Thickness < 99999)
                            {
                                gkh = Math.Round(ployLine.Thickness).ToString();
                                thicknessFlag = false;
                            }
                        }
                    }
                    catch { }

                    tempArray = null;
                    // A closed polyline gets its first x,y appended so that the closing segment is
                    // measured too. E.g. a closed square's 8 coordinates become 10, which gives 4
                    // segment lengths instead of 3.
                    if (ployLine.Closed)
                    {
                        var tempArray2 = ployLine.Coordinates;
                        tempArray = new double[tempArray2.Length + 2];
                        tempArray2.CopyTo(tempArray, 0);
                        tempArray[tempArray2.Length] = tempArray2[0];
                        tempArray[tempArray2.Length + 1] = tempArray2[1];
                    }
                    else
                        tempArray = ployLine.Coordinates;

                    list.Add(tempArray);//1.折线坐标
                    //计算硬度

                    int[] hdArray = null;//1.角度
                    // An angle needs at least three vertices (more than 5 numbers). A two-point
                    // polyline adds null to list4, which keeps one list4 entry per polyline. There
                    // is one angle per inner vertex, (Length - 4) / 2; e.g. 4 vertices (8 numbers)
                    // give 2.
                    if (tempArray.Length > 5)
                    {
                        hdArray = new int[(tempArray.Length - 4) / 2];
                        double[] point1 = new double[3], point2 = new double[3], point3 = new double[3];
                        int m = 0;
                        // The loop slides a window over three consecutive vertices, and neijiao is
                        // how far the turn departs from straight. Departures from 0.393 to under
                        // 1.178 rad add 0.5 to num3, and from 1.178 to under 1.571 add 2. A right
                        // angle, about 1.5708, still adds 2; smaller or larger departures add
                        // nothing.
                        for (int n = 0; n < tempArray.Length - 5; n += 2)
                        {
                            point1[0] = tempArray[n]; point1[1] = tempArray[n + 1];
                            point2[0] = tempArray[n + 2]; point2[1] = tempArray[n + 3];
                            point3[0] = tempArray[n + 4]; point3[1] = tempArray[n + 5];
                            double hd1 = Utility.AngleFromXAxis(point1, point2);
                            double hd2 = Utility.AngleFromXAxis(point2, point3);
                            double hd = jisuanneijiao(hd1, hd2);//内角角度
                            double neijiao = Math.Abs(hd - 3.14159);
                            if (neijiao > 0.393 && neijiao < 1.178) num3 += 0.5f;
                            else if (neijiao >= 1.178 && neijiao < 1.571) num3 += 2f;
                            // The stored value is the interior angle converted to degrees and
                            // passed to ceiling with 5.
                            hdArray[m] = ceiling((hd / Math.PI) * 180.0, 5);
                            m++;
                        }
                    }
                    list4.Add(hdArray);//1.角度

                    double num4 = 0.0;
                    double num5 = 0.0;
                    // The lengths from all polylines go in drawing order into the single flat
                    // list3, as strings passed to ceiling with 5, so the boundaries between
                    // polylines are not kept.
                    for (int n = 0; n < tempArray.Length - 3; n += 2)
                    {
                        num4 = Math.Abs(tempArray[n + 2] - tempArray[n]);//x
                        num5 = Math.Abs(tempArray[n + 3] - tempArray[(n + 0 + 1)]);//y
                        double d = Math.Sqrt(num4 * num4 + num5 * num5);
                        list3.Add(ceiling(d, 5).ToString());//1.折线长度
                    }
                    selectionSets[i].Color = color;
                }
            }

            //2.数量测量
            if (thicknessFlag)
            {
                // Each MText adds its insertion point to list2 and its trimmed text to gkhList.
                // The first MText's height becomes num2, which stays 0 when there is no MText.
                List<string> gkhList = new List<string>();
                bool containFlag = false;
                for (int i = 0; i < count; i++)
                {
                    if (selectionSets[i].ObjectName == "AcDbMText")
                    {
                        c_Text = selectionSets[i];
                        list2.Add(c_Text.InsertionPoint);
                        gkhList.Add(c_Text.TextString.Trim());
                        if (c_Text.TextString.Trim().Contains("梅线"))
                        {
                            containFlag = true;
                        }
                        if (num2 == 0.0)
                            num2 = c_Text.Height;
                        selectionSets[i].Color = color;//1.插入点
                    }
                }
                // The measured lengths are replaced by the MText texts only if at least one of
                // them contains "梅线". Otherwise list3 keeps the computed lengths, while list2
                // still holds the MText points.
                if (!(gkhList.Count <= 0 || !containFlag))
                    list3 = gkhList;
            }

            //序号
            string text = "";
            string con_zkh = "";
            string otherTxt = "";
            if (count > 0)
            {
                // The marks come from a new selection taken after another BoFang call. Every
                // entity is read through TextString and passed through thgjfh with g_setup's four
                // symbols before matching.
                BoFang("SignalSEL");
                selectionSets = mySelectionSets("_all", "");
                for (int i = 0; i < selectionSets.Count; i++)
                {
                    c_Text = selectionSets[i];
                    string str = c_Text.TextString.Trim();
                    str = thgjfh(str, g_setup.yjgfh, g_setup.ejgfh, g_setup.sjgfh, g_setup.sijgfh);

                    // A straight-bar mark is a letter, optional dashes, digits, "@" and digits,
                    // e.g. "A-12@150"; with height 0 the "@" part is not required. Only the first
                    // two entities can add to text, each contributing the part before its first
                    // space. The first other match of a letter, one dash and digits, e.g. "B-3",
                    // becomes con_zkh, and everything else is concatenated into otherTxt.
                    string patten = @"^[a-zA-Z]-*\d+@\d+";//直条
                    if (height == 0) patten = @"^[a-zA-Z]-*\d+";//箍筋
                    if (i < 2 && Regex.IsMatch(str, patten))
                    {
                        text += str.Split(' ')[0];
                    }
                    else if (con_zkh == "" && Regex.IsMatch(str, "^[a-zA-Z]-\\d+"))
                    {
                        Match match = Regex.Match(str, "^[a-zA-Z]-\\d+");
                        con_zkh = match.Value;
                    }
                    else
                        otherTxt += str;
                }
            }
            // Result by index: 0 vertex arrays, 1 MText points, 2 lengths or labels, 3 text
            // height, 4 angle arrays, 5 bend score, 6 height, 7 mark text, 8 con_zkh, 9 otherTxt,
            // 10 gkh or "", 11 "hj" when no gkh was found, 12 num. TransformCadShapes unboxes item
            // 3 as a double and item 6 as an int, so these positions and types must stay.
            arrayList.Add(list);//点坐标
            arrayList.Add(list2);//插入点
            arrayList.Add(list3);//长度
            arrayList.Add(num2);//高度
            arrayList.Add(list4);//角度
            arrayList.Add(num3);//硬度
            arrayList.Add(height);

            arrayList.Add(text);//编号
            arrayList.Add(con_zkh);//直钢筋
            arrayList.Add(otherTxt);
            arrayList.Add(thicknessFlag ? "" : gkh);
            arrayList.Add(thicknessFlag ? "hj" : "");
            arrayList.Add(num);
            return arrayList;
        }

        /// <summary>
        /// 计算内角
        /// </summary>
        /// <param name="hd1">方位角一</param>
        /// <param name="hd2">方位角二</param>
        /// <returns>内角</returns>
        private double jisuanneijiao(double hd1, double hd2)
        {
            // Works on angles measured from the x axis: π − hd1 + hd2, reduced by 2π when above π,
            // gives the interior angle. E.g. a straight run (hd1 = hd2 = 0) gives π. Turning from
            // 0 to π/2 gives 3π/2, which is reduced to −π/2 and returned as π/2.
            double aa = Math.Abs(Math.PI - hd1 + hd2);
            if (aa > Math.PI) aa -= Math.PI  * 2;//钢筋方向改回x轴方向
            return Math.Abs(aa);
        }

        /// <summary>
        /// Returns {vertex string, label positions, label texts, canvas height}, with all four ""
        /// when there are no shapes or the shapes have no extent. Y is flipped so that it grows
        /// downwards. Horizontal and general shapes use ";" between the points of a shape and ","
        /// between shapes; vertical shapes use the reverse.
        /// </summary>
        public string[] TransformCadShapes(ArrayList shapesList)
        {
            string[] result = { "", "", "", "" };
            //获得120×120坐标
            int KCGK = (int)shapesList[6];
            // GJB is a target grid height: 6 when item 6 is 0 (then used only for shapes at least
            // 20 times wider than tall), otherwise nine times item 6, e.g. 2 gives 18.
            int GJB = 6;
            if (KCGK != 0)
            {
                GJB = 9 * KCGK;
            }
            List<double[]> list1 = (List<double[]>)shapesList[0];
            List<double[]> list2 = (List<double[]>)shapesList[1];
            List<string> list3 = (List<string>)shapesList[2];
            float height = (float)(double)shapesList[3];
            if (list1.Count == 0)
            {
                return result;
            }
            List<double> mList = new List<double>();
            List<double> nList = new List<double>();

            float xMax = 0f;
            float xMin = 0f;
            float yMax = 0f;
            float yMin = 0f;
            for (int i = 0; i < list1.Count; i++)
            {
                int j;
                for (j = 0; j < list1[i].Length / 2; j++)
                {
                    float mi = (float)list1[i][j * 2];
                    // Drawing y is negated before the extremes are taken, so xMin and yMin become
                    // the origin of every later mapping.
                    float ni = (float)-list1[i][j * 2 + 1];
                    mList.Add(mi);
                    nList.Add(ni);
                }
            }
            // Each label adds two y values, its negated insertion y and that value minus the text
            // height, so the box takes in the text above the insertion point. Label x values are
            // not added, so labels can fall outside the range and are clamped later.
            for (int i = 0; i < list2.Count; i++)
            {
                float ni = (float)-list2[i][1];
                float ni2 = (float)-list2[i][1] - height;
                nList.Add(ni);
                nList.Add(ni2);
            }
            mList.Sort();
            nList.Sort();
            xMin = (float)mList[0];
            xMax = (float)mList[mList.Count - 1];
            yMin = (float)nList[0];
            yMax = (float)nList[nList.Count - 1];

            int butt_blank = 3;//箍筋上下空
            int butt_height = 84;//箍筋高度
            float btt_x = 0,btt_y = 0;
            int btt_x_num = 0, btt_y_num = 0;
            float picW = xMax - xMin;
            float picH = yMax - yMin;
            // Coincident points have no extent to scale, so the empty result is returned.
            if (picW == 0 && picH == 0) return result;

            // For a horizontal shape the width is scaled to 120 units, so btt_x_num comes out at
            // or near 0 and x runs from 30 to 150 at a fixed y of 22. E.g. picW 3000 gives btt_x
            // 25, and a point 1500 right of xMin lands at x 90. Label x is clamped to 3..150, and
            // the canvas height is 45.
            if (picH == 0)//钢筋水平
            {
                btt_y_num = 22;
                btt_x = picW / 120f;
                btt_x_num = 60 - (int)(picW / btt_x / 2f);
                for (int i = 0; i < list1.Count; i++)
                {
                    if (!result[0].Equals(""))
                    {
                        result[0] += ",";
                    }
                    int j;
                    for (j = 0; j < list1[i].Length / 2; j++)
                    {
                        int nextCircle_x = (int)((list1[i][j * 2] - xMin) / btt_x + 30 + btt_x_num);
                        int nextCircle_y = btt_y_num;
                        result[0] = result[0] + string.Concat(nextCircle_x, ",", nextCircle_y);
                        if (j != list1[i].Length / 2 - 1)
                        {
                            result[0] += ";";
                        }
                    }
                }
                for (int i = 0; i < Math.Min(list2.Count, list3.Count); i++)
                {
                    int nextCircle_x = (int)((list2[i][0] - xMin) / btt_x + 30 + btt_x_num);
                    if (nextCircle_x < 3)
                    {
                        nextCircle_x = 3;
                    }
                    else if (nextCircle_x > 150)
                    {
                        nextCircle_x = 150;
                    }
                    int nextCircle_y = btt_y_num;
                    if (!result[1].Equals(""))
                    {
                        result[1] += ",";
                        result[2] += ";";
                    }
                    result[1] = result[1] + string.Concat(nextCircle_x, ",", nextCircle_y);
                    result[2] += list3[i];
                }
                result[3] = 45.ToString();
                return result;
            }
            else if (picW == 0)
            {
                // For a vertical shape x is fixed at 90 and the height is scaled to 39 units,
                // placed from y 6 to 45 by the two offsets of 3. Labels are not clamped here.
                btt_x_num = 90;
                btt_y = picH / 39f;
                btt_y_num = 3;
                for (int i = 0; i < list1.Count; i++)
                {
                    if (!result[0].Equals(""))
                    {
                        result[0] += ";";
                    }
                    int j;
                    for (j = 0; j < list1[i].Length / 2; j++)
                    {
                        int nextCircle_x = btt_x_num;
                        int nextCircle_y = (int)((-list1[i][j * 2 + 1] - yMin) / btt_y + 3.0 + btt_y_num);
                        result[0] = result[0] + string.Concat(nextCircle_x, ",", nextCircle_y);
                        if (j != list1[i].Length / 2 - 1)
                        {
                            result[0] += ",";
                        }
                    }
                }
                for (int i = 0; i < Math.Min(list2.Count, list3.Count); i++)
                {
                    int nextCircle_x = btt_x_num;
                    int nextCircle_y = (int)((-list2[i][1] - yMin) / btt_y + 3.0 + btt_y_num);
                    if (!result[1].Equals(""))
                    {
                        result[1] += ";";
                        result[2] += ",";
                    }
                    result[1] = result[1] + string.Concat(nextCircle_x, ",", nextCircle_y);
                    result[2] += list3[i];
                }
                result[3] = 45.ToString();
                return result;
            }
            else
            {
                bool value2 = false;
                float num10 = picW / picH;
                // value2 marks shapes more than ten times wider than tall; their labels are pushed
                // to the edges further down.
                if (num10 > 10f)
                {
                    value2 = true;
                }
                // When item 6 is 0, the scale follows r = picW/picH. r ≥ 20 fits 120 by 6 units; r
                // ≥ about 1.43 uses one scale with the width at 120; r ≥ about 0.95 fits 120 by
                // 84; r ≥ about 0.14 uses one scale with the height at 84; anything narrower fits
                // 12 by 84. E.g. 2000 by 1000 (r = 2) gives btt_x = btt_y ≈ 16.7 and fills 120 by
                // 60.
                if (KCGK == 0)
                {
                    if (num10 >= 120f / GJB)
                    {
                        btt_x = picW / 120f;
                        btt_y = picH / (float)GJB;
                    }
                    else if (num10 >= 120f / butt_height)
                    {
                        btt_x = picW / 120f;
                        btt_y = btt_x;
                    }
                    else if (num10 >= 120f / butt_height / 1.5f)
                    {
                        btt_x = picW / 120f;
                        btt_y = picH / (float)butt_height;
                    }
                    else if (num10 >= 12f / (float)butt_height)
                    {
                        btt_y = picH / (float)butt_height;
                        btt_x = btt_y;
                    }
                    else
                    {
                        btt_y = picH / (float)butt_height;
                        btt_x = picW / 12f;
                    }
                }
                else
                {
                    // Otherwise the shape is stretched to 120 units wide and GJB units high,
                    // whatever its proportions.
                    btt_x = picW / 120f;
                    btt_y = picH / (float)GJB;
                }
                int num11 = butt_height;
                // num11 is the drawing height and is at least 39. Above that, the scaled height
                // plus both 3-unit margins is rounded to a multiple of 15, with +0.4 rounding up
                // once the fraction passes about 0.1, and the margins are then taken off. E.g.
                // scaled 50: 56/15 + 0.4 ≈ 4.13, which rounds to 4, giving 60 − 6 = 54 and a
                // canvas of 60.
                if (picH / btt_y < (float)(45 - 2 * butt_blank))
                {
                    num11 = 45 - 2 * butt_blank;
                }
                else
                {
                    float num12 = picH / btt_y;
                    double num13 = Math.Round(((picH / btt_y + (float)(2 * butt_blank)) / 15f + 0.4), 0) * 15.0;
                    num11 = (int)Math.Round(((picH / btt_y + (float)(2 * butt_blank)) / 15f + 0.4), 0) * 15 - 2 * butt_blank;
                }
                result[3] = (num11 + 2 * butt_blank).ToString();
                // These offsets centre the shape vertically in num11 and horizontally on grid x
                // 90, so a shape 120 units wide spans 30 to 150.
                btt_y_num = num11 / 2 - (int)(picH / btt_y / 2f);
                btt_x_num = 60 - (int)(picW / btt_x / 2f);
                for (int i = 0; i < list1.Count; i++)
                {
                    if (!result[0].Equals(""))
                    {
                        result[0] += ",";
                    }
                    int j;
                    for (j = 0; j < list1[i].Length / 2; j++)
                    {
                        int nextCircle_x = (int)((list1[i][j * 2] - xMin) / btt_x + 30f + (float)btt_x_num);
                        int nextCircle_y = (int)((-list1[i][j * 2 + 1] - yMin) / btt_y + (float)butt_blank + (float)btt_y_num);
                        result[0] = result[0] + string.Concat(nextCircle_x, ",", nextCircle_y);
                        if (j != list1[i].Length / 2 - 1)
                        {
                            result[0] += ";";
                        }
                    }
                }
                for (int i = 0; i < Math.Min(list2.Count, list3.Count); i++)
                {
                    // Labels shift right by 3 units per character before clamping: below 30 goes
                    // to 15 and above 164 to 164. For very flat shapes the limits tighten to below
                    // 40 and above 130, so their labels sit at one edge or the other.
                    float first = ((string)list3[i]).Length * 3;
                    int nextCircle_x = (int)((list2[i][0] - xMin) / btt_x + 30f + first + (float)btt_x_num);
                    if (nextCircle_x < 30)
                    {
                        nextCircle_x = 15;
                    }
                    else if (nextCircle_x > 164)
                    {
                        nextCircle_x = 164;
                    }
                    if (value2 && nextCircle_x < 40)
                    {
                        nextCircle_x = 15;
                    }
                    else if (value2 && nextCircle_x > 130)
                    {
                        nextCircle_x = 164;
                    }
                    // Label y uses the top of the text without the 3-unit margin and is clamped to
                    // 0..77.
                    int nextCircle_y = (int)((-list2[i][1] - height - yMin) / btt_y + (float)btt_y_num);
                    if (nextCircle_y < 0)
                    {
                        nextCircle_y = 0;
                    }
                    else if (nextCircle_y > butt_height + butt_blank - 10)
                    {
                        nextCircle_y = butt_height + butt_blank - 10;
                    }
                    if (!result[1].Equals(""))
                    {
                        result[1] += ",";
                        result[2] += ";";
                    }
                    result[1] = result[1] + string.Concat(nextCircle_x, ",", nextCircle_y);
                    result[2] += list3[i];
                }
                return result;
            }
        }

        /// <summary>
        /// Changes the alignment of the selected texts: bottom-left becomes left and bottom-right
        /// becomes right, and any other alignment is left as it is.
        /// </summary>
        public string[] xiugaiwenziduiqifangshi()
        {

            SelectionSet allpSet = mySelectionSets("_all", "");
            BoFang("SignalSEL");
            int count = allpSet.Count;
            string[] results= new string[count];
            for (int i = 0; i < count; i++)
            {
                c_Text = allpSet[i];
                if (c_Text.Alignment == Entity.acAlignment.AcAlignmentBottomLeft)
                {
                    c_Text.Alignment = Entity.acAlignment.AcAlignmentLeft;
                }
                else if (c_Text.Alignment == Entity.acAlignment.AcAlignmentBottomRight)
                {
                    c_Text.Alignment = Entity.acAlignment.AcAlignmentRight;
                }
            }
            return results;
        }
    }

}
