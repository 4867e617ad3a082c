/*
 * Runs one head's measurement. StartMeasurement either waits the template start delay in minutes
 * or goes straight to BeginBroadcast, which resets the sums, subscribes to the head's DataReceived
 * and enables broadcast. Each reading then passes through ProcessInput, which uses readingLock to
 * keep readings and StopMeasurement from running at once, and Calculate, which builds an Output.
 * Once an output's time since start reaches template.MeasurementDuration, StopMeasurement
 * unsubscribes, disables broadcast and publishes the last output one final time.
 */
using EvteRex.Extensions;
using DoughMonitor;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Dynamic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using System.Threading;
using System.Threading.Tasks;
using DoughMonitor.Properties;
using DoughMonitor.Resources;

namespace DoughMonitor
{
    /// <summary>
    /// One measurement run of a head: turns the head's readings into the eight output values, one
    /// Output per reading.
    /// </summary>
    public class RaisingPowerProbe
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Pressure threshold in bar over ambient at which the valve lets gas out.</summary>
        public const double ValveSet = 0.1;
        public const double ValveOpen = 0;
        public const double ValveAlwaysClosed = 9;

        /// <summary>
        /// The GUI compares these with &lt; and &gt;=: Idle (before the start or in the start
        /// delay) and Running, HasError sort before Stopping and Stopped.
        /// </summary>
        public enum Status { Idle, Running, HasError, Stopping, Stopped }
        /// <summary>
        /// Chosen in Calculate from cell pressure over ambient: Critical from 0.2 bar (2 ×
        /// ValveSet), Warning from 0.15 bar, Normal below that.
        /// </summary>
        public enum PressureStatus { Normal, Warning, Critical }

        /// <summary>
        /// One reading of the head: CO2 partial pressure and cell pressure in bar, temperature in
        /// °C; or only a status text.
        /// </summary>
        public class Input
        {
            /// <summary>
            /// A status-only reading: its pressures and temperature stay 0. Either flag makes
            /// ProcessInput set HasError and republish the previous output instead of calculating.
            /// </summary>
            public Input(string statusText)
            {
                TimeStamp = DateTime.UtcNow;
                IsHeating = statusText.Contains("heats up");
                SignalTooLow = statusText.Contains("Signal to low");
            }

            public Input(DateTime timeStamp, double gasPressure, double cellPressure, double temperature)
            {
                TimeStamp = timeStamp;
                GasPressure = gasPressure;
                CellPressure = cellPressure;
                Temperature = temperature;
            }

            public DateTime TimeStamp { get; private set; }
            public double GasPressure { get; private set; }
            public double CellPressure { get; private set; }
            public double Temperature { get; private set; }
            public double RppTickCount { get; set; }
            public bool ValveIsOpen { get; set; }
            /// <summary>CO2 in Vol.-%.</summary>
            public double Concentration => CellPressure > 0 ? 100 * GasPressure / CellPressure : 0;
            public bool SignalTooLow { get; private set; }
            public bool IsHeating { get; private set; }
        }

        public class Output
        {
            public TimeSpan TimeSinceStart { get; set; }
            public PressureStatus PressureStatus { get; set; }
            public double ProducedVolume { get; set; }
            public double ProducedFactorVolume { get; set; }
            public double DoughVolume { get; set; }
            public double GasRetentionCapacity { get; set; }
            public double Flow { get; set; }
            public double Pressure { get; set; }
            public double Temperature { get; set; }
            public double Concentration { get; set; }

            /// <summary>
            /// Any series not listed, Concentration included, falls to the default and returns
            /// Concentration.
            /// </summary>
            public double this[ActiveSeries series]
            {
                get
                {
                    switch (series)
                    {
                        case ActiveSeries.ProducedVolume: return ProducedVolume;
                        case ActiveSeries.ProducedFactorVolume: return ProducedFactorVolume;
                        case ActiveSeries.DoughVolume: return DoughVolume;
                        case ActiveSeries.GasRetentionCapacity: return GasRetentionCapacity;
                        case ActiveSeries.Flow: return Flow;
                        case ActiveSeries.Pressure: return Pressure;
                        case ActiveSeries.Temperature: return Temperature;
                        default: return Concentration;
                    }
                }
            }

            /// <summary>Caption and unit of each value, as the chart tabs show them.</summary>
            internal static string Caption(ActiveSeries series)
            {
                // As in the indexer, any series not listed gets the concentration caption.
                switch (series)
                {
                    case ActiveSeries.ProducedVolume: return LocalisationStrings.ProducedVolume + " [ml]";
                    case ActiveSeries.ProducedFactorVolume: return LocalisationStrings.ProducedFactorVolume + " [ml]";
                    case ActiveSeries.DoughVolume: return LocalisationStrings.DoughVolume + " [ml]";
                    case ActiveSeries.GasRetentionCapacity: return LocalisationStrings.GasRetentionCapacity + " [%]";
                    case ActiveSeries.Flow: return LocalisationStrings.Flow + " [ml / min]";
                    case ActiveSeries.Pressure: return LocalisationStrings.Pressure + " [bar]";
                    case ActiveSeries.Temperature: return LocalisationStrings.Temperature + " [°C]";
                    default: return LocalisationStrings.Concentration + " [Vol.-%]";
                }
            }
        }

