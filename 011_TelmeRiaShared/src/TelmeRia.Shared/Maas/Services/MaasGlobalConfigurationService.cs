using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Services
{
    /// <summary>
    /// The Maas machines' global configuration: how long (ms) a service waits for its message from the messaging
    /// server before it takes its fallback (MessagingWithFallbackService).
    /// </summary>
    public class MaasGlobalConfigurationService : IMaasGlobalConfigurationService
    {
        public const int DefaultMessagingWaitTime = 5000;

        public Task<int> GetMessagingWaitTimeAsync()
        {
            return Task.FromResult(DefaultMessagingWaitTime);
        }
    }
}
