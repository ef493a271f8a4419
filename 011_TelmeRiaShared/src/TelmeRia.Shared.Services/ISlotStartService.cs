/*
 * Gets a StartGameResponse for an int slot id, asynchronously and cancellably.
 */
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Services
{
    public interface ISlotStartService
    {
        Task<StartGameResponse> GetStartGameAsync(int slotId, CancellationToken token);
    }
}
