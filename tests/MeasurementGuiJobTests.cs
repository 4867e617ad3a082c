/*
 * Drives the main window with live heads and checks what it does with them. StartRun adds a head,
 * picks a template, fills the comment and presses Start. It then hands back the window's own
 * head-to-link map, which fills in as runs begin, so tests wait on it with WaitFor. Each test that
 * registers head scripts stops them with StandInHeads.Stop in finally and disconnects its
 * HeadInfo, even when an assertion fails. Private members are reached through the Call and Field
 * helpers by their names, so renaming them in DoughMonitorGui breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DoughMonitor.Properties;
using Xunit;
using static DoughMonitor.Tests.Dialogs;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// Runs through the main window: two heads at once, stop and reset, the report after the
    /// stop and the valve watchdog of menu-free heads.
    /// </summary>
    [Collection("Gui")]
    public class MeasurementGuiJobTests
    {
        private readonly DoughMonitorGui gui;

        public MeasurementGuiJobTests(GuiFixture fixture)
        {
            gui = fixture.Gui;
        }

        /// <summary>
        /// As the user starts a run: the head joins the window, then template, comment and Start.
        /// Returns the window's links by head.
        /// </summary>
        internal static Dictionary<HeadInfo, RppLink> StartRun(DoughMonitorGui gui, HeadInfo head, string template)
        {
            // The head has to be in the window first, because its selection and info controls are
            // searched right after this call.
            Call(gui, "AddHeadToGui", head);
            // Single throws when no button, or more than one, carries the template title, so
            // template titles must be unique among the head's buttons.
            All<Button>(head.MethodSelectionControl).Single(b => b.Text == template).PerformClick();
            head.HeadInfoControl.Controls.Find("textBoxComment", true)[0].Text = "run";
            ((Button)head.HeadInfoControl.Controls.Find("buttonStart", true)[0]).PerformClick();
            // The link may be added only after Start has run, so callers check ContainsKey before
            // they index the map.
            return Field<Dictionary<HeadInfo, RppLink>>(gui, "HeadInfoToRppLinkMap");
        }

        [Fact]
        public void TwoHeadsRunAtOnceInTheirColours_StopThenResetFreesAHead()
        {
            // Each script line is registered before the HeadInfo for the matching /dev/ttyUSB port
            // is made, and the Stop calls in finally pair with them by number.
            StandInHeads.Script("start-heads.sh", "add 8 17488 3.1.2 645 3");
            StandInHeads.Script("start-heads.sh", "add 9 17499 2.4.1 645 2");
            // Stays null until the UI thread assigns it, so finally disconnects only heads that
            // were made.
            HeadInfo[] heads = null;
            try
            {
                OnUiThread(() =>
                {
                    // A short template that logs every 2 s, so several volume points arrive well
                    // within the 60 s wait.
                    var template = new DoughTemplate(true) { Title = "Quick", MeasurementDuration = 10, LoggingInterval_sec = 2 };
                    Call(gui, "AddTemplateToYeastForceMonitor", template);
                    heads = new[] { new HeadInfo("/dev/ttyUSB8"), new HeadInfo("/dev/ttyUSB9") };
                    var links = StartRun(gui, heads[0], "Quick");
                    StartRun(gui, heads[1], "Quick");
                    // Waits until both heads have a link with more than one volume point and some
                    // produced volume. The failure message lists each head's state, point count
                    // and volume, or its status when it has no link, so a timeout shows which head
                    // stalled.
                    Assert.True(WaitFor(() => heads.All(h => links.ContainsKey(h) && links[h].VolumeSeries.Points.Count > 1
                        && links[h].RaisingPowerProbe.LastOutput.ProducedVolume > 0), 60), string.Join(" | ", heads.Select(h => links.ContainsKey(h)
                        ? links[h].RaisingPowerProbe.State + " " + links[h].VolumeSeries.Points.Count + " " + links[h].RaisingPowerProbe.LastOutput.ProducedVolume : "no link " + h.Status)));
                    // The two heads get different colours, each volume series takes its head's
                    // colour, and the chart holds one series per running head.
                    Assert.NotEqual(heads[0].CustomColor, heads[1].CustomColor);
                    foreach (var head in heads)
                        Assert.Equal(head.CustomColor, links[head].VolumeSeries.Color);
                    Assert.Equal(2, Field<Chart>(gui, "ChartFlow").Series.Count);

                    // The same button first stops the running probe and, once it is enabled again,
                    // resets the head; Start stays disabled in between.
                    var stopOrReset = (Button)heads[0].HeadInfoControl.Controls.Find("buttonStop", true)[0];
                    var probe = links[heads[0]].RaisingPowerProbe;
                    stopOrReset.PerformClick();
                    Assert.True(WaitFor(() => probe.State == RaisingPowerProbe.Status.Stopped && stopOrReset.Enabled));
                    Assert.False(heads[0].HeadInfoControl.Controls.Find("buttonStart", true)[0].Enabled);
                    // The second click resets head 0: its link leaves the map and its status
                    // becomes Resetted, while head 1 keeps running.
                    stopOrReset.PerformClick();
                    Assert.False(links.ContainsKey(heads[0]));
                    Assert.Equal(HeadStatus.Resetted, heads[0].Status);
                    Assert.Equal(RaisingPowerProbe.Status.Running, links[heads[1]].RaisingPowerProbe.State);
                    // Ends the second run so no measurement outlives the test.
                    links[heads[1]].StopMeasurement();
                });
            }
            finally
            {
                if (heads != null)
                    foreach (var head in heads)
                        head.Disconnect();
                StandInHeads.Stop(8);
                StandInHeads.Stop(9);
            }
        }

        [Fact]
        public void RunShorterThanTheSummaryInterval_GetsAReportOnlyWithoutDelayReportCreation() => OnUiThread(() =>
        {
            // The link is built from the maths fixtures rather than through the window, so no head
            // is connected.
            var link = new RppLink(MeasurementMathsTests.Head(), MeasurementMathsTests.Template());
            link.RaisingPowerProbe.BeginRun();
            // Two readings 30 s apart, shorter than the template's one-minute summary interval, so
            // no summary row exists when the run stops.
            MeasurementMathsTests.Feed(link.RaisingPowerProbe, new[] { 0, 0.0, 1.0 }, new[] { 30, 0.0, 1.0 });
            // Waited for off the UI thread, on which its await would resume.
            Task.Run(() => link.StopMeasurement()).Wait();
            try
            {
                // With DelayReportCreation set, UpdateOutput for the stopped run makes no report.
                // Once the setting is cleared, the same call makes one, and WaitFor allows for the
                // PDF appearing afterwards.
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
            // Head 8 again with a different last argument; the valve is opened by writing straight
            // to its input file, not through any program menu.
            StandInHeads.Script("start-heads.sh", "add 8 17488 3.1.2 645 0");
            var head = new HeadInfo("/dev/ttyUSB8");
            try
            {
                var link = new RppLink(head, new DoughTemplate(true));
                StandInHead.Run("bash", "-c \"echo valve 1 > /tmp/rppheads/head8.in\"");
                // The log gains "by hand" once the open is seen; SinceOpened cuts the log there so
                // earlier lines do not count.
                Assert.True(WaitFor(() => File.ReadAllText("/tmp/rppheads/head8.log").Contains("by hand"), 5));
                // Every check gets this same reading with ValveIsOpen set.
                var open = new RaisingPowerProbe.Input(DateTime.UtcNow, 0.0004, 1.0, 20) { ValveIsOpen = true };
                string SinceOpened()
                {
                    var log = File.ReadAllText("/tmp/rppheads/head8.log");
                    return log.Substring(log.IndexOf("by hand", StringComparison.Ordinal));
                }
                // As OutputPublished calls it, off the UI thread.
                void Reading() => Task.Run(() => Call(gui, "CheckValveState", link, open)).Wait();

                // Nine open readings leave no "&#" in the log after the open; the tenth writes
                // "Valve state 00000".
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

    /// <summary>
    /// Closing the program's main window of its own while a run is going.
    /// </summary>
    public class ClosingJobTests : IClassFixture<GuiFixture>
    {
        /// <summary>
        /// This class gets GuiFixture through IClassFixture rather than the Gui collection, and its
        /// test closes and disposes this window.
        /// </summary>
        private readonly DoughMonitorGui gui;

        public ClosingJobTests(GuiFixture fixture)
        {
            gui = fixture.Gui;
        }

        [Fact]
        public void ClosingWithARunGoing_AsksStopsTheRunMakesItsReportAndCloses()
        {
            StandInHeads.Script("start-heads.sh", "add 8 17488 3.1.2 645 3");
            HeadInfo head = null;
            try
            {
                OnUiThread(() =>
                {
                    head = new HeadInfo("/dev/ttyUSB8");
                    // Uses the "Standard Start" template the program creates at start-up.
                    var links = MeasurementGuiJobTests.StartRun(gui, head, "Standard Start");
                    Assert.True(WaitFor(() => links.ContainsKey(head) && links[head].RaisingPowerProbe.State == RaisingPowerProbe.Status.Running, 60));
                    var probe = links[head].RaisingPowerProbe;

                    // Close asks whether to end the running measurement; Ok agrees, and the window
                    // then stops the probe, writes the report and disposes itself, which may take
                    // up to the 60 s waited.
                    Answer(gui.Close, Ok);

                    Assert.True(WaitFor(() => gui.IsDisposed, 60));
                    Assert.Equal(RaisingPowerProbe.Status.Stopped, probe.State);
                    Assert.True(File.Exists(head.ReportPdfFile));
                });
            }
            finally
            {
                // The null check covers the case where OnUiThread failed before the head was
                // created.
                head?.Disconnect();
                StandInHeads.Stop(8);
            }
        }
    }
}
