/*
 * Updates the footer win display and the session coin count after a Slot401 spin. The free-spin
 * total comes from the latest spin response, or from the start-game response before any spin.
 * During free spins, except on the spin that starts them, the accumulated free-spin win is shown
 * and is animated when positive. Otherwise the spin's own win is sent as an update event. A
 * cancelled token skips all animation and sets the amount directly.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot401.Model;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot401.Workers;

public class Slot401UpdateFooterWorker : IWorker
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
    private readonly IResponseProvider<Slot401MaasStartGameModel> _startGameResponseProvider;
    private readonly ICondition _isFreeSpinStart;
    private readonly IFooterFreeSpinsTotalWinController _totalWinController;
    private readonly IFooterWinAmountController _footerWinAmountController;
    private readonly IGameSession _gameSession;

    public Slot401UpdateFooterWorker(
        IEventAggregator eventAggregator, 
        IResponseProvider<Slot401MaasSpinModel> responseProvider,
        IResponseProvider<Slot401MaasStartGameModel> startGameResponseProvider,
        IFooterFreeSpinsTotalWinController totalWinController,
        IFooterWinAmountController footerWinAmountController, 
        IGameSession gameSession, 
        IConditionProvider conditionProvider)
    {
        _eventAggregator = eventAggregator;
        _responseProvider = responseProvider;
        _startGameResponseProvider = startGameResponseProvider;
        _totalWinController = totalWinController;
        _footerWinAmountController = footerWinAmountController;
        _gameSession = gameSession;
        _isFreeSpinStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // With no spin response yet, Current is null and the start-game response supplies the
        // count, so that provider must already hold a response.
        var totalFreeSpinCount = _responseProvider.Current?.TotalFreeSpinCount ?? _startGameResponseProvider.Current.TotalFreeSpinAmount;
        var winAmount = totalFreeSpinCount > 0 && !_isFreeSpinStart.IsSatisfied() 
            ? _responseProvider.Current?.FreeSpinAccumulatedWin ?? _startGameResponseProvider.Current.AccumulatedWin 
            : _responseProvider.Current?.WinAmount ?? 0;

        if (token.IsCancellationRequested)
        {
            _footerWinAmountController.SetAmount(winAmount);
        }
        else
        {
            if (totalFreeSpinCount > 0 && !_isFreeSpinStart.IsSatisfied() && winAmount > 0)
            {
                await _totalWinController.StartDigitAnimationAsync(winAmount, token);
            }
            else
            {
                _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(winAmount));
            }
        }
        
        // Coins are credited only outside free spins or on the spin that starts them, and only
        // when the server balance exceeds the session's coins. A null balance makes the comparison
        // false, so nothing is added.
        if (totalFreeSpinCount == 0 || _isFreeSpinStart.IsSatisfied())
        {
            var balanceInCoins = _responseProvider.Current?.BalanceInCoins;
            var currentCoins = _gameSession.CurrentCoins;

            if (balanceInCoins > currentCoins)
            {
                _gameSession.AddToCoinsFromSlot(winAmount);
            }
        }
    }
}
