/*
 * Event data for CommandFailed, carrying a text message that is fixed at construction.
 */
using System;

namespace BlueSerial
{
    public class CommandFailedEventArgs : System.EventArgs
    {
        string message;

        public CommandFailedEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get => message; private set => message = value; }

    }
}
