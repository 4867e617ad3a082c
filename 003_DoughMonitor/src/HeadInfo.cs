using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DoughMonitor
{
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

        public static double HeadVolumeStandard => 110;

        public HeadInfo() { }
        public HeadInfo(string comPort) { throw new NotImplementedException(); }
        public static HeadInfo InitializeFromXml(string xmlFile, Dictionary<int, string> sensorIdToComPortMap) { throw new NotImplementedException(); }

        public string CustomName { get; set; }
        public int SensorId { get; set; }
        public bool ComIsActive { get; set; }
        public bool HasLostConnection { get; set; }
        public bool IsHeating { get; set; }
        public bool SignalTooLow { get; set; }
        public bool HasCalibrationSpanError { get; set; }
        public bool HasInspectionSpanError { get; set; }
        public bool LastVolumeInspectionSuccess { get; set; }
        public bool ConcentrationLevelIsTooHigh { get; set; }
        public bool PressureRisingAlert { get; set; }
        public bool PressureRisingCritical { get; set; }
        public bool CalibrationMode { get; set; }
        public bool ShowReportIcons { get; set; }
        public HeadStatus Status { get; set; }
        public Color CustomColor { get; set; }
        public bool ShowAlways { get; set; }
        public string Comment { get; set; }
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
        public RppCom RppCom { get; set; }
        public HeadInfoMenuStrip HeadInfoMenuStrip { get; set; }
        public HeadInfoControl HeadInfoControl { get; set; }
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

        public event EventHandler<ContentUpdatedEventArgs> ContentUpdated;
        public void InitiateUpdate(object initiator) { ContentUpdated?.Invoke(this, new ContentUpdatedEventArgs(initiator)); }
        public void RequestSysInfo() { throw new NotImplementedException(); }
        public Task Connect(string comPort) { throw new NotImplementedException(); }
        public void AddTimerForSensorUpdate(System.Timers.Timer timer) { throw new NotImplementedException(); }
        public bool Save() { throw new NotImplementedException(); }
    }
}
