/*
 * Pushes the current spin's win into the footer through ITotalWinController and, outside free
 * spins, into the user balance. ResetWin clears the footer only outside free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot253.Footer
{
    public class Slot253WinUpdater : ISlot253WinUpdater
    {
        private readonly ITotalWinController _footer;
        private readonly IEventPublisher _publisher;
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> _responseProvider;
        /// <summary>
        /// Free spins are judged by TotalFreeSpins being above zero on the current response.
        /// </summary>
        private bool IsOnFreeSpins => _responseProvider.Current.TotalFreeSpins > 0;

        public Slot253WinUpdater(ITotalWinController footer, IEventPublisher publisher, TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> responseProvider)
        {
            this._footer = footer;
            this._publisher = publisher;
            this._responseProvider = responseProvider;
        }

        public void UpdateWin()
        {
            var win = GetCurrentWinAmount();
            _footer.SetTotalWin(win);
            if (!IsOnFreeSpins)
            {
                _publisher.SendMessage(new UpdateUserBalance(win, 0));
            }
        }

        public void ResetWin()
        {
            if (!IsOnFreeSpins)
            {
                _footer.SetTotalWin(0);
            }
        }

        private long GetCurrentWinAmount()
        {
            if (!IsOnFreeSpins)
            {
                // Outside free spins, the plain win of the current spin is used.
                return _responseProvider.Current.WinAmount;
            }

            // During free spins, the accumulated free-spins amount is used, cast to long.
            return (long)_responseProvider.Current.FreeSpinsAmount;
        }
    }
}
