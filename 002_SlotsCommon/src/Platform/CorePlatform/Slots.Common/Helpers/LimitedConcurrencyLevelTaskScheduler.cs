using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Utils
{
    public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
    {
        /// <summary>
        /// Indicates whether the current thread is processing work items.
        /// </summary>
        /// <remarks>
        /// Per-thread being processed is required for TryInlineExecution
        /// so that processing a task loop and its enqueues doesn't 
        /// mistakenly allow non-queued tasks to be executed inline.
        /// </remarks>
        [ThreadStatic]
        private static bool _currentThreadIsProcessingItems;

        /// <summary>
        /// The list of tasks to be executed.
        /// </summary>
        private readonly List<Task> _tasks = new List<Task>();

        /// <summary>
        /// The maximum concurrency level allowed by this scheduler.
        /// </summary>
        private readonly int _maxDegreeOfParallelism;

        /// <summary>
        /// The number of delegates currently queued or running.
        /// </summary>
        private int _delegatesQueuedOrRunning;

        /// <summary>
        /// Initializes a new instance of the LimitedConcurrencyLevelTaskScheduler class
        /// with the specified degree of parallelism.
        /// </summary>
        /// <param name="maxDegreeOfParallelism">The maximum degree of parallelism provided by this scheduler.</param>
        public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
        {
            if (maxDegreeOfParallelism < 1)
                throw new ArgumentOutOfRangeException("maxDegreeOfParallelism");
            this._maxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        /// <summary>Queues a task to the scheduler.</summary>
        /// <param name="task">The task to be queued.</param>
        protected sealed override void QueueTask(Task task)
        {
            // Add the task to the list of tasks to be processed.  If there aren't enough
            // delegates currently queued or running to process tasks, schedule another.
            lock (this._tasks)
            {
                this._tasks.Add(task);
                if (this._delegatesQueuedOrRunning < this._maxDegreeOfParallelism)
                {
                    this._delegatesQueuedOrRunning++;
                    NotifyThreadPoolOfPendingWork();
                }
            }
        }

        /// <summary>
        /// Processes the queued tasks on the current thread until the queue is empty.
        /// </summary>
        private void PendingWorkNotifier()
        {
            // Note that the current thread is now processing work items.
            // This is necessary to enable inlining of tasks into this thread.
            LimitedConcurrencyLevelTaskScheduler._currentThreadIsProcessingItems = true;
            try
            {
                while (true)
                {
                    Task item;
                    lock (this._tasks) {

                        // When there are no more items to be processed,
                        // note that we're done processing, and get out.
                        if (this._tasks.Count == 0) {
                            --this._delegatesQueuedOrRunning;
                            break;
                        }

                        // Get the next item from the queue
                        item = this._tasks[0];
                        this._tasks.RemoveAt(0);
                    }
                    // Execute the task we pulled out of the queue
                    base.TryExecuteTask(item);
                }
            }
            // We're done processing items on the current thread
            finally {
                LimitedConcurrencyLevelTaskScheduler._currentThreadIsProcessingItems =
                    false;
            }
        }

        /// <summary>
        /// Informs the ThreadPool that there's work to be executed for this scheduler.
        /// </summary>
        private void NotifyThreadPoolOfPendingWork()
        {
            ThreadPoolHelper.RunAsync(PendingWorkNotifier);
        }

        /// <summary>Determines whether a Task may be inlined.</summary>
        /// <param name="task">The task to be executed.</param>
        /// <param name="taskWasPreviouslyQueued">Whether the task was previously queued.</param>
        /// <returns>true if the task was successfully inlined; otherwise, false.</returns>
        protected sealed override bool TryExecuteTaskInline(Task task, bool
                                                                       taskWasPreviouslyQueued)
        {
            // If this thread isn't already processing a task, we don't support inlining
            if (!LimitedConcurrencyLevelTaskScheduler._currentThreadIsProcessingItems) return false;

            // If the task was previously queued, remove it from the queue
            if (taskWasPreviouslyQueued)
                // Try to run the task.
                return TryDequeue(task) && base.TryExecuteTask(task);
            else
                return base.TryExecuteTask(task);
        }

        /// <summary>Attempts to remove a previously scheduled task from the scheduler.</summary>
        /// <param name="task">The task to be removed.</param>
        /// <returns>Whether the Task could be found and removed.</returns>
        protected sealed override bool TryDequeue(Task task)
        {
            lock (this._tasks) return this._tasks.Remove(task);
        }

        /// <summary>Gets the maximum concurrency level supported by this scheduler.</summary>
        public sealed override int MaximumConcurrencyLevel
        {
            get { return this._maxDegreeOfParallelism; }
        }

        /// <summary>Gets an enumerable of the tasks currently scheduled on this scheduler.</summary>
        /// <returns>An enumerable of the tasks currently scheduled.</returns>
        protected sealed override IEnumerable<Task> GetScheduledTasks()
        {
            bool lockTaken = false;
            try
            {
                Monitor.TryEnter(this._tasks, ref lockTaken);
                if (lockTaken) return this._tasks;
                else throw new NotSupportedException();
            }
            finally
            {
                if (lockTaken) Monitor.Exit(this._tasks);
            }
        }
    }
}
