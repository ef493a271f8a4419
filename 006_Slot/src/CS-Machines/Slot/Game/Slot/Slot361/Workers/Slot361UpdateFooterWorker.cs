/*
 * Pushes the current spin's win to the footer and, outside free spins, to the player's coins.
 * During free spins after the first one, the value shown is the running free-spins amount instead
 * of the single spin's win.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361UpdateFooterWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;

        public Slot361UpdateFooterWorker(
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator,
            IGameSession gameSession,
            IFooterFreeSpinsTotalWinController totalWinController)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _totalWinController = totalWinController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // For example, with FreeSpins.Count 3, IsBegin false and FreeSpinsAmount 1200,
            // totalWin is 1200. Otherwise it is WinAmount.
            var totalWin = _responseProvider.Current.FreeSpins.Count > 0 && !_responseProvider.Current.FreeSpins.IsBegin
                ? (long)_responseProvider.Current.FreeSpinsAmount
                : _responseProvider.Current.WinAmount;

            // A zero win updates nothing and adds no coins.
            if (totalWin == 0)
            {
                return Task.CompletedTask;
            }

            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                _totalWinController.StartDigitAnimation(totalWin);
            }
            else
            {
                // The message is sent without being awaited.
                _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(totalWin));
            }

            // Coins are added only outside free spins.
            if (_responseProvider.Current.FreeSpins.Count == 0)
            {
                _gameSession.AddToCoinsFromSlot(totalWin);
            }

            return Task.CompletedTask;
        }
    }
}
