/*
 * Offers a synchronous IsOutOfCoins flag plus three asynchronous steps: a check that returns a
 * bool, an event raise and a popup raise.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Environment.OutOfCoins
{
    public interface ISharedSlotOutOfCoinsChecker
    {
        bool IsOutOfCoins { get; }

        Task<bool> TryCheckOutOfCoinsFlow();

        Task RaiseOutOfCoinsEvent();

        Task RaiseOutOfCoinsPopup();
    }
}
