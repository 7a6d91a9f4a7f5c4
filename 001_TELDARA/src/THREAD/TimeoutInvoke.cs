/*
 * Raises the Invoke event on a background thread after a delay, then waits until End is called,
 * after which the delay and the event repeat.
 */
using System;
using System.Threading;

namespace TELDARA.THREAD
{
    public class TimeoutInvoke : IDisposable
    {
        public event EventHandler Invoke;

        private Thread thread = null;

        private ManualResetEvent wait = null;

        private int timeout = 0;

        public TimeoutInvoke(int timeout)
        {
            this.timeout = timeout;
            if (wait == null) wait = new ManualResetEvent(false);
        }

        private void OnInvoke()
        {
            if (Invoke != null) Invoke(null, null);
        }

        public void Start()
        {
            // A second Start is ignored while the thread exists.
            if (thread == null)
            {
                thread = new Thread(Do);
                thread.IsBackground = true;

                thread.Start();
            }
        }

        /// <summary>
        /// In each cycle the loop resets the event, sleeps timeout milliseconds, raises Invoke on
        /// this worker thread and then waits. With timeout 500, Invoke fires 500 ms after Start;
        /// End at any time after the reset releases the wait, and the next Invoke fires 500 ms
        /// later.
        /// </summary>
        private void Do()
        {
            while (true)
            {
                wait.Reset();

                Thread.Sleep(timeout);

                OnInvoke();

                wait.WaitOne();
            }
        }

        public void End()
        {
            wait.Set();
        }

        #region Dispose Support
        
        public void Dispose()
        {
            if(thread != null)
            {
                thread.Abort();
                thread = null;
            }
        }
        #endregion
    }
}
