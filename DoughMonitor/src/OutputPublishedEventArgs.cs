/*
 * Carries an Output and its matching Input to event handlers, both set once at construction and
 * read-only afterwards.
 */
using System;
using static DoughMonitor.RaisingPowerProbe;

namespace DoughMonitor
{
    public class OutputPublishedEventArgs : EventArgs
    {
        public Output Output { get; private set; }
        public Input Input { get; private set; }
        public OutputPublishedEventArgs(Output output, Input input)
        {
            Output = output;
            Input = input;
        }
    }
}
