using System;
using System.Linq;
using System.Threading.Tasks;
using BlueSerial;

namespace System.IO.Ports
{

    /// <summary>
    /// Sends commands over a serial port and reports replies, unrequested messages and missing
    /// replies through events.
    /// </summary>
    public class SerialCommunicator : IDisposable
    {
        public enum NewLineCommands
        {
            [ComponentModel.Description("\r")]
            CarriageReturn,
            [ComponentModel.Description("\n")]
            LineFeed,
            [ComponentModel.Description("\r\n")]
            CarriageReturnLineFeed,
            [ComponentModel.Description("")]
            None
        }
        #region Properties

        /// <summary>
        /// Gets or sets the Delay that is used to wait for Response after Serial port received a Response
        /// </summary>
        public int ResponseDelay { get; set; }

        /// <summary>
        /// True if a Command can be Sent.
        /// </summary>
        protected bool sendEnabled;

        /// <summary>
        /// True if received data is processed.
        /// </summary>
        protected bool receiveEnabled;

        /// <summary>
        /// True if the Receiver is sending responses as an answer to requests
        /// </summary>
        protected bool RequestEnabled;

        /// <summary>
        /// True if the Receiver is used for Broadcasting, meaning receiving Messages which are unrequested.
        /// </summary>
        protected bool broadcastEnabled;

        /// <summary>
        /// True = SerialPort is closed after onDataReceived Event. False = SerialPort is always open
        /// </summary>
        public bool CloseSerialPortAfterReceive { get; set; } = true;

        /// <summary>
        /// The serial Port used to Send and Receive Serial Commands
        /// </summary>
        protected SerialPort serialPort;

        // Default Command Parameters
        protected int comDataBits = 8;
        protected StopBits comStopBits = StopBits.One;

        /// <summary>
        /// Timeout in ms after a sent command is aborted when no response was received.
        /// </summary>
        protected int watchdogTimeOut;

        /// <summary>
        /// Type of the command sent at the End of Command.
        /// </summary>
        protected NewLineCommands newLineCommand;

        /// <summary>
        /// Kept in step with newLineCommand by SetNewLineCommand; appended by the addNewline
        /// overloads.
        /// </summary>
        protected string newline;

        protected string lastCommand;
        
        /// <summary>
        /// Method for getting the command sent at the End of Command. Default is CarriageReturnLineFeed
        /// </summary>
        /// <returns></returns>
        public NewLineCommands GetNewLineCommand()
        {
            return newLineCommand;
        }

        /// <summary>
        /// Method for setting the command sent at the End of Command. Default is CarriageReturnLineFeed
        /// </summary>
        /// <param name="value">enum NewLineCommands.</param>
        public void SetNewLineCommand(NewLineCommands value)
        {
            newLineCommand = value;
            // Caches the actual line ending so each send does not reflect over the enum.
            newline = value.ToDescriptionString();
        }

        protected System.Timers.Watchdog watchdog;
        private object broadcastLock = new object();
        protected string comPortName;
        protected int comBaudRate;
        protected Parity comParity;
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public SerialCommunicator(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            this.comPortName = portName;
            this.comBaudRate = baudRate;
            this.comParity = parity;
            this.comDataBits = dataBits;
            this.comStopBits = stopBits;

            Initialize();
        }

        public SerialCommunicator(string portName, int baudrate)
        {
            this.comPortName = portName;
            this.comBaudRate = baudrate;
            Initialize();
        }

        /// <summary>
        /// isReceiver is not used; this behaves like the two-argument constructor.
        /// </summary>
        public SerialCommunicator(string portName, int baudrate, bool isReceiver)
        {
            this.comPortName = portName;
            this.comBaudRate = baudrate;
            Initialize();
        }

        private void InitializeProperties()
        {
            this.ResponseDelay = 40; //changeable but standard 40ms is default
            this.RequestEnabled = false;
            this.SetNewLineCommand(NewLineCommands.CarriageReturnLineFeed);
            this.watchdogTimeOut = 1950; // initial value in ms
            // The Timeout setter is bypassed here; Interval is the timer's own property, set to
            // 1950 ms.
            watchdog = new System.Timers.Watchdog(watchdogTimeOut, WatchdogElapsedEventHandler) { Interval = watchdogTimeOut };
            this.sendEnabled = true;
            this.receiveEnabled = true;
        }

        protected void Initialize()
        {
            InitializeProperties();
            // comParity is default(Parity) and data bits and stop bits keep their field defaults
            // (8, One) unless the five-argument constructor set them.
            serialPort = new SerialPort(this.comPortName, this.comBaudRate, this.comParity, this.comDataBits, this.comStopBits);
            serialPort.DataReceived += this.SerialDataReceivedEventHandler;
            // Starts in request mode, so broadcastEnabled is false and only
            // SerialDataReceivedEventHandler is attached.
            this.RequestEnabled = true;
        }

        #region Public Methods
       
