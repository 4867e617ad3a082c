/*
 * Talks to a sensor over a serial link with two-step requests: send a key, wait for a '>>' prompt,
 * then send a value and check the echoed reply. Each public method takes ComSemaphore with a
 * 10-second timeout, notes whether broadcasting was on, runs the protected inline steps, then
 * re-enables broadcasting if it was on. The inline helpers take no lock, so they may only run
 * while a caller holds the semaphore. The last confirmed threshold is cached so that
 * OpenAndSetValve can skip resending it.
 */
using EvteRex.Extensions;
using System;
using static System.IO.Ports.SerialCommunicator;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace DoughMonitor
{
    public class RppComMenuFree : RppCom
    {
        /// <summary>
        /// Hides the base logger with new, so this class logs through this field, which the copy
        /// constructor may replace.
        /// </summary>
        protected new log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Last threshold the device confirmed. It starts at 1 and is updated only after an exact
        /// echo in SetPressureThresholdInline.
        /// </summary>
        private double currentPressureThreshold = 1;

        public RppComMenuFree(string comPortName) : base(comPortName)
        {
            log.Debug("entered RppComMenuFree");

        }

        public RppComMenuFree(RppCom origin) : base(origin)
        {
            if (this.SensorId != 0)
            {
                // Puts the sensor id in the logger name so output from several sensors can be told
                // apart; an id of 0 keeps the class logger.
                log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType + " *" + this.SensorId + "*");
                log.Debug("Got a SensorID: " + this.SensorId + "  has leading Zeros: " + this.SensorIdHasLeadingZeros);
            }

            log.Debug("entered RppComMenuFree");
        }

        public override async Task<double?> SetPressureThreshold(double newThreshold)
        {
            log.Debug("Enter SetPressureThreshold /MenuFree");
            bool isCommunicating = false;
            bool returnToBroadcast = IsBroadcasting;
            try
            {
                // On timeout null is returned, and since isCommunicating stays false, the finally
                // block releases nothing.
                if (!(isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10))))
                    return null;

                double? result = await SetPressureThresholdInline(newThreshold);

                if (returnToBroadcast)
                    await EnableBroadcast();

                return result;
            }
            catch (Exception exc)
            {
                // Any exception is logged and reported as null; broadcasting is then not
                // re-enabled, because that call sits inside the try.
                log.Error("Unknown Exception trapped in SetPressureThreshold", exc);
                return null;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException)
                    {
                        log.Debug("Catched SemaphoreFull in SetPressureThreshold");
                    }
                }
            }
        }

        /// <summary>
        /// Sends '&amp;u', waits for '&gt;&gt;', then sends the value. The reply must contain ':U',
        /// and its second-to-last token, parsed with the invariant culture, must equal the request
        /// exactly: a reply ending in '2.5 :U' confirms 2.5. Any mismatch returns null and keeps
        /// the cached threshold.
        /// </summary>
        protected async Task<double?> SetPressureThresholdInline(double newThreshold)
        {
            SerialCom.SetNewLineCommand(NewLineCommands.None);
            var resp = await Request("&u", addNewLine);
            if (!resp.Contains(">>")) return null;
            resp = await Request(newThreshold.ToString('.', "G"), addNewLine);
            if (!resp.Contains(":U")) return null;
            var tokens = resp.Split(new[] { '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (!double.TryParse(tokens[tokens.Length - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double returnedThreshold)) return null;
            if (newThreshold != returnedThreshold) return null;
            this.currentPressureThreshold = newThreshold;

            log.Debug(String.Format("NewThreshold: {0}", newThreshold));

            return newThreshold;
        }

        public override async Task<bool> OpenAndSetValve()
        {
            bool isCommunicating = false;
            bool returnToBroadcast = IsBroadcasting;
            // There is no catch here, so exceptions reach the caller after the finally block
            // restores broadcasting and releases the semaphore.
            try
            {
                if (!(isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10))))
                    return false;

                
                SerialCom.SetNewLineCommand(NewLineCommands.None);
                // Order: force the valve open, wait, set the threshold to ValveSet, then switch
                // back to threshold mode. A failing step returns false and leaves the valve in
                // whatever state it reached; broadcast is restored in the finally block either way.
                if (!await ChangeValveState(ValveState.AlwaysOpen)) return false;

                //let it ease down
                await Task.Delay(500);
                // Starting from the cached value means no threshold request is sent when the
                // device already holds ValveSet.
                double? confirmedThreshold = this.currentPressureThreshold;
                if (currentPressureThreshold != RaisingPowerProbe.ValveSet)
                    confirmedThreshold = await SetPressureThresholdInline(RaisingPowerProbe.ValveSet);


                if (confirmedThreshold != RaisingPowerProbe.ValveSet) return false;
                if (!await ChangeValveState(ValveState.UsePressureThreshold)) return false;

                return true;
            }
            finally
            {
                if (isCommunicating)
                {
                    if (returnToBroadcast)
                        await EnableBroadcast();
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException)
                    {
                        log.Debug("Catched SemaphoreFull in GetId");
                    }
                }
            }
        }

        /// <summary>
        /// Single-step form of OpenAndSetValve, with the same locking and broadcast restore and
        /// likewise no catch.
        /// </summary>
        public override async Task<bool> SetValveState(ValveState valveState)
        {
            bool isCommunicating = false;
            bool returnToBroadcast = IsBroadcasting;
            try
            {

                if (!(isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10))))
                    return false;

                SerialCom.SetNewLineCommand(NewLineCommands.None);
                if (!await ChangeValveState(valveState)) return false;

                return true;
            }
            finally
            {
                if (isCommunicating)
                {
                    if (returnToBroadcast)
                        await EnableBroadcast();
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException)
                    {
                        log.Debug("Catched SemaphoreFull in GetId");
                    }
                }
            }
        }

        /// <summary>
        /// Sends '&amp;#', waits for '&gt;&gt;', then sends the state as a plain integer, and
        /// re-enables broadcasting if it was on at entry.
        /// </summary>
        protected override async Task<bool> ChangeValveState(ValveState valveState)
        {
            bool returnToBroadcast = IsBroadcasting;
            var resp = await Request("&#", addNewLine);
            if (!resp.Contains(">>")) return false;
            resp = await Request(((int)valveState).ToString("D"), addNewLine);
            // Line breaks are stripped before matching the five-digit echo: state 2 is sent as '2'
            // and confirmed by '00002'.
            if (!resp.Replace("\r", "").Replace("\n", "").Trim().Contains(String.Format("{0:00000}", (int)valveState))) return false;
            if (returnToBroadcast)
                await EnableBroadcast();

            return true;
        }
    }
}
