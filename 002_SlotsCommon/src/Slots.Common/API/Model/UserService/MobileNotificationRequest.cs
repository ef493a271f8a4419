/*
 * Registers or updates a device's notification tokens for a session. The approve flag and the
 * integer client type id travel with it.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.API.Model.UserService
{
    public class MobileNotificationRequest
    {
        public string deviceUniqueId;
        public string notificationToken;
        public string supplierNotificationToken;
        public int clientTypeId;
        public bool approve;
        public ApiSessionInfo sessionInfo;
    }
}
