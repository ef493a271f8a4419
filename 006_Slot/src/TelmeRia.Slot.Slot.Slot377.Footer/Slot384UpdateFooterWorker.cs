/*
 * Updates the footer win and the coin balance at the end of a spin, using the Slot384 spin and
 * start-game responses. DoWorkAsync reads the free-spin count first and chooses between the spin's
 * own win and the accumulated free-spin win. It then shows that amount in one of three ways and
 * finally credits coins outside free spins. Whenever no spin response exists yet, the start-game
 * response is used instead.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    public class Slot384UpdateFooterWorker : IWorker
    {
        public Slot384UpdateFooterWorker(IResponseProvider<Slot384MaasSpinModel> responseProvider, IEventAggregator eventAggregator, IGameSession gameSession, IFooterFreeSpinsTotalWinController totalWinController, IConditionProvider conditionProvider, IResponseProvider<Slot384MaasStartGameModel> startGameResponseProvider, IFooterWinAmountController footerWinAmountController)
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
            // Falls back to the start-game TotalFreeSpinAmount when no spin has been made, for
            // example after resuming into free spins.
            int freeSpinCount = 0;
            if (this._responseProvider.Current != null)
            {
                freeSpinCount = this._responseProvider.Current.TotalFreeSpinCount;
            }
            else
            {
                freeSpinCount = this._startGameResponseProvider.Current.TotalFreeSpinAmount;
            }
            long resolvedWinAmount;
            // In the base game, or on the spin that starts free spins, the amount is this spin's
            // WinAmount, or 0 if there is no spin response.
            if (freeSpinCount <= 0 || this._isFreeSpinStart.IsSatisfied())
            {
                Slot384MaasSpinModel current = this._responseProvider.Current;
                if (current == null)
                {
                    resolvedWinAmount = 0L;
                }
                else
                {
                    resolvedWinAmount = current.WinAmount;
                }
            }
            else
            {
                // Inside free spins the amount is the accumulated free-spin win, taken from the
                // spin response or else from the start-game response.
                Slot384MaasSpinModel current2 = this._responseProvider.Current;
                if (current2 == null)
                {
                    resolvedWinAmount = this._startGameResponseProvider.Current.AccumulatedWin;
                }
                else
                {
                    resolvedWinAmount = current2.FreeSpinAccumulatedWin;
                }
            }
            long winAmount = resolvedWinAmount;
            if (!token.IsCancellationRequested)
            {
                // Part-way through free spins with a positive win, the total-win counter animates
                // up to the amount; a zero win or a regular spin goes through
                // DefaultUpdateWinEvent, which is sent without awaiting.
                if (freeSpinCount > 0 && !this._isFreeSpinStart.IsSatisfied() && winAmount > 0L)
                {
                    await this._totalWinController.StartDigitAnimationAsync(winAmount, token, 400);
                }
                else
                {
                    this._eventAggregator.SendMessageAsync<DefaultUpdateWinEvent>(new DefaultUpdateWinEvent(winAmount), null);
                }
            }
            else
            {
                // When cancelled, the footer is set straight to the final amount with no
                // animation.
                this._footerWinAmountController.SetAmount(winAmount);
            }
            // Coins change only outside free spins or on the starting spin; during free spins the
            // accumulated win is not credited here.
            if (freeSpinCount == 0 || this._isFreeSpinStart.IsSatisfied())
            {
                long? balanceInCoins = this._responseProvider.Current?.BalanceInCoins;
                long currentCoins = this._gameSession.CurrentCoins;
                // Credits only when the response carries a balance that exceeds the session's
                // coins. A balance of 1200 against 1000 adds winAmount, not the 200 difference,
                // and a balance of 1000 adds nothing.
                if (balanceInCoins.GetValueOrDefault() > currentCoins & balanceInCoins != null)
                {
                    this._gameSession.AddToCoinsFromSlot(winAmount);
                }
            }
        }

        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;

        private readonly IResponseProvider<Slot384MaasStartGameModel> _startGameResponseProvider;

        private readonly IFooterFreeSpinsTotalWinController _totalWinController;

        private readonly IGameSession _gameSession;

        private readonly IEventAggregator _eventAggregator;

        private readonly ICondition _isFreeSpinStart;

        private readonly IFooterWinAmountController _footerWinAmountController;
    }
}
