/*
 * Presents one measurement head as a small panel and turns its buttons into events for the
 * surrounding form. A HeadInfo object holds the state: the public property getters read from it,
 * the setters write to child controls, and every ContentUpdated event copies HeadInfo's values
 * onto this control again. The usual cycle is Reset, then SelectMethod, then a comment that passes
 * TextBoxComment_TextChanged, which enables Start. Start raises ButtonStartClick, Stop raises
 * ButtonStopClick, and after EnableReset the same stop button calls Reset instead. Clicks on any
 * child control are re-raised as a click on the whole control.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EvteRex.Extensions;
using DoughMonitor.Resources;

namespace DoughMonitor
{
    public partial class HeadInfoControl : UserControl
    {
        /// <summary>
        /// Image indexes into ControlButtonImages, where index 0 is the start icon;
        /// ButtonStop_Click tells the stop and restart roles of one button apart by which of these
        /// is shown.
        /// </summary>
        const int ImageIndexStop=1;
        const int ImageIndexReset=2;// Reload Icon
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Flips on every ShowConcentration call so a leading dot blinks, showing that readings
        /// keep arriving even when the value is unchanged.
        /// </summary>
        bool HintWithDot;

        /// <summary>
        /// InitializeComponent must run before UpdateControlWithHeadInfo, because the property
        /// setters it triggers write into child controls, and the head must already be stored.
        /// AddStatusPictures runs before WireAllControls, so HeadInfo's status pictures in
        /// StatusPanel get the click forwarding too.
        /// </summary>
        public HeadInfoControl(HeadInfo head)
        {
            HeadInfo = head;
            InitializeComponent();
            UpdateControlWithHeadInfo(); 
            AddStatusPictures();
            WireAllControls(this);
            HeadInfo.ContentUpdated += HeadInfo_ContentUpdated;
            buttonStart.Click += this.ButtonStart_Click;
            buttonStop.Click += this.ButtonStop_Click;
            HeadInfo.PictureReportLog.Click += PictureReportLog_Click;
            HeadInfo.PictureReportPdf.Click += PictureReportPdf_Click;
            
        }

        private HeadInfo HeadInfo { get; set; }

        /// <summary>
        /// Each event carries a TransferArgs built around this control's HeadInfo, so subscribers
        /// learn which head the button belongs to.
        /// </summary>
        public event EventHandler<HeadInfo.TransferArgs> ButtonStartClick;
        protected virtual void OnButtonStartClick(HeadInfo.TransferArgs e)
        {
            ButtonStartClick?.Invoke(this, e);
        }

        public event EventHandler<HeadInfo.TransferArgs> ButtonStopClick;
        protected virtual void OnButtonStopClick(HeadInfo.TransferArgs e)
        {
            ButtonStopClick?.Invoke(this, e);
        }

        public event EventHandler<HeadInfo.TransferArgs> ResetHeadInfo;
        protected virtual void OnResetHeadInfo(HeadInfo.TransferArgs e)
        {
            ResetHeadInfo?.Invoke(this, e);
        }

        /// <summary>
        /// The getter reads HeadInfo, while the setter only changes the group box caption and
        /// leaves HeadInfo.CustomName as it is; CustomColor and Comment follow the same split.
        /// </summary>
        public string CustomName
        {
            get { return HeadInfo.CustomName; }
            set { groupBoxHeadInfo.InvokeIfRequired(c => c.Text = value); }
        }

        public Color CustomColor
        {
            get { return HeadInfo.CustomColor; }
            set { colorPanelHead.InvokeIfRequired(c => c.BackColor = value); }
        }

        public Color Background
        {
            get { return background; }
              set { groupBoxHeadInfo.InvokeIfRequired(c => c.BackColor = value ); }
        }


        public string CustomColorName
        {
            get { return CustomColor.Name; }
            // The colour resolved by Color.FromName goes through the CustomColor setter, so only
            // the colour panel changes.
            set { CustomColor = Color.FromName(value); }
        }

        public string Comment
        {
            get { return HeadInfo.Comment; }
            set { textBoxComment.InvokeIfRequired(c => c.Text = value); }
        }

        public string StopButtonText
        {
            get { return buttonStop.Text; }
            set { buttonStop.InvokeIfRequired(c => c.Text = value); }
        }

        public int StopButtonImageIndex
        {
            get { return buttonStop.ImageIndex; }
            set // Stop or Reset
            {
                buttonStop.InvokeIfRequired(c => c.ImageIndex = value);
            }
        }

        string TemplateName
        {
            set { labelTemplate.InvokeIfRequired(c => c.Text = value); }
        }

        /// <summary>
        /// Used by SelectMethod; shows the template's duration through the DurationText format
        /// without storing it in measurementDuration.
        /// </summary>
        int Duration
        {
            set { labelDuration.InvokeIfRequired(c => c.Text = string.Format(LocalisationStrings.DurationText, value)); }
        }

        internal DoughTemplate DoughTemplate { get; set; }

        /// <summary>
        /// Reading this property also rebuilds ErrorText, so ErrorText is current only right after
        /// a read. A failed last volume inspection counts as an error, hence the negation. Example:
        /// with SignalTooLow and IsHeating set, the text is the start line, then the low-signal
        /// line, then the heat-up line, each after a line break; with no flag set ErrorText becomes
        /// empty.
        /// </summary>
        bool HasError
        {
            get
            {
               bool result= HeadInfo.IsHeating
                         || HeadInfo.SignalTooLow
                         || HeadInfo.HasCalibrationSpanError
                         || HeadInfo.HasInspectionSpanError
                         || !HeadInfo.LastVolumeInspectionSuccess
                         || HeadInfo.ConcentrationLevelIsTooHigh;

                if (result)
                {
                    ErrorText = LocalisationStrings.ErrorMessageStartText + Environment.NewLine;
                    ErrorText += HeadInfo.SignalTooLow ? Environment.NewLine + LocalisationStrings.SignalTooLowErrorMessage : "";
                    ErrorText += HeadInfo.IsHeating ? Environment.NewLine + LocalisationStrings.WaitWhileSensorHeatsUp : "";
                    ErrorText += HeadInfo.HasCalibrationSpanError ? Environment.NewLine + LocalisationStrings.CalibrationSpanErrorText : "";
                    ErrorText += HeadInfo.HasInspectionSpanError ? Environment.NewLine + LocalisationStrings.InspectionSpanErrorText : "";
                    ErrorText += HeadInfo.LastVolumeInspectionSuccess ? "" : Environment.NewLine + LocalisationStrings.InspectionErrorText;
                    ErrorText += HeadInfo.ConcentrationLevelIsTooHigh ? Environment.NewLine + LocalisationStrings.StartConcentrationTooHigh : "";
                    return result;
                }
                ErrorText = "";
                return result;
            }
        }

        string ErrorText { get; set; }



        #region Behaviour of HeadInfo

        /// <summary>
        /// While communication is active the passed value is ignored and the head is shown enabled
        /// with the normal background. Otherwise true shows it greyed out with colorDisabled and
        /// false hides it.
        /// </summary>
        public bool ShowAlways
        {
            get { return HeadInfo.ShowAlways; }
            set {
                if (HeadInfo.ComIsActive)
                {
                    EnableControl(groupBoxHeadInfo, true);
                    Background = SystemColors.Control;
                    Visible = true;
                }
                else
                {
                    if (value)
                    {
                        EnableControl(groupBoxHeadInfo, false);
                        Background = colorDisabled;
                    }
                    Visible = value;
                }
                 
            }
        }

        #endregion

        #region Get/ Set Properties for GUI Usage
       
        public int MeasurementDuration
        {
            get { return measurementDuration; }
            set { measurementDuration = value;

                labelDuration.InvokeIfRequired(c => c.Text = string.Format(LocalisationStrings.DurationText, value));
                
                
                }
        }

        TimeSpan time = TimeSpan.FromMinutes(0);

        /// <summary>
        /// The label is redrawn only when the seconds part is a multiple of five, so 2:35 is shown
        /// and 2:37 is not. Minutes come from TotalMinutes, so 1 h 5 min 10 s shows as 65 minutes
        /// and 10 seconds.
        /// </summary>
        public TimeSpan Time
        {
            get { return time; }

            set
            {
                time = value;
                if (time.Seconds % 5 == 0)
                {
                    labelTime.InvokeIfRequired(c => c.Text = string.Format(LocalisationStrings.TotalMinutesFormat, Math.Floor(time.TotalMinutes),time.Seconds));
                }
            }
        }

        /// <summary>
        /// The hint shares labelTime with the elapsed time and is written only while Time is zero,
        /// so once time has been set it no longer replaces the clock.
        /// </summary>
        public string ConcentrationHint
        {
            set {
                if (Time == TimeSpan.FromMinutes(0))
                {
                    labelTime.InvokeIfRequired(c => c.Text = value);
                }
            }
        }


        #endregion

       

        #region public Methods for GUI Operation

        public void EnableStart(bool enabled)
        {
            EnableControl(buttonStart, enabled);
        }

        public void EnableStop(bool enabled)
        {
            EnableControl(buttonStop, enabled);
        }

        /// <summary>
        /// Turns the stop button into a restart button: the reload icon makes the next
        /// ButtonStop_Click call Reset instead of raising ButtonStopClick.
        /// </summary>
        public void EnableReset()
        {
            EnableStop(true);
            StopButtonImageIndex = ImageIndexReset;
            Background = colorCompleted;
            HeadInfo.ShowReportIcons = true;
        }

        /// <summary>
        /// Returns the control to its state before a method was chosen. DoughTemplate is cleared
        /// before Comment is set, so the TextChanged handler returns early and Start stays
        /// disabled. Setting Time to zero also writes the zero time to the label, since 0 seconds
        /// is a multiple of five. ResetHeadInfo is raised last, after everything is cleared.
        /// </summary>
        public void Reset()
        {
            EnableStart(false);
            EnableStop(false);
            StopButtonImageIndex = ImageIndexStop;
            HeadInfo.Status = HeadStatus.Resetted;
            HeadInfo.ShowReportIcons = false;
            Time = TimeSpan.FromMinutes(0);
            EnableControl(textBoxComment, false);
            DoughTemplate = null;
            TemplateName = "";
            Comment = LocalisationStrings.SelectMethodInSelection;
            Background = SystemColors.Control;
            OnResetHeadInfo(new HeadInfo.TransferArgs(HeadInfo));
        }

     

        /// <summary>
        /// Example: a concentration of 0.5 gives ".C:0.50" on one call and "C:0.50" on the next; if
        /// the input reports low signal or heating, the hint is overwritten with "!Error!".
        /// </summary>
        public void ShowConcentration(RaisingPowerProbe.Input input)
        {
            if (Time == TimeSpan.FromMinutes(0))
            {
                HintWithDot = !HintWithDot;
                string dot = HintWithDot ? "." : "";
                ConcentrationHint = dot + "C:" + input.Concentration.ToString("F2");
                
                if (input.SignalTooLow|| input.IsHeating) ConcentrationHint = "!Error!";
            }
        }

        internal void EnableControl(Control control, bool enabled)
        {
            control.InvokeIfRequired(c => c.Enabled = enabled);
        }

        #endregion

        #region Behaviour of HeadInfoControl

        internal ToolTip PictureToolTip = new ToolTip();

        private int measurementDuration = 120;
        internal Color colorRunning = DoughMonitorGui.ColorRunning;
        private Color colorCompleted = Color.LemonChiffon;
        private Color colorDisabled = DoughMonitorGui.ColorDisabled;
        private Color background = SystemColors.Control;


        /// <summary>
        /// DoughTemplate is set before Comment because assigning Comment triggers
        /// TextBoxComment_TextChanged, which ignores edits while no template is set. A selected
        /// template is required, since its Title is read at once. The placeholder contains "Please
        /// Enter", so Start stays off until the user types; the text box is enabled before Focus
        /// because a disabled control cannot take focus.
        /// </summary>
        public void SelectMethod()
        {
            HeadInfo.Status = HeadStatus.MethodSelected;
            this.EnableControl(textBoxComment, true);
            DoughTemplate = HeadInfo.MethodSelectionControl.SelectedTemplate;
            TemplateName = DoughTemplate.Title;
            Duration = DoughTemplate.MeasurementDuration;
            if (DoughTemplate.UseDefaultComment) { Comment = DoughTemplate.DefaultComment; }
            else
            {
                Comment = "Please Enter Comment";
            }
            HeadInfo.SelectedPackaging = DoughTemplate.Packaging;
            textBoxComment.Focus();
            textBoxComment.SelectAll();           
            HeadInfo.InitiateUpdate(this);
        }

        public void SelectTextBox()
        {
            textBoxComment.Focus();
            textBoxComment.SelectAll();           
        }

        /// <summary>
        /// Replaces the designer's placeholder picture with HeadInfo's status pictures; the panel
        /// flows right to left, so the first one added sits at the right edge.
        /// </summary>
        private void AddStatusPictures()
        {
            StatusPanel.Controls.Clear();
            StatusPanel.Controls.Add(HeadInfo.PictureLostConnection);
            StatusPanel.Controls.Add(HeadInfo.PictureHeating);
            StatusPanel.Controls.Add(HeadInfo.PictureLowSignal);
            StatusPanel.Controls.Add(HeadInfo.PicturePressureRisingAlert);
            StatusPanel.Controls.Add(HeadInfo.PicturePressureRisingCritical);
            StatusPanel.Controls.Add(HeadInfo.PictureFailedInspection);
            StatusPanel.Controls.Add(HeadInfo.PictureInspectionSpanError);
            StatusPanel.Controls.Add(HeadInfo.PictureCalibrationSpanError);
            StatusPanel.Controls.Add(HeadInfo.PictureConcentrationLevel);
            StatusPanel.Controls.Add(HeadInfo.PictureReportLog);
            StatusPanel.Controls.Add(HeadInfo.PictureReportPdf);
            
        }

        #endregion

        #region Event Handling

      

        

        /// <summary>
        /// The button is disabled first so a second click cannot act twice; the stop icon raises
        /// ButtonStopClick, and the reload icon set by EnableReset resets the head.
        /// </summary>
        private void ButtonStop_Click(object sender, EventArgs e)
        {
            EnableStop(false);
            if (StopButtonImageIndex == ImageIndexStop)
            {
                log.Info("User clicked Stop Button");
                OnButtonStopClick(new HeadInfo.TransferArgs(HeadInfo));
            }
            else
            {
                log.Info("User clicked Restart Button");
                Reset();
            }
        }

        /// <summary>
        /// Each failed check shows a warning and returns without changing anything. HasError is
        /// evaluated, and ErrorText rebuilt, only when BlockMeasurementOnError is on; lost
        /// connection, heating and low signal block the start either way.
        /// </summary>
        private void ButtonStart_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.BlockMeasurementOnError && HasError)
            {
                MessageBox.Show(ErrorText, LocalisationStrings.CouldNotStartMeasurement,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (HeadInfo.HasLostConnection)
            {
                MessageBox.Show(LocalisationStrings.ConnectionBrokenInfo, LocalisationStrings.CouldNotStartMeasurement,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (HeadInfo.IsHeating)
            {
                MessageBox.Show(LocalisationStrings.WaitWhileSensorHeatsUp, LocalisationStrings.CouldNotStartMeasurement,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (HeadInfo.SignalTooLow)
            {
                MessageBox.Show(LocalisationStrings.SignalTooLow, LocalisationStrings.CouldNotStartMeasurement,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EnableControl(textBoxComment, false);
            HeadInfo.Status = HeadStatus.MethodApplied;
            // Subscribers run before the flags below are cleared, so they still see the values
            // from before the start.
            OnButtonStartClick(new HeadInfo.TransferArgs(HeadInfo));
            Background = colorRunning;
            HeadInfo.HasInspectionSpanError = false;
            HeadInfo.HasCalibrationSpanError = false;
            HeadInfo.IsHeating = false;
            HeadInfo.SignalTooLow = false;
            HeadInfo.LastVolumeInspectionSuccess = true;
            HeadInfo.ConcentrationLevelIsTooHigh = false;
        }

        /// <summary>
        /// Lets the form's Click handlers fire wherever inside the panel the user clicks.
        /// </summary>
        private void Control_Click(object sender, EventArgs e)
        {
            InvokeOnClick(this, EventArgs.Empty);
        }

        private void HeadInfo_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            UpdateControlWithHeadInfo();
        }

        /// <summary>
        /// If the protocol file named in the settings does not exist, the click does nothing;
        /// otherwise the shell opens it with its associated program.
        /// </summary>
        private void PictureReportLog_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Properties.Settings.Default.ProtocolFile))
                Process.Start(Properties.Settings.Default.ProtocolFile);
        }

        private void PictureReportPdf_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(HeadInfo.ReportPdfFile))
                Process.Start(HeadInfo.ReportPdfFile);
        }

       

        /// <summary>
        /// Start stays off for blank text, text containing "Please Enter", or, when the template
        /// demands a changed comment, text equal to the default. Example: with default "Batch A"
        /// and MustChangeComment set, "Batch A" keeps Start off and "Batch A2" turns it on. Only
        /// accepted text is copied to HeadInfo.Comment.
        /// </summary>
        private void TextBoxComment_TextChanged(object sender, EventArgs e)
        {
            string comment = textBoxComment.Text;
            bool defaultCommentUsed = false;
            if (DoughTemplate == null) return;


            if (DoughTemplate.UseDefaultComment)
            {
                defaultCommentUsed = (DoughTemplate.DefaultComment == comment);
            }
            if (string.IsNullOrWhiteSpace(comment) || comment.Contains("Please Enter") || (DoughTemplate.MustChangeComment & defaultCommentUsed))
            {
                EnableStart(false);

            }
            else

            {
                EnableStart(true);
                HeadInfo.Comment = comment;
                HeadInfo.Status = HeadStatus.MethodApplied;
            }
        }

        

        /// <summary>
        /// Runs at construction and on every ContentUpdated event, passing this control to
        /// HeadInfo.CopyProperties to refresh the displayed values.
        /// </summary>
        private void UpdateControlWithHeadInfo()
        {
            if (HeadInfo == null) return;
            this.HeadInfo.CopyProperties(this);           
        }

        /// <summary>
        /// Walks the control tree depth first, so controls nested in the group box and the status
        /// panel forward their clicks as well.
        /// </summary>
        private void WireAllControls(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                control.Click += Control_Click;
                if (control.HasChildren) this.WireAllControls(control);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                try
                {
                    // HeadInfo and its pictures may outlive this control, so its update handler and
                    // their click handlers are removed here. A failure is only logged, so
                    // base.Dispose still runs.
                    HeadInfo.ContentUpdated -= HeadInfo_ContentUpdated;
                    HeadInfo.PictureReportLog.Click -= PictureReportLog_Click;
                    HeadInfo.PictureReportPdf.Click -= PictureReportPdf_Click;
                }
                catch (Exception e)
                {
                    log.Warn("Unexpected unhandled Exception in Dispose:", e);
                }
            }
            base.Dispose(disposing);
        }



        private void StatusPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion
    }

}
