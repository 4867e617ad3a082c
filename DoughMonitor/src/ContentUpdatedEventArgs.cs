/*
 * Event data carrying the object that started a content update, for the update's handlers.
 */
using System;

namespace DoughMonitor
{
    public class ContentUpdatedEventArgs : EventArgs
    {
        public object Initiator { get; private set; }

        public ContentUpdatedEventArgs(object initiator)
        {
            Initiator = initiator;
        }
    }
}
