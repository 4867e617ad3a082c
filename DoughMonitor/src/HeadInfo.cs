using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using DoughMonitor.Properties;
using DoughMonitor.Resources;
using EvteRex.Extensions;

namespace DoughMonitor
{
    /// <summary>
    /// One sensor head: its settings, saved as HeadInfo_&lt;id&gt;.xml in XmlSettingsFolder, its
    /// connection and its GUI pieces (menu entry, panel, status pictures).
    /// </summary>
    public class HeadInfo
    {
        public class TransferArgs : EventArgs
        {
            public HeadInfo HeadInfo { get; private set; }

            public TransferArgs(HeadInfo headInfo)
            {
                HeadInfo = headInfo;
            }
        }

        /// <summary>
        /// The part of a head kept in its XML file. It is copied to and from the head by property
        /// name, so the names must match HeadInfo's.
        /// </summary>
        [XmlRoot("HeadInfo")]
        public class Stored
        {
            public string CustomName { get; set; }
            public string CustomColorName { get; set; }
            public bool ShowAlways { get; set; }
            public int SensorId { get; set; }
            public string LastSerialCom { get; set; }
            public double HeadVolume { get; set; }
            public DateTime LastVolumeInspectionDate { get; set; }
            public DateTime LastOnePointDate { get; set; }
            public double LastVolumeInspectionDeviceHours { get; set; }
            public double LastOnePointDeviceHours { get; set; }
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Counts the heads created with defaults, so each new head takes the next palette colour.
        /// </summary>
        private static int newHeadCount = -1;

        public static double HeadVolumeStandard => 110;

        public HeadInfo()
        {
            InitializePicture(PictureLostConnection, DoughMonitorGui.ColorCritical);
            InitializePicture(PictureHeating, DoughMonitorGui.ColorWarning);
            InitializePicture(PictureLowSignal, DoughMonitorGui.ColorWarning);
            InitializePicture(PicturePressureRisingAlert, DoughMonitorGui.ColorWarning);
            InitializePicture(PicturePressureRisingCritical, DoughMonitorGui.ColorCritical);
            InitializePicture(PictureFailedInspection, DoughMonitorGui.ColorError);
            InitializePicture(PictureInspectionSpanError, DoughMonitorGui.ColorError);
            InitializePicture(PictureCalibrationSpanError, DoughMonitorGui.ColorError);
            InitializePicture(PictureConcentrationLevel, DoughMonitorGui.ColorWarning);
            InitializePicture(PictureReportLog, SystemColors.Control);
            InitializePicture(PictureReportPdf, SystemColors.Control);
        }

        /// <summary>
        /// Connects the head on comPort and loads its XML file, or gives it a unique name, the next
        /// palette colour and the standard head volume. SensorId stays 0 when no head answers.
        /// </summary>
        public HeadInfo(string comPort) : this()
        {
            Task.Run(() => Connect(comPort)).Wait();
            if (SensorId == 0)
                return;
            if (!Load(XmlFullFilename))
            {
                CustomName = LocalisationStrings.Head + " " + SensorId;
                var palette = HeadConfigurationControl.PersonalColorPaletteMixed;
                CustomColor = palette[Interlocked.Increment(ref newHeadCount) % palette.Count];
                HeadVolume = HeadVolumeStandard;
            }
            LastSerialCom = comPort;
            Save();
        }

        /// <summary>
        /// Restores a saved head. It is connected when its id is in the map (and then removed from
        /// it, so no second head is made for that port); otherwise it stays inactive. Returns null
        /// for a file that cannot be read.
        /// </summary>
        public static HeadInfo InitializeFromXml(string xmlFile, Dictionary<int, string> sensorIdToComPortMap)
        {
            var headInfo = new HeadInfo();
            if (!headInfo.Load(xmlFile))
                return null;
            string comPort = null;
            if (sensorIdToComPortMap != null)
            {
                // The files are loaded in parallel and all share this map.
                lock (sensorIdToComPortMap)
                {
                    if (sensorIdToComPortMap.TryGetValue(headInfo.SensorId, out comPort))
                        sensorIdToComPortMap.Remove(headInfo.SensorId);
                }
            }
            if (comPort != null)
                Task.Run(() => headInfo.Connect(comPort)).Wait();
            return headInfo;
        }

        #region Properties
        public string CustomName { get; set; }
        public int SensorId { get; set; }
        public bool ComIsActive { get; private set; }

        private bool hasLostConnection;
        public bool HasLostConnection
        {
            get { return hasLostConnection; }
            private set { hasLostConnection = Show(PictureLostConnection, value); }
        }

        private bool isHeating;
        public bool IsHeating
        {
            get { return isHeating; }
            set { isHeating = Show(PictureHeating, value); }
        }

