/*
 * Base class for the queue's command managers. Each manager reorders or filters a command list,
 * and it can hand a command back through the callback that Initialize stores. Initialize must run
 * first, or releases reach no one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.BlockingAction.Managers.Enums;
using Slots.Common.BlockingAction.Managers.Interfaces;
using Slots.Common.Helpers;

namespace Slots.Common.BlockingAction.Managers.Abstractions
{
    public abstract class BaseBlockingActionCommandManager : IBlockingActionCommandManager
    {
        private Func<BlockingActionCommand, bool, Task> _commandReleasedAction;
        public abstract BlockingActionCommandManagerType ManagerType { get; }

        public void Initialize(Func<BlockingActionCommand, bool, Task> commandReleasedAction)
        {
            _commandReleasedAction = commandReleasedAction;
        }

        public abstract List<BlockingActionCommand> ProcessCommands(List<BlockingActionCommand> commands);

        protected void OnCommandReleased(BlockingActionCommand command, bool continueToProcess)
        {
            // The returned Task is not awaited, and before Initialize the release is silently
            // dropped.
            _commandReleasedAction?.Invoke(command, continueToProcess);
        }
    }
}
