/*
 * Checks RaisingPowerProbe's arithmetic on hand-built readings, with no hardware involved.
 * Template and Head give a 560 ml dead volume, Probe starts a run, and Feed turns rows of seconds
 * after StartTime, gas, cell and an optional temperature into Inputs and returns the last Output.
 * Each expected number below is traced from those rows. ReportTests and the GUI tests reuse Head
 * and Template, so changing their values shifts those expectations too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;
using Input = DoughMonitor.RaisingPowerProbe.Input;

namespace DoughMonitor.Tests
{
    /// <summary>RaisingPowerProbe on hand-made readings: jar 500 + head 110 - dough 50 = 560 ml dead volume, p0 1 bar.</summary>
    public class MeasurementMathsTests
    {
        /// <summary>
        /// A two-minute run that logs every 10 s and summarises every minute; the report tests
        /// count rows from these values.
        /// </summary>
        internal static DoughTemplate Template(int calculationTemperature = 0) => new DoughTemplate
        {
            Title = "Maths", JarVolume = 500, DoughVolume = 50, MeasurementDuration = 2,
            LoggingInterval_sec = 10, SummaryInterval_min = 1, CalculationTemperature = calculationTemperature
        };

        internal static HeadInfo Head(string name = "Head M") => new HeadInfo { CustomName = name, HeadVolume = 110, SensorId = 4711 };

        private static RaisingPowerProbe Probe(DoughTemplate template = null)
        {
            var probe = new RaisingPowerProbe(Head(), template ?? Template());
            probe.BeginRun();
            return probe;
        }

        /// <summary>Feeds readings (seconds, gas, cell[, temperature]) and returns the last output.</summary>
        internal static RaisingPowerProbe.Output Feed(RaisingPowerProbe probe, params double[][] readings)
        {
            // Temperature defaults to 20 when a row has only three values.
            foreach (var r in readings)
                probe.ProcessInput(new Input(probe.StartTime.AddSeconds(r[0]), r[1], r[2], r.Length > 3 ? r[3] : 20));
            return probe.LastOutput;
        }

        [Fact]
        public void RisesOfGasGiveReleasedVolume()
        {
            // Gas rises 0.0104 - 0.0004 = 0.01 bar, and 560 ml × 0.01 = 5.6 ml. The cell rises by
            // the same amount, so nothing is retained. Pressure is the cell's 1.01 over the 1.0
            // start.
            var output = Feed(Probe(), new[] { 0, 0.0004, 1.0 }, new[] { 1, 0.0104, 1.01 });
            Assert.Equal(5.6, output.ProducedVolume, 6);
            Assert.Equal(0, output.GasRetentionCapacity, 6);
            Assert.Equal(100 * 0.0104 / 1.01, output.Concentration, 6);
            Assert.Equal(0.01, output.Pressure, 6);
        }

        [Fact]
        public void ValveFallsAreNotSubtracted()
        {
            // The gas falls from 0.0104 to 0.0054 in between; that fall is ignored, and the next
            // 0.01 rise adds another 5.6 ml, giving 11.2.
            var output = Feed(Probe(), new[] { 0, 0.0004, 1.0 }, new[] { 1, 0.0104, 1.01 },
                new[] { 2, 0.0054, 1.0 }, new[] { 3, 0.0154, 1.01 });
            Assert.Equal(11.2, output.ProducedVolume, 6);
        }

        [Fact]
        public void CellRiseBeyondGasIsDoughGrowthAndRetention()
        {
            // The cell rises 0.02 against 0.01 of gas. Produced volume is 560 × 0.02 = 11.2, the
            // dough grows by the other 5.6 to 55.6, and 50 matches 5.6 of the 11.2 held back.
            var output = Feed(Probe(), new[] { 0, 0.0004, 1.0 }, new[] { 1, 0.0104, 1.02 });
            Assert.Equal(11.2, output.ProducedVolume, 6);
            Assert.Equal(55.6, output.DoughVolume, 6);
            Assert.Equal(50, output.GasRetentionCapacity, 6);
        }

        [Fact]
        public void VolumesAreScaledToTheCalculationTemperature()
        {
            // A 30 °C calculation temperature against 20 °C readings scales the 5.6 ml by 303.15 /
            // 293.15 in kelvin; the output still reports the measured 20.
            var output = Feed(Probe(Template(30)), new[] { 0, 0.0004, 1.0, 20 }, new[] { 1, 0.0104, 1.01, 20 });
            Assert.Equal(5.6 * 303.15 / 293.15, output.ProducedVolume, 6);
            Assert.Equal(20, output.Temperature);
        }

        [Fact]
        public void DeadVolumeCorrectionAddsTheProducedVolume()
        {
            // The setting is process-wide, so finally puts it back for other tests.
            Settings.Default.UseDeadVolumeCorrection = true;
            try
            {
                var output = Feed(Probe(), new[] { 0, 0.0, 1.0 }, new[] { 1, 0.01, 1.01 }, new[] { 2, 0.02, 1.02 });
                // 565.6 is the 560 ml dead volume plus the 5.6 ml of the first rise, multiplied by
                // the whole 0.02 bar rise.
                Assert.Equal(565.6 * 0.02, output.ProducedVolume, 6);
            }
            finally { Settings.Default.UseDeadVolumeCorrection = false; }
        }

        [Fact]
        public void FlowIsTheSlopeOfProducedVolumePerMinute()
        {
            var probe = Probe();
            var readings = new List<double[]>();
            // Fifteen readings 6 s apart, each 0.01 bar higher: ten steps of 5.6 ml a minute give
            // 56 ml per minute.
            for (int i = 0; i < 15; i++)
                readings.Add(new[] { 6.0 * i, 0.01 * i, 1.0 + 0.01 * i });
            // 5.6 ml every 6 s
            Assert.Equal(56, Feed(probe, readings.ToArray()).Flow, 6);
        }

        [Fact]
        public void PressureOverAmbientRaisesWarningThenCritical()
        {
            var probe = Probe();
            // The same probe is fed throughout: 0.1 bar over ambient stays Normal, 0.16 gives
            // Warning, and 0.25 gives Critical.
            Assert.Equal(RaisingPowerProbe.PressureStatus.Normal, Feed(probe, new[] { 0, 0.0, 1.0 }, new[] { 1, 0.0, 1.1 }).PressureStatus);
            Assert.Equal(RaisingPowerProbe.PressureStatus.Warning, Feed(probe, new[] { 2, 0.0, 1.16 }).PressureStatus);
            Assert.Equal(RaisingPowerProbe.PressureStatus.Critical, Feed(probe, new[] { 3, 0.0, 1.25 }).PressureStatus);
        }

        [Fact]
        public void StatusTextsMarkErrorsUntilTheNextReading()
        {
            var probe = Probe();
            // Status-text Inputs carry flags instead of values; an error text puts the probe in
            // HasError, and the next plain reading brings it back to Running.
            Assert.True(new Input("Wait while sensor heats up").IsHeating);
            Assert.True(new Input("Signal to low for measuring").SignalTooLow);
            probe.ProcessInput(new Input("Signal to low for measuring"));
            Assert.Equal(RaisingPowerProbe.Status.HasError, probe.State);
            Feed(probe, new[] { 1, 0.0, 1.0 });
            Assert.Equal(RaisingPowerProbe.Status.Running, probe.State);
        }

        [Fact]
        public void RunStopsItselfAtTheMeasurementDuration()
        {
            var probe = Probe();
            var published = 0;
            // Counts every OutputPublished event; the count is polled with SpinUntil below rather
            // than read once.
            probe.OutputPublished += (s, e) => published++;
            Feed(probe, new[] { 0, 0.0, 1.0 }, new[] { 119, 0.0, 1.0 });
            Assert.Equal(RaisingPowerProbe.Status.Running, probe.State);
            Feed(probe, new[] { 120, 0.0, 1.0 });
            Assert.Equal(RaisingPowerProbe.Status.Stopped, probe.State);
            Feed(probe, new[] { 121, 0.0, 1.0 });
            // three readings and the output after the stop; nothing after it
            Assert.True(System.Threading.SpinWait.SpinUntil(() => published == 4, 2000));
        }
    }
}
