/*
 * Drives the countdown timer from the lifecycle hooks of FrenzyPlayModeControllerBase. Both
 * creation and restore prepare the timer with the duration read from IFrenzyDataProvider, and
 * completion tells the timer it has finished. The start hook does nothing: FrenzyStartTimerWorker
 * starts the timers itself before it raises the start notification through this controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Controller;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Panel;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Provider;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown;

public class FrenzyCountdownPlayModeController : FrenzyPlayModeControllerBase
{
    private readonly IFrenzyDataProvider _frenzyDataProvider;
    private readonly FrenzyCountdownController _frenzyCountdownController;

    public FrenzyCountdownPlayModeController(IEventAggregator eventAggregator,
        IFrenzyDataProvider frenzyDataProvider,
        FrenzyCountdownController frenzyCountdownController) : base(eventAggregator)
    {
        _frenzyDataProvider = frenzyDataProvider;
        _frenzyCountdownController = frenzyCountdownController;
    }

    protected override Task OnFrenzyCreatedAsync(CancellationToken token)
    {
        // GetCountdown throws when the current response has no frenzy feature, so this hook needs
        // that data to be present.
        var duration = _frenzyDataProvider.GetCountdown();
        _frenzyCountdownController.InitTimer(duration, false);
        return Task.CompletedTask;
    }

    protected override Task OnFrenzyRestoredAsync(CancellationToken token)
    {
        var duration = _frenzyDataProvider.GetCountdown();
        var state = _frenzyDataProvider.GetState();
        // The flag is true only when the server already reports ACTIVATED or FINISHED, for example
        // when the game is reopened mid-frenzy. TRIGGERED or UNKNOWN pass false, the same value a
        // fresh creation passes.
        _frenzyCountdownController.InitTimer(duration,
            state == FrenzyFeatureStateEnum.ACTIVATED ||
            state == FrenzyFeatureStateEnum.FINISHED);
        return Task.CompletedTask;
    }

    protected override Task OnFrenzyStartedAsync(CancellationToken token)
    {
        return Task.CompletedTask;
    }

    protected override Task OnFrenzyCompletedAsync(CancellationToken token)
    {
        // Completion only notifies the timer; no new duration is read here.
        _frenzyCountdownController.TimerCompleted();
        return Task.CompletedTask;
    }
}