        private readonly HeadInfo headInfo;
        private readonly DoughTemplate template;
        /// <summary>
        /// Guards the run state, the sums and LastOutput, since readings arrive on pool threads
        /// while StopMeasurement may run elsewhere.
        /// </summary>
        private readonly object readingLock = new object();
        /// <summary>
        /// StopMeasurement cancels this, so a start still waiting out its delay never begins
        /// broadcasting.
        /// </summary>
        private CancellationTokenSource startDelay;
        /// <summary>
        /// False after BeginRun; the first reading Calculate sees sets the ambient pressure and the
        /// baselines, so that reading adds no rise.
        /// </summary>
        private bool hasAmbient;
        /// <summary>
        /// lastGas and lastCell hold the previous reading. gasRise and totalRise add up only
        /// positive steps in gas and cell pressure since the run began.
        /// </summary>
        private double ambientPressure, lastGas, lastCell, gasRise, totalRise;
        /// <summary>
        /// Each holds up to PlateauValueCount values, produced volumes and elapsed minutes. The
        /// ratio of their Slope values gives Flow.
        /// </summary>
        private InputBuffer volumes, minutes;
        /// <summary>
        /// Kept so the final publish on stop can pass the last reading; an empty status Input is
        /// used when none arrived.
        /// </summary>
        private Input lastInput;

        public RaisingPowerProbe(HeadInfo headInfo, DoughTemplate doughTemplate)
        {
            this.headInfo = headInfo;
            template = doughTemplate;
            SensorId = headInfo.SensorId;
        }

        public Status State { get; private set; }
        public Output LastOutput { get; private set; } = new Output();
        public int SensorId { get; }
        /// <summary>UTC time of the first reading's run start (after the start delay).</summary>
        public DateTime StartTime { get; private set; }

        /// <summary>Raised for every reading of the run and once more after the stop.</summary>
        public event EventHandler<OutputPublishedEventArgs> OutputPublished;

