/*
 * Carries no data; only its type identifies an inbox accept-all update.
 */
namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox
{
    public class InboxUpdateAcceptAllEvent
    {
    }
}
