/*
 * A serializable holder for the stirrup window's settings. FoldedBeamForm saves and loads it as a
 * binary file. The constructor's values are the defaults used whenever no saved instance can be
 * read.
 */
using System;

namespace FoldedBeam
{
    /// <summary>
    /// 箍筋尺寸窗的设置：钢架性质、截面高度、拉杆数量、拉杆规格、屋面坡度、上下保护层、两侧保护层、屋面板厚、附加数量
    /// </summary>
    [Serializable]
    public class HoopingSetup
    {
        public string StirrupShape;
        public string AnchorLength;
        public string TieBarCount;
        public string TieBarDiameter;
        public string CoverMark;
        public int StirrupTopCover;
        public int StirrupSideCover;
        public int StirrupSpacing;
        public int AdjustmentCount;

        /// <summary>
        /// These defaults apply only to a fresh instance. Deserializing a saved file restores the
        /// stored values instead.
        /// </summary>
        public HoopingSetup()
        {
            StirrupShape = "钢架";
            AnchorLength = "0.1";
            TieBarCount = "1";
            TieBarDiameter = "C12@600";
            CoverMark = "200C";
            StirrupTopCover = 50;
            StirrupSideCover = 50;
            StirrupSpacing = 120;
            AdjustmentCount = 0;
        }
    }
}
