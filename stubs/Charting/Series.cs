// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) under Mono, whose own assembly
// is a non-working shell; drawing, zoom and pan are handed to ZedGraph. A Series owns its points
// and may be listed by several charts at once; each chart draws the series it lists.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using ZG = ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : ChartNamedElement
    {
        /// <summary>Charts whose Series collection holds this series.</summary>
        internal readonly List<Chart> Charts = new List<Chart>();

        public Series() { Points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }

        public string LegendText { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        /// <summary>Empty: the chart's palette gives the colour.</summary>
        public Color Color { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public DataPointCollection Points { get; }

        internal void MarkDirty()
        {
            lock (Charts) foreach (var c in Charts) c.MarkDirty();
        }
    }

    public class DataPoint
    {
        public DataPoint() { }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }

        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>Replaces the points with pairs taken from the enumerations (DateTime as OLE date).</summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            var ys = Array.ConvertAll(yValues, y => y.GetEnumerator());
            foreach (var x in xValue)
            {
                var point = new DataPoint { XValue = ToDouble(x), YValues = new double[ys.Length] };
                for (int i = 0; i < ys.Length; i++)
                    point.YValues[i] = ys[i].MoveNext() ? ToDouble(ys[i].Current) : double.NaN;
                Add(point);
            }
        }

        static double ToDouble(object value) =>
            value is DateTime d ? d.ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.MarkDirty(); }
        protected override void SetItem(int index, DataPoint item) { base.SetItem(index, item); series.MarkDirty(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); series.MarkDirty(); }
        protected override void ClearItems() { base.ClearItems(); series.MarkDirty(); }
    }

    /// <summary>Lets a ZedGraph curve read a series' points in place, without copying them.</summary>
    internal sealed class PointListAdapter : ZG.IPointList
    {
        readonly DataPointCollection points;
        public PointListAdapter(DataPointCollection points) { this.points = points; }

        public int Count => points.Count;

        public ZG.PointPair this[int index]
        {
            get
            {
                var p = index < points.Count ? points[index] : null;
                if (p == null || p.YValues == null || p.YValues.Length == 0)
                    return new ZG.PointPair(ZG.PointPair.Missing, ZG.PointPair.Missing);
                return new ZG.PointPair(p.XValue, p.YValues[0]);
            }
        }

        public object Clone() => new PointListAdapter(points);
    }
}
