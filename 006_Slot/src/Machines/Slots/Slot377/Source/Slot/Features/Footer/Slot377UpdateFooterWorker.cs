/*
 * Updates the footer win display and the player's coin balance at the end of a spin. DoWorkAsync
 * decides whether the spin is a regular win or part of free spins and picks the matching amount.
 * It then sets, animates or broadcasts that amount, and finally credits coins when outside free
 * spins. Data comes from the spin response, with the start-game response as the fallback when no
 * spin has been made yet.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot377.Model;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    public class Slot377UpdateFooterWorker : IWorker
    {
        public Slot377UpdateFooterWorker(IResponseProvider<Slot377MaasSpinModel> responseProvider, IEventAggregator eventAggregator, IGameSession gameSession, IFooterFreeSpinsTotalWinController totalWinController, IConditionProvider conditionProvider, IResponseProvider<Slot377MaasStartGameModel> startGameResponseProvider, IFooterWinAmountController footerWinAmountController)
        {
            this._responseProvider = responseProvider;
            this._eventAggregator = eventAggregator;
            this._gameSession = gameSession;
            this._totalWinController = totalWinController;
            this._startGameResponseProvider = startGameResponseProvider;
            this._footerWinAmountController = footerWinAmountController;
            conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
            this._isFreeSpinStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            Slot377MaasSpinModel spinModel = this._responseProvider.Current;
            // With no spin response yet, for example when resuming a game, the free-spin count
            // comes from the start-game response.
            int totalFreeSpins = spinModel != null
                ? spinModel.TotalFreeSpinCount
                : this._startGameResponseProvider.Current.TotalFreeSpinAmount;

            // The spin that starts free spins is treated as regular, so it shows its own WinAmount
            // rather than an accumulated total.
            bool isRegularWin = totalFreeSpins <= 0 || this._isFreeSpinStart.IsSatisfied();
            long winAmount;
            if (isRegularWin)
            {
                winAmount = spinModel?.WinAmount ?? 0L;
            }
            else
            {
                // During free spins the footer shows the running free-spin total, for example 300
                // after several winning spins, instead of this spin's win.
                winAmount = spinModel?.FreeSpinAccumulatedWin ?? this._startGameResponseProvider.Current.AccumulatedWin;
            }

            // On cancellation the amount is set directly, with no animation.
            if (token.IsCancellationRequested)
            {
                this._footerWinAmountController.SetAmount(winAmount);
            }
            else if (totalFreeSpins > 0 && !this._isFreeSpinStart.IsSatisfied() && winAmount > 0L)
            {
                await this._totalWinController.StartDigitAnimationAsync(winAmount, token, 400);
            }
            else
            {
                // Sent without awaiting, so the worker moves straight on to the balance step.
                this._eventAggregator.SendMessageAsync<DefaultUpdateWinEvent>(new DefaultUpdateWinEvent(winAmount), null);
            }

            // Coins change only outside free spins or on the starting spin, and only when the
            // server balance is above the session's coins; if the session already holds at least
            // that balance, nothing is added.
            if (totalFreeSpins == 0 || this._isFreeSpinStart.IsSatisfied())
            {
                long? balanceInCoins = this._responseProvider.Current?.BalanceInCoins;
                if (balanceInCoins.HasValue && balanceInCoins.Value > this._gameSession.CurrentCoins)
                {
                    this._gameSession.AddToCoinsFromSlot(winAmount);
                }
            }
        }

        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;

        private readonly IResponseProvider<Slot377MaasStartGameModel> _startGameResponseProvider;

        private readonly IFooterFreeSpinsTotalWinController _totalWinController;

        private readonly IGameSession _gameSession;

        private readonly IEventAggregator _eventAggregator;

        private readonly ICondition _isFreeSpinStart;

        private readonly IFooterWinAmountController _footerWinAmountController;
    }
}
