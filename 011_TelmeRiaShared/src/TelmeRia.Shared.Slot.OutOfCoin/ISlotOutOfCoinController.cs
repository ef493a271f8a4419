/*
 * Raises the out-of-coins flow as an awaitable task that takes no cancellation token.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.OutOfCoin
{
    public interface ISlotOutOfCoinController
    {
        Task RaiseOutOfCoinsAsync();
    }
}