        private bool signalTooLow;
        public bool SignalTooLow
        {
            get { return signalTooLow; }
            set { signalTooLow = Show(PictureLowSignal, value); }
        }

        private bool hasCalibrationSpanError;
        public bool HasCalibrationSpanError
        {
            get { return hasCalibrationSpanError; }
            set { hasCalibrationSpanError = Show(PictureCalibrationSpanError, value); }
        }

        private bool hasInspectionSpanError;
        public bool HasInspectionSpanError
        {
            get { return hasInspectionSpanError; }
            set { hasInspectionSpanError = Show(PictureInspectionSpanError, value); }
        }

        private bool lastVolumeInspectionSuccess = true;
        public bool LastVolumeInspectionSuccess
        {
            get { return lastVolumeInspectionSuccess; }
            set { lastVolumeInspectionSuccess = !Show(PictureFailedInspection, !value); }
        }

        private bool concentrationLevelIsTooHigh;
        public bool ConcentrationLevelIsTooHigh
        {
            get { return concentrationLevelIsTooHigh; }
            set { concentrationLevelIsTooHigh = Show(PictureConcentrationLevel, value); }
        }

        private bool pressureRisingAlert;
        public bool PressureRisingAlert
        {
            get { return pressureRisingAlert; }
            set { pressureRisingAlert = Show(PicturePressureRisingAlert, value); }
        }

        private bool pressureRisingCritical;
        public bool PressureRisingCritical
        {
            get { return pressureRisingCritical; }
            set { pressureRisingCritical = Show(PicturePressureRisingCritical, value); }
        }

        private bool showReportIcons;
        public bool ShowReportIcons
        {
            get { return showReportIcons; }
            set { showReportIcons = Show(PictureReportPdf, Show(PictureReportLog, value)); }
        }

        public bool CalibrationMode { get; set; }
        public HeadStatus Status { get; set; }
        public Color CustomColor { get; set; }

        /// <summary>
        /// The XML form of CustomColor; the palette holds named colours only.
        /// </summary>
        public string CustomColorName
        {
            get { return CustomColor.Name; }
            set { CustomColor = Color.FromName(value); }
        }

        public bool ShowAlways { get; set; }
        // Internal, so UpdateControlWithHeadInfo (CopyProperties) does not write the last run's
        // comment over the panel's placeholder.
        internal string Comment { get; set; }
        public string SelectedPackaging { get; set; }
        public string ReportPdfFile { get; set; }
        public string LastSerialCom { get; set; }
        public DateTime LastVolumeInspectionDate { get; set; }
        public DateTime LastOnePointDate { get; set; }
        public double LastVolumeInspectionDeviceHours { get; set; }
        public double LastOnePointDeviceHours { get; set; }
        public double CurrentOnePointValue { get; set; }
        public double CurrentDeviceHours { get; set; }
        public double HeadVolume { get; set; }
        public RppCom RppCom { get; private set; }
        /// <summary>
        /// The menu entry and the panel are made on first use, which is the GUI thread: heads are
        /// created on pool threads, and Mono shows no drop-down made there.
        /// </summary>
        public HeadInfoMenuStrip HeadInfoMenuStrip => headInfoMenuStrip ?? (headInfoMenuStrip = new HeadInfoMenuStrip(this));
        private HeadInfoMenuStrip headInfoMenuStrip;

        public HeadInfoControl HeadInfoControl => headInfoControl ?? (headInfoControl = CreateHeadInfoControl());
        private HeadInfoControl headInfoControl;
        public MethodSelectionControl MethodSelectionControl { get; set; }
        public PictureBox PictureLostConnection { get; } = new PictureBox();
        public PictureBox PictureHeating { get; } = new PictureBox();
        public PictureBox PictureLowSignal { get; } = new PictureBox();
        public PictureBox PicturePressureRisingAlert { get; } = new PictureBox();
        public PictureBox PicturePressureRisingCritical { get; } = new PictureBox();
        public PictureBox PictureFailedInspection { get; } = new PictureBox();
        public PictureBox PictureInspectionSpanError { get; } = new PictureBox();
        public PictureBox PictureCalibrationSpanError { get; } = new PictureBox();
        public PictureBox PictureConcentrationLevel { get; } = new PictureBox();
        public PictureBox PictureReportLog { get; } = new PictureBox();
        public PictureBox PictureReportPdf { get; } = new PictureBox();

        internal string XmlFullFilename => Path.Combine(Settings.Default.XmlSettingsFolder, string.Format(LocalisationStrings.HeadInfo_Xml, SensorId));

        /// <summary>
        /// A measurement or calibration owns the head; the sensor update then leaves it alone.
        /// </summary>
        internal bool IsBusy => Status == HeadStatus.Started || CalibrationMode;
        #endregion

        public event EventHandler<ContentUpdatedEventArgs> ContentUpdated;

