/*
 * Ties one head to one dough template for a run and logs what its probe reports. The constructor
 * builds several parts: a RaisingPowerProbe, a CurrentDataControl, a DataTable with a "Time"
 * column plus one double column per ActiveSeries value, and one chart Series per value. Each probe
 * output passes through RaisingPowerProbe_OutputPublished, which adds at most one row per
 * logging-interval step under the table's lock. It then re-raises the output and, when a row was
 * added, DataPublished. Close undoes both subscriptions and disposes the panel, while stopping the
 * probe is left to StopMeasurement.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;

namespace DoughMonitor
{
    /// <summary>
    /// One run of a head with a template: the probe, its chart series, its logged rows and its
    /// current-data panel.
    /// </summary>
    public class RppLink
    {
        public class RppLinkEventArgs : EventArgs { }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by all links, and Interlocked.Increment in the constructor keeps ids unique
        /// across threads, so the first link gets 1.
        /// </summary>
        private static int lastId;
        /// <summary>
        /// Start of the next grid step, in ticks of the probe's TimeSinceStart; no row is logged
        /// before it. It is read and written only under the DataTable lock.
        /// </summary>
        private long nextRowTicks;

        public RppLink(HeadInfo headInfo, DoughTemplate doughTemplate)
        {
            Id = Interlocked.Increment(ref lastId);
            HeadInfo = headInfo;
            DoughTemplate = doughTemplate;
            Initialized = headInfo.RppCom != null && headInfo.ComIsActive;
            RaisingPowerProbe = new RaisingPowerProbe(headInfo, doughTemplate);
            // Close removes this handler; as long as it stays subscribed, every probe output keeps
            // adding rows to this link.
            RaisingPowerProbe.OutputPublished += RaisingPowerProbe_OutputPublished;
            CurrentDataControl = new CurrentDataControl { Text = headInfo.CustomName + " - " + doughTemplate.Title };

            // Columns are named by ActiveSeries.ToString(), and both BindData and the output
            // handler look them up by that name, so renaming an enum value renames its column.
            DataTable.Columns.Add("Time", typeof(double));
            foreach (ActiveSeries series in Enum.GetValues(typeof(ActiveSeries)))
            {
                DataTable.Columns.Add(series.ToString(), typeof(double));
                // All eight series get the head's CustomName as their name, so the series of one
                // link share a single name.
                var chartSeries = new Series(headInfo.CustomName)
                {
                    LegendText = headInfo.CustomName,
                    ChartType = SeriesChartType.FastLine,
                    Color = headInfo.CustomColor,
                    BorderWidth = 2
                };
                switch (series)
                {
                    case ActiveSeries.ProducedVolume: VolumeSeries = chartSeries; break;
                    case ActiveSeries.ProducedFactorVolume: FactorVolumeSeries = chartSeries; break;
                    case ActiveSeries.DoughVolume: DoughVolumeSeries = chartSeries; break;
                    case ActiveSeries.GasRetentionCapacity: GasRetentionCapacitySeries = chartSeries; break;
                    case ActiveSeries.Flow: FlowSeries = chartSeries; break;
                    case ActiveSeries.Pressure: PressureSeries = chartSeries; break;
                    case ActiveSeries.Temperature: TemperatureSeries = chartSeries; break;
                    // Concentration and any value not listed above land here, so an added
                    // ActiveSeries value would replace ConcentrationSeries; SeriesOf has the same
                    // default.
                    default: ConcentrationSeries = chartSeries; break;
                }
            }
            // A head without a panel gives a link that no click activates, and Close checks for
            // null in the same way.
            if (headInfo.HeadInfoControl != null)
                headInfo.HeadInfoControl.Click += HeadInfoControl_Click;
            log.Debug("*" + Id + "* link for " + headInfo.CustomName + " with " + doughTemplate.Title + ", initialized: " + Initialized);
        }

        public int Id { get; }
        public HeadInfo HeadInfo { get; }
        public DoughTemplate DoughTemplate { get; }
        public RaisingPowerProbe RaisingPowerProbe { get; }
        public CurrentDataControl CurrentDataControl { get; }
        public CalibrationForm CalibrationDialog { get; set; }
        /// <summary>True when the head was connected when the link was made.</summary>
        public bool Initialized { get; }
        public bool ReportCreated { get; set; }
        /// <summary>
        /// A row every LoggingInterval_sec: "Time" in minutes and a column per ActiveSeries name.
        /// Lock it while reading; rows are added on the reading threads.
        /// </summary>
        public DataTable DataTable { get; } = new DataTable("Measurement");
        public Series VolumeSeries { get; }
        public Series FactorVolumeSeries { get; }
        public Series DoughVolumeSeries { get; }
        public Series FlowSeries { get; }
        public Series PressureSeries { get; }
        public Series GasRetentionCapacitySeries { get; }
        public Series TemperatureSeries { get; }
        public Series ConcentrationSeries { get; }

        public event EventHandler<OutputPublishedEventArgs> OutputPublished;
        public event EventHandler<DataPublishedEventArgs> DataPublished;
        public event EventHandler<RppLinkEventArgs> Activated;
        public event EventHandler<RppLinkEventArgs> ActivationRequested;

        /// <summary>
        /// The first step of a start: from here on the head counts as started, so the concentration
        /// timer sends no request that would wait for the valve commands and land inside the run.
        /// </summary>
        public Task<bool> OpenAndSetValve()
        {
            HeadInfo.Status = HeadStatus.Started;
            // RppCom is used without a null check, so on a link whose head has no RppCom this
            // throws NullReferenceException after Status is already Started.
            return HeadInfo.RppCom.OpenAndSetValve();
        }

        public Task StartMeasurement() => RaisingPowerProbe.StartMeasurement();

        public Task StopMeasurement() => RaisingPowerProbe.StopMeasurement();

        public Task<bool> SetValveState(RppCom.ValveState valveState) => HeadInfo.RppCom.SetValveState(valveState);

        /// <summary>Makes this the GUI's active link; its current data show on the next click.</summary>
        public void Activate()
        {
            // Only raises Activated; making CurrentDataControl visible is left to the click
            // handler.
            Activated?.Invoke(this, new RppLinkEventArgs());
        }

        public void Deactivate()
        {
            CurrentDataControl.Visible = false;
        }

        public void Close()
        {
            // Unsubscribing first keeps new outputs from reaching this link before the panel is
            // disposed. The probe itself keeps running unless StopMeasurement was called.
            RaisingPowerProbe.OutputPublished -= RaisingPowerProbe_OutputPublished;
            if (HeadInfo.HeadInfoControl != null)
                HeadInfo.HeadInfoControl.Click -= HeadInfoControl_Click;
            CurrentDataControl.Dispose();
            log.Debug("*" + Id + "* closed");
        }

        /// <summary>Puts the logged column of the given value into its series.</summary>
        public void BindData(ActiveSeries activeSeries)
        {
            double[] times, values;
            // Rows are copied under the lock and bound outside it, so the chart binding never
            // holds the table against the reading threads that add rows.
            lock (DataTable)
            {
                var rows = DataTable.Rows.Cast<DataRow>().ToList();
                // The casts hold because the output handler fills every column of every row it
                // adds.
                times = rows.Select(r => (double)r["Time"]).ToArray();
                values = rows.Select(r => (double)r[activeSeries.ToString()]).ToArray();
            }
            // DataBindXY replaces the series' points with the copied arrays, so each call redraws
            // the whole logged column.
            SeriesOf(activeSeries).Points.DataBindXY(times, values);
        }

        internal Series SeriesOf(ActiveSeries activeSeries)
        {
            switch (activeSeries)
            {
                case ActiveSeries.ProducedVolume: return VolumeSeries;
                case ActiveSeries.ProducedFactorVolume: return FactorVolumeSeries;
                case ActiveSeries.DoughVolume: return DoughVolumeSeries;
                case ActiveSeries.GasRetentionCapacity: return GasRetentionCapacitySeries;
                case ActiveSeries.Flow: return FlowSeries;
                case ActiveSeries.Pressure: return PressureSeries;
                case ActiveSeries.Temperature: return TemperatureSeries;
                default: return ConcentrationSeries;
            }
        }

        private void RaisingPowerProbe_OutputPublished(object sender, OutputPublishedEventArgs e)
        {
            var output = e.Output;
            var ticks = output.TimeSinceStart.Ticks;
            bool rowAdded = false;
            lock (DataTable)
            {
                // The stopped probe repeats its last output, which must not log a second row.
                if (DataTable.Rows.Count == 0 || ticks >= nextRowTicks)
                {
                    var row = DataTable.NewRow();
                    row["Time"] = output.TimeSinceStart.TotalMinutes;
                    foreach (ActiveSeries series in Enum.GetValues(typeof(ActiveSeries)))
                        row[series.ToString()] = output[series];
                    DataTable.Rows.Add(row);
                    // Rows keep to the interval's grid, however the readings jitter.
                    var step = TimeSpan.FromSeconds(Math.Max(1, DoughTemplate.LoggingInterval_sec)).Ticks;
                    // Example: a 30 s interval gives a step of 300,000,000 ticks. A row logged at
                    // 47 s gives 470,000,000 / 300,000,000 = 1, so nextRowTicks becomes 2 steps,
                    // which is 60 s. A reading at 59.9 s is then skipped, while one at 61 s is
                    // logged and moves the mark to 90 s.
                    nextRowTicks = (ticks / step + 1) * step;
                    rowAdded = true;
                }
            }
            // Both events fire after the lock is released, so a subscriber that waits on a thread
            // calling BindData cannot deadlock with this one. OutputPublished fires for every
            // output, repeats included.
            OutputPublished?.Invoke(this, e);
            if (rowAdded)
                DataPublished?.Invoke(this, new DataPublishedEventArgs(DataTable));
        }

        private void HeadInfoControl_Click(object sender, EventArgs e)
        {
            // The panel is shown first, then Activated and ActivationRequested fire in that order
            // on the thread that handled the click.
            CurrentDataControl.Visible = true;
            Activate();
            ActivationRequested?.Invoke(this, new RppLinkEventArgs());
        }
    }
}
