/*
 * Builds the request that registers a device's push notification tokens. The client type comes
 * from the game session and the unique device id from device info, sent alongside the two tokens
 * passed in.
 */
using Slots.Common.Lobby.Model;
using Slots.Common.API.Model.UserService;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
        public MobileNotificationRequest MobileNotification(string notificationToken, string supplierNotificationToken)
        {
            return new MobileNotificationRequest
            {
                clientTypeId = (int)_gameSession.ClientType,
                deviceUniqueId = _deviceInfo.DeviceUniqueIdentifier,
                notificationToken = notificationToken,
                supplierNotificationToken = supplierNotificationToken,
            };
        }
    }
}
