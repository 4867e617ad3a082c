/*
 * Exceptions thrown by SerialCommunicator.Request: CommandFailedException when requests are
 * disabled, and CommandInProgressException while an earlier command still awaits its response.
 */
using System;

namespace BlueSerial
{
    [Serializable]
    public class CommandFailedException : Exception
    {
        public CommandFailedException()
        {
        }

        public CommandFailedException(string message) : base(message)
        {
        }
    }

    [Serializable]
    public class CommandInProgressException : Exception
    {
        public CommandInProgressException()
        {
        }

        public CommandInProgressException(string message) : base(message)
        {
        }
    }

}
