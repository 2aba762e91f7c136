/*
 * Represents a bar as a polyline of 3D points from start to end, and merges bars that follow one
 * another along X. The start and end properties edit the first and last points in place and keep
 * LX and RX equal to their X values. Rjoin extends this bar with another one, either stretching
 * its end or adding points where the two bars are offset in Y or Z.
 */
using System;
using System.Collections.Generic;

namespace Seltetix
{
    public struct JinPoint
    {
        public double X;
        public double Y;
        public double Z;
        public JinPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class BeamJin
    {
        public JB_ZJ ZJ;
        public bool SB;
        public bool EB;
        /// <summary>
        /// Starts with exactly two points; Rjoin reads PS[PS.Count - 2], so it needs at least two.
        /// </summary>
        public List<JinPoint> PS = new List<JinPoint>();
        public int[] LD;
        public int[] RD;

        public int Pai = 4;
        public int Tg = 4;

        public double LX;
        public double RX;

        public BeamJin(JB_ZJ_B jb, double sx, double ex, double sy, double ey, double sz, double ez)
        {
            ZJ = jb.JB_ZJ;
            // Both end flags start from the single flag on jb.
            SB = EB = jb.B;
            PS.Add(new JinPoint(sx, sy, sz));
            PS.Add(new JinPoint(ex, ey, ez));

            LX = sx;
            RX = ex;
        }
        public double SX
        {
            get { return PS[0].X; }
            set
            {
                // JinPoint is a struct, so the point is copied, changed and stored back.
                JinPoint j = PS[0];
                j.X = value;
                PS[0] = j;

                LX = j.X;
                RX = EX;
            }
        }
        public double SY { get { return PS[0].Y; } set { JinPoint j = PS[0]; j.Y = value; PS[0] = j; } }
        public double SZ { get { return PS[0].Z; } set { JinPoint j = PS[0]; j.Z = value; PS[0] = j; } }
        public double EX
        {
            get { return PS[PS.Count - 1].X; }
            set
            {
                JinPoint j = PS[PS.Count - 1];
                j.X = value;
                PS[PS.Count - 1] = j;

                LX = SX;
                RX = j.X;
            }
        }
        public double EY { get { return PS[PS.Count - 1].Y; } set { JinPoint j = PS[PS.Count - 1]; j.Y = value; PS[PS.Count - 1] = j; } }
        public double EZ { get { return PS[PS.Count - 1].Z; } set { JinPoint j = PS[PS.Count - 1]; j.Z = value; PS[PS.Count - 1] = j; } }

        public void Rjoin(BeamJin j)
        {
            // First clips this bar's end to j's end when it reaches further.
            if (EX > j.EX) EX = j.EX;

            if (j.SX > EX)
            {
                // Ends within 5 in both Y and Z count as in line, so the end just moves to j's
                // end; otherwise j's points are appended, leaving a step between the bars.
                if (Math.Abs(j.SY - EY) <= 5 && Math.Abs(j.SZ - EZ) <= 5)
                {
                    EX = j.EX;
                }
                else
                {
                    PS.AddRange(j.PS);
                }
            }
            else if (j.EX > EX)
            {
                JinPoint js = j.PS[0];
                if (Math.Abs(js.Y - EY) <= 5 && Math.Abs(j.SZ - EZ) <= 5)
                {
                    EX = j.EX;
                }
                else
                {
                    js.X = EX;
                    // js.X was set before EX moves, so it keeps the old end. E.g. with EX 3000,
                    // previous point at X 0 and j ending at 6000, the end moves to 2900 and js to
                    // 3100, then j's second point follows. Each shift happens only when 100 of
                    // room remains beside the neighbouring point.
                    bool B = EX - 100 > PS[PS.Count - 2].X;
                    bool A = EX + 100 < j.EX;
                    if (B) EX -= 100;
                    if (A) js.X += 100;
                    PS.Add(js);
                    PS.Add(j.PS[1]);
                }
            }

            // The merged bar takes j's end flag and refreshes LX and RX.
            EB = j.EB;
            LX = SX;
            RX = EX;
        }
    }
}
