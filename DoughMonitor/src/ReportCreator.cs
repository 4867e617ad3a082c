/*
 * Produces the report of one run as soon as its window is shown. OnShown calls WriteReport, which
 * does whichever parts the template enables. One part renders the chosen series into temporary PNG
 * charts and bundles them into a PDF in the report folder. The other appends one
 * semicolon-separated line per summary interval to the protocol file, with a header when the file
 * is new. Every file and line written is echoed in the text box, an exception appears there as its
 * message, and a five-second timer then closes the form. All data comes from a locked snapshot of
 * the link's DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DoughMonitor.Properties;
using DoughMonitor.Resources;
using EvteRex.Extensions;

namespace DoughMonitor
{
    /// <summary>
    /// Writes the report of a run when shown (PDF of the template's charts, protocol rows every
    /// SummaryInterval_min), lists what it wrote and closes itself a few seconds later.
    /// </summary>
    public class ReportCreator : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly RppLink rppLink;
        private readonly TextBox textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
        /// <summary>
        /// Runs for 5000 ms and is started only after the report attempt, whether it succeeded or
        /// not.
        /// </summary>
        private readonly Timer closeTimer = new Timer { Interval = 5000 };

        public ReportCreator(RppLink rppLink)
        {
            this.rppLink = rppLink;
            Text = "Report " + rppLink.HeadInfo.CustomName + " - " + rppLink.DoughTemplate.Title;
            Size = new Size(700, 300);
            var buttonOk = new Button { Text = ConstantStrings.OK, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(textBox);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
            closeTimer.Tick += (s, e) => Close();
        }

        public bool UseVolumeFactor { get; set; }

        /// <summary>
        /// Set UseVolumeFactor before the form is shown. It picks the produced-volume column for
        /// charts and protocol, the PDF name suffix and the factor column.
        /// </summary>
        private ActiveSeries VolumeSeries => UseVolumeFactor ? ActiveSeries.ProducedFactorVolume : ActiveSeries.ProducedVolume;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                WriteReport();
            }
            catch (Exception ex)
            {
                log.Fatal("Report of " + rppLink.HeadInfo.CustomName + " failed", ex);
                // Only the message is shown here; the full exception goes to the log, and the
                // close timer still starts.
                textBox.AppendText(ex.Message);
            }
            closeTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not among the form's Controls, so it is disposed here.
            if (disposing)
                closeTimer.Dispose();
            base.Dispose(disposing);
        }

        internal void WriteReport()
        {
            var template = rppLink.DoughTemplate;
            // Each part runs only if the template enables it; a template with neither part writes
            // only the log line.
            if (template.CreatePdf)
            {
                var pdfFile = CreatePdf();
                textBox.AppendText("PDF: " + pdfFile + Environment.NewLine);
                // Only the plain-volume report records its PDF on the head, so a factored report
                // never replaces it.
                if (!UseVolumeFactor)
                    rppLink.HeadInfo.ReportPdfFile = pdfFile;
            }
            if (template.WriteIntoCsvReport)
            {
                var protocolFile = Settings.Default.ProtocolFile;
                // ProtocolFile must be a full file path, because its folder is created before
                // writing.
                Directory.CreateDirectory(Path.GetDirectoryName(protocolFile));
                var rows = ProtocolRows();
                // The header goes in only when the file does not exist yet, so later runs just add
                // lines under it.
                if (!File.Exists(protocolFile))
                    rows.Insert(0, ProtocolHeader());
                File.AppendAllLines(protocolFile, rows);
                textBox.AppendText(protocolFile + ":" + Environment.NewLine + string.Join(Environment.NewLine, rows) + Environment.NewLine);
            }
            log.Info("Report written for *" + rppLink.Id + "* " + rppLink.HeadInfo.CustomName);
        }

        /// <summary>One PDF page per chart the template asks for, into the report folder.</summary>
        private string CreatePdf()
        {
            var template = rppLink.DoughTemplate;
            var charts = new List<ActiveSeries>();
            if (template.ShowChartProducedVolume) charts.Add(VolumeSeries);
            if (template.ShowChartDoughVolume) charts.Add(ActiveSeries.DoughVolume);
            if (template.ShowChartGasRetention) charts.Add(ActiveSeries.GasRetentionCapacity);
            // With no chart chosen, the volume chart is still drawn, so the PDF always has a page.
            if (charts.Count == 0) charts.Add(VolumeSeries);

            // The name joins the head name, the local start time as yyyyMMdd_HHmmss and an
            // optional "_VolumeFactor" suffix. A plain report and a factored report of one run
            // therefore get different files.
            var name = StringExtensions.GetSafeFilename(string.Format(CultureInfo.InvariantCulture, "{0}_{1:yyyyMMdd_HHmmss}{2}.pdf",
                rppLink.HeadInfo.CustomName, rppLink.RaisingPowerProbe.StartTime.ToLocalTime(), UseVolumeFactor ? "_VolumeFactor" : ""), "_");
            Directory.CreateDirectory(Settings.Default.ReportFolder);
            var pdfFile = Path.Combine(Settings.Default.ReportFolder, name);
            // All PNGs are drawn before the PDF is built, and the finally block deletes them
            // whether or not the PDF is written.
            var pngFiles = charts.Select(series => DrawChart(series)).ToList();
            try
            {
                PdfHelper.CreatePDF(pdfFile, pngFiles);
            }
            finally
            {
                pngFiles.ForEach(File.Delete);
            }
            return pdfFile;
        }

        private string DrawChart(ActiveSeries activeSeries)
        {
            // A fresh GUID name in the temp folder keeps charts from different reports apart.
            var pngFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var chart = new Chart { Size = new Size(1400, 900) })
            {
                var area = new ChartArea();
                chart.ChartAreas.Add(area);
                area.AxisX.Title = LocalisationStrings.TimeAxisTitle;
                area.AxisY.Title = RaisingPowerProbe.Output.Caption(activeSeries);
                chart.Legends.Add(new Legend());
                chart.Titles.Add(new Title(RaisingPowerProbe.Output.Caption(activeSeries) + " - " + rppLink.DoughTemplate.Title
                    + " - " + rppLink.HeadInfo.Comment + " - " + rppLink.RaisingPowerProbe.StartTime.ToLocalTime().ToString("g", CultureInfo.CurrentCulture)));
                var series = new Series(rppLink.HeadInfo.CustomName)
                {
                    LegendText = rppLink.HeadInfo.CustomName,
                    ChartType = SeriesChartType.FastLine,
                    Color = rppLink.HeadInfo.CustomColor,
                    BorderWidth = 2
                };
                var rows = Rows();
                // Time is the X column and the series' enum name is the Y column; both casts need
                // double cells.
                series.Points.DataBindXY(rows.Select(r => (double)r["Time"]).ToArray(), rows.Select(r => (double)r[activeSeries.ToString()]).ToArray());
                chart.Series.Add(series);
                chart.SaveImage(pngFile, ChartImageFormat.Png);
            }
            return pngFile;
        }

        private List<DataRow> Rows()
        {
            // Locks on the DataTable while copying its rows into a list that can then be used
            // without the lock.
            lock (rppLink.DataTable)
                return rppLink.DataTable.Rows.Cast<DataRow>().ToList();
        }

        /// <summary>
        /// Sets the order of the trailing protocol columns; both header and rows use it, so they
        /// line up.
        /// </summary>
        private static readonly ActiveSeries[] ProtocolValues =
        {
            ActiveSeries.DoughVolume, ActiveSeries.GasRetentionCapacity, ActiveSeries.Flow,
            ActiveSeries.Pressure, ActiveSeries.Temperature, ActiveSeries.Concentration
        };

        private string ProtocolHeader()
        {
            return string.Join(";", new[] { "Date", "Head", "Sensor", "Template", "Comment", LocalisationStrings.StorageOrigin,
                LocalisationStrings.DoughType, LocalisationStrings.Packaging, LocalisationStrings.Dilution, "Volume factor",
                LocalisationStrings.TimeAxisTitle, LocalisationStrings.ProducedVolume + " [ml]" }
                .Concat(ProtocolValues.Select(RaisingPowerProbe.Output.Caption)));
        }

        /// <summary>
        /// The first logged row at or after each multiple of SummaryInterval_min, one protocol
        /// line each; the volume column is factored with UseVolumeFactor.
        /// </summary>
        internal List<string> ProtocolRows()
        {
            var template = rppLink.DoughTemplate;
            var head = rppLink.HeadInfo;
            var lines = new List<string>();
            var rows = Rows();
            var interval = template.SummaryInterval_min;
            // A zero or negative interval gives no lines. Otherwise k counts up until no row
            // reaches k × interval.
            for (int k = 1; interval > 0; k++)
            {
                // Takes the first row in table order, not the nearest. With interval 15 and rows
                // at 0, 14.9, 15.2, 31 and 44, k=1 gives 15.2 and k=2 gives 31. k=3 needs Time ≥
                // 45, finds none and stops. A gap longer than one interval repeats the same row.
                var row = rows.FirstOrDefault(r => (double)r["Time"] >= k * interval);
                if (row == null)
                    break;
                var fields = new List<string>
                {
                    rppLink.RaisingPowerProbe.StartTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                    head.CustomName, head.SensorId.ToString(CultureInfo.InvariantCulture), template.Title, head.Comment,
                    template.StorageOrigin, template.DoughType, template.Packaging, template.Dilution,
                    (UseVolumeFactor ? Settings.Default.VolumeFactor : 1.0).ToString(CultureInfo.InvariantCulture),
                    ((double)row["Time"]).ToString("F2", CultureInfo.InvariantCulture),
                    ((double)row[VolumeSeries.ToString()]).ToString("F2", CultureInfo.InvariantCulture)
                };
                // Matches ProtocolHeader: twelve fixed fields, then the ProtocolValues columns.
                fields.AddRange(ProtocolValues.Select(s => ((double)row[s.ToString()]).ToString("F2", CultureInfo.InvariantCulture)));
                // Cleans each field so it cannot break the line. Null becomes empty, semicolons
                // become commas, and line breaks become spaces.
                lines.Add(string.Join(";", fields.Select(f => (f ?? "").Replace(';', ',').Replace(Environment.NewLine, " ").Replace('\n', ' '))));
            }
            return lines;
        }
    }
}
