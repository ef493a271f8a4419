/*
 * Wraps a BlockingActionCommandParams so a queue can run the action, report its outcome and log
 * it. NullCommand is a shared sentinel whose action returns an already finished task. IsNull
 * treats both a null reference and that sentinel as having no command.
 */
using System.Threading.Tasks;
using Monosyne.Ext;

namespace Slots.Common.BlockingAction
{
    public class BlockingActionCommand
    {
        public static readonly BlockingActionCommand NullCommand =
            new BlockingActionCommand(new BlockingActionCommandParams(() => Task.CompletedTask,
                BlockingActionCommandType.None, BlockingActionSource.AsyncToaster, status => { },
                BlockingActionOrderingType.None, false, () => true));

        public BlockingActionCommandParams CommandParams { get; }

        public BlockingActionCommand(BlockingActionCommandParams commandParams)
        {
            CommandParams = commandParams;
        }

        public void OnResult(CompletedStatus status)
        {
            CommandParams.OnResult(status);
        }

        public Task Execute()
        {
            // The null-conditional call yields a null Task rather than a task when no action was
            // given.
            return CommandParams.ActionToExecute?.Invoke();
        }

        public override string ToString()
        {
            return CommandParams.CommandType + ", " + CommandParams.Source + "(added at " +
                   CommandParams.TimeAdded + ")";
        }

        public static bool IsNull(BlockingActionCommand command)
        {
            // Uses reference comparison, so only the NullCommand instance itself matches, not
            // another command with equal params.
            return ReferenceEquals(command, null) || ReferenceEquals(command, NullCommand);
        }
    }
}
