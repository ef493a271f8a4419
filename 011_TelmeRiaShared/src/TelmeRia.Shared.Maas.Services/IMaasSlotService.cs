/*
 * Advances a state through one cancellable asynchronous call with no return value.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Services
{
    public interface IMaasSlotService
    {
        Task MoveNextToNextStateAsync(CancellationToken token);
    }
}
