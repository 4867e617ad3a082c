/*
 * Event data that hands an exception to the handlers of an event.
 */
using System;

namespace DoughMonitor
{
    public class ExceptionEventArgs : EventArgs
    {
        public Exception Exception { get; private set; }

        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
