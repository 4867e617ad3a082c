/*
 * Drives a measuring sensor over a serial line at 19200 baud using short text commands, and turns
 * its replies and periodic broadcast lines into probe readings and events. The constructor first
 * opens and closes the port on a helper thread to check it, then wires the communicator's
 * response, timeout and broadcast events to handlers on this instance. Request sends one command
 * and waits on a shared reset event for the response handler to store the reply in Response,
 * resending once when nothing arrives. Each public command takes a system-wide semaphore named
 * after the port, so only one command sequence talks to a port at a time, even across processes.
 * The protected helpers EnableBroadcast, DisableBroadcast and ChangeValveState take no lock and
 * rely on their caller holding it. Menu-driven settings follow a fixed order: "&m", "BS", "2P" or
 * "2h", the value, then "&m" again, and each reply is checked before the next step.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;
using log4net;
using EvteRex.Extensions;
using BlueSerial;
using SerialCommunicator = System.IO.Ports.SerialCommunicator;
using DoughMonitor;

namespace DoughMonitor
{
    public class RppCom : IDisposable
    {
        /// <summary>
        /// Maps each valve state to the number sent after "2P" in ChangeValveState. A ValveState
        /// value outside these three keys makes the lookup throw KeyNotFoundException.
        /// </summary>
        readonly Dictionary<ValveState, double> ValveStateValueMap = new Dictionary<ValveState, double>()
        {
            { ValveState.UsePressureThreshold, RaisingPowerProbe.ValveSet },
            { ValveState.AlwaysOpen, RaisingPowerProbe.ValveOpen },
            { ValveState.AlwaysClosed, RaisingPowerProbe.ValveAlwaysClosed }
        };


        /// <summary>
        /// GetCurrentMethod in a field initializer runs inside RppCom's constructor, so this
        /// resolves to RppCom even for a subclass. The constructor swaps in a logger named after
        /// the port, and GetId later swaps in one named after the sensor ID.
        /// </summary>
        protected ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Request and every command helper pass this field, which is always true, when they send.
        /// </summary>
        protected readonly bool addNewLine = true;
        /// <summary>
        /// Broadcast and request mode are kept as opposites by the IsBroadcasting and IsRequesting
        /// setters.
        /// </summary>
        protected bool isRequesting = true;
        protected bool IsSerialPortValid;
        protected bool IsRetrying;
        protected bool isBroadcasting;
        /// <summary>
        /// Counts the sends of one command. Request resets it to zero only when IsRetrying is
        /// false, so a retry continues the same count.
        /// </summary>
        protected int RetryCount;
        /// <summary>
        /// Counts failed passes of EnableBroadcast or DisableBroadcast. The second failure resets
        /// it to zero and ends the retry.
        /// </summary>
        protected int RetryBroadcast;
        /// <summary>
        /// Milliseconds Request waits for a reply. GetId and each retry set it back to 2600.
        /// </summary>
        protected int WaitTime = 2600;
        protected readonly Type declaringType = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType;
        protected bool disposedValue;

        /// <summary>
        /// Throws IOException when the port cannot be opened within the check, so a returned
        /// instance always had a port that opened at least once.
        /// </summary>
        public RppCom(string comPortName)
        {
            log = LogManager.GetLogger(declaringType + " *" + comPortName + "*");
            ComPortName = comPortName;
            // The name makes the semaphore system-wide. Every instance and process that opens the
            // same port name shares one slot.
            ComSemaphore = new Semaphore(1, 1, ComPortName);
            // If a semaphore with this name already existed with its slot taken, Release tops the
            // count back up to one. If the count is already at its maximum, the
            // SemaphoreFullException is ignored.
            try
            {
                ComSemaphore.Release();
            }
            catch (SemaphoreFullException) { }
            catch (Exception ex)
            {
                log.Warn("Semaphore Initialisation Error: ", ex);
            }
            IsSerialPortValid = false;
            // This blocks for at most about two seconds, because PingSerialPort stops waiting on
            // the check thread after 2000 ms.
            PingSerialPort(comPortName);
            if (!IsSerialPortValid)
            {
                log.Warn("Invalid SerialPort");
                // The caller gets no object to dispose, so the semaphore is released here.
                ComSemaphore.Dispose();
                throw new System.IO.IOException(comPortName + " is invalid:  no Test results.");
            }
            // This is the port object used for all later traffic. The test port from
            // PingSerialPort was already closed.
            SerialCom = new SerialCommunicator(comPortName, 19200);
            AddHandler();
            AsyncAutoReset = new AsyncAutoResetEvent(false);
            log.Debug("End of RppCom Constructor");
        }



        public RppCom(RppCom toCopy)
        {
            // The source instance stops handling responses and broadcasts, so replies, timeouts
            // and readings reach only this copy. The communicator, semaphore and reset event are
            // shared, not duplicated.
            toCopy.RemoveHandler();
            AsyncAutoReset = toCopy.AsyncAutoReset;
            ComPortName = toCopy.ComPortName;
            ComSemaphore = toCopy.ComSemaphore;
            isBroadcasting = toCopy.isBroadcasting;
            isRequesting = toCopy.isRequesting;
            log = toCopy.log;
            SensorId = toCopy.SensorId;
            SensorIdHasLeadingZeros = toCopy.SensorIdHasLeadingZeros;
            IsSerialPortValid = toCopy.IsSerialPortValid;
            SerialCom = toCopy.SerialCom;
            // WaitTime, RetryCount, IdReply and RequestLogIsOn are not copied, so they start at
            // their defaults in the copy.
            AddHandler();
        }


        /// <summary>
        /// Unsubscribing a handler that is not attached has no effect, so calling this twice is
        /// harmless.
        /// </summary>
        protected void RemoveHandler()
        {
            SerialCom.ResponseReceived -= SerialCom_ResponseReceived;
            SerialCom.TimeOut -= SerialCom_TimeOut;
            SerialCom.BroadcastReceived -= SerialBroadcastReceivedEventHandler;
        }

        /// <summary>
        /// There is no guard against attaching twice. Calling this without a RemoveHandler first
        /// would run each handler twice per event.
        /// </summary>
        protected void AddHandler()
        {
            SerialCom.ResponseReceived += SerialCom_ResponseReceived;
            SerialCom.TimeOut += SerialCom_TimeOut;
            // Only a copy of a broadcasting instance starts out broadcasting.
            if (isBroadcasting) { SerialCom.BroadcastReceived += SerialBroadcastReceivedEventHandler; }
        }


        /// <summary>
        /// Returns the shared Response property, not a local value, so a nested retry's reply is
        /// what the outer call returns. The reply can be empty after the retries run out.
        /// </summary>
        protected async Task<string> Request(string requestMessage, bool addNewline)
        {

            // A fresh call starts counting from zero. A recursive retry arrives with IsRetrying
            // true and keeps the running count.
            if (!IsRetrying)
            {
                RetryCount = 0;
            }
            if (RequestLogIsOn)
            {
                log.Debug("Start Request: ~" + requestMessage + "~  RetryCount: " + RetryCount);
            }
            // Cleared before sending, so a reply that comes back at once is kept.
            Response = "";
            try
            {
                // The blocking send runs on a pool thread. Its expected exceptions are handled
                // inside the task, so they do not end the request early.
                await Task.Run(() =>
                {
                    try
                    {
                        SerialCom.Request(requestMessage, addNewLine);
                    }
                    catch (CommandInProgressException ex)
                    {
                        log.Info("Exception securely catched in Task:", ex);
                        // A busy communicator lowers the count here, and the finally block raises
                        // it again, so this attempt does not use up one of the two tries.
                        IsRetrying = --RetryCount < 2;
                    }
                    catch (CommandFailedException ex)
                    {
                        // When the communicator refuses because requests are off, it is switched
                        // back to request mode. Nothing is resent in this pass, and the empty
                        // reply then drives the retry.
                        if (ex.Message.Contains("please Enable Requests"))
                        {
                            SerialCom.EnableRequests();
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        log.Warn(ex.Message);
                    }
                    catch (System.IO.IOException ex)
                    {
                        log.Warn(ex.Message, ex);
                        OnConnectionError(new ExceptionEventArgs(ex));
                    }
                });
            }
            catch (CommandInProgressException ex)
            {
                log.Info("Exception securely catched:", ex);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                log.Info("Exception securely catched:", ex);
            }
            catch (System.IO.IOException ex)
            {
                // A connection failure that escapes the task ends the request at once, without
                // waiting for a reply and without retrying.
                OnConnectionError(new ExceptionEventArgs(ex));
                return "";
            }
            catch (Exception ex)
            {
                log.Fatal("Unexpected Exception in Request", ex);
            }
            finally
            {
                // Trace with no reply: first call RetryCount 0→1 and IsRetrying true, then the
                // empty check gives 1→2, still true, so it resends. In the second call 2→3 is
                // false and 3→4 is false, so a command is sent at most twice.
                IsRetrying = RetryCount++ < 2;
            }

            // Only SerialCom_ResponseReceived and Dispose set this event. A timeout event does
            // not, so a silent sensor costs the full WaitTime. The wait result is not checked; the
            // code looks at Response instead.
            await AsyncAutoReset.WaitAsync(TimeSpan.FromMilliseconds(WaitTime));
            if (string.IsNullOrEmpty(Response))
            {
                IsRetrying = RetryCount++ < 2;
                log.Debug("Empty Response -> Increased RetryCount: " + (RetryCount - 1) + " to " + RetryCount);
            }
            if (IsRetrying)
            {
                WaitTime = 2600;
                // The nested call writes Response itself, so its return value is not needed here.
                await Request(requestMessage, addNewline);
            }
            // CR and LF are shown as "/r" and "/n" only in the log line. The raw reply is what is
            // returned.
            string returnString = Response.Replace("\r", "/r").Replace("\n", "/n");
            if (RequestLogIsOn)
            {
                log.Info("Request:" + requestMessage + " Answer: ~" + returnString + "~");
            }
            // This re-enables logging for the next request. GetRppInput must switch it off again
            // before each request it wants to keep quiet.
            RequestLogIsOn = true;
            return Response;
        }


        /// <summary>
        /// The caller must hold ComSemaphore. When already broadcasting, it only switches the
        /// communicator back to broadcast, with no sensor dialogue.
        /// </summary>
        protected async Task<bool> EnableBroadcast()
        {
            if (IsBroadcasting)
            {
                SerialCom.EnableBroadcast();
                return true;
            }

            bool isInMenu = false;
            SerialCom.EnableRequests();
            isRequesting = true;
            string respString = await Request("&J", addNewLine);
            // An echoed "&J" without ":J" means the sensor answered from its menu. The step is
            // then accepted even without the ">>" prompt.
            if (respString.Contains("&J") && !respString.Contains(":J"))
            {
                log.Debug("Sensor is in Menu Mode");
                isInMenu = true;
            }
            if (!(respString.Contains(">>") || isInMenu))
            {
                log.Warn("No correct Answer for &J");
                // The first failure recurses, and the second returns false. At most two passes of
                // the &J/1 dialogue are made.
                if (++RetryBroadcast == 2)
                {
                    RetryBroadcast = 0;
                    return false;
                }
                log.Info("Retry Broadcast: " + RetryBroadcast);
                return await EnableBroadcast();
            }
            // "1" answers the &J prompt, and the sensor must confirm with "01 :J,".
            respString = await Request("1", addNewLine);
            if (!respString.Contains("01 :J,"))
            {
                log.Warn("No correct Answer for &J = 1");
                if (++RetryBroadcast == 2)
                {
                    RetryBroadcast = 0;
                    return false;
                }
                log.Info("Retry Broadcast: " + RetryBroadcast);
                return await EnableBroadcast();
            }
            // After confirming from the menu, "&m" and an empty line leave the menu again.
            if (isInMenu)
            {
                respString = await Request("&m", addNewLine);
                respString = await Request("", addNewLine);
                isInMenu = false;
            }
            SerialCom.EnableBroadcast();
            log.Debug("EnableBroadcast Add Handler");
            IsBroadcasting = true;
            RetryBroadcast = 0;
            // Removing before adding keeps exactly one subscription when broadcast is enabled
            // repeatedly.
            SerialCom.BroadcastReceived -= SerialBroadcastReceivedEventHandler;
            SerialCom.BroadcastReceived += SerialBroadcastReceivedEventHandler;
            return true;
        }


        /// <summary>
        /// The caller must hold ComSemaphore. This mirrors EnableBroadcast: &amp;J, then "0"
        /// confirmed by "00 :J,", at most two passes, then the broadcast handler is detached.
        /// </summary>
        protected async Task<bool> DisableBroadcast()
        {
            bool isInMenu = false;
            SerialCom.EnableRequests();
            // Using the property clears IsBroadcasting before any reply is seen, so it reads false
            // even when disabling fails.
            IsRequesting = true;
            string respString = await Request("&J", addNewLine);
            if (respString.Contains("&J") && !respString.Contains(":J"))
            {
                log.Debug("Sensor is in Menu Mode");
                isInMenu = true;
            }
            if (!(respString.Contains(">>") || isInMenu))
            {
                log.Warn("No correct Answer for &J = 0");
                if (++RetryBroadcast == 2)
                {
                    RetryBroadcast = 0;
                    return false;
                }
                return await DisableBroadcast();
            }
            respString = await Request("0", addNewLine);
            if (!respString.Contains("00 :J,"))
            {
                log.Warn("No correct Answer for &J = 0");
                if (++RetryBroadcast == 2)
                {
                    RetryBroadcast = 0;
                    return false;
                }
                return await DisableBroadcast();
            }
            if (isInMenu)
            {
                respString = await Request("&m", addNewLine);
                respString = await Request("", addNewLine);
                isInMenu = false;
            }
            // The broadcast handler is detached only after a confirmed switch. Failed attempts
            // leave it attached.
            SerialCom.BroadcastReceived -= SerialBroadcastReceivedEventHandler;
            RetryBroadcast = 0;
            return true;
        }

        /// <summary>
        /// Runs TestSerialPort on its own thread so a hanging Open cannot block the constructor for
        /// more than 2000 ms.
        /// </summary>
        protected void PingSerialPort(string comPortName)
        {
            Thread thread = new Thread(TestSerialPort);
            thread.Start(comPortName);
            // On timeout the thread is interrupted, and IsSerialPortValid keeps whatever value the
            // thread reached, normally false.
            if (!thread.Join(2000))
            {
                thread.Interrupt();
            }
        }

        /// <summary>
        /// Sets IsSerialPortValid to true only if the port is still open 500 ms after Open. Any
        /// other path leaves it false.
        /// </summary>
        protected void TestSerialPort(object portName)
        {
            IsSerialPortValid = false;
            if (!(portName is string))
            {
                return;
            }
            SerialPort serialPort = new SerialPort(portName as string, 19200);
            try
            {
                serialPort.Open();
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            catch (System.IO.IOException ex)
            {
                // An IOException from Open is only logged. The check below then finds the port
                // closed and reports it as not validated.
                log.Info("IOException securely catched", ex);
            }
            catch (Exception e)
            {
                log.Fatal("Unexpected Exception catched:", e);
                return;
            }
            try
            {
                // The interrupt from PingSerialPort lands in this wait and is caught below. The
                // port is then closed without being marked valid.
                Task.Delay(500).Wait();
                if (serialPort.IsOpen)
                {
                    IsSerialPortValid = true;
                }
                else
                {
                    log.Debug("SerialPort not validated");
                }
            }
            catch (ThreadInterruptedException)
            {
                log.Info(" TestSerialPort Thread interrupted");
            }
            finally
            {
                // The test port is always closed, so the communicator created afterwards can open
                // it.
                serialPort.Close();
            }
        }


        /// <summary>
        /// Returns the sensor's numeric ID, or null when the reply is missing, still a broadcast
        /// line, malformed, or the semaphore is busy. It also sets SensorId, IdReply and the logger
        /// name.
        /// </summary>
        public async Task<int?> GetId()
        {
            bool isCommunicating = false;

            try
            {
                log.Debug("Wait for GetId Access");
                // Waits up to 10 s for the port slot. On timeout the exception thrown below is
                // caught by the generic handler, which logs it and returns null.
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    throw new CommandInProgressException("Due to a former commandSet which is still being processed, the new commandSet can't be processed at the moment");
                }
                log.Debug("GetId Access granted");
                WaitTime = 2600;
                string message = (await Request("&i", addNewLine)).Trim();

                string m = message.Replace("\r", "").Replace("\n", "").Trim();
                if (m.Contains("&i"))
                {
                    log.Debug("getId in Menu Test: >" + m + "<");
                }
                //echo is on and sensor is in menu mode

                if (m == "&i" || (m.Contains(":I,") && m.Contains("&i")))
                {
                    // "&m" leaves the menu, so the repeated "&i" gets a normal reply.
                    await Request("&m", addNewLine);
                    message = (await Request("&i", addNewLine)).Trim();
                }

                bool broadcastEnabled = false;
                int counter = 0;
                // A reply containing ":E" is a broadcast line, not an ID. Broadcast is disabled
                // and "&i" is asked again, at most twice.
                do
                {
                    if (message.Contains(":E"))
                    {
                        await DisableBroadcast();
                        counter++;
                        broadcastEnabled = true;
                        message = (await Request("&i", addNewLine)).Trim();
                    }
                    else
                    {
                        broadcastEnabled = false;
                    }
                } while (broadcastEnabled && counter < 2);

                // Still seeing broadcast lines after two disables gives null, not a guess.
                if (broadcastEnabled)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(message))
                {
                    return null;
                }

                IdReply = message;
                // A valid reply has at least five space-separated fields, and the first one is the
                // ID.
                string[] splits = message.Split(' ');
                if (splits.Length >= 5)
                {
                    var idString = splits[0];
                    if (idString.IsNumeric())
                    {
                        try
                        {
                            // For example, "000123" is longer than five characters and starts with
                            // "000", so the flag is set and SensorId becomes 123. The flag is
                            // never cleared here.
                            if (idString.Length > 5 && idString.StartsWith("000"))
                            {
                                SensorIdHasLeadingZeros = true;
                            }
                            // A digit string too large for an int throws OverflowException. That
                            // is not a FormatException, so the outer handler logs it and returns
                            // null.
                            SensorId = Convert.ToInt32(idString);
                            log = LogManager.GetLogger(declaringType + " *" + SensorId + "*");
                            return Convert.ToInt32(idString);
                        }
                        catch (FormatException ex)
                        {
                            log.Fatal("sensor Id could not be parsed: >" + idString + "<", ex);
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                log.Fatal("Unknown Exception catched in GetId: ", ex);
                return null;
            }
            finally
            {
                // The slot is released only if it was taken, so a timed-out wait does not add a
                // count.
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }

        /// <summary>
        /// Reads one measurement by request. It returns null when the slot is busy, the reply
        /// cannot be parsed, or another error occurs. An IOException is passed on to the caller.
        /// </summary>
        public async Task<RaisingPowerProbe.Input> GetRppInput()
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return null;
                }
                // Polling would flood the log, so logging is turned off for this request. Request
                // turns it back on afterwards.
                RequestLogIsOn = false;

                string message = (await Request("&e", addNewLine)).Trim();

                string m = message.Replace("\r", "").Replace("\n", "").Trim();
                if (m.Contains("&e"))
                {
                    log.Debug("getConcentration in Menu Test: >" + m + "<");
                }
                //echo is on and sensor is in menu mode
                if (m == "&e" || (m.Contains(":E,") && m.Contains("&e")))
                {
                    await Request("&m", addNewLine);
                    RequestLogIsOn = false;
                    message = (await Request("&e", addNewLine)).Trim();
                }
                try
                {
                    // An empty reply gives null. A reply without the expected fields raises
                    // FormatException, which becomes null below.
                    return AnalyzeConcentrationResponse(message);
                }
                catch (FormatException e)
                {
                    log.Info("GetRppInput:  ", e);
                }
                return null;
            }
            catch (System.IO.IOException)
            {
                throw;
            }
            catch (Exception e)
            {
                log.Fatal("Unknown unhandled Exception thrown in GetRppInput", e);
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
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }

        /// <summary>
        /// Sends "&amp;k" and reports success when the reply contains "Ok". It returns false when
        /// the slot is busy or on any exception.
        /// </summary>
        public async Task<bool> PerformOnePoint()
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return false;
                }
                SerialCom.EnableRequests();
                string response = await Request("&k", addNewLine);
                // Request mode was forced for the command, so the communicator is put back into
                // broadcast if this instance was broadcasting.
                if (isBroadcasting)
                {
                    SerialCom.EnableBroadcast();
                }
                return response.Contains("Ok");
            }
            catch (Exception ex)
            {
                log.Fatal("Unknown Exception catched in PerformOnePoint: ", ex);
                return false;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }



        /// <summary>
        /// Same pattern as PerformOnePoint with the "&amp;3" command. Success means the reply
        /// contains "Ok".
        /// </summary>
        public async Task<bool> SetInspectionHours()
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return false;
                }
                SerialCom.EnableRequests();
                string response = await Request("&3", addNewLine);
                if (isBroadcasting)
                {
                    SerialCom.EnableBroadcast();
                }
                return response.Contains("Ok");
            }
            catch (Exception ex)
            {
                log.Fatal("Unknown Exception catched in PerformOnePoint: ", ex);
                return false;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }


        /// <summary>
        /// Returns the full "&amp;s" report only when "No. of Calibrations 2Pt : " appears after
        /// "Sensor 3: ". Otherwise, or when the slot is busy, it returns an empty string.
        /// Exceptions are not caught here.
        /// </summary>
        public async Task<string> GetSysInfo()
        {
            bool isCommunicating = false;
            try
            {
                log.Debug("Wait for GetSysInfo Access");
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return string.Empty;
                }
                log.Debug("GetSysInfo Access granted");
                // The longer response delay is needed for the multi-line report. The finally block
                // restores 40 even when the slot was never taken.
                SerialCom.ResponseDelay = 100;

                SerialCom.EnableRequests();
                string response = await Request("&s", addNewLine);
                if (isBroadcasting)
                {
                    SerialCom.EnableBroadcast();
                }
                var sensor3Marker = "Sensor 3: ";
                if (response.Contains(sensor3Marker))
                {
                    var index = response.IndexOf(sensor3Marker);
                    if (response.Substring(index).Contains("No. of Calibrations 2Pt : "))
                    {
                        return response;
                    }
                }

                return string.Empty;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
                SerialCom.ResponseDelay = 40;
            }
        }




        /// <summary>
        /// Public entry that takes the port slot around EnableBroadcast, which does not lock
        /// itself.
        /// </summary>
        public async Task<bool> InitEnableBroadcast()
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return false;
                }
                return await EnableBroadcast();
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }


        /// <summary>
        /// Public entry that takes the port slot around DisableBroadcast.
        /// </summary>
        public async Task<bool> InitDisableBroadcast()
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return false;
                }
                return await DisableBroadcast();
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }

        /// <summary>
        /// Opens the communicator's port and closes it again. Neither call takes the semaphore.
        /// </summary>
        public void Open()
        {
            SerialCom.OpenSerialPort();
        }

        public void Close()
        {
            SerialCom.CloseSerialPort();
        }

        /// <summary>
        /// Send the new Grenzwert to the Sensor and return the new Threshold 
        /// </summary>
        public virtual async Task<double?> SetPressureThreshold(double newThreshold)
        {
            // Returns the value sent, not a value read back from the sensor. A null result means
            // one step's reply did not match or the slot was busy.
            log.Debug("Enter SetPressureThreshold /RppCom");
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return null;
                }
                SerialCom.EnableRequests();
                // Menu input must end with a carriage return, so the line ending is switched
                // before entering the menu.
                SerialCom.SetNewLineCommand(SerialCommunicator.NewLineCommands.CarriageReturn);
                string ans = await Request("&m", addNewLine);
                // ">>" is the menu prompt. Without it none of the steps below are sent.
                if (!ans.Contains(">>"))
                {
                    return null;
                }
                // "BS" is accepted only when its reply contains "CRITICAL ERROR", which this
                // dialogue treats as the expected answer.
                ans = await Request("BS", addNewLine);
                if (!ans.Contains("CRITICAL ERROR"))
                {
                    return null;
                }
                ans = await Request("2P", addNewLine);
                if (!ans.Contains("2P"))
                {
                    return null;
                }
                // The value is formatted with '.' as decimal separator, and the sensor's echo must
                // contain the same text.
                ans = await Request(newThreshold.ToString('.'), addNewLine);
                if (!ans.Contains(newThreshold.ToString('.')))
                {
                    await Request("&m", addNewLine);
                    return null;
                }
                // The closing "&m" is checked through the Response property, which holds the reply
                // of this last request.
                await Request("&m", addNewLine);
                if (!Response.Contains("&m"))
                {
                    return null;
                }

                // Broadcast is switched back on only after a fully successful change.
                if (isBroadcasting)
                {
                    SerialCom.EnableBroadcast();
                }
                return newThreshold;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in SetPressureThreshold"); }
                }
            }
        }

        /// <summary>
        /// Writes the open value, waits 500 ms, then writes the pressure-threshold value, both
        /// through "2P" in one menu session. Broadcast is suspended during the dialogue and
        /// restored in the finally block.
        /// </summary>
        public virtual async Task<bool> OpenAndSetValve()
        {
            bool isCommunicating = false;
            bool returnToBroadcast = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return false;
                }
                // Saved before DisableBroadcast, because that call clears IsBroadcasting.
                returnToBroadcast = IsBroadcasting;
                await DisableBroadcast();
                var valveOpen = RaisingPowerProbe.ValveOpen.ToString();
                var valveSet = RaisingPowerProbe.ValveSet.ToString('.');
                SerialCom.SetNewLineCommand(SerialCommunicator.NewLineCommands.CarriageReturn);

                var ans = await Request("&m", addNewLine);
                if (!ans.Contains(">>"))
                {
                    return false;
                }
                ans = await Request("BS", addNewLine);
                if (!ans.Contains("CRITICAL ERROR"))
                {
                    log.Fatal("Protocol Error - Wrong answer for >BS<");
                    return false;
                }
                ans = await Request("2P", addNewLine);
                if (!ans.Contains("2P"))
                {
                    log.Fatal("Protocol Error - Wrong answer for >2P<");
                    return false;
                }
                ans = await Request(valveOpen, addNewLine);
                if (!ans.Contains(valveOpen))
                {
                    log.Fatal("Protocol Error  Wrong answer for VaveOpen: >" + valveOpen + "<");
                    await Request("&m", addNewLine);
                    return false;
                }
                // The valve stays in the open setting for half a second before the threshold
                // setting is written.
                await Task.Delay(500);
                ans = await Request("2P", addNewLine);
                if (!ans.Contains("2P"))
                {
                    log.Fatal("Protocol Error - Wrong answer for >2P<");
                    return false;
                }
                ans = await Request(valveSet, addNewLine);
                if (!ans.Contains(valveSet))
                {
                    log.Fatal("Protocol Error  Wrong answer for VaveSet: >" + valveSet + "<");
                    await Request("&m", addNewLine);
                    return false;
                }
                await Request("&m", addNewLine);
                if (!Response.Contains("&m"))
                {
                    return false;
                }
                return true;
            }
            finally
            {
                // This runs while the slot is still held and before it is released, so the
                // broadcast dialogue cannot interleave with another command. Because
                // IsBroadcasting is false here, EnableBroadcast runs the full &J/1 dialogue.
                if (returnToBroadcast)
                {
                    try
                    {
                        await EnableBroadcast();
                    }
                    catch (Exception e)
                    {
                        log.Fatal("Enable Broadcast Exception", e);
                    }
                }
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }

        /// <summary>
        /// Sets the valve opening through the "2h" menu entry and returns the requested value on
        /// success. It returns null as soon as a reply does not match.
        /// </summary>
        public async Task<int?> SetValveOpening(int valveOpening)
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return null;
                }
                SerialCom.EnableRequests();
                SerialCom.SetNewLineCommand(SerialCommunicator.NewLineCommands.CarriageReturn);
                string ans = await Request("&m", addNewLine);
                if (!ans.Contains(">>"))
                {
                    return null;
                }
                ans = await Request("BS", addNewLine);
                if (!ans.Contains("CRITICAL ERROR"))
                {
                    return null;
                }
                ans = await Request("2h", addNewLine);
                if (!ans.Contains("2h"))
                {
                    return null;
                }
                // The integer's default string is sent, and the sensor must echo it back.
                ans = await Request(valveOpening.ToString(), addNewLine);
                if (!ans.Contains(valveOpening.ToString()))
                {
                    return null;
                }
                await Request("&m", addNewLine);
                if (!Response.Contains("&m"))
                {
                    return null;
                }
                // Back to broadcast only if this instance was broadcasting.
                if (IsBroadcasting) { SerialCom.EnableBroadcast(); }
                return valveOpening;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in GetId"); }
                }
            }
        }

        /// <summary>
        /// Takes the port slot and delegates to ChangeValveState, which does not lock.
        /// </summary>
        public virtual async Task<bool> SetValveState(ValveState valveState)
        {
            bool isCommunicating = false;
            try
            {
                isCommunicating = ComSemaphore.WaitOne(TimeSpan.FromSeconds(10));
                if (!isCommunicating)
                {
                    return false;
                }

                // ChangeValveState sets the same line ending again, so it still works when called
                // directly by a subclass that holds the slot.
                SerialCom.SetNewLineCommand(SerialCommunicator.NewLineCommands.CarriageReturn);

                if (!await ChangeValveState(valveState))
                {
                    return false;
                }

                return true;
            }
            finally
            {
                if (isCommunicating)
                {
                    try
                    {
                        ComSemaphore.Release();
                    }
                    catch (SemaphoreFullException) { log.Debug("Catched SemaphoreFull in SetValveState"); }
                }
            }
        }

        /// <summary>
        /// The caller must hold ComSemaphore. Broadcast is not disabled first, so IsBroadcasting
        /// stays as it was during the menu dialogue.
        /// </summary>
        protected virtual async Task<bool> ChangeValveState(ValveState valveState)
        {
            bool returnToBroadcast = IsBroadcasting;
            // For example, AlwaysOpen looks up RaisingPowerProbe.ValveOpen, which is sent
            // formatted with '.' after the "2P" prompt.
            var valveStateValue = ValveStateValueMap[valveState];
            var valveStateValueString = valveStateValue.ToString('.');
            SerialCom.SetNewLineCommand(SerialCommunicator.NewLineCommands.CarriageReturn);
            var ans = await Request("&m", addNewLine);
            if (!ans.Contains(">>"))
            {
                return false;
            }
            ans = await Request("BS", addNewLine);
            if (!ans.Contains("CRITICAL ERROR"))
            {
                log.Fatal("Protocol Error - Wrong answer for >BS<");
                return false;
            }
            ans = await Request("2P", addNewLine);
            if (!ans.Contains("2P"))
            {
                log.Fatal("Protocol Error - Wrong answer for >2P<");
                return false;
            }
            ans = await Request(valveStateValueString, addNewLine);
            if (!ans.Contains(valveStateValueString))
            {
                log.Fatal("Protocol Error  Wrong answer for VaveOpen: >" + valveStateValueString + "<");
                await Request("&m", addNewLine);
                return false;
            }
            await Request("&m", addNewLine);
            if (!Response.Contains("&m"))
            {
                return false;
            }

            // IsBroadcasting is still true in this case, so EnableBroadcast takes its short path
            // and only switches the communicator back. It is skipped on any failure path.
            if (returnToBroadcast)
            {
                await EnableBroadcast();
            }

            return true;
        }

        /// <summary>
        /// Parses each broadcast line and raises DataReceived. An empty line raises the event with
        /// null input. Only FormatException is caught here.
        /// </summary>
        protected void SerialBroadcastReceivedEventHandler(object sender, ReceivedEventArgs e)
        {
            try
            {
                var rppInput = AnalyzeConcentrationResponse(e.Message);

                OnBroadcastReceived(new RppDataReceivedEventArgs(rppInput));
            }
            catch (FormatException ex)
            {
                log.Info("Broadcast, ", ex);
            }
        }

        /// <summary>
        /// Returns null for an empty reply, and a text-only Input for a heating or low-signal
        /// status line. For a measurement line it returns a full Input; anything else raises
        /// FormatException.
        /// </summary>
        protected RaisingPowerProbe.Input AnalyzeConcentrationResponse(string response)
        {
            bool isValveOpen = false;
            if (string.IsNullOrEmpty(response))
            {
                return null;
            }

            // A " * " in the line marks the valve as open. The marker is removed so the fields
            // split at the same positions.
            if (response.Contains(" * "))
            {
                response = response.Replace(" *", "");
                isValveOpen = true;
            }
            if (response.Contains("Signal to low for measuring") || response.Contains("Wait while sensor heats up"))
            {
                return new RaisingPowerProbe.Input(response);
            }
            // Splitting on runs of spaces drops empty entries. Field 1 is not used, and field 5
            // must contain ":E".
            string[] splitArray = response.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (splitArray.Length >= 6 && splitArray[5].Contains(":E") && splitArray[0].Contains("."))
            {
                // The timestamp is taken when the line is parsed, in UTC, not read from the
                // sensor.
                DateTime timeStamp = DateTime.UtcNow;

                // Trace: "1.25 x 21.5 1013 4567 01:E," gives gas 1.25, temperature 21.5, cell 1013
                // and ticks 4567. A field that does not convert becomes 0 instead of failing.
                var gasPressure = splitArray[0].ToDouble() ?? 0;
                var cellPressure = splitArray[3].ToDouble() ?? 0;
                var temperature = splitArray[2].ToDouble() ?? 0;
                var tickCount = splitArray[4].ToDouble() ?? 0;
                var input = new RaisingPowerProbe.Input(timeStamp, gasPressure, cellPressure, temperature);

                input.RppTickCount = tickCount;
                input.ValveIsOpen = isValveOpen;
                return input;
            }
            throw new FormatException("ConcentrationResponse incomplete: " + response);
        }


        /// <summary>
        /// Virtual so a subclass can intercept readings before they are raised. The
        /// null-conditional call skips raising when there are no subscribers.
        /// </summary>
        protected virtual void OnBroadcastReceived(RppDataReceivedEventArgs e)
        {
            DataReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Raised from Request when sending fails with an IOException. A subclass can override it
        /// to react to a lost connection.
        /// </summary>
        protected virtual void OnConnectionError(ExceptionEventArgs e)
        {
            ConnectionError?.Invoke(this, e);
        }



        /// <summary>
        /// Shared between Request and the response handler. Copies made with the copy constructor
        /// share the same event object.
        /// </summary>
        protected AsyncAutoResetEvent AsyncAutoReset { get; set; }
        protected SerialCommunicator SerialCom { get; set; }
        public string ComPortName { get; set; }
        public int SensorId { get; set; }
        public bool SensorIdHasLeadingZeros { get; set; }
        /// <summary>
        /// The last reply to "&i" that GetId accepted; it also names the firmware version.
        /// </summary>
        public string IdReply { get; private set; }
        protected Semaphore ComSemaphore { get; set; }

        /// <summary>
        /// The last reply text, written by SerialCom_ResponseReceived and cleared by Request before
        /// each send.
        /// </summary>
        protected string Response { get; set; }

        /// <summary>
        /// Setting either property also sets the other to the opposite value. Writes straight to
        /// the fields, as in EnableBroadcast's first steps, bypass this pairing.
        /// </summary>
        protected bool IsBroadcasting
        {
            get { return isBroadcasting; }
            set
            {
                isBroadcasting = value;
                isRequesting = !value;
            }
        }
        protected bool IsRequesting
        {
            get { return isRequesting; }
            set
            {
                isBroadcasting = !value;
                isRequesting = value;
            }
        }
        /// <summary>
        /// Starts false, so the first request of a new instance is not logged.
        /// </summary>
        protected bool RequestLogIsOn { get; set; }

        public event EventHandler<RppDataReceivedEventArgs> DataReceived;
        public event EventHandler<ExceptionEventArgs> ConnectionError;

        /// <summary>
        /// Stores the reply and clears IsRetrying before waking Request, so Request sees both when
        /// it resumes.
        /// </summary>
        protected void SerialCom_ResponseReceived(object sender, ReceivedEventArgs e)
        {
            Response = e.Message;
            IsRetrying = false;
            AsyncAutoReset.Set();
        }

        /// <summary>
        /// A timeout only flags a retry. It does not wake Request, which keeps waiting until
        /// WaitTime ends.
        /// </summary>
        protected void SerialCom_TimeOut(object sender, TimeOutEventArgs e)
        {
            IsRetrying = true;
        }


        /// <summary>
        /// Only an explicit Dispose closes the port. The finalizer path just marks the instance
        /// disposed. Copies that share this communicator and semaphore lose them too.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    SerialCom.CloseSerialPort();
                    SerialCom.Dispose();
                    // Setting the event wakes any Request still waiting, before the field is
                    // cleared.
                    AsyncAutoReset.Set();
                    AsyncAutoReset = null;
                    try
                    {
                        if (ComSemaphore != null)
                        {
                            // This releases the slot in case this instance holds it. When no slot
                            // is held, the SemaphoreFullException is caught and the semaphore is
                            // still disposed.
                            ComSemaphore.Release();
                            ComSemaphore.Dispose();
                            log.Debug("Disposed Semaphore");
                        }
                    }
                    catch (SemaphoreFullException) { ComSemaphore.Dispose(); }
                    catch (Exception ex)
                    {
                        log.Fatal("Semaphore Exception in Dispose:", ex);
                    }
                }
                disposedValue = true;
            }
        }
        /// <summary>
        /// Calls Dispose(false), which frees no resources.
        /// </summary>
        ~RppCom()
        {
            Dispose(false);
        }


        /// <summary>
        /// Suppressing finalization is safe here because Dispose(true) has already released
        /// everything.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Keys of ValveStateValueMap, selecting which numeric setting ChangeValveState writes.
        /// </summary>
        public enum ValveState { UsePressureThreshold, AlwaysOpen, AlwaysClosed }

    }


    /// <summary>
    /// Carries one reading to DataReceived subscribers. RppInput can be null when the broadcast
    /// line was empty.
    /// </summary>
    public class RppDataReceivedEventArgs : EventArgs
    {
        public RaisingPowerProbe.Input RppInput { get; private set; }

        public RppDataReceivedEventArgs(RaisingPowerProbe.Input input)
        {
            this.RppInput = input;
        }
    }
}
