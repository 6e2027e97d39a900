using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace FenveVik
{
    /// <summary>
    /// Runs an action for the task indexes StartIndex .. TasksCount - 1 on a fixed number of
    /// threads; each thread takes the next free index until none is left. TasksCount is read before
    /// every take, so lowering it while the queue runs ends the run early.
    /// </summary>
    public class ThreadQueue
    {
        readonly int threadsCount;
        readonly object locker = new object();
        Thread[] threads = new Thread[0];
        int nextIndex;
        bool stopped;
        Exception error;

        public ThreadQueue(int threadsCount, int tasksCount)
        {
            this.threadsCount = threadsCount;
            TasksCount = tasksCount;
        }

        public int StartIndex { get; set; }

        public int TasksCount { get; set; }

        public void Start(Action<int> action)
        {
            nextIndex = StartIndex;
            threads = new Thread[Math.Max(threadsCount, 1)];
            for (int i = 0; i < threads.Length; i++)
            {
                threads[i] = new Thread(() => Work(action)) { IsBackground = true };
                threads[i].Start();
            }
        }

        void Work(Action<int> action)
        {
            while (true)
            {
                int index;
                lock (locker)
                {
                    if (stopped || nextIndex >= TasksCount)
                        return;
                    index = nextIndex++;
                }
                try
                {
                    action(index);
                }
                catch (Exception ex)
                {
                    // The first failure stops the queue; Join throws it.
                    lock (locker)
                    {
                        if (error == null)
                            error = ex;
                        stopped = true;
                    }
                }
            }
        }

        public void Join()
        {
            Join(null);
        }

        /// <summary>
        /// Waits for every thread, calling waitAction about every 100 ms meanwhile. If waitAction
        /// throws (a cancel), no further index is started and the exception goes to the caller.
        /// </summary>
        public void Join(Action waitAction)
        {
            try
            {
                foreach (var thread in threads)
                    while (!thread.Join(waitAction == null ? Timeout.Infinite : 100))
                        waitAction();
            }
            catch
            {
                lock (locker)
                    stopped = true;
                throw;
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
