/*
 * Serialises bet-state and progress updates for the spin progress controller behind a one-slot
 * semaphore, so at most one of the two async updates runs at a time. Both updates read the current
 * stage's cancellation token, so leaving a stage can abort an update that is queued or running.
 * SetEnabled and UpdateSpinProgressData call the controller directly without taking the semaphore,
 * and Dispose tears down both the bet manager and the semaphore.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot376.Progress;

public class Slot376ProgressFacade : IDisposable
{
    /// <summary>
    /// The initial count is 1 and no maximum is given, so each Release must match a completed wait;
    /// otherwise the count climbs above one and two updates could overlap.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1);

    private readonly ISlot261SpinProgressController _spinProgressController;
    private readonly GameFeatureManager _betManager;
    private readonly IStageHolder _stageHolder;
    private readonly ISpinStopFooter _footer;

    public Slot376ProgressFacade(
        ISlot261SpinProgressController spinProgressController,
        GameFeatureManager betManager,
        IStageHolder stageHolder,
        ISpinStopFooter footer)
    {
        _spinProgressController = spinProgressController;
        _betManager = betManager;
        _stageHolder = stageHolder;
        _footer = footer;
    }

    public async Task SetCurrentBetStateAsync()
    {
        System.Threading.CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
        bool acquired = false;
        // Any exception, including cancellation, is swallowed here, so callers awaiting this
        // method never see a failure.
        try
        {
            await _semaphore.WaitAsync(token);
            acquired = true;
            await _spinProgressController.SetBetStateAsync(_betManager.FeatureValue, token);
        }
        catch (Exception)
        {
        }
        finally
        {
            // The slot is released only after WaitAsync has completed, because a wait cancelled by
            // the stage token never took it.
            if (acquired)
            {
                _semaphore?.Release();
            }
        }
    }
    
    public async Task UpdateStateAsync()
    {
        bool acquired = false;
        try
        {
            System.Threading.CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
            await _semaphore.WaitAsync(token).WithCancellation(token);
            acquired = true;
            await _spinProgressController.UpdateStateAsync(token, false).WithCancellation(token);
        }
        catch (Exception)
        {
        }
        finally
        {
            if (acquired)
            {
                _semaphore?.Release();
            }
        }
    }

    public void SetEnabled(bool value)
    {
        _spinProgressController.SetEnabled(value);
    }

    public void UpdateSpinProgressData()
    {
        _spinProgressController.UpdateModel();
    }

    public void Dispose()
    {
        _betManager?.Dispose();
        _semaphore?.EnterAndDispose();
    }
}