        /// <summary>
        /// Returns at once when the template has a start delay; the run then begins in the
        /// background after it.
        /// </summary>
        public async Task StartMeasurement()
        {
            // Stays Idle through any start delay, so ProcessInput drops readings until BeginRun
            // sets Running.
            State = Status.Idle;
            startDelay = new CancellationTokenSource();
            if (template.StartDelay > 0)
            {
                var token = startDelay.Token;
                // The continuation runs only when the delay ran to completion, so a cancel from
                // StopMeasurement skips BeginBroadcast. For example, a StartDelay of 5 waits five
                // minutes.
                _ = Task.Delay(TimeSpan.FromMinutes(template.StartDelay), token)
                    .ContinueWith(t => BeginBroadcast(), token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
                return;
            }
            await BeginBroadcast();
        }

        private async Task BeginBroadcast()
        {
            // Runs before subscribing, so the first reading already finds cleared sums and the
            // Running state.
            BeginRun();
            headInfo.Status = HeadStatus.Started;
            headInfo.RppCom.DataReceived += RppCom_DataReceived;
            // A failure is only logged; the run stays Running and keeps handling any readings that
            // arrive.
            if (!await headInfo.RppCom.InitEnableBroadcast())
                log.Warn("*" + SensorId + "* broadcast could not be enabled");
            log.Info("*" + SensorId + "* measurement started");
        }

        /// <summary>Clears the sums; the next reading gives the ambient pressure.</summary>
        internal void BeginRun()
        {
            lock (readingLock)
            {
                hasAmbient = false;
                gasRise = totalRise = 0;
                volumes = new InputBuffer(Settings.Default.PlateauValueCount);
                minutes = new InputBuffer(Settings.Default.PlateauValueCount);
                LastOutput = new Output();
                // Set here, after any delay, so TimeSinceStart counts from the actual run start.
                StartTime = DateTime.UtcNow;
                State = Status.Running;
            }
        }

        public async Task StopMeasurement()
        {
            lock (readingLock)
            {
                // Stopping and Stopped sort after every other state, so a second call returns at
                // once and the stop runs only once.
                if (State >= Status.Stopping)
                    return;
                State = Status.Stopping;
            }
            // Null when StartMeasurement was never called.
            startDelay?.Cancel();
            if (headInfo.RppCom != null)
            {
                headInfo.RppCom.DataReceived -= RppCom_DataReceived;
                if (!await headInfo.RppCom.InitDisableBroadcast())
                    log.Warn("*" + SensorId + "* broadcast could not be disabled");
            }
            State = Status.Stopped;
            // Only a head in Started moves to MethodApplied; any other head status is left as it
            // is.
            if (headInfo.Status == HeadStatus.Started)
                headInfo.Status = HeadStatus.MethodApplied;
            log.Info("*" + SensorId + "* measurement stopped after " + LastOutput.TimeSinceStart);
            // The GUI enables Reset and makes the report on an output of a stopped probe. Its
            // handler may wait for valve commands, so it must not run on the UI thread.
            var args = new OutputPublishedEventArgs(LastOutput, lastInput ?? new Input(""));
            await Task.Run(() => OutputPublished?.Invoke(this, args));
        }

        private void RppCom_DataReceived(object sender, RppDataReceivedEventArgs e)
        {
            // Events without a reading are ignored.
            if (e.RppInput != null)
                ProcessInput(e.RppInput);
        }

        /// <summary>
        /// Computes the Output of one reading. Readings come on pool threads, so the sums are guarded;
        /// OutputPublished is raised outside the lock (its handler may block on valve commands).
        /// </summary>
        internal void ProcessInput(Input input)
        {
            Output output;
            lock (readingLock)
            {
                // Readings before the run starts or after a stop has begun are dropped.
                if (State != Status.Running && State != Status.HasError)
                    return;
                lastInput = input;
                // An error reading keeps the previous output; the next good reading sets Running
                // again.
                if (input.IsHeating || input.SignalTooLow)
                {
                    State = Status.HasError;
                    output = LastOutput;
                }
                else
                {
                    State = Status.Running;
                    output = Calculate(input);
                    LastOutput = output;
                }
            }
            OutputPublished?.Invoke(this, new OutputPublishedEventArgs(output, input));
            // Checked after publishing, so the reading that reaches the duration is still shown. A
            // republished error output keeps its old time and therefore cannot trigger the stop.
            if (output.TimeSinceStart.TotalMinutes >= template.MeasurementDuration)
                _ = StopMeasurement();
        }

        private Output Calculate(Input input)
        {
            // For example, if the first cell pressure is 1.00 bar, every later pressure is
            // measured against that ambient value.
            if (!hasAmbient)
            {
                hasAmbient = true;
                ambientPressure = input.CellPressure;
                lastGas = input.GasPressure;
                lastCell = input.CellPressure;
            }
            // Only rises count: falls are gas the valve let out.
            gasRise += Math.Max(0, input.GasPressure - lastGas);
            // For example, cell readings of 1.00, 1.05, 1.02 and 1.04 give totalRise 0.05 + 0 +
            // 0.02 = 0.07; the fall to 1.02 adds nothing.
            totalRise += Math.Max(0, input.CellPressure - lastCell);
            lastGas = input.GasPressure;
            lastCell = input.CellPressure;

            // Gas space in the jar: for example, jar 1000 + head 50 − dough 300 = 750 ml. With the
            // correction on, the previous produced volume is added to it.
            var deadVolume = template.JarVolume + headInfo.HeadVolume - template.DoughVolume;
            if (Settings.Default.UseDeadVolumeCorrection)
                deadVolume += LastOutput.ProducedVolume;
            // A CalculationTemperature of 0 turns the correction off. For example, 30 °C against a
            // reading of 25 °C gives 303.15 / 298.15 ≈ 1.017.
            var scale = template.CalculationTemperature == 0 ? 1
                : (template.CalculationTemperature + 273.15) / (input.Temperature + 273.15);
            // Example with deadVolume 750, ambient 1.0 and scale 1: gasRise 0.02 gives released =
            // 15.
            var released = deadVolume * gasRise / ambientPressure * scale;
            // The part of the total rise not explained by gas. With totalRise 0.05 and gasRise
            // 0.02 this is 750 × 0.03 = 22.5, so produced = 37.5.
            var growth = deadVolume * Math.Max(0, totalRise - gasRise) / ambientPressure * scale;
            var produced = released + growth;

            // Uses the reading's own timestamp, so elapsed time follows the head's clock against
            // StartTime in UTC.
            var time = input.TimeStamp - StartTime;
            volumes.Enqueue(produced);
            minutes.Enqueue(time.TotalMinutes);
            // When the minutes slope is not positive, Flow is set to 0 to avoid dividing by it.
            var minuteStep = minutes.Slope;
            var pressure = input.CellPressure - ambientPressure;

            // Continuing the example, GasRetentionCapacity = 100 × 22.5 / 37.5 = 60 %. A cell
            // pressure of 1.16 bar over an ambient of 1.00 bar gives 0.16, which is Warning.
            return new Output
            {
                TimeSinceStart = time,
                PressureStatus = pressure >= 2 * ValveSet ? PressureStatus.Critical
                    : pressure >= 1.5 * ValveSet ? PressureStatus.Warning : PressureStatus.Normal,
                ProducedVolume = produced,
                ProducedFactorVolume = produced * Settings.Default.VolumeFactor,
                DoughVolume = template.DoughVolume + growth,
                GasRetentionCapacity = produced > 0 ? 100 * growth / produced : 0,
                Flow = minuteStep > 0 ? volumes.Slope / minuteStep : 0,
                Pressure = pressure,
                Temperature = input.Temperature,
                Concentration = input.Concentration
            };
        }
    }
}
