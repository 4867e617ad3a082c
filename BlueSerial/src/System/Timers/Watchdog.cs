/*
 * Timer that stores a timeout and copies it into Interval only when positive; zero or negative is
 * stored but leaves the earlier Interval in place.
 */
namespace System.Timers
{
    public class Watchdog : Timer
    {
        int timeout;
        public Watchdog(int timeout, ElapsedEventHandler elapsedEventHandler)
        {
            this.Elapsed += elapsedEventHandler;
            this.timeout = timeout;
            if (timeout > 0) { base.Interval = timeout; }
        }

        /// <summary>
        /// Stop followed by Start restarts the full interval countdown.
        /// </summary>
        public void Reset()
        {
            this.Stop();
            this.Start();
        }

        public int Timeout
        {
            get
            {
                return timeout;
            }
            set
            {
                this.timeout = value;
                if (value > 0) { base.Interval = value; }
            }
        }
    }
}
