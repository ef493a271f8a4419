/*
 * Updates the footer total win from the current spin response and publishes a user-balance update
 * with that amount.
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Core.ReelNetAPI;

using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    internal class Slot269WinUpdater : ISlot253WinUpdater
    {
        private readonly IEventPublisher _publisher;
        private readonly ITotalWinController _footer;
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot269WinUpdater(
            ITotalWinController footer,
            IEventPublisher publisher,
            IResponseProvider<SpinResponse> response)
        {
            _footer = footer;
            _response = response;
            _publisher = publisher;
        }

        public void UpdateWin()
        {
            var winAmount = GetCurrentWinAmount();

            _footer.SetTotalWin(winAmount);
            // The event carries the win amount and 0.
            _publisher.SendMessage(new SlotEvents.UpdateUserBalance(winAmount, 0));
        }

        public void ResetWin()
        {
            // Reset only zeroes the footer; no balance event is sent.
            _footer.SetTotalWin(0);
        }

        private long GetCurrentWinAmount()
        {
            // While free spins are running, FreeSpinsAmount is used, truncated by the cast to
            // long; otherwise WinAmount is used.
            if (_response.Current.TotalFreeSpins > 0)
            {
                return (long)_response.Current.FreeSpinsAmount;
            }

            return _response.Current.WinAmount;
        }
    }
}
