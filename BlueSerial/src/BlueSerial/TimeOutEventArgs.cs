/*
 * Event data for TimeOut naming the unanswered command; unlike the other event args, Message stays
 * settable.
 */
using System;

namespace BlueSerial
{
    public class TimeOutEventArgs : System.EventArgs
    {
        string message;
        public TimeOutEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get => message; set => message = value; }

    }
}
