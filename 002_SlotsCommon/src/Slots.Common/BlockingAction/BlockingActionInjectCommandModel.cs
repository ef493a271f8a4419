/*
 * Bundles a built command with the two deferral flags set on its builder, forming the single
 * argument passed to the injector's InjectToBaqManagers.
 */
namespace Slots.Common.BlockingAction
{
    public class BlockingActionInjectCommandModel
    {
        public BlockingActionCommand Command { get; }
        public bool IsDeferredInActiveMachine { get; }
        public bool IsDeferredAfterWinInActiveMachine { get; }

        public BlockingActionInjectCommandModel(BlockingActionCommand command, bool isDeferredInActiveMachine,
            bool isDeferredAfterWinInActiveMachine)
        {
            Command = command;
            IsDeferredInActiveMachine = isDeferredInActiveMachine;
            IsDeferredAfterWinInActiveMachine = isDeferredAfterWinInActiveMachine;
        }
    }
}
