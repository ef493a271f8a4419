/*
 * Outcome codes for a finished action, plus a callback interface with separate cancel and
 * completion notifications.
 */
namespace Slots.Common.BlockingAction
{
    public enum CompletedStatus
    {
        Cancel,
        Exception,
        Completed,
        Success,
        Replaced,
    }

    public interface IActionQueueCallback
    {
        void OnActionCanceled();
        void OnActionCompleted();
    }
}
