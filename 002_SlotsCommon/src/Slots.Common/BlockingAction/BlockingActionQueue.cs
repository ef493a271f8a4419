/*
 * Runs blocking action commands one at a time. The constructor starts a background loop that waits
 * on the injected IWaitableQueue and pops commands until one is null. Each command runs on the
 * game thread through the dispatcher and is awaited fully before the next. A run checks
 * IsCompleted first, then executes the action, and reports Completed, Success or Exception through
 * the result callbacks. The extension methods wrap a function in a non-unique command, add it to
 * the static Instance and await its result callback, so async callers can wait for their turn.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using XLog;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Tools;
using Slots.Common.Utils;

namespace Slots.Common.BlockingAction
{
    public class BlockingActionQueue : IBlockingActionQueue
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BlockingActionQueue");
        private readonly IWaitableQueue _actionQueue;
        private readonly IDispatcher _dispatcher;

        public IReadOnlyCollection<BlockingActionCommand> ActionList => _actionQueue.ActionList;

        /// <summary>
        /// Static slot that the extension methods add commands to; it must be set before they are
        /// called, or AddAction throws NullReferenceException.
        /// </summary>
        public static BlockingActionQueue Instance { get; set; }

        /// <summary>
        /// Holds the running command's type name during execution and null otherwise; it is not set
        /// for a command skipped as already completed.
        /// </summary>
        public string CurrentCommand { get; private set; }

        public BlockingActionQueue(IWaitableQueue actionQueue, IDispatcher dispatcher)
        {
            _actionQueue = actionQueue;
            _dispatcher = dispatcher;

            // Starts the consumer loop on the thread pool without awaiting it; the loop ends once
            // WaitAsync returns false.
            Task.Run(ProcessQueue);
        }

        private async Task ProcessQueue()
        {
            while (await _actionQueue.WaitAsync())
            {
                await ProcessCommand();
            }
        }

        private async Task ProcessCommand()
        {
            BlockingActionCommand command;
            // Drains the queue by popping until PopAsync yields a null Value, then returns to
            // waiting.
            do
            {
                using (var commandPopped = await _actionQueue.PopAsync())
                {
                    command = commandPopped.Value;
                    if (command != null)
                    {
                        // ToGameThreadAsync yields the task of the async lambda, and the second
                        // await waits for the command to finish, not just to be scheduled. This
                        // keeps commands strictly sequential.
                        await await _dispatcher.ToGameThreadAsync(async () => await ExecuteAsync(command),nameof(ProcessCommand));
                    }
                }
            } while (command != null);
        }

        private async Task ExecuteAsync(BlockingActionCommand command)
        {
            Log.Info("Start executing action: " + command);

            try
            {
                // A null IsCompleted means no skip check. When it returns true, the action is not
                // run and the result is Completed.
                if (command.CommandParams.IsCompleted != null && command.CommandParams.IsCompleted.Invoke())
                {
                    Log.Info("Not executing item, because it is completed: " + command);
                    command.CommandParams.OnResult(CompletedStatus.Completed);
                }
                else
                {
                    CurrentCommand = command.CommandParams.CommandType.ToString();

                    // If Execute returns null because no action was set, awaiting it throws, and
                    // the catch reports Exception.
                    await command.Execute();

                    command.CommandParams.OnResult(CompletedStatus.Success);
                }
            }
            catch (Exception ex)
            {
                command.CommandParams.OnResult(CompletedStatus.Exception);
                Log.Error("Exception while executing current action", ex);
            }
            

            // Also reached after a caught exception, so CurrentCommand is cleared in that case as
            // well.
            CurrentCommand = null;
            Log.Info("Finish executing action: " + command);
        }

        public void AddAction(BlockingActionCommand command)
        {
            // The task from AddAsync is not awaited; AddAction returns right away.
            _actionQueue.AddAsync(command);
            Log.Info("Added item: " + command);
        }
    }

    public static class BlockingActionQueueExtensions
    {
        /// <summary>
        /// Frees the queue once the function has started and the GameTimer wait of delayTime has
        /// passed, rather than when the function ends. The caller then awaits the function if it is
        /// still running. If function throws before returning a task, taskFunction stays null and
        /// this method returns without rethrowing.
        /// </summary>
        public static async Task StartActionAsync(this BlockingActionQueue baq, Func<Task> function,
            BlockingActionCommandType commandType, IFramePulse framePulse, int delayTime = 2000,
            BlockingActionOrderingType orderingType = BlockingActionOrderingType.None)
        {
            var completionSource = new TaskCompletionSource<bool>();

            Task taskFunction = null;
            var asyncFunction = new BlockingActionCommandBuilder(async () =>
                {
                    // Captured so the outer method can await the function after the queue has
                    // moved on.
                    taskFunction = function();
                    await GameTimer.Wait(delayTime, framePulse);
                }, commandType, BlockingActionSource.AsyncToaster)
                .AsNotUnique()
                .WithAssetsOrderingType(orderingType)
                .OnResult(status => { completionSource.TrySetResult(true); })
                .Build();
            BlockingActionQueue.Instance.AddAction(asyncFunction);

            await completionSource.Task;
            if (taskFunction != null && !taskFunction.IsCompleted)
            {
                await taskFunction;
            }
        }

        /// <summary>
        /// Adapts a plain task function to the generic overload by returning a placeholder true.
        /// </summary>
        public static Task RunActionAndWaitAsync(this BlockingActionQueue baq, Func<Task> function,
            BlockingActionCommandType commandType, BlockingActionSource source = BlockingActionSource.AsyncToaster)
        {
            return RunActionAndWaitAsync(baq, async () =>
            {
                await function();
                return true;
            }, commandType, source);
        }

        /// <summary>
        /// Waits until the command has run in its turn and returns the function's value. With no
        /// completion check set, the status is Success or Exception; on Exception the result is
        /// default(T). Exceptions from function are not rethrown here.
        /// </summary>
        public static async Task<T> RunActionAndWaitAsync<T>(this BlockingActionQueue baq, Func<Task<T>> function,
            BlockingActionCommandType commandType, BlockingActionSource source = BlockingActionSource.AsyncToaster)
        {
            var completionSource = new TaskCompletionSource<bool>();

            var result = default(T);
            var asyncFunction = new BlockingActionCommandBuilder(async () => { result = await function(); },
                    commandType,
                    source)
                .AsNotUnique()
                .OnResult(status =>
                {
                    if (status != CompletedStatus.Success)
                    {
                        result = default;
                    }

                    // TrySetResult tolerates being called again, so a repeated result callback
                    // does nothing harmful.
                    completionSource.TrySetResult(true);
                }).Build();

            BlockingActionQueue.Instance.AddAction(asyncFunction);
            await completionSource.Task;

            return result;
        }
    }
}
