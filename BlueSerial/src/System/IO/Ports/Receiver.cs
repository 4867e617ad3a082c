using System;
using System.Threading;
using BlueSerial;


namespace System.IO.Ports
{
    internal class SerialCommandSet
    {
    }

    // supports broadcast and answering requests => meant for adapting a new device, or setting up own device that has to repond to commands.
    public class SerialReceiver : SerialCommunicator
    {
        public SerialReceiver(string portName, int baudrate) : base(portName, baudrate)
        {
        }

        public void Answer(string answerMessage)
        {
            if (sendEnabled)
            {
                // Receiving is paused while buffers are cleared so the outgoing answer is not
                // mixed with pending input.
                receiveEnabled = false;
                sendEnabled = false;
                try
                {
                    OpenSerialPort();
                    ClearBuffer();
                    receiveEnabled = true;
                    serialPort.Write(answerMessage);
                }
                finally
                {
                    // A failed open or write leaves the receiver able to receive and answer again.
                    receiveEnabled = true;
                    sendEnabled = true;
                }
            }
        }
        public void Answer(string message, bool addNewline)
        {
            if (addNewline)
            {
                Answer(message + newline);
            }
            else { Answer(message); }
        }

        /// <summary>
        /// Leaves the port open, unlike the private base Send, so further requests can still be
        /// received.
        /// </summary>
        public void Send(string message)
        {
            if (sendEnabled)
            {
                sendEnabled = false;
                try
                {
                    OpenSerialPort();
                    ClearBuffer();

                    serialPort.Write(message);
                }
                finally { sendEnabled = true; }
            }
        }

        public event EventHandler<ReceivedEventArgs> RequestReceived;
        protected virtual void OnRequestReceived(ReceivedEventArgs e)
        {
            RequestReceived?.Invoke(this, e);
        }

        /// <summary>
        /// Requests are read the same way as replies, but no watchdog runs and the port stays open.
        /// </summary>
        protected override void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            if (RequestEnabled && receiveEnabled)
            {
                receiveEnabled = false;
                string received = "";
                // do while is used because speeddependend repetitive data requests produced the "clutch problem", so it is dynamically
                do
                {
                    while (serialPort.BytesToRead != 0)
                    {
                        received += Convert.ToString(Convert.ToChar(serialPort.ReadChar()));
                    }
                    Thread.Sleep(ResponseDelay);
                } while (serialPort.BytesToRead != 0);
                // Re-enabled before raising the event so requests sent during handling are still
                // read.
                receiveEnabled = true;
                OnRequestReceived(new ReceivedEventArgs(received));
            }
            // Data arriving while requests are disabled, or while another read or an answer has
            // receiving paused, is ignored, as in the base handler.
        }
    }
}
