/*
 * Orders commands by ascending Source value. OrderBy is stable, so commands with the same source
 * keep their incoming order. WaitableQueue also lets the lower Source win when unique commands
 * collide.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.BlockingAction.Managers.Abstractions;
using Slots.Common.BlockingAction.Managers.Enums;

namespace Slots.Common.BlockingAction.Managers
{
    public class BlockingActionSourcePriorityManager : BaseBlockingActionCommandManager
    {
        public override BlockingActionCommandManagerType ManagerType => BlockingActionCommandManagerType.OrderBySource;

        public override List<BlockingActionCommand> ProcessCommands(List<BlockingActionCommand> commands)
        {
            return commands.OrderBy(bac => bac.CommandParams.Source)
                           .ToList();
        }
    }
}
