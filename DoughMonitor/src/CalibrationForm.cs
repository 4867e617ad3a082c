using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DoughMonitor.Properties;
using DoughMonitor.Resources;
using EvteRex.Extensions;
using log4net;

namespace DoughMonitor
{
    /// <summary>
    /// Non-modal dialog of a one-point calibration or a volume inspection on the running
    /// measurement of RppLink. The Task returned by the Show methods ends with the result (false
    /// also when the form is closed before it). Closing the form stops the measurement (GUI).
    /// </summary>
    public class CalibrationForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A volume inspection passes when the produced volume is within this many percent of the
        /// injected volume.
        /// </summary>
        internal const double VolumeTolerancePercent = 10;

        /// <summary>
        /// Without a plateau after this many times PlateauValueCount readings the calibration is
        /// refused.
        /// </summary>
        internal const int MaxPlateauWaitFactor = 3;

        readonly InputBuffer concentrations = new InputBuffer(Settings.Default.PlateauValueCount);
        readonly InputBuffer minutes = new InputBuffer(Settings.Default.PlateauValueCount);
        int readings;
        bool closed, inspection;
        readonly TaskCompletionSource<bool> plateau = new TaskCompletionSource<bool>();
        readonly TaskCompletionSource<double> injectedVolume = new TaskCompletionSource<double>();
        RaisingPowerProbe.Output lastOutput;

