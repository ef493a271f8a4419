/*
 * Returns one int asynchronously; the signature does not state the value's unit.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Services
{
    public interface IMaasGlobalConfigurationService
    {
        Task<int> GetMessagingWaitTimeAsync();
    }
}
