using System;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;

namespace DoughMonitor
{
    public class RppLink
    {
        public class RppLinkEventArgs : EventArgs { }

        public RppLink(HeadInfo headInfo, DoughTemplate doughTemplate) { throw new NotImplementedException(); }
        public int Id { get; }
        public HeadInfo HeadInfo { get; }
        public DoughTemplate DoughTemplate { get; }
        public RaisingPowerProbe RaisingPowerProbe { get; }
        public CurrentDataControl CurrentDataControl { get; }
        public CalibrationForm CalibrationDialog { get; set; }
        public bool Initialized { get; }
        public bool ReportCreated { get; set; }
        public Series VolumeSeries { get; }
        public Series FactorVolumeSeries { get; }
        public Series DoughVolumeSeries { get; }
        public Series FlowSeries { get; }
        public Series PressureSeries { get; }
        public Series GasRetentionCapacitySeries { get; }
        public Series TemperatureSeries { get; }
        public Series ConcentrationSeries { get; }
        public Task<bool> OpenAndSetValve() { throw new NotImplementedException(); }
        public Task StartMeasurement() { throw new NotImplementedException(); }
        public Task StopMeasurement() { throw new NotImplementedException(); }
        public Task<bool> SetValveState(RppCom.ValveState valveState) { throw new NotImplementedException(); }
        public void Activate() { throw new NotImplementedException(); }
        public void Deactivate() { throw new NotImplementedException(); }
        public void Close() { throw new NotImplementedException(); }
        public void BindData(ActiveSeries activeSeries) { throw new NotImplementedException(); }
        public event EventHandler<OutputPublishedEventArgs> OutputPublished;
        public event EventHandler<DataPublishedEventArgs> DataPublished;
        public event EventHandler<RppLinkEventArgs> Activated;
        public event EventHandler<RppLinkEventArgs> ActivationRequested;
    }
}
