/*
 * Switches the game into base game, free spins or re-spins. Each target has a synchronous call and
 * an asynchronous, cancellable one, and every call takes the mode being left and the mode being
 * entered.
 */
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher
{
    internal interface ISlot280SlotSwitcherController
    {
        void ActivateBaseGame(Slot280GameMode from, Slot280GameMode to);
        Task ActivateBaseGameAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token);

        void ActivateFreeSpins(Slot280GameMode from, Slot280GameMode to);
        Task ActivateFreeSpinsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token);

        void ActivateReSpins(Slot280GameMode from, Slot280GameMode to);
        Task ActivateReSpinsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token);

        /// <summary>
        /// Exists only in asynchronous form, with no synchronous counterpart.
        /// </summary>
        Task ActivateReSpinsAndKeepIconsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token);
    }
}
