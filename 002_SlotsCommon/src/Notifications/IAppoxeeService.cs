/*
 * Exposes device and supplier tokens, an unread message count, and initialize and refresh calls.
 */
namespace Slots.Common.Notifications
{
    public interface IAppoxeeService
    {
        string DeviceToken { get; }
        string SupplierToken { get; }
        int UnreadMessages { get; }

        void Initialize();
        void Refresh();
    }
}
