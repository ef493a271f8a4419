/*
 * Starts the frenzy countdown once the server reports the TRIGGERED state. The worker first
 * confirms that frenzy data exists, then starts the timers and raises the start notification
 * through the play-mode controller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Controller;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Provider;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Core;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Workers;

public class FrenzyStartTimerWorker : IWorker
{
    private readonly IFrenzyPlayModeController _frenzyPlayModeController;
    private readonly IFrenzyDesyncController _desyncController;
    private readonly IFrenzyDataProvider _frenzyDataProvider;
    private readonly FrenzyCountdownController _countdownController;

    public FrenzyStartTimerWorker(
        FrenzyCountdownController countdownController,
        IFrenzyPlayModeController frenzyPlayModeController,
        IFrenzyDataProvider frenzyDataProvider,
        IFrenzyDesyncController desyncController)
    {
        _countdownController = countdownController;
        _frenzyPlayModeController = frenzyPlayModeController;
        _frenzyDataProvider = frenzyDataProvider;
        _desyncController = desyncController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        try
        {
            // When frenzy data is missing this throws OperationCanceledException after the error
            // popup. The catch below then ends the worker quietly.
            await _desyncController.CheckDesyncStatusAsync(token);
            // Checking IsTimerActive keeps the timers from being started twice when the worker
            // runs again while they are already running.
            if (_frenzyDataProvider.GetState() == FrenzyFeatureStateEnum.TRIGGERED
                && !_countdownController.IsTimerActive)
            {
                // The timers start before FrenzyStartedAsync sends FrenzyStartedEvent, which moves
                // the state provider to InProgress.
                _countdownController.StartTimers();
                await _frenzyPlayModeController.FrenzyStartedAsync(token);
            }
        }
        catch (OperationCanceledException)
        {
            // ignore
        }
    }
}
