/*
 * Holds one chart pane's settings and data for ZedGraph: visibility flags, axis and font text,
 * sizes and ranges, colors, X and Y value arrays, and the GraphPane, rolling point list and line
 * curve that draw them. It has no logic; every member is an auto-property that callers fill and
 * read.
 */
using System.Drawing;
using ZedGraph;

namespace new_ixnetix_180925
{
    class Pane_Format_Data
    {
        public bool IsAxisVisible { set; get; }
        public bool IsMajorGridVisible { set; get; }
        public bool IsMinorGridVisible { set; get; }
        public bool IsPaneHaveBorder { set; get; }
        public bool IsAntiAlias { set; get; }
        public bool IsLegendHaveBorder { set; get; }



        public string AxisName { set; get; }
        public string FontName { set; get; }
        public string AxisType { set; get; }
        public string XAxisName { set; get; }
        public string Format { set; get; }
        public string LegendFont { set; get; }
        public string GraphStile { set; get; }

        public int PaneNomber { set; get; }
        public int FontSize { set; get; }
        public int MaxXValue { set; get; }
        public int MinXValue { set; get; }
        public int MajorDash { set; get; }
        public int MinorDash { set; get; }
        public int GraphLineWidth { set; get; }
        public int SymbolSize { set; get; }
        public int AxisLableAngle { set; get; }

        public Color GraphColor { set; get; }

        /// <summary>
        /// Grid, scale and fill colors are kept as int arrays rather than Color values; their
        /// layout is set by whoever fills them.
        /// </summary>
        public int[] MajorGridColorArray { set; get; }
        public int[] MinorGridColorArray { set; get; }
        public int[] ScaleColor { set; get; }
        public int[] GraphFillColorArray { set; get; }


        /// <summary>
        /// XAxisData and YAxisData are separate arrays, and nothing here keeps their lengths equal.
        /// </summary>
        public double[] XAxisData { set; get; }
        public double[] YAxisData { set; get; }

        /// <summary>
        /// These reference-type properties stay null until a caller assigns them.
        /// </summary>
        public GraphPane Pane { set; get; }
        public RollingPointPairList RollingPointPairList { set; get; }
        public LineItem LineGraph { set; get; }

    }
}
