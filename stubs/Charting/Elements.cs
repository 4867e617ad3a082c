// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) under Mono, whose own assembly
// is a non-working shell; drawing, zoom and pan are handed to ZedGraph. These classes only hold
// settings; Chart copies them onto a ZedGraph GraphPane when it draws.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Base of the elements kept in a chart's named collections.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
    }

    public class ChartArea : ChartNamedElement
    {
        internal Chart Chart;

        public ChartArea() { AxisX = new Axis(this); AxisY = new Axis(this); }
        public ChartArea(string name) : this() { Name = name; }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();

        /// <summary>Recomputes the axis ranges from the data (ZedGraph AxisChange) and redraws.</summary>
        public void RecalculateAxesScale() { Chart?.RecalculateAxes(); }
    }

    public class Axis
    {
        internal readonly ChartArea Area;
        internal Axis(ChartArea area) { Area = area; ScaleView = new AxisScaleView(this); }

        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Grid MajorGrid { get; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MinorTickMark { get; } = new TickMark();
        public AxisScaleView ScaleView { get; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class TickMark : Grid { }

    /// <summary>User zoom settings of an axis. ZedGraph keeps one zoom history per pane, so a
    /// reset on either axis of the area resets both.</summary>
    public class AxisScaleView
    {
        readonly Axis axis;
        internal AxisScaleView(Axis axis) { this.axis = axis; }

        public bool Zoomable { get; set; } = true;

        /// <summary>Undoes the last zoom or pan step.</summary>
        public void ZoomReset() { ZoomReset(1); }

        /// <summary>Undoes that many zoom or pan steps; 0 restores the full scale.</summary>
        public void ZoomReset(int numberOfViews) { axis.Area.Chart?.ZoomReset(numberOfViews); }
    }

    /// <summary>A chart area's cursor: IsUserSelectionEnabled turns on ZedGraph's mouse zoom and
    /// pan along that axis (when the axis' ScaleView is Zoomable).</summary>
    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
        public string DockedToChartArea { get; set; } = "NotSet";
        public bool IsDockedInsideChartArea { get; set; } = true;
    }

    public class Title : ChartNamedElement
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public Title(string text, Docking docking, Font font, Color color)
        {
            Text = text; Docking = docking; Font = font; ForeColor = color;
        }

        public string Text { get; set; } = "";
        public Docking Docking { get; set; } = Docking.Top;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
        public Color ForeColor { get; set; } = Color.Black;
    }
}
