using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DoughMonitor
{
    /// <summary>
    /// An auto-reset event that can be awaited. Set releases one waiter, or stays signalled
    /// until the next wait when nobody waits.
    /// </summary>
    public class AsyncAutoResetEvent
    {
        private readonly Queue<TaskCompletionSource<bool>> waiters = new Queue<TaskCompletionSource<bool>>();
        private bool signaled;

        public AsyncAutoResetEvent(bool initialState)
        {
            signaled = initialState;
        }

        /// <summary>
        /// Completes with true when signalled, with false when the timeout passes first.
        /// </summary>
        public async Task<bool> WaitAsync(TimeSpan timeout)
        {
            TaskCompletionSource<bool> waiter;
            lock (waiters)
            {
                if (signaled)
                {
                    signaled = false;
                    return true;
                }
                waiter = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                waiters.Enqueue(waiter);
            }
            if (await Task.WhenAny(waiter.Task, Task.Delay(timeout)) == waiter.Task)
                return true;
            lock (waiters)
            {
                // Set may have released this waiter just after the timeout.
                if (waiter.Task.IsCompleted)
                    return true;
                waiter.TrySetResult(false);
                return false;
            }
        }

        public void Set()
        {
            lock (waiters)
            {
                while (waiters.Count > 0)
                {
                    // Waiters that timed out are already completed and are skipped.
                    if (waiters.Dequeue().TrySetResult(true))
                        return;
                }
                signaled = true;
            }
        }
    }
}
