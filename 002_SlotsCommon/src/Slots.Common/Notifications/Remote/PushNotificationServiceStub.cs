/*
 * Implements IPushNotificationService with no behavior. Initialize completes at once, Dispose does
 * nothing, and each instance has its own empty AdditionalData dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Notifications.Remote
{
    public class PushNotificationServiceStub : IPushNotificationService
    {
        public Task Initialize()
        {
            return Task.CompletedTask;
        }

        public void Dispose()
        {
        }

        public Dictionary<string, object> AdditionalData { get; } = new Dictionary<string, object>();
    }
}
