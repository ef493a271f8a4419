/*
 * Updates the footer win display after a spin and credits coins outside an ongoing free-spins
 * round. Values come from the spin response when present, otherwise from the start-game response.
 * During an ongoing round with a positive accumulated win, the total-win counter animates and a
 * win event is sent. In all other cases the footer amount is set directly. Coins are added only
 * when not mid-round and the response balance exceeds the session's coins.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot408.Model;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408UpdateFooterWorker : IWorker
{
    private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
    private readonly IResponseProvider<Slot408MaasStartGameModel> _startGameResponseProvider;
    private readonly IFooterFreeSpinsTotalWinController _totalWinController;
    private readonly IGameSession _gameSession;
    private readonly IEventAggregator _eventAggregator;
    private readonly ICondition _isFreeSpinStart;
    private readonly IFooterWinAmountController _footerWinAmountController;

    public Slot408UpdateFooterWorker(
        IResponseProvider<Slot408MaasSpinModel> responseProvider,
        IEventAggregator eventAggregator,
        IGameSession gameSession,
        IFooterFreeSpinsTotalWinController totalWinController,
        IConditionProvider conditionProvider,
        IResponseProvider<Slot408MaasStartGameModel> startGameResponseProvider,
        IFooterWinAmountController footerWinAmountController)
    {
        _responseProvider = responseProvider;
        _eventAggregator = eventAggregator;
        _gameSession = gameSession;
        _totalWinController = totalWinController;
        _startGameResponseProvider = startGameResponseProvider;
        _footerWinAmountController = footerWinAmountController;
        conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        _isFreeSpinStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // A null spin response makes the start-game response's total the source of the count.
        var freeSpinsAmount = _responseProvider.Current?.TotalFreeSpinCount ?? _startGameResponseProvider.Current.TotalFreeSpinAmount ;
        // Example: a count of 5, not at free-spins start, with 300 accumulated gives 300. A count
        // of 0 with WinAmount 50 gives 50, or 0 when there is no spin response.
        var targetResultWin = freeSpinsAmount <= 0 || _isFreeSpinStart.IsSatisfied()
            ? _responseProvider.Current?.WinAmount ?? 0
            : _responseProvider.Current?.FreeSpinAccumulatedWin ?? _startGameResponseProvider.Current.AccumulatedWin;
        
        // Checked after reading values but before any footer or coin change, so a cancelled run
        // changes nothing visible.
        if (token.IsCancellationRequested)
        {
            return;
        }

        // At free-spins start the plain win amount is shown instead of the accumulated total.
        if (freeSpinsAmount > 0 && !_isFreeSpinStart.IsSatisfied() && targetResultWin > 0)
        {
            await _totalWinController.StartDigitAnimationAsync(targetResultWin, token);

            _eventAggregator.SendMessageAsync(new DefaultUpdateWinEvent(targetResultWin));
        }
        else
        {
            _footerWinAmountController.SetAmount(targetResultWin);
        }
        
        // Coins are credited only when the count is exactly 0 or free spins are starting.
        if (freeSpinsAmount == 0 || _isFreeSpinStart.IsSatisfied())
        {
            // Coins are added only while the response balance is still above the local count, so
            // nothing is added once the local count has caught up. A null response makes the
            // comparison false.
            if (_responseProvider.Current?.BalanceInCoins > _gameSession.CurrentCoins)
            {
                _gameSession.AddToCoinsFromSlot(targetResultWin);
            }
        }
    }
}
}