        public void InitiateUpdate(object initiator)
        {
            ContentUpdated?.Invoke(this, new ContentUpdatedEventArgs(initiator));
        }

        #region Connection
        /// <summary>
        /// Opens comPort and asks the head for its id; firmware 3.x and later gets RppComMenuFree.
        /// An empty comPort means the head's port from the last search, else LastSerialCom. A
        /// known head is only taken back when the port answers with its own id.
        /// </summary>
        public async Task Connect(string comPort)
        {
            if (string.IsNullOrEmpty(comPort))
            {
                var map = DoughMonitorGui.AvailableComSensors?.SensorIdToComPortMap;
                if (map == null || !map.TryGetValue(SensorId, out comPort))
                    comPort = LastSerialCom;
            }
            Disconnect();
            // The constructor and GetId block, so they run off the calling (UI) thread.
            await Task.Run(async () =>
            {
                RppCom rppCom = null;
                try
                {
                    rppCom = new RppCom(comPort);
                    var id = await rppCom.GetId() ?? 0;
                    if (id == 0 || (SensorId != 0 && id != SensorId))
                    {
                        log.Info("No head " + SensorId + " on " + comPort + ", answered: " + id);
                        rppCom.Dispose();
                        return;
                    }
                    // The copy takes over the port; the first instance must not be disposed.
                    if (IsMenuFreeFirmware(rppCom.IdReply))
                        rppCom = new RppComMenuFree(rppCom);
                    rppCom.ConnectionError += RppCom_ConnectionError;
                    RppCom = rppCom;
                    SensorId = id;
                    LastSerialCom = comPort;
                    AvailableComSensors.PortsInUse[comPort] = id;
                    ComIsActive = true;
                    HasLostConnection = false;
                    if (MethodSelectionControl != null)
                        MethodSelectionControl.ItemsEnabled = true;
                }
                catch (IOException ex)
                {
                    log.Info("Could not open " + comPort, ex);
                    rppCom?.Dispose();
                }
            });
            InitiateUpdate(this);
        }

        /// <summary>
        /// The id reply names the firmware, e.g. "000017453 RPP V4 FW 3.1.2 :I"; 3.x and later
        /// work without the menu.
        /// </summary>
        internal static bool IsMenuFreeFirmware(string idReply)
        {
            var match = Regex.Match(idReply ?? "", @"FW\s*(\d+)\.");
            return match.Success && int.Parse(match.Groups[1].Value) >= 3;
        }

        internal void Disconnect()
        {
            var rppCom = RppCom;
            if (rppCom == null)
                return;
            RppCom = null;
            ComIsActive = false;
            // A request on a dead port may never return; the next connection must not wait for it.
            isUpdating = 0;
            rppCom.ConnectionError -= RppCom_ConnectionError;
            AvailableComSensors.PortsInUse.TryRemove(rppCom.ComPortName, out _);
            try
            {
                // Closed, not disposed: a request still waiting on a dead port releases the
                // port's semaphore when it ends, and under Mono releasing a disposed one aborts
                // the process.
                rppCom.Close();
            }
            catch (Exception ex)
            {
                // A port whose device has gone may fail to close.
                log.Warn("Closing " + rppCom.ComPortName + " failed", ex);
            }
        }

        private void RppCom_ConnectionError(object sender, ExceptionEventArgs e)
        {
            log.Warn("Connection error on " + LastSerialCom, e.Exception);
            HasLostConnection = true;
            InitiateUpdate(this);
        }

        /// <summary>
        /// Reads the system report: operating hours, one-point value and the hours of the last
        /// one-point calibration and volume inspection. Calibration hours that changed since the
        /// last report get today's date; a head's first hours keep an unknown date. Both are saved.
        /// </summary>
        public async void RequestSysInfo()
        {
            var rppCom = RppCom;
            if (!ComIsActive || rppCom == null)
                return;
            try
            {
                var report = await Task.Run(() => rppCom.GetSysInfo());
                if (ApplySysInfo(report))
                    Save();
                InitiateUpdate(this);
            }
            catch (Exception ex)
            {
                // async void: an exception here would end the program.
                log.Error("GetSysInfo failed", ex);
            }
        }

