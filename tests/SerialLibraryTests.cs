using System;
using System.IO.Ports;
using Xunit;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// The serial library's rules the head jobs rest on: a receiver that ignores data while it
    /// can't take it and stays usable after a failed answer, and the line-ending descriptions.
    /// </summary>
    public class SerialLibraryTests
    {
        class Receiver : SerialReceiver
        {
            public Receiver(string portName) : base(portName, 19200) { }

            public void DataArrivesWhileReceivingIsPaused()
            {
                receiveEnabled = false;
                SerialDataReceivedEventHandler(serialPort, null);
            }
        }

        [Fact]
        public void ReceiverIgnoresDataWhilePaused_AndAnswersAgainAfterAFailedOpen()
        {
            using (var receiver = new Receiver("/dev/ttyNoSuchPort"))
            {
                receiver.DataArrivesWhileReceivingIsPaused();
                Assert.ThrowsAny<System.IO.IOException>(() => receiver.Answer("first"));
                Assert.ThrowsAny<System.IO.IOException>(() => receiver.Answer("second"));
            }
        }

        [Fact]
        public void DescriptionIsTheLineEnding_OrTheNameForAnUndefinedNumber()
        {
            Assert.Equal("\r\n", SerialCommunicator.NewLineCommands.CarriageReturnLineFeed.ToDescriptionString());
            Assert.Equal("7", ((SerialCommunicator.NewLineCommands)7).ToDescriptionString());
        }
    }
}
