/*
 * Runs after the reels stop during free spins. It first awaits a win-line action that keeps
 * cycling one line and then starts two digit animations on the footer total. The coins animation
 * is started without being awaited, so it runs alongside the jackpot animation, and the method
 * returns once the jackpot animation ends.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
namespace TelmeRia.Slot.Slot.Slot343.FreeSpins;

public class Slot343FreeSpinAfterStopWorker : IWorker
{
    private readonly Slot343TotalWinController _totalWinController;
    private readonly IFramePulse _framePulse;
    private readonly WinLineActionFactory _actionFactory;

    public Slot343FreeSpinAfterStopWorker(
        Slot343TotalWinController totalWinController,
        IFramePulse framePulse,
        WinLineActionFactory actionFactory)
    {
        _totalWinController = totalWinController;
        _framePulse = framePulse;
        _actionFactory = actionFactory;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        await _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.OneLineForever), token);
        // The returned task is dropped, so this call only kicks off the animation.
        _totalWinController.StartCoinsDigitAnimationAsync(token);
        await _totalWinController.StartJackpotDigitAnimationAsync(token);
    }
}
