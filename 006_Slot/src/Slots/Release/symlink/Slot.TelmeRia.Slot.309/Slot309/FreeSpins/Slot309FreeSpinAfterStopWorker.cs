/*
 * Plays the win presentation after the reels stop during a free spin, and the module binds it to
 * the Stop-to-FreeSpin transition. In regular free spins it starts the coin digit animation, waits
 * for the line-win action and returns. In super free spins it awaits a fixed sequence of steps,
 * each finishing before the next starts. The sequence runs coin digits, win lines, the progressive
 * captured state, the jackpot popup, jackpot digits and finally the captured item on the jackpot
 * panel. A jackpot win also switches the footer to busy spin before the sequence and resets the
 * free-spins counter after the popup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.Jackpot;
using TelmeRia.Slot.Slot.Slot309.Progress;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins;

public class Slot309FreeSpinAfterStopWorker : IWorker
{
    private readonly IConditionProvider _conditionProvider;
    private readonly Slot309JackpotPanelController _jackpotPanelController;
    private readonly Slot309ProgressiveController _progressiveController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly WinLineActionFactory _actionFactory;
    private readonly IFramePulse _framePulse;
    private readonly Slot309JackpotWinController _jackpotWinControllers;
    private readonly Slot309SuperFreeSpinsWinLineAnimator _superFreeSpinsWinLineAnimator;
    private readonly Slot309TotalWinController _totalWinController;
    private readonly ISpinStopFooter _footer;
    private readonly Slot309ProgressiveDataProvider _progressiveDataProvider;
    private readonly Slot286FreeSpinsCounterController _counterController;

    /// <summary>
    /// Resolved by name on every read and checked against both the current and the previous spin
    /// response, so the answer follows the latest response.
    /// </summary>
    private bool IsInSuperFreeSpins =>
        _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsSuperFreeSpins")
            .IsSatisfied(_responseProvider.Current, _responseProvider.Previous);

    public Slot309FreeSpinAfterStopWorker(
        IConditionProvider conditionProvider,
        Slot309JackpotPanelController jackpotPanelController,
        Slot309ProgressiveController progressiveController,
        IResponseProvider<SpinResponse> responseProvider,
        WinLineActionFactory actionFactory,
        IFramePulse framePulse,
        Slot309JackpotWinController jackpotWinControllers,
        Slot309SuperFreeSpinsWinLineAnimator superFreeSpinsWinLineAnimator,
        Slot309TotalWinController totalWinController,
        ISpinStopFooter footer,
        Slot309ProgressiveDataProvider progressiveDataProvider,
        Slot286FreeSpinsCounterController counterController)
    {
        _conditionProvider = conditionProvider;
        _jackpotPanelController = jackpotPanelController;
        _progressiveController = progressiveController;
        _responseProvider = responseProvider;
        _actionFactory = actionFactory;
        _framePulse = framePulse;
        _jackpotWinControllers = jackpotWinControllers;
        _superFreeSpinsWinLineAnimator = superFreeSpinsWinLineAnimator;
        _totalWinController = totalWinController;
        _footer = footer;
        _progressiveDataProvider = progressiveDataProvider;
        _counterController = counterController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // The coin animation is not awaited, so it runs alongside the line action and the worker
        // returns once the line action ends, even if the digits are still counting.
        if (!IsInSuperFreeSpins)
        {
            _ = _totalWinController.StartCoinsDigitAnimationAsync(token);
            await _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.Line), token);
            return;
        }

        // Read once up front so that the footer switch and the later counter reset both act on the
        // same result.
        var isJackpotWin = _progressiveDataProvider.IsJackpotWin();
        if (isJackpotWin)
            _footer.ToBusySpin();
        
        // Each step is awaited in turn, so the jackpot popup opens only after the win lines and
        // the progressive captured state have finished playing.
        await _totalWinController.StartCoinsDigitAnimationAsync(token);
        await _superFreeSpinsWinLineAnimator.GetWinLineAnimationAsync(token);
        await _progressiveController.ShowCapturedStateAsync(token);
        await _jackpotWinControllers.ShowJackpotPopupAsync(token);
        if (isJackpotWin)
        {
            // The counter is reset only after the jackpot popup task completes, and only on a
            // jackpot win.
            _counterController.SetStartFreeSpins();
        }
        await _totalWinController.StartJackpotDigitAnimationAsync(token);
        // The captured item is set on the panel last, after the jackpot digit animation completes.
        await _jackpotPanelController.SetCapturedItemAsync(token);
    }
}
