/*
 * Contract for one stage of blocking action processing: Initialize supplies an async callback that
 * takes a command and a flag, and ProcessCommands takes a command list and returns a list.
 */
using Slots.Common.BlockingAction.Managers.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.BlockingAction.Managers.Interfaces
{
    public interface IBlockingActionCommandManager
    {
        BlockingActionCommandManagerType ManagerType { get; }

        void Initialize(Func<BlockingActionCommand, bool, Task> commandReleasedAction);

        List<BlockingActionCommand> ProcessCommands(List<BlockingActionCommand> commands);

    }
}
