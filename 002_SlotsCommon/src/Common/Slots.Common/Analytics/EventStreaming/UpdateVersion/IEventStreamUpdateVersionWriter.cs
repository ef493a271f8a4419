/*
 * Reports the update-version dialog's impression success and whether the user action was
 * completed.
 */
namespace Slots.Common.Analytics.EventStreaming.UpdateVersion
{
    public interface IEventStreamUpdateVersionWriter
    {
        void PostImpressionEvent(bool isSuccess);
        void PostUserActionEvent(bool isCompleted);
    }
}