        internal bool ApplySysInfo(string report)
        {
            CurrentDeviceHours = ReadSysInfo(report, "Operating Hours") ?? CurrentDeviceHours;
            CurrentOnePointValue = ReadSysInfo(report, "OnePoint Value") ?? CurrentOnePointValue;
            var onePointHours = ReadSysInfo(report, "OnePoint Hours");
            var inspectionHours = ReadSysInfo(report, "Inspection Hours");
            bool changed = false;
            if (onePointHours.HasValue && onePointHours != LastOnePointDeviceHours)
            {
                if (LastOnePointDeviceHours != 0)
                    LastOnePointDate = DateTime.Now;
                LastOnePointDeviceHours = onePointHours.Value;
                changed = true;
            }
            if (inspectionHours.HasValue && inspectionHours != LastVolumeInspectionDeviceHours)
            {
                if (LastVolumeInspectionDeviceHours != 0)
                    LastVolumeInspectionDate = DateTime.Now;
                LastVolumeInspectionDeviceHours = inspectionHours.Value;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// The value of a "key : value" line of the system report, or null.
        /// </summary>
        internal static double? ReadSysInfo(string report, string key)
        {
            var match = Regex.Match(report ?? "", @"^\s*" + Regex.Escape(key) + @"\s*:\s*(\S+)", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value.ToDouble() : null;
        }

        /// <summary>
        /// Every tick of the shared timer reads one value while no measurement runs: heating, low
        /// signal and the concentration hint.
        /// </summary>
        public void AddTimerForSensorUpdate(System.Timers.Timer timer)
        {
            timer.Elapsed -= UpdateTimer_Elapsed;
            timer.Elapsed += UpdateTimer_Elapsed;
        }

        private int isUpdating;

        private async void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var rppCom = RppCom;
            if (!ComIsActive || rppCom == null || IsBusy)
                return;
            // A slow answer must not pile up requests from the next ticks.
            if (Interlocked.Exchange(ref isUpdating, 1) == 1)
                return;
            try
            {
                var input = await rppCom.GetRppInput();
                if (input == null)
                    return;
                IsHeating = input.IsHeating;
                SignalTooLow = input.SignalTooLow;
                headInfoControl?.ShowConcentration(input);
            }
            catch (IOException ex)
            {
                RppCom_ConnectionError(rppCom, new ExceptionEventArgs(ex));
            }
            finally
            {
                isUpdating = 0;
            }
        }
        #endregion

        #region XML
        public bool Save()
        {
            try
            {
                var stored = new Stored();
                this.CopyProperties(stored);
                using (var writer = File.CreateText(XmlFullFilename))
                {
                    new XmlSerializer(typeof(Stored)).Serialize(writer, stored);
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                log.Error("Could not save " + XmlFullFilename, ex);
                return false;
            }
        }

        private bool Load(string xmlFile)
        {
            if (!File.Exists(xmlFile))
                return false;
            try
            {
                using (var reader = File.OpenText(xmlFile))
                {
                    ((Stored)new XmlSerializer(typeof(Stored)).Deserialize(reader)).CopyProperties(this);
                }
                return true;
            }
            catch (InvalidOperationException ex)
            {
                log.Error("Could not read " + xmlFile, ex);
                return false;
            }
        }
        #endregion

        #region GUI
        private HeadInfoControl CreateHeadInfoControl()
        {
            var control = new HeadInfoControl(this);
            var toolTip = control.PictureToolTip;
            toolTip.SetToolTip(PictureLostConnection, LocalisationStrings.ConnectionBrokenInfo);
            toolTip.SetToolTip(PictureHeating, LocalisationStrings.WaitWhileSensorHeatsUp);
            toolTip.SetToolTip(PictureLowSignal, LocalisationStrings.SignalTooLowErrorMessage);
            toolTip.SetToolTip(PicturePressureRisingAlert, LocalisationStrings.Pressure + " !");
            toolTip.SetToolTip(PicturePressureRisingCritical, LocalisationStrings.Pressure + " !!");
            toolTip.SetToolTip(PictureFailedInspection, LocalisationStrings.InspectionErrorText);
            toolTip.SetToolTip(PictureInspectionSpanError, LocalisationStrings.InspectionSpanErrorText);
            toolTip.SetToolTip(PictureCalibrationSpanError, LocalisationStrings.CalibrationSpanErrorText);
            toolTip.SetToolTip(PictureConcentrationLevel, LocalisationStrings.StartConcentrationTooHigh);
            toolTip.SetToolTip(PictureReportLog, Path.GetFileName(Settings.Default.ProtocolFile));
            toolTip.SetToolTip(PictureReportPdf, "PDF");
            return control;
        }

        /// <summary>
        /// The images are placeholders, so the background colour tells the pictures apart.
        /// </summary>
        private static void InitializePicture(PictureBox picture, Color color)
        {
            picture.Image = Properties.Resources.info_16;
            picture.BackColor = color;
            picture.Size = new Size(18, 18);
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.Margin = new Padding(0);
            picture.Visible = false;
        }

        /// <summary>
        /// Through the panel, which lives on the GUI thread, once it exists.
        /// </summary>
        private bool Show(PictureBox picture, bool visible)
        {
            if (headInfoControl == null)
                picture.Visible = visible;
            else
                headInfoControl.InvokeIfRequired(c => picture.Visible = visible);
            return visible;
        }
        #endregion
    }
}
