/*
 * Keeps the latest sensor values in a fixed-size sliding window and derives statistics from them:
 * the average, the first-to-last delta and a least-squares slope that can also extrapolate the
 * next value. DataPublishedEventArgs carries a DataTable to event subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DoughMonitor
{
    /// <summary>
    /// A Buffer for Sensor Data based on Queue
    /// </summary>  
    public class InputBuffer : IDisposable
    {
       
        private readonly int maxLength;

        private bool disposedValue; // To detect redundant calls

        /// <summary>
        /// / Initializes a new instance of the <see cref="InputBuffer"/> class.
        /// </summary>
        /// <param name="length">The maximum number of values to be buffered</param>
        public InputBuffer(int length)
        {
            maxLength = length;
            Filled = false;
        }

        /// <summary>
        /// Gets the data queue
        /// </summary>
        /// <value>
        /// The buffer queue.
        /// </value>
        public Queue<double> BufferQueue { get; } = new Queue<double>();
        

        /// <summary>
        /// Gets the maximum length of the buffer.
        /// </summary>
        /// <value>
        /// The maximum length.
        /// </value>
        public int MaxLength => maxLength;

        /// <summary>
        /// With maxLength 3, the first three calls leave Filled false; the fourth drops the oldest
        /// value and sets Filled true, and it stays true while the window keeps rolling.
        /// </summary>
        public void Enqueue(double item)
        {
            BufferQueue.Enqueue(item);
            if (BufferQueue.Count > maxLength)
            {
                BufferQueue.Dequeue();
                Filled = true;
            }
            else
            {
                Filled = false;
            }
        }

        public bool Filled { get; private set; }

        /// <summary>
        /// Returns 0 instead of throwing when the queue is empty.
        /// </summary>
        public double Dequeue()
        {
            if (BufferQueue.Count > 0)
                return BufferQueue.Dequeue();
            else return 0;
        }
       
        /// <summary>
        /// A single value is repeated and more values add the fitted slope to the last one; an
        /// empty buffer stays unchanged. Example: 1, 2, 3 gives slope 1, so 4 is enqueued.
        /// </summary>
        public void EnqueueSlope()
        {
            if (BufferQueue.Count == 1) Enqueue(Last);
            else if (BufferQueue.Count > 1) Enqueue(Last + CalcSlope());
        }

        /// <summary>
        /// Enumerable.Average throws InvalidOperationException on an empty sequence, and that case
        /// yields 0.
        /// </summary>
        public double Average
        {
            get
            {
                try { return BufferQueue.Average(); }
                catch (ArgumentNullException) { return 0; }
                catch (InvalidOperationException) { return 0; }
            }
        }


        /// <summary>
        /// Requires at least one value, and First and Last share that precondition.
        /// </summary>
        public double Delta => BufferQueue.Last() - BufferQueue.First();

        public void Clear()
        {
            BufferQueue.Clear();

        }

        public double First => BufferQueue.First();
        

        public double Last => BufferQueue.Last();

        public double Slope => CalcSlope();

        /// <summary>
        /// Least-squares slope per sample, with sample indexes as x. Both deviations are taken as
        /// mean minus value, so their signs cancel in the product. Example: 1, 2, 3 gives means 1
        /// and 2, xx = 2, xy = 2, slope 1.
        /// </summary>
        private double CalcSlope()
        {
            double[] values = BufferQueue.ToArray();
            int n = BufferQueue.Count;
            double x = 0, xx = 0, xy, y = 0;
            for (int i = 0; i < n; i++)
            {
                x += i;
                y += values[i];
            }

            double meanX = x / n;
            double meanY = y / n;

            xx = 0;
            xy = 0;
            for (int i = 0; i < n; i++)
            {
                double dx = meanX - i;
                double dy = meanY - values[i];
                xx += dx * dx;
                xy += dx * dy;
            }
            double slope = xy / xx;
            // With fewer than two values every x deviation is zero, so the result of the division
            // is replaced by 0.
            if (xx == 0) slope = 0;
            return slope;

        }
        #region IDisposable Support       

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    BufferQueue.GetEnumerator().Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion



    }

    /// <summary>
    /// Event Handler Datastructure for transmitting Data
    /// </summary>
    public class DataPublishedEventArgs : EventArgs
    {
        public DataTable Data { get; private set; }
        public DataPublishedEventArgs(DataTable data)
        {
            Data = data;
        }
    }

   

}
