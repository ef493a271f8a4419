/*
 * Updates the footer's win display and the player's coins once a spin result is known. It reads
 * the latest spin model, falling back to the start-game model when no spin model is held. From
 * that it decides whether a free-spin session is running and picks either this spin's win or the
 * accumulated free-spin win. The amount is shown as an animated total, sent as a default win
 * event, or set directly when cancelled. Coins are credited only outside a running session, and
 * only if the reported balance exceeds the local one.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot390.Model;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390UpdateFooterWorker : IWorker
    {
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICondition _isFreeSpinStart;
        private readonly IFooterWinAmountController _footerWinAmountController;

        public Slot390UpdateFooterWorker(
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            IEventAggregator eventAggregator,
            IGameSession gameSession,
            IFooterFreeSpinsTotalWinController totalWinController,
            IConditionProvider conditionProvider,
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            IFooterWinAmountController footerWinAmountController)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _totalWinController = totalWinController;
            _startGameResponseProvider = startGameResponseProvider;
            _footerWinAmountController = footerWinAmountController;
            conditionProvider.GetCondition(ConditionNames.IsFreeSpinsEnd);
            _isFreeSpinStart = conditionProvider.GetCondition(ConditionNames.IsFreeSpinsStart);
        }

        public async System.Threading.Tasks.Task DoWorkAsync(CancellationToken token)
        {
            // When no spin model is held yet, the start-game model supplies the free-spin total.
            int totalFreeSpinCount = _responseProvider.Current?.TotalFreeSpinCount
                                     ?? _startGameResponseProvider.Current.TotalFreeSpinAmount;

            long totalWin;
            // For example, with 10 total free spins and not at free-spin start, the accumulated
            // free-spin win is used. With 0 free spins or on the starting spin, only this spin's
            // WinAmount counts, or 0 when there is no spin model.
            if (totalFreeSpinCount <= 0 || _isFreeSpinStart.IsSatisfied())
                totalWin = _responseProvider.Current?.WinAmount ?? 0;
            else
                totalWin = _responseProvider.Current?.FreeSpinAccumulatedWin
                           ?? _startGameResponseProvider.Current.AccumulatedWin;
            
            // On cancellation no animation or event is sent. The amount is set immediately
            // instead, so the footer still ends on the chosen value.
            if (!token.IsCancellationRequested)
            {
                // This is true only mid-session with a positive win. A zero accumulated win goes
                // through the plain update event instead.
                var onFreeSpinEnded = totalFreeSpinCount > 0 && !_isFreeSpinStart.IsSatisfied() && totalWin > 0;

                if (onFreeSpinEnded)
                    await _totalWinController.StartDigitAnimationAsync(totalWin, token, 400);
                else
                    _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(totalWin));
            }
            else
            {
                _footerWinAmountController.SetAmount(totalWin);
            }

            // With a null spin model the lifted comparison is false, so no coins are added. When
            // credited, the amount added is totalWin, not the difference between the two balances.
            if (totalFreeSpinCount == 0 || _isFreeSpinStart.IsSatisfied())
                if (_responseProvider.Current?.BalanceInCoins > _gameSession.CurrentCoins)
                    _gameSession.AddToCoinsFromSlot(totalWin);
        }
    }
}
