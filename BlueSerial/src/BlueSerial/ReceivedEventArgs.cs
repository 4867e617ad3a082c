/*
 * Event data carrying the text read from the serial port for response, broadcast and request
 * events.
 */
using System;

namespace BlueSerial
{
    public class ReceivedEventArgs : System.EventArgs
    {
        string message;
        public ReceivedEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get => message; private set => message = value; }

    }
}
