using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// One stand-in head for the calibration jobs (stubs/start-heads.sh add 7, dead volume 680 ml
    /// = the default template's jar plus head volume), with the pty shim preloaded (tests/run.sh).
    /// </summary>
    public class StandInHead : IDisposable
    {
        internal const string PidFolder = "/tmp/rppheads";
        /// <summary>
        /// Field initializers run before the constructor body, so this keeps the value the
        /// constructor then overwrites, for Dispose to restore.
        /// </summary>
        readonly int plateauValueCount = Settings.Default.PlateauValueCount;
        internal readonly HeadInfo Head;

        public StandInHead()
        {
            Settings.Default.XmlSettingsFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            Settings.Default.PlateauValueCount = 5;
            Settings.Default.OnePointSlopeRange = 330;
            // Controls made here would install a WinForms context; these awaits resume on pool threads.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            // 17477 is the sensor id, which names the HeadInfo_17477.xml file the first test
            // reads.
            StandInHeads.Script("start-heads.sh", "add 7 17477 3.1.2 680 0");
            Head = new HeadInfo("/dev/ttyUSB7");
        }

        public void Dispose()
        {
            Settings.Default.PlateauValueCount = plateauValueCount;
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = true;
            // RppCom can be null when the head did not connect, hence the null-conditional call.
            Head.RppCom?.Dispose();
            StandInHeads.Stop(7);
        }

        internal static void Run(string file, string arguments) => Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }).WaitForExit();
    }

    public class CalibrationJobTests : IClassFixture<StandInHead>
    {
        readonly HeadInfo head;

        public CalibrationJobTests(StandInHead standIn)
        {
            head = standIn.Head;
        }

        /// <summary>
        /// The line goes unquoted through bash -c, so echo writes its words joined by single
        /// spaces; the tests send commands such as "rate 0" and "inject 30".
        /// </summary>
        static void Feed(string line) => StandInHead.Run("bash", $"-c \"echo {line} > {StandInHead.PidFolder}/head7.in\"");

        /// <summary>
        /// Task.Run puts the whole run on a pool thread, so its awaits do not need a UI message
        /// loop.
        /// </summary>
        Task<bool> Calibrate(Func<CalibrationForm, Task<bool>> run, Action<CalibrationForm> during = null) => Task.Run(async () =>
        {
            var link = new RppLink(head, new DoughTemplate(true));
            Assert.True(link.Initialized);
            head.CalibrationMode = true;
            await link.StartMeasurement();
            var form = new CalibrationForm(link);
            // The job is started but not awaited before during runs, so during acts on the form
            // while the job is in progress, blocking this pool thread with its own waits.
            var result = run(form);
            during?.Invoke(form);
            var success = await result;
            await link.StopMeasurement();
            head.CalibrationMode = false;
            link.Close();
            return success;
        });

        [Fact]
        public async Task OnePointCalibrationOnAPlateauIsRecordedAndAProducingHeadIsRefused()
        {
            Feed("rate 0");
            Assert.True(await Calibrate(f => f.OnePointCalibration()));
            Assert.Equal(DateTime.Today, head.LastOnePointDate.Date);
            Assert.False(head.HasCalibrationSpanError);
            Assert.Contains("<LastOnePointDate>" + DateTime.Today.ToString("yyyy-MM-dd"), File.ReadAllText(Path.Combine(Settings.Default.XmlSettingsFolder, "HeadInfo_17477.xml")));

            // The same fixture head runs both halves in order, so the failing run starts from the
            // state the passing one left.
            Feed("rate 3");
            Assert.False(await Calibrate(f => f.OnePointCalibration()));
            Assert.True(head.HasCalibrationSpanError);
        }

        [Fact]
        public async Task VolumeInspectionPassesOnlyForTheInjectedVolume()
        {
            Feed("rate 0");
            Assert.True(await Calibrate(f => f.VolumeInspection(), f => { Task.Delay(22000).Wait(); Feed("inject 30"); Task.Delay(4000).Wait(); f.EnterInjectedVolume(30); }));
            Assert.True(head.LastVolumeInspectionSuccess);
            Assert.Equal(DateTime.Today, head.LastVolumeInspectionDate.Date);

            // No volume is injected this time, so entering 30 ml after 3 s is expected to fail the
            // inspection and set the inspection span error.
            Assert.False(await Calibrate(f => f.VolumeInspection(), f => { Task.Delay(3000).Wait(); f.EnterInjectedVolume(30); }));
            Assert.False(head.LastVolumeInspectionSuccess);
            Assert.True(head.HasInspectionSpanError);
        }
    }
}
