/*
 * Command manager that also accepts single commands through InjectCommand, besides the lists given
 * to ProcessCommands.
 */
using Slots.Common.BlockingAction.Managers.Enums;

namespace Slots.Common.BlockingAction.Managers.Interfaces
{
    public interface IBlockingActionInjectableCommandManager : IBlockingActionCommandManager
    {
        void InjectCommand(BlockingActionCommand command);
    }
}
