/*
 * Updates the footer win display after a spin and credits coins once no free spins are counted. It
 * picks the free-spins total or the spin win from the current response, then either animates that
 * total or sends a DefaultUpdateWinEvent.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot366.Features.Footer
{
    public class Slot366UpdateFooterWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICondition _isFreeSpinsEnd;
        private readonly ICondition _isFreeSpinStart;

        public Slot366UpdateFooterWorker(IResponseProvider<SpinResponse> responseProvider,
                                         IEventAggregator eventAggregator, IGameSession gameSession,
                                         IFooterFreeSpinsTotalWinController totalWinController,
                                         IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _totalWinController = totalWinController;
            // Conditions are looked up by literal names, not through Slot366ConditionConstants.
            _isFreeSpinsEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
            _isFreeSpinStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The && binds before the ||: FreeSpins.Count 3 with IsBegin false gives
            // FreeSpinsAmount, Count 3 with IsBegin true gives WinAmount unless the free-spins-end
            // condition holds, and Count 0 with that condition gives FreeSpinsAmount.
            var totalWin =
                _responseProvider.Current.FreeSpins.Count > 0 && !_responseProvider.Current.FreeSpins.IsBegin ||
                _isFreeSpinsEnd.IsSatisfied()
                    ? (long)_responseProvider.Current.FreeSpinsAmount
                    :
                    _responseProvider.Current.WinAmount;
            if (!token.IsCancellationRequested)
            {
                if (_responseProvider.Current.FreeSpins.Count > 0 && !_isFreeSpinStart.IsSatisfied())
                {
                    _totalWinController.StartDigitAnimation(totalWin);
                }
                else
                {
                    // The returned task is not awaited, so the worker completes without waiting
                    // for the event to be handled.
                    _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(totalWin));
                }
            }

            // Runs even when cancellation was requested, so coins are still credited when the
            // display update was skipped.
            if (_responseProvider.Current.FreeSpins.Count == 0)
            {
                _gameSession.AddToCoinsFromSlot(totalWin);
            }

            return Task.CompletedTask;
        }
    }
}