        readonly Label labelInfo = new Label { AutoSize = true, MaximumSize = new Size(380, 0) };
        readonly Label labelValue = new Label { AutoSize = true, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f) };
        readonly Label labelResult = new Label { AutoSize = true, MaximumSize = new Size(380, 0) };
        readonly NumericUpDown numericVolume = new NumericUpDown { Maximum = 1000, DecimalPlaces = 1, Width = 80 };
        readonly Button buttonCheck = new Button { Text = "Check" };
        readonly Button buttonClose = new Button { Text = "Close" };

        public CalibrationForm(RppLink rppLink)
        {
            RppLink = rppLink;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            var volumeRow = new FlowLayoutPanel { AutoSize = true, Visible = false };
            volumeRow.Controls.AddRange(new Control[] { numericVolume, new Label { Text = ConstantStrings._ml, AutoSize = true }, buttonCheck });
            panel.Controls.AddRange(new Control[] { labelInfo, labelValue, volumeRow, labelResult, buttonClose });
            Controls.Add(panel);
            ClientSize = new Size(400, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            buttonCheck.Click += (s, e) => injectedVolume.TrySetResult((double)numericVolume.Value);
            buttonClose.Click += (s, e) => Close();
            FormClosed += CalibrationForm_FormClosed;
            RppLink.OutputPublished += RppLink_OutputPublished;
        }

        public RppLink RppLink { get; }

        HeadInfo HeadInfo => RppLink.HeadInfo;

        public Task ShowVolumeInspection(IWin32Window owner)
        {
            Text = LocalisationStrings.StartVolumeInspectionButton + ConstantStrings._MinusWithSpaces + HeadInfo.CustomName;
            labelInfo.Text = $"Inject a known gas volume into the jar, enter it and press Check when the produced volume has settled. The inspection passes within ±{VolumeTolerancePercent} %.";
            inspection = numericVolume.Parent.Visible = true;
            Show(owner);
            return VolumeInspection();
        }

        public Task ShowOnePointCalibration(IWin32Window owner)
        {
            Text = LocalisationStrings.StartOnePointButton + ConstantStrings._MinusWithSpaces + HeadInfo.CustomName;
            labelInfo.Text = $"Keep the head in ambient air. The calibration starts when the last {concentrations.MaxLength} concentration readings lie on a plateau.";
            Show(owner);
            return OnePointCalibration();
        }

        /// <summary>
        /// Waits for a plateau of the concentration, then lets the head calibrate ("&amp;k"). A
        /// refused plateau or a failed "&amp;k" sets HasCalibrationSpanError.
        /// </summary>
        internal async Task<bool> OnePointCalibration()
        {
            bool onPlateau = await plateau.Task;
            if (closed) return false;
            bool success = onPlateau && await HeadInfo.RppCom.PerformOnePoint();
            log.Info("*" + RppLink.Id + "* One-point calibration " + (success ? "done" : "failed"));
            HeadInfo.HasCalibrationSpanError = !success;
            if (success)
            {
                HeadInfo.LastOnePointDate = DateTime.Now;
                HeadInfo.LastOnePointDeviceHours = HeadInfo.CurrentDeviceHours;
                HeadInfo.Save();
                HeadInfo.RequestSysInfo();
            }
            ShowResult(success, success ? LocalisationStrings.Last1Point + ": " + HeadInfo.LastOnePointDate.ToString("yyyy-MM-dd HH:mm")
                : onPlateau ? LocalisationStrings.CalibrationSpanErrorText : "The concentration did not settle. " + LocalisationStrings.CalibrationSpanErrorText);
            return success;
        }

        /// <summary>
        /// Waits for the injected volume entered by the user and compares the run's produced volume
        /// with it; only a volume within the tolerance is recorded on the head ("&amp;3").
        /// </summary>
        internal async Task<bool> VolumeInspection()
        {
            double injected = await injectedVolume.Task;
            if (closed) return false;
            double produced = lastOutput?.ProducedVolume ?? 0;
            bool inTolerance = IsWithinTolerance(produced, injected);
            bool success = inTolerance && await HeadInfo.RppCom.SetInspectionHours();
            log.Info("*" + RppLink.Id + "* Volume inspection: injected " + injected + " ml, produced " + produced.ToString("F1") + " ml, success " + success);
            HeadInfo.LastVolumeInspectionSuccess = success;
            HeadInfo.HasInspectionSpanError = !inTolerance;
            if (success)
            {
                HeadInfo.LastVolumeInspectionDate = DateTime.Now;
                HeadInfo.LastVolumeInspectionDeviceHours = HeadInfo.CurrentDeviceHours;
                HeadInfo.Save();
                HeadInfo.RequestSysInfo();
            }
            ShowResult(success, $"{LocalisationStrings.ProducedVolume}: {produced:F1} ml / {injected:F1} ml. "
                + (success ? "" : inTolerance ? LocalisationStrings.InspectionErrorText : LocalisationStrings.InspectionSpanErrorText));
            return success;
        }

        /// <summary>
        /// Entering the volume as the user does with the Check button.
        /// </summary>
        internal void EnterInjectedVolume(double ml) => injectedVolume.TrySetResult(ml);

        internal static bool IsWithinTolerance(double produced, double injected)
            => injected > 0 && Math.Abs(produced - injected) <= injected * VolumeTolerancePercent / 100;

        /// <summary>
        /// Settings.OnePointSlopeRange is the allowed concentration slope in ppm per minute
        /// (1 ppm = 0.0001 Vol.-%), either sign; SessionAllowAnySlope accepts any slope.
        /// </summary>
        internal static bool IsPlateau(double slopePercentPerMinute)
            => Settings.Default.SessionAllowAnySlope || Math.Abs(slopePercentPerMinute) * 1e4 <= Settings.Default.OnePointSlopeRange;

        /// <summary>
        /// Least-squares slope of the buffered concentrations in Vol.-% per minute: both buffers
        /// hold the same readings, so the ratio of their slopes per reading is the slope in time.
        /// </summary>
        internal static double SlopePerMinute(InputBuffer concentrations, InputBuffer minutes)
            => concentrations.Slope / minutes.Slope;

        void RppLink_OutputPublished(object sender, OutputPublishedEventArgs e)
        {
            lastOutput = e.Output;
            if (inspection)
            {
                labelValue.InvokeIfRequired(c => c.Text = $"{LocalisationStrings.ProducedVolume}: {e.Output.ProducedVolume:F1} ml");
                return;
            }
            // Readings of a heating head or with a too-low signal carry no concentration.
            if (e.Input.IsHeating || e.Input.SignalTooLow || plateau.Task.IsCompleted) return;
            concentrations.Enqueue(e.Input.Concentration);
            minutes.Enqueue(e.Output.TimeSinceStart.TotalMinutes);
            readings++;
            if (concentrations.BufferQueue.Count < concentrations.MaxLength)
            {
                labelValue.InvokeIfRequired(c => c.Text = $"{LocalisationStrings.Concentration}: {e.Input.Concentration:F3} %");
                return;
            }
            double slope = SlopePerMinute(concentrations, minutes);
            labelValue.InvokeIfRequired(c => c.Text = $"{LocalisationStrings.Concentration}: {e.Input.Concentration:F3} % ({slope * 1e4:F0} ppm/min, ±{Settings.Default.OnePointSlopeRange} allowed)");
            if (IsPlateau(slope))
                plateau.TrySetResult(true);
            else if (readings >= MaxPlateauWaitFactor * concentrations.MaxLength)
                plateau.TrySetResult(false);
        }

        void ShowResult(bool success, string text)
        {
            HeadInfo.InitiateUpdate(this);
            labelResult.InvokeIfRequired(c =>
            {
                c.ForeColor = success ? Color.DarkGreen : Color.Firebrick;
                c.Text = (success ? ConstantStrings.OK : "Failed") + ": " + text;
            });
            buttonCheck.InvokeIfRequired(c => c.Enabled = false);
        }

        void CalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            closed = true;
            RppLink.OutputPublished -= RppLink_OutputPublished;
            plateau.TrySetResult(false);
            injectedVolume.TrySetResult(0);
        }
    }
}
