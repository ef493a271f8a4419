using System.Collections.Generic;

namespace Slots.Common.Notifications.Remote
{
    public class PushNotificationServiceStub : IPushNotificationService
    {
        public void Start()
        {
        }

        public void Dispose()
        {
        }

        public Dictionary<string, object> AdditionalData { get; } = new Dictionary<string, object>();
    }
}
