/*
 * Checks what RppLink and ReportCreator produce after a whole run. RunLink feeds a probe every 5 s
 * until it stops itself at two minutes. The tests then count logged rows, read protocol columns,
 * and write a PDF and a protocol file into a temporary folder set through Settings.
 */
using System.IO;
using System.Linq;
using System.Threading;
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;

namespace DoughMonitor.Tests
{
    public class ReportTests
    {
        /// <summary>A link whose probe got a reading every 5 s for 2.5 min (0.01 bar gas a minute).</summary>
        private static RppLink RunLink(out int rowsPublished)
        {
            var link = new RppLink(MeasurementMathsTests.Head(), MeasurementMathsTests.Template());
            int published = 0;
            link.DataPublished += (s, e) => published++;
            link.RaisingPowerProbe.BeginRun();
            // 31 readings from 0 to 150 s; gas rises 0.01/12 bar per 5 s step, which is 0.01 bar a
            // minute, and readings after 120 s arrive after the stop.
            for (int i = 0; i <= 30; i++)
                MeasurementMathsTests.Feed(link.RaisingPowerProbe, new[] { 5.0 * i, 0.01 * i / 12, 1.0 + 0.01 * i / 12 });
            // Waits up to 2 s for the self-stop before copying out the DataPublished count.
            Assert.True(SpinWait.SpinUntil(() => link.RaisingPowerProbe.State == RaisingPowerProbe.Status.Stopped, 2000));
            rowsPublished = published;
            return link;
        }

        [Fact]
        public void LinkLogsARowEveryLoggingIntervalAndBindsItsColumn()
        {
            var link = RunLink(out int published);
            // 0 to 120 s every 10 s; the run stopped itself at 2 min
            Assert.Equal(13, link.DataTable.Rows.Count);
            Assert.Equal(13, published);
            // Binding Flow fills only the flow series and leaves the volume series empty.
            link.BindData(ActiveSeries.Flow);
            Assert.Equal(13, link.FlowSeries.Points.Count);
            Assert.Equal(0, link.VolumeSeries.Points.Count);
        }

        [Fact]
        public void ProtocolRowsComeEverySummaryIntervalWithTheFactoredVolume()
        {
            Settings.Default.VolumeFactor = 1.2;
            try
            {
                var link = RunLink(out _);
                var plain = new ReportCreator(link).ProtocolRows().Select(r => r.Split(';')).ToList();
                var factored = new ReportCreator(link) { UseVolumeFactor = true }.ProtocolRows().Select(r => r.Split(';')).ToList();
                // Column 10 holds the minute, column 1 the head name, column 11 the volume; one
                // summary a minute over a two-minute run gives two rows.
                Assert.Equal(new[] { "1.00", "2.00" }, plain.Select(r => r[10]));
                Assert.Equal("Head M", plain[0][1]);
                // 560 ml * 0.01 bar a minute: 5.6 ml at 1 min
                Assert.Equal("5.60", plain[0][11]);
                // 5.60 × 1.2 = 6.72, and column 9 shows the factor used.
                Assert.Equal("6.72", factored[0][11]);
                Assert.Equal("1.2", factored[0][9]);
            }
            finally { Settings.Default.VolumeFactor = 1.0; }
        }

        [Fact]
        public void ReportWritesPdfAndProtocolRows()
        {
            // A random folder under the temp path, so every run writes fresh files; ReportFolder
            // and ProtocolFile point there before the run.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Settings.Default.ReportFolder = folder;
            Settings.Default.ProtocolFile = Path.Combine(folder, "protocol.csv");
            var link = RunLink(out _);
            using (var report = new ReportCreator(link))
                report.WriteReport();
            Assert.StartsWith(folder, link.HeadInfo.ReportPdfFile);
            // The file must begin with the PDF signature.
            Assert.Equal("%PDF", new string(File.ReadAllText(link.HeadInfo.ReportPdfFile).Take(4).ToArray()));
            // header and two rows
            Assert.Equal(3, File.ReadAllLines(Settings.Default.ProtocolFile).Length);
        }
    }
}
