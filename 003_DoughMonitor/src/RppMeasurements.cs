using EvteRex.Extensions;
using DoughMonitor;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Dynamic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DoughMonitor
{
    public class RaisingPowerProbe
    {
        public const double ValveSet = 0.1;
        public const double ValveOpen = 0;
        public const double ValveAlwaysClosed = 9;

        public enum Status { Running, HasError, Stopping, Stopped }
        public enum PressureStatus { Normal, Warning, Critical }

        public class Input
        {
            public Input(string statusText)
            {
                IsHeating = statusText.Contains("Wait while sensor heats up");
                SignalTooLow = statusText.Contains("Signal to low for measuring");
            }
            public Input(System.DateTime timeStamp, double gasPressure, double cellPressure, double temperature)
            {
                Concentration = 100 * gasPressure / cellPressure;
            }
            public double RppTickCount { get; set; }
            public bool ValveIsOpen { get; set; }
            public double Concentration { get; set; }
            public bool SignalTooLow { get; set; }
            public bool IsHeating { get; set; }
        }

        public class Output
        {
            public System.TimeSpan TimeSinceStart { get; set; }
            public PressureStatus PressureStatus { get; set; }
            public double ProducedVolume { get; set; }
        }

        public Status State { get; }
        public Output LastOutput { get; }
        public int SensorId { get; }
        public System.Threading.Tasks.Task StopMeasurement() { throw new System.NotImplementedException(); }
    }
}
