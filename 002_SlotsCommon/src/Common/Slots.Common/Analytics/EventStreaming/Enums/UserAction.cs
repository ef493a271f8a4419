/*
 * The user's response to an in-app message, either Canceled or UserClick, passed to
 * PostInAppUserActionEvent.
 */
namespace Slots.Common.Analytics.EventStreaming.Enums
{
    public enum UserAction
    {
        Canceled,
        UserClick,
    }
}
