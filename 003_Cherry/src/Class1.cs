/*
 * Builds and updates the edge tables of a scan-line polygon fill. InitScanLineNewEdgeTable turns a
 * closed vertex list into per-row buckets of edges keyed by each edge's lower row. The other
 * helpers step active edges by one row, re-sort them by x and drop edges whose last row has been
 * reached. Each edge carries its current x, the x change per row and its last active row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bamboo;

namespace Cherry
{
    public struct EDGE
    {
        public double xi;
        public double dx;
        public int ymax;

        public EDGE(double v1, double v2, int v3)
        {
            xi = v1;
            dx = v2;
            ymax = v3;
        }

        /// <summary>
        /// EDGE is a struct, so this returns a stepped copy, and a list element must be reassigned,
        /// as UpdateAndResortAet does.
        /// </summary>
        public EDGE UpdateAetEdgeInfo()
        {
            return new EDGE(xi + dx, dx, ymax);
        }
    }
    public static class Class1
    {
        public static int EdgeXiComparator(EDGE e1, EDGE e2)
        {
            if (e1.xi < e2.xi )
            {
                return -1;
            }
            else if(e1.xi > e2.xi )
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Every edge is stepped one row and then ordered by x so that crossings pair up from left
        /// to right.
        /// </summary>
        public static void UpdateAndResortAet(List<EDGE> aet)
        {
            for (int i = 0; i < aet.Count; i++)
            {
                aet[i] = aet[i].UpdateAetEdgeInfo();
            }
            ZAN.OrderBy<EDGE>(aet, EdgeXiComparator);
        }

        public static void RemoveNonActiveEdgeFromAet(List<EDGE> aet, int y)
        {
            // Only edges whose last row equals y are removed, and edges with a larger ymax stay.
            aet.RemoveAll(e => (e.ymax == y));
        }

        /// <summary>
        /// The vertices form a closed ring because indices wrap around. slNet needs a bucket at
        /// (int)Y - ymin for the lower endpoint of every non-horizontal edge.
        /// </summary>
        public static void InitScanLineNewEdgeTable(List<List<EDGE>> slNet, List<Point2D> py, int ymin, int ymax)
        {
            for (int i = 0; i < py.Count; i++)
            {
                Point2D p = py[i];
                Point2D p1 = py[(i + 1) % py.Count];
                Point2D p_1 = py[(i - 1 + py.Count) % py.Count];
                Point2D p2 = py[(i + 2) % py.Count];

                EDGE e;
                // Horizontal edges are skipped, since dx would divide by zero.
                if (p1.Y != p.Y)
                {
                    // For example, an edge from (0,0) to (4,2) gives dx = 4 / 2 = 2.
                    e.dx = (p1.X - p.X) / (p1.Y - p.Y);

                    if (p1.Y > p.Y)
                    {
                        e.xi = p.X;
                        // If the next edge rises or runs flat, this edge stops one row short so
                        // the shared vertex is counted once. A peak keeps its full top row.
                        if (p2.Y >= p1.Y)
                        {
                            // i don't want to include the horizontal parts!
                            e.ymax = (int)p1.Y - 1;
                        }
                        else
                        {
                            e.ymax = (int)p1.Y;
                        }
                        // Insert Edge on ymin line
                        slNet[(int)p.Y - ymin].Insert(0, e);
                    }
                    else
                    {
                        // A descending edge is stored from its lower end p1, and the same
                        // shortening test is applied at p using the previous vertex.
                        e.xi = p1.X;
                        if (p_1.Y >= p.Y)
                        {
                            // i don't want to include the horizontal parts!
                            e.ymax = (int)p.Y - 1;
                        }
                        else
                        {
                            e.ymax = (int)p.Y;
                        }
                        // Insert Edge on ymin line
                        slNet[(int)p1.Y - ymin].Insert(0, e);
                    }
                }
            }
        }
    }
}
