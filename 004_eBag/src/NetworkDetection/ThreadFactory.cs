/*
 * Each item in the list is handed to the abstract Process step on a task from Task.Factory. Two
 * AutoResetEvents coordinate the loop: wait_sync wakes the starting loop when a running item
 * finishes, and wait_main wakes the caller once the count of finished items reaches the list size.
 * The Min/Max properties also change the process-wide ThreadPool limits, not just this instance's
 * cap.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace eBag.NetworkDetection
{
    /// <summary>
    /// Runs Process for each item on tasks, keeping at most max_thread_number running at once, and
    /// blocks the caller until every item finishes.
    /// </summary>
    public abstract class ThreadFactory<T>
    {
        private System.Threading.AutoResetEvent wait_sync = new System.Threading.AutoResetEvent(false);
        private System.Threading.AutoResetEvent wait_main = new System.Threading.AutoResetEvent(false);
        private int min_thread_number = 1;
        private int max_thread_number = 5;
        private int total_thread_number;
        bool _isAlive;
        protected abstract void Process(T t);
       
            
        /// <summary>  
        /// 设置线程池中的最少线程数量  
        /// </summary>  
        public int MinThreadNumber
        {
            get { return min_thread_number; }
            set
            {
                min_thread_number = value;
                // SetMinThreads applies to the whole process and uses the same value for worker
                // and I/O threads.
                ThreadPool.SetMinThreads(min_thread_number, min_thread_number);
            }
        }

        /// <summary>  
        /// 设置线程池中的最大线程数量  
        /// </summary>  
        public int MaxThreadNumber
        {
            get { return max_thread_number; }
            set
            {
                max_thread_number = value;
                // Besides capping this class's loop, this changes the ThreadPool maximum for every
                // pool user in the process.
                ThreadPool.SetMaxThreads(max_thread_number, max_thread_number);
            }
        }


        public void Execute(IList<T> list)
        {
            int finished = 0;
            for (int i = 0; i < list.Count; i++)
            {

                // Throttle: with a cap of 5 and seven items, the sixth iteration blocks here until
                // a finishing task drops the counter to 4 and sets wait_sync.
                if (total_thread_number >= max_thread_number)
                {
                    wait_sync.WaitOne();
                }
                // Copies i so each lambda reads its own index; capturing i directly would let
                // tasks see a later loop value.
                int j = i;
                System.Threading.Tasks.Task.Factory.StartNew(()=>
                {
                    T task_info = list[j];

                    try
                    {
                        this.Process(task_info);
                    }
                    finally
                    {
                        // The counter is changed from several threads through Interlocked.
                        if (Interlocked.Decrement(ref total_thread_number) < max_thread_number)
                        {
                            wait_sync.Set();
                        }
                        // Signals when the last item to finish is done, whatever its index.
                        if (Interlocked.Increment(ref finished) == list.Count)
                        {
                            wait_main.Set();
                        }
                    }
                });
                Interlocked.Increment(ref total_thread_number);
            }

            // An empty list starts no tasks, so wait_main would never be set, and skipping the
            // wait avoids blocking forever.
            if (list.Count > 0)
            {
                wait_main.WaitOne();
            }
        }
    }
}
