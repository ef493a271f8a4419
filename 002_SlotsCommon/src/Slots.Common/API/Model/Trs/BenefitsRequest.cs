/*
 * Request fields that identify a user session, a currency and a platform for a benefits lookup.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.API.Model.Trs
{
    public class BenefitsRequest
    {
        public string userId;
        public string sessionId;
        public string currency;
        public PlatformType platform;
    }
}
