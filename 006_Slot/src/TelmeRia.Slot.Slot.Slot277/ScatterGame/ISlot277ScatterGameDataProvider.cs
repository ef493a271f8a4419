/*
 * Asynchronously resolves a GameSelected result for an int selection, with cancellation support.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.ScatterGameSelector;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame
{
    public interface ISlot277ScatterGameDataProvider
    {
        Task<GameSelected> GetDataAsync(int selection, CancellationToken token);
    }
}
