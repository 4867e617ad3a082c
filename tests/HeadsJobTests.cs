using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;
using static DoughMonitor.Tests.Dialogs;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// Two stand-in heads (stubs/start-heads.sh): 17453 with menu firmware 2.4.1 on /dev/ttyUSB0
    /// and 21877 with menu-free firmware 3.1.2 on /dev/ttyUSB1. The tests open the ports, so they
    /// run with LD_PRELOAD set to the pty shim.
    /// </summary>
    public sealed class StandInHeads : IDisposable
    {
        internal static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));

        public StandInHeads()
        {
            Script("start-heads.sh");
        }

        internal static void Script(string name, string arguments = "")
        {
            // The script path and its arguments go to bash as one command line, and the call
            // blocks until the script exits.
            using (var process = Process.Start(new ProcessStartInfo("bash", Path.Combine(Stubs, name) + " " + arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Stops one head and its socat pair, so its port vanishes.
        /// </summary>
        internal static void Stop(int n)
        {
            // Each head has two pid files, one for its own process and one for its socat pair. A
            // missing file makes File.ReadAllText throw, so only started heads can be stopped.
            foreach (var pidFile in new[] { $"/tmp/rppheads/head{n}.pid", $"/tmp/rppheads/socat{n}.pid" })
            {
                Process.Start("kill", File.ReadAllText(pidFile).Trim()).WaitForExit();
                File.Delete(pidFile);
            }
            // The caller continues only after half a second, giving the killed processes time to
            // end.
            Thread.Sleep(500);
        }

        public void Dispose()
        {
            Script("stop-heads.sh");
        }
    }

    public class HeadsJobTests : IClassFixture<StandInHeads>
    {
        public HeadsJobTests()
        {
            // xUnit makes a new instance per test, so every test writes its XML files into its own
            // empty folder.
            Settings.Default.XmlSettingsFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public async Task BothHeadsConnectAndShowHeatingThenTheConcentration()
        {
            // Fresh stand-ins, so they still heat up whatever test ran before.
            StandInHeads.Stop(0);
            StandInHeads.Stop(1);
            StandInHeads.Script("start-heads.sh");
            var sensors = new AvailableComSensors(null);
            await sensors.Refresh();
            Assert.Equal("/dev/ttyUSB0", sensors.SensorIdToComPortMap[17453]);
            Assert.Equal("/dev/ttyUSB1", sensors.SensorIdToComPortMap[21877]);

            var menuHead = new HeadInfo("/dev/ttyUSB0");
            var menuFreeHead = new HeadInfo("/dev/ttyUSB1");
            try
            {
                // Assert.Equal on the type and Assert.IsType both need the exact type: the 2.4.1
                // head gets a plain RppCom, and the 3.1.2 head gets an RppComMenuFree.
                Assert.Equal(typeof(RppCom), menuHead.RppCom.GetType());
                Assert.IsType<RppComMenuFree>(menuFreeHead.RppCom);
                // An unnamed head is shown as "Head" plus its id, followed by its port and id.
                Assert.Equal("Head 21877 - /dev/ttyUSB1 - 21877", menuFreeHead.HeadInfoMenuStrip.Text);
                // Connecting a head on its port is enough to write its XML file.
                Assert.True(File.Exists(Path.Combine(Settings.Default.XmlSettingsFolder, "HeadInfo_17453.xml")));
                Assert.NotEqual(menuHead.CustomColor, menuFreeHead.CustomColor);

                // The GUI makes the panels before it starts the timer.
                var menuHeadPanel = menuHead.HeadInfoControl;
                var hint = menuFreeHead.HeadInfoControl.Controls.Find("labelTime", true)[0];
                // One timer drives both panels; AddTimerForSensorUpdate hooks each head in before
                // the timer starts.
                var timer = new System.Timers.Timer(1000);
                menuHead.AddTimerForSensorUpdate(timer);
                menuFreeHead.AddTimerForSensorUpdate(timer);
                timer.Start();
                // The stand-ins heat up for 20 s after their start.
                Assert.True(WaitFor(() => menuHead.IsHeating && menuFreeHead.IsHeating, 10));
                // While heating, the menu head's time label reads "!Error!" and its heating
                // picture shows. The menu-free head's label later shows a "C:" value once heating
                // ends.
                Assert.Equal("!Error!", menuHeadPanel.Controls.Find("labelTime", true)[0].Text);
                Assert.True(menuHead.PictureHeating.Visible);
                Assert.True(WaitFor(() => !menuFreeHead.IsHeating && hint.Text.Contains("C:")));
                timer.Stop();
            }
            finally
            {
                // Disconnecting in finally frees the ports for the following tests even when an
                // assertion fails.
                menuHead.Disconnect();
                menuFreeHead.Disconnect();
            }
        }

        [Fact]
        public async Task CopyTakingOverABroadcastingConnectionGetsTheReadings()
        {
            var first = new RppCom("/dev/ttyUSB1");
            Assert.True(await first.InitEnableBroadcast());
            // The copy is made from the already broadcasting connection and enables broadcast
            // again on it.
            var copy = new RppComMenuFree(first);
            int readings = 0;
            // The counter goes through Interlocked because readings can arrive on a thread other
            // than the test's.
            copy.DataReceived += (s, e) => Interlocked.Increment(ref readings);
            try
            {
                Assert.True(await copy.InitEnableBroadcast());
                Assert.True(WaitFor(() => readings > 0, 10));
            }
            finally
            {
                await copy.InitDisableBroadcast();
                copy.Dispose();
            }
        }

        [Fact]
        public void SearchFindsALaterHeadAndReConnectTakesBackARestartedOne()
        {
            // Adds head 5, with sensor id 31000 and firmware 3.0.0, on /dev/ttyUSB5 next to the
            // running heads.
            StandInHeads.Script("start-heads.sh", "add 5 31000 3.0.0 500 2");
            var sensors = new AvailableComSensors(null);
            // Once the test thread holds controls, an await would resume on the UI thread, away
            // from them, so this test waits instead.
            sensors.Refresh().Wait();
            Assert.True(sensors.SensorIdToComPortMap.TryGetValue(31000, out var port) && port == "/dev/ttyUSB5", File.ReadAllText("/tmp/rppheads/head5.log"));
            var head = new HeadInfo("/dev/ttyUSB5");
            try
            {
                // A connected head's port is listed without being opened a second time.
                Task.Run(() => sensors.Refresh()).Wait();
                Assert.Equal("/dev/ttyUSB5", sensors.SensorIdToComPortMap[31000]);

                StandInHeads.Stop(5);
                // The request on the dead port does not return; its connection error marks the head.
                _ = head.RppCom.GetRppInput();
                Assert.True(WaitFor(() => head.HasLostConnection, 10));
                StandInHeads.Script("start-heads.sh", "add 5 31000 3.0.0 500 2");
                // Kept to show that reconnecting made a new RppCom rather than reusing the old
                // one.
                var before = head.RppCom;

                head.HeadInfoMenuStrip.HeadInfoContext.ReConnectMenuItem.PerformClick();

                Assert.True(WaitFor(() => head.ComIsActive && head.RppCom != before, 15));
                // A reading comes back, as the panel's timer asks for one every second.
                Assert.True(WaitFor(() => Task.Run(() => head.RppCom.GetRppInput()).Result != null, 10));
            }
            finally
            {
                head.Disconnect();
                // Restarting made new pid files, so head 5 is stopped again here.
                StandInHeads.Stop(5);
            }
        }

        [Fact]
        public void RenamedAndConfiguredHeadComesBackFromXml_DeleteMovesItsFile() => OnUiThread(() =>
        {
            var head = new HeadInfo("/dev/ttyUSB0");
            // Answer runs the click and fills in the rename dialog it opens, with the new name and
            // OK.
            Answer(() => head.HeadInfoMenuStrip.HeadInfoContext.RenameMenuItem.PerformClick(), dialog =>
            {
                dialog.Controls.Find("textBoxEnterText", true)[0].Text = "Kopf A";
                dialog.DialogResult = DialogResult.OK;
            });
            Assert.Equal("Kopf A - /dev/ttyUSB0 - 17453", head.HeadInfoMenuStrip.Text);

            using (var form = new Form())
            {
                var configuration = new HeadConfigurationControl(head);
                form.Controls.Add(configuration);
                form.Show();
                // Load asks the head for its system report.
                var onePointValue = configuration.Controls.Find("textBox1PointValue", true)[0];
                // The expected text is 0.04 with five decimals in the current culture; the wait
                // covers Load's request for the system report.
                Assert.True(WaitFor(() => onePointValue.Text == 0.04.ToString("F5"), 20), onePointValue.Text + " " + head.ComIsActive + " " + head.CurrentOnePointValue);
                Assert.NotEqual("unknown", configuration.Controls.Find("textBoxTodaysHours", true)[0].Text);
                Assert.True(head.LastOnePointDeviceHours > 900);

                var colours = (ComboBox)configuration.Controls.Find("ComboBoxPickColor", true)[0];
                colours.SelectedItem = "Gold";
                // SelectionChangeCommitted is raised only on a user's choice, not when
                // SelectedItem is set in code, so the handler is called through reflection.
                typeof(HeadConfigurationControl).GetMethod("ComboBoxPickColor_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(configuration, new object[] { colours, EventArgs.Empty });
                ((CheckBox)configuration.Controls.Find("CheckBoxShowAlways", true)[0]).Checked = true;
            }
            head.Disconnect();

            // The next start: the head comes back from its file and connects on its port.
            var file = Path.Combine(Settings.Default.XmlSettingsFolder, "HeadInfo_17453.xml");
            var map = new System.Collections.Generic.Dictionary<int, string>() { { 17453, "/dev/ttyUSB0" } };
            // InitializeFromXml takes the matched id out of the map, leaving it empty, and
            // connects the head on that port.
            var restored = HeadInfo.InitializeFromXml(file, map);
            try
            {
                Assert.Empty(map);
                Assert.True(restored.ComIsActive);
                Assert.Equal("Kopf A", restored.CustomName);
                Assert.Equal("Gold", restored.CustomColorName);
                Assert.True(restored.ShowAlways);

                object deleteSender = null;
                restored.HeadInfoMenuStrip.DeleteHeadInfoClick += (s, e) => deleteSender = s;
                // Confirming the delete raises DeleteHeadInfoClick with the menu strip as sender
                // and moves the file into a "deleted" subfolder.
                Answer(() => restored.HeadInfoMenuStrip.HeadInfoContext.DeleteMenuItem.PerformClick(), Ok);
                Assert.Same(restored.HeadInfoMenuStrip, deleteSender);
                Assert.False(File.Exists(file));
                Assert.True(File.Exists(Path.Combine(Settings.Default.XmlSettingsFolder, "deleted", "HeadInfo_17453.xml")));
            }
            finally
            {
                restored.Disconnect();
            }
        });
    }
}
