/*
 * Stores blocking-action commands and hands them out one at a time. AddAsync and manager releases
 * insert commands and signal the reset event. A consumer awaits WaitAsync and then calls PopAsync,
 * which runs the ready commands through the managers and returns the first survivor, wrapped so
 * that disposing the wrapper removes it. Commands a manager withholds are marked TakenByManager
 * and stay stored until that manager releases them, either back to ready or to cancellation. Every
 * change to the dictionary happens inside the _mutex lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.BlockingAction.Managers.Interfaces;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace Slots.Common.BlockingAction
{
    public class WaitableQueue : IWaitableQueue, IDisposable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("WaitableQueue");
        
        /// <summary>
        /// Maps every stored command to its state. IsEmpty and ActionList count both states, so a
        /// command held by a manager still makes the queue non-empty.
        /// </summary>
        private readonly Dictionary<BlockingActionCommand, CommandState> _actions = new Dictionary<BlockingActionCommand, CommandState>();
        private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Each Set wakes one WaitAsync caller, or it keeps a single pending signal when nobody is
        /// waiting.
        /// </summary>
        private readonly AsyncAutoResetEvent _resetEvent = new AsyncAutoResetEvent();
        
        private List<IBlockingActionCommandManager> _baqCommandManagers;

        public IReadOnlyCollection<BlockingActionCommand> ActionList => _actions.Keys.ToList();
        public bool IsEmpty => _actions.Count == 0;

        public WaitableQueue(IEnumerable<IBlockingActionCommandManager> baqCommandManagers)
        {
            InitializeBaqCommandManagers(baqCommandManagers);
        }

        /// <summary>
        /// Handles a command that a manager released with continueToProcess false: the command
        /// leaves the queue and its owner sees Cancel.
        /// </summary>
        private async Task DeclineAsync(BlockingActionCommand command)
        {
            using (await _mutex.LockWithTagAsync())
            {
                _actions.Remove(command);
                command.CommandParams.OnResult(CompletedStatus.Cancel);
                Log.Info($"Declined action: {command}");
            }
        }
        
        public async Task<DisposableValueSource<BlockingActionCommand>> PopAsync()
        {
            BlockingActionCommand action;

            using (await _mutex.LockWithTagAsync())
            {
                // Only ready commands are offered; TakenByManager ones stay out until a manager
                // releases them.
                var states = _actions.Where(item => item.Value == CommandState.ReadyToExecute).Select(item => item.Key).ToList();
                var unprocessedStates = states;

                foreach (var baqCommandManager in _baqCommandManagers)
                {
                    if (!unprocessedStates.Any())
                        break;
                    
                    // Each manager receives a fresh copy of the previous manager's output, and
                    // once a result is empty no later manager runs.
                    unprocessedStates = baqCommandManager.ProcessCommands(new List<BlockingActionCommand>(unprocessedStates));
                }

                // A command that entered the chain but did not come out was withheld by some
                // manager. Marking it keeps the next PopAsync from offering it again.
                MarkTakenByManagerActions(states.Except(unprocessedStates));
                
                action = unprocessedStates.FirstOrDefault();
            }
            
            // The command stays in _actions while the caller works on it. Disposing the wrapper
            // removes it under the lock, does nothing for a null action, and logs any exception
            // instead of throwing.
            return new DisposableValueSource<BlockingActionCommand>(action, async () =>
                                                                  {
                                                                      try
                                                                      {
                                                                          using (await _mutex.LockWithTagAsync())
                                                                          {
                                                                              if (action == null)
                                                                                  return;
                                                                              
                                                                              _actions.Remove(action);
                                                                          }
                                                                      }
                                                                      catch (Exception e)
                                                                      {
                                                                          Log.Error($"[WaitableQueue] Exception in DisposeAction {e}");
                                                                      }
                                                                  });
        }

        private void MarkTakenByManagerActions(IEnumerable<BlockingActionCommand> takenByManagerActions)
        {
            foreach (var takenByManagerAction in takenByManagerActions)
            {
                _actions[takenByManagerAction] = CommandState.TakenByManager;
            }
        }

        private void InitializeBaqCommandManagers(IEnumerable<IBlockingActionCommandManager> baqCommandManagers)
        {
            _baqCommandManagers = new List<IBlockingActionCommandManager>();
            
            // Managers run in ascending ManagerType value, and each one is wired to release
            // commands through ManagerReleasedCommandAsync.
            foreach (var baqCommandManager in baqCommandManagers.OrderBy(x => x.ManagerType))
            {
                baqCommandManager.Initialize(ManagerReleasedCommandAsync);
                _baqCommandManagers.Add(baqCommandManager);
            }
        }

        /// <summary>
        /// Re-admits a command that a manager released with continueToProcess true, using the same
        /// uniqueness rule as AddAsync. The duplicate search skips the command itself, because it
        /// is still stored.
        /// </summary>
        private async Task ProceedOfAddingAsync(BlockingActionCommand command)
        {
            using (await _mutex.LockWithTagAsync())
            {
                var sameCommand = _actions.Keys.FirstOrDefault(a => a != command && a.CommandParams.CommandType == command.CommandParams.CommandType);
                if (!command.CommandParams.IsUnique || sameCommand == null)
                {
                    // The indexer overwrites TakenByManager with ReadyToExecute, since the command
                    // is already a key.
                    _actions[command] = CommandState.ReadyToExecute;
                }
                else if (sameCommand.CommandParams.Source > command.CommandParams.Source)
                {
                    // The command is removed first because ReplaceWithHigherPriority adds it with
                    // Dictionary.Add, which throws on an existing key.
                    _actions.Remove(command);
                    ReplaceWithHigherPriority(sameCommand, command);
                }
                else
                {
                    _actions.Remove(command);
                    CancelOfAdding(command);
                }

                Log.Info($"Continue to proceed action: {command}");
            }

            // The signal is sent outside the lock even when the command was cancelled, so a waiter
            // may wake and find nothing new.
            _resetEvent.Set();
        }
        
        /// <summary>
        /// Non-unique commands are always stored. A unique command that meets a stored command of
        /// the same CommandType replaces it only when its Source value is lower; otherwise the new
        /// command is cancelled. Example: stored Source 3 and new Source 1 give 3 &gt; 1, so the
        /// stored one is reported Replaced, while equal sources cancel the new one.
        /// </summary>
        public async Task AddAsync(BlockingActionCommand actionCommand)
        {
            using (await _mutex.LockWithTagAsync())
            {
                var sameCommand = _actions.Keys.FirstOrDefault(command => command.CommandParams.CommandType == actionCommand.CommandParams.CommandType);

                if (!actionCommand.CommandParams.IsUnique || sameCommand == null)
                {
                    // Dictionary.Add throws if this same command instance is already stored.
                    _actions.Add(actionCommand, CommandState.ReadyToExecute);
                }
                else if (sameCommand.CommandParams.Source > actionCommand.CommandParams.Source)
                {
                    ReplaceWithHigherPriority(sameCommand, actionCommand);
                }
                else
                {
                    CancelOfAdding(actionCommand);                   
                }
            }
            
            _resetEvent.Set();
        }

        private void CancelOfAdding(BlockingActionCommand actionCommand)
        {
            Log.Info("Action was not added because same action already exists: " + actionCommand);

            actionCommand.CommandParams.OnResult(CompletedStatus.Cancel);
            
            // Pauses an attached debugger on every rejected duplicate, and has no effect without a
            // debugger.
            if (Debugger.IsAttached)
                Debugger.Break();
        }
        
        private void ReplaceWithHigherPriority(BlockingActionCommand oldActionCommand, BlockingActionCommand newActionCommand)
        {
            // The displaced command is told Replaced, and the newcomer takes its place as ready.
            oldActionCommand.OnResult(CompletedStatus.Replaced);
            _actions.Remove(oldActionCommand);
            _actions.Add(newActionCommand, CommandState.ReadyToExecute);
        }

        /// <summary>
        /// The callback handed to every manager: true sends the command back through the admission
        /// rules, and false declines it.
        /// </summary>
        private Task ManagerReleasedCommandAsync(BlockingActionCommand actionCommand, bool continueToProcess) => continueToProcess
                                                                                                 ? ProceedOfAddingAsync(actionCommand)
                                                                                                 : DeclineAsync(actionCommand); 

        /// <summary>
        /// Completes after one Set and always returns true.
        /// </summary>
        public async Task<bool> WaitAsync()
        {
            await _resetEvent.WaitAsync();

            return true;
        }

        public void Dispose()
        {
            _mutex.EnterAndDispose();
        }
        
        /// <summary>
        /// Awaitable auto-reset event. Each Set releases the oldest waiter or, if none is waiting,
        /// latches one signal that the next WaitAsync consumes at once. Several Sets with no
        /// waiters collapse into a single latched signal.
        /// </summary>
        public class AsyncAutoResetEvent
        {
            /// <summary>
            /// A shared, already-completed task, returned when a latched signal is consumed.
            /// </summary>
            private static readonly Task Completed = Task.FromResult(true);
            private readonly Queue<TaskCompletionSource<bool>> _waits = new Queue<TaskCompletionSource<bool>>();
            private bool _signaled;

            public Task WaitAsync()
            {
                using (_waits.LockTagged())
                {
                    if (_signaled)
                    {
                        _signaled = false;
                        return Completed;
                    }
                    var waitTask = new TaskCompletionSource<bool>();
                    _waits.Enqueue(waitTask);
                    return waitTask.Task;
                }
            }

            public void Set()
            {
                TaskCompletionSource<bool> toRelease = null;

                using (_waits.LockTagged())
                {
                    if (_waits.Count > 0)
                        toRelease = _waits.Dequeue();
                    else if (!_signaled)
                        _signaled = true;
                }

                // Completed outside the locked scope, because SetResult may run the waiter's
                // continuation inline and that code then does not run while _waits is locked.
                toRelease?.SetResult(true);
            }
        }

        private enum CommandState
        {
            ReadyToExecute,
            /// <summary>
            /// Withheld by a manager; the command stays stored until the manager releases it.
            /// </summary>
            TakenByManager
        }
    }
}
