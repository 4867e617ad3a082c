// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) under Mono, whose own assembly
// is a non-working shell; drawing, zoom and pan are handed to ZedGraph. Every change to these
// collections marks the owning chart dirty, so its ZedGraph axes are recomputed on the next paint.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        internal readonly Chart Chart;
        readonly string prefix;

        internal ChartNamedElementCollection(Chart chart, string prefix) { Chart = chart; this.prefix = prefix; }

        public T this[string name]
        {
            get
            {
                foreach (var item in this) if (item.Name == name) return item;
                throw new ArgumentException("An element named '" + name + "' cannot be found in the " + GetType().Name + ".");
            }
        }

        internal T Find(string name)
        {
            foreach (var item in this) if (item.Name == name) return item;
            return null;
        }

        internal virtual void Attach(T item) { }
        internal virtual void Detach(T item) { }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (Find(prefix + n) != null) n++;
                item.Name = prefix + n;
            }
            // Unlike MS Chart, which throws an ArgumentException when an element's name is already
            // in the collection, this stub adds the duplicate, and the name indexer then returns
            // the first match.
            base.InsertItem(index, item);
            Attach(item);
            Chart.MarkDirty();
        }

        protected override void SetItem(int index, T item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
            Chart.MarkDirty();
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
            Chart.MarkDirty();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) Detach(item);
            base.ClearItems();
            Chart.MarkDirty();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart, "ChartArea") { }

        public ChartArea Add(string name)
        {
            var area = new ChartArea(name);
            Add(area);
            return area;
        }

        internal override void Attach(ChartArea item) { item.Chart = Chart; }
        internal override void Detach(ChartArea item) { if (item.Chart == Chart) item.Chart = null; }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, "Series") { }

        internal override void Attach(Series item) { lock (item.Charts) item.Charts.Add(Chart); }
        internal override void Detach(Series item) { lock (item.Charts) item.Charts.Remove(Chart); }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart, "Legend") { }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart, "Title") { }

        /// <summary>Adds a title named after, and showing, the given text.</summary>
        public Title Add(string name)
        {
            var title = new Title(name) { Name = name };
            Add(title);
            return title;
        }
    }
}