        /// <summary>
        /// Enables Broadcast receiving and disables Requests.
        /// </summary>
        public void EnableBroadcast()
        {
            log.Debug("Enable Broadcast");
            // Repeated calls return early so the broadcast handler is never attached twice.
            if (broadcastEnabled) { return; }
            broadcastEnabled = true;
            RequestEnabled = false;
            try
            {
                // Removing a handler that is not attached does nothing, so swapping handlers this
                // way is harmless either way.
                serialPort.DataReceived -= SerialDataReceivedEventHandler;
            }
            catch (Exception e)
            {

                log.Debug("Exception secured: ", e);
            }
            serialPort.DataReceived += BroadcastReceivedEventHandler;
            // Broadcasts arrive unrequested, so the port must stay open to receive them.
            OpenSerialPort();
        }
        public void EnableRequests()
        {
            log.Debug("EnableRequests");
            // Repeated calls return early so the request handler is never attached twice.
            if (RequestEnabled) { return; }			
			RequestEnabled = true;
            broadcastEnabled = false;
            try
            {
                serialPort.DataReceived -= BroadcastReceivedEventHandler;
            }
            catch (Exception e)
            {

                log.Debug("Exception secured: ", e);
            }
            serialPort.DataReceived += SerialDataReceivedEventHandler;
            // Request opens the port per command, so it is closed when leaving broadcast mode.
            CloseSerialPort();

        }

        /// <summary>
        /// Sends a command to the device and raises the TimeOut event when no response is received within the defined Timeout.
        /// </summary>
        /// <param name="message">string of the Command to be sent to the device</param>
        public void Request(string message)
        {
            if (RequestEnabled==false) 
            { 
                throw new CommandFailedException($"Request Option is not Enabled, please Enable Requests via {nameof(SerialCommunicator)}.{nameof(EnableRequests)}"); 
            }

            if (sendEnabled)
            {
                // Receiving is disabled while the port is opened and buffers are cleared, so
                // leftover bytes are not taken as the reply.
                watchdog.Stop();
                receiveEnabled = false;
                sendEnabled = false;
                // Started before the port opens, so the open delay counts against the reply
                // timeout.
                watchdog.Start();

                OpenSerialPort();
                ClearBuffer();
                // Re-enabled only after ClearBuffer, so the next DataReceived belongs to this
                // command.
                receiveEnabled = true;
                // Kept for the timeout message.
                lastCommand = message;
                serialPort.Write(message);
            }
            else
            {
                // sendEnabled is reset only by a reply or the watchdog, so one command at a time
                // is allowed.
                throw new CommandInProgressException("Due to a former command which is still being processed, the new command can't be processed at the moment");
            }
        }

        public void Request(string message, bool addNewline)
        {
            if (addNewline)
            {
                Request(message + newline);
            }
            else {Request(message);}
           
        }

        /// <summary>
        /// Function that sends a command with the default parameters determined in the constructors and closes the port afterwards.
        /// </summary>
        /// <param name="message">string of the Command to be sent to the device</param>
        private void Send(string message)
        {
            if (sendEnabled)
            {
                sendEnabled = false;
                try
                {
                    OpenSerialPort();
                    ClearBuffer();

                    serialPort.Write(message);

                    CloseSerialPort();
                }
                finally { sendEnabled = true; }
            }
        }

        /// <summary>
        /// Method clears the Output as well as the Input buffer in order to prevent unwanted answers by received missing answers of the slave on previous commands
        /// </summary>
        protected void ClearBuffer()
        {
            // Drops stale replies to earlier commands so they are not read as the answer to this
            // one.
            serialPort.DiscardOutBuffer();
            serialPort.DiscardInBuffer();
        }

