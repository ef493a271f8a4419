/*
 * Queue of blocking action commands that exposes a read-only view of its items and the current
 * command as a string.
 */
using Slots.Common.Controllers;
using System.Collections.Generic;

namespace Slots.Common.BlockingAction
{
    public interface IBlockingActionQueue
    {
        IReadOnlyCollection<BlockingActionCommand> ActionList { get; }

        string CurrentCommand { get; }

        void AddAction(BlockingActionCommand command);
    }
}
