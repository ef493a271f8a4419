/*
 * Carries the fixed settings of one blocking action plus a Result event that is fired through
 * OnResult. The constructor stamps TimeAdded with the current UTC time, so it records when this
 * params object was created.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common.BlockingAction
{
    public class BlockingActionCommandParams
    {
        public Func<Task> ActionToExecute { get; }
        public BlockingActionCommandType CommandType { get; }
        /// <summary>
        /// Because Result is a public event, outside code can attach more handlers. OnResult
        /// invokes all of them and does nothing when none is attached.
        /// </summary>
        public event Action<CompletedStatus> Result;
        public BlockingActionSource Source { get; }
        public BlockingActionOrderingType OrderingType { get; }
        public bool IsUnique { get; }
        public Func<bool> IsCompleted { get; }
        public DateTime TimeAdded { get; }

        public void OnResult(CompletedStatus status)
        {
            Result?.Invoke(status);
        }

        public BlockingActionCommandParams(Func<Task> actionToExecute, BlockingActionCommandType commandType,
            BlockingActionSource source, Action<CompletedStatus> result,
            BlockingActionOrderingType orderingType, bool isUnique,
            Func<bool> isCompleted)
        {
            ActionToExecute = actionToExecute;
            CommandType = commandType;
            // Adding a null delegate leaves the event empty, so a command built without OnResult
            // reports its result to no handler.
            Result += result;
            Source = source;
            OrderingType = orderingType;
            IsUnique = isUnique;
            IsCompleted = isCompleted;
            TimeAdded = DateTime.UtcNow;
        }
    }
}
