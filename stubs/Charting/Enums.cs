// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) under Mono, whose own assembly
// is a non-working shell; drawing, zoom and pan are handed to ZedGraph. Only the members the
// project uses are declared; enum values match the real API.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line = 3, FastLine = 6 }

    public enum ChartColorPalette { None = 0, Bright = 1, BrightPastel = 12 }

    public enum ChartDashStyle { Dash = 1, Solid = 5 }

    public enum Docking { Top = 0, Right = 1, Bottom = 2, Left = 3 }

    public enum ChartImageFormat { Png = 1 }
}
