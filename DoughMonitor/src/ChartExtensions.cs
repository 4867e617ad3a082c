using System.Windows.Forms.DataVisualization.Charting;

namespace DoughMonitor
{
    public static class ChartExtensions
    {
        /// <summary>
        /// Mouse selection zooms into both axes; the zoomed view can then be scrolled.
        /// </summary>
        public static void EnableZoomAndPanControls(this Chart chart)
        {
            foreach (var area in chart.ChartAreas)
            {
                area.CursorX.IsUserEnabled = true;
                area.CursorX.IsUserSelectionEnabled = true;
                area.CursorY.IsUserEnabled = true;
                area.CursorY.IsUserSelectionEnabled = true;
                area.AxisX.ScaleView.Zoomable = true;
                area.AxisY.ScaleView.Zoomable = true;
            }
        }

        /// <summary>
        /// Recalculates the axes for the new points and redraws the chart.
        /// </summary>
        public static void DataAdded(this Chart chart)
        {
            foreach (var area in chart.ChartAreas)
            {
                area.RecalculateAxesScale();
            }
            chart.Invalidate();
        }

        /// <summary>
        /// Undoes every zoom, so the axes show all points again.
        /// </summary>
        public static void ResetZoom(this Chart chart)
        {
            foreach (var area in chart.ChartAreas)
            {
                area.AxisX.ScaleView.ZoomReset(0);
                area.AxisY.ScaleView.ZoomReset(0);
            }
        }
    }
}