        public void OpenSerialPort()
        {
            try
            {
                try
                {
                    if (!serialPort.IsOpen) 
                    {
                        Task.Delay(300).Wait();
                        serialPort.Open(); 
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // A port just closed may still be busy, so one retry follows a 300 ms pause; a
                    // second failure propagates.
                    System.Threading.Thread.Sleep(300);
                    serialPort.Open();
                }
            }
            catch (InvalidOperationException ex)
            {
                // A concurrent open between the IsOpen check and Open is logged and ignored; other
                // invalid states rethrow.
                if (ex.Message.Contains("is already open"))
                {
                    log.Info("SerialPort already opened", ex);
                } else { 
					log.Error("unknows Excption: ", ex);	
					throw; 
				}
            }
            StartMonoPoll();
        }

        static readonly bool isMono = Type.GetType("Mono.Runtime") != null;
        private int monoPolling;

        /// <summary>
        /// Mono never raises DataReceived, so under Mono one background loop watches BytesToRead
        /// while the port is open and calls the handler the current mode has attached. It ends when
        /// the port closes; the next OpenSerialPort starts it again.
        /// </summary>
        private void StartMonoPoll()
        {
            if (!isMono || System.Threading.Interlocked.Exchange(ref monoPolling, 1) == 1) { return; }
            // Its own thread: a pool thread held by every open port would starve the pool.
            Task.Factory.StartNew(() =>
            {
                while (serialPort.IsOpen)
                {
                    try
                    {
                        if (serialPort.BytesToRead > 0 && broadcastEnabled) { BroadcastReceivedEventHandler(serialPort, null); }
                        else if (serialPort.BytesToRead > 0 && RequestEnabled && receiveEnabled) { SerialDataReceivedEventHandler(serialPort, null); }
                    }
                    catch (Exception e) { log.Debug("Mono receive loop: ", e); }
                    System.Threading.Thread.Sleep(10);
                }
                monoPolling = 0;
                // A port opened again just as the loop ended gets a loop again.
                if (serialPort.IsOpen) { StartMonoPoll(); }
            }, TaskCreationOptions.LongRunning);
        }
        public bool IsOpen
        {
            get
            {
                return this.serialPort.IsOpen ;
            }

        }
        public void CloseSerialPort()
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    serialPort.Close();
                    // Gives the driver time to release the port before it is opened again.
                    System.Threading.Thread.Sleep(300);
                }
                catch (IOException e)
                {
                    log.Error("Close Serial Port Exception", e);
                }
            }
        }
        #endregion

        #region Event Handlers     
        protected virtual void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (RequestEnabled&&receiveEnabled)
                {
                    // Stopped first so a timeout cannot fire while a reply is being read.
                    watchdog.Stop(); // watchdog stops Timer because of Response
                    if (serialPort.IsOpen == false)
                    {
                        return;
                    }
                    // Cleared so further DataReceived events during this read are ignored.
                    receiveEnabled = false;
                    string received = "";
                    // do while is used because speeddependend repetitive data requests produced the "clutch problem", so it is dynamically
                    do
                    {
                        // Reads until no byte arrives within ResponseDelay, so a reply split over
                        // several events is joined; at 40 ms a gap of 40 ms or more ends the
                        // reply.
                        while (serialPort.BytesToRead != 0)
                        {
                            received += Convert.ToChar(serialPort.ReadChar()).ToString();
                        }
                        System.Threading.Thread.Sleep(ResponseDelay);
                    } while (serialPort.BytesToRead != 0);
                    // Allows the next Request only after the full reply is read.
                    sendEnabled = true;
                    if (CloseSerialPortAfterReceive) { CloseSerialPort(); }
                    // Raised after the port is closed and sending is re-enabled, so handlers may
                    // send the next command.
                    OnResponseReceived(new ReceivedEventArgs(received));
                }
            }
            catch (Exception ex)
            {
                log.Error("DataReceived Exception:", ex);
            }
        }
        protected virtual void BroadcastReceivedEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            if (serialPort.IsOpen == false)
            {
                return;
            }
            // Serializes overlapping DataReceived events so one message is not split between two
            // reads.
            lock (broadcastLock)
            {
                try
                {
                    if (broadcastEnabled)
                    {
                        string received = "";
                        do
                        {
                            // IsOpen is checked each pass because EnableRequests may close the
                            // port during the read.
                            while (serialPort.IsOpen && serialPort.BytesToRead != 0)
                            {
                                received += Convert.ToString(Convert.ToChar(serialPort.ReadChar()));
                            }
                            System.Threading.Thread.Sleep(ResponseDelay);
                        } while (serialPort.IsOpen && serialPort.BytesToRead != 0);
                        // Events whose bytes were already read by an earlier pass carry nothing
                        // and raise no event.
                        if (!String.IsNullOrEmpty(received))
                        {
                            OnBroadcastReceived(new ReceivedEventArgs(received));
                        }
                    }
                }

                catch (Exception ex)
                {
                    log.Error("BroadcastReceived Exception:", ex);
                }
            }
        }

        private void WatchdogElapsedEventHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            // In broadcast mode a late timer tick is ignored.
            if (RequestEnabled)
            {
                watchdog.Stop();
                CloseSerialPort();
                // Frees the communicator for the next command after a missing reply.
                sendEnabled = true;

                OnTimeOut(new TimeOutEventArgs("Received no response on command: " + lastCommand));
            }
        }
        #endregion
        #region EventHandling functions

        public event EventHandler<ReceivedEventArgs> ResponseReceived;
        public event EventHandler<ReceivedEventArgs> BroadcastReceived;
        public event EventHandler<TimeOutEventArgs> TimeOut;
        public event EventHandler<CommandFailedEventArgs> CommandFailed;

        protected virtual void OnResponseReceived(ReceivedEventArgs e)
        {
            // Handlers run on a thread-pool thread so a slow handler does not hold up the serial
            // event thread.
            ResponseReceived?.BeginInvoke(this, e, null, null); //extra thread, because long Eventhandling are blocking Communication and create Exceptions.
        }
        protected virtual void OnBroadcastReceived(ReceivedEventArgs e)
        {
            BroadcastReceived?.BeginInvoke(this, e, null, null);
        }

        protected virtual void OnTimeOut(TimeOutEventArgs e)
        {
            // Invoked on the timer thread, unlike the reply events.
            TimeOut?.Invoke(this, e);
        }

        protected virtual void OnCommandFailed(CommandFailedEventArgs e)
        {
            CommandFailed?.Invoke(this, e);
        }
        #endregion

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    serialPort.Dispose();
                    watchdog.Dispose();
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
    }
}
