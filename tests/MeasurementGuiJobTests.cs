using System;
using System.IO;
using System.Threading.Tasks;
using DoughMonitor.Properties;
using Xunit;
using static DoughMonitor.Tests.Dialogs;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// What the main window does with the outputs of a run: the report after the stop and the
    /// valve watchdog of menu-free heads.
    /// </summary>
    [Collection("Gui")]
    public class MeasurementGuiJobTests
    {
        private readonly DoughMonitorGui gui;

        public MeasurementGuiJobTests(GuiFixture fixture)
        {
            gui = fixture.Gui;
        }

        [Fact]
        public void RunShorterThanTheSummaryInterval_GetsAReportOnlyWithoutDelayReportCreation() => OnUiThread(() =>
        {
            var link = new RppLink(MeasurementMathsTests.Head(), MeasurementMathsTests.Template());
            link.RaisingPowerProbe.BeginRun();
            MeasurementMathsTests.Feed(link.RaisingPowerProbe, new[] { 0, 0.0, 1.0 }, new[] { 30, 0.0, 1.0 });
            // Waited for off the UI thread, on which its await would resume.
            Task.Run(() => link.StopMeasurement()).Wait();
            try
            {
                Settings.Default.DelayReportCreation = true;
                Call(gui, "UpdateOutput", link, link.RaisingPowerProbe.LastOutput);
                Assert.False(link.ReportCreated);

                Settings.Default.DelayReportCreation = false;
                Call(gui, "UpdateOutput", link, link.RaisingPowerProbe.LastOutput);
                Assert.True(link.ReportCreated);
                Assert.True(WaitFor(() => File.Exists(link.HeadInfo.ReportPdfFile)));
            }
            finally { Settings.Default.DelayReportCreation = false; }
        });

        [Fact]
        public void MenuFreeHeadsValve_GoesBackToThresholdControlAtTheTenthOpenReading()
        {
            StandInHeads.Script("start-heads.sh", "add 8 17488 3.1.2 645 0");
            var head = new HeadInfo("/dev/ttyUSB8");
            try
            {
                var link = new RppLink(head, new DoughTemplate(true));
                StandInHead.Run("bash", "-c \"echo valve 1 > /tmp/rppheads/head8.in\"");
                Assert.True(WaitFor(() => File.ReadAllText("/tmp/rppheads/head8.log").Contains("by hand"), 5));
                var open = new RaisingPowerProbe.Input(DateTime.UtcNow, 0.0004, 1.0, 20) { ValveIsOpen = true };
                string SinceOpened()
                {
                    var log = File.ReadAllText("/tmp/rppheads/head8.log");
                    return log.Substring(log.IndexOf("by hand", StringComparison.Ordinal));
                }
                // As OutputPublished calls it, off the UI thread.
                void Reading() => Task.Run(() => Call(gui, "CheckValveState", link, open)).Wait();

                for (int i = 0; i < 9; i++)
                    Reading();
                Assert.DoesNotContain("&#", SinceOpened());
                Reading();
                Assert.Contains("Valve state 00000", SinceOpened());
            }
            finally
            {
                head.Disconnect();
                StandInHeads.Stop(8);
            }
        }
    }
}
