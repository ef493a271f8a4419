/*
 * Async queue of blocking action commands: AddAsync enqueues, WaitAsync awaits a bool, and
 * PopAsync hands back a command wrapped in a disposable value source.
 */
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.BlockingAction
{
    public interface IWaitableQueue
    {
        IReadOnlyCollection<BlockingActionCommand> ActionList { get; }

        Task AddAsync(BlockingActionCommand actionCommand);

        Task<DisposableValueSource<BlockingActionCommand>> PopAsync();

        Task<bool> WaitAsync();

        bool IsEmpty { get; }
    }
}
