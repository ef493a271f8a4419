/*
 * Serializes bet-change and state-update calls on the progress controller through a one-slot
 * semaphore, so they never overlap, and uses the current stage's cancellation token. Cancellation
 * while waiting or running is swallowed. Enabling and model refresh pass straight through without
 * taking the lock.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot348.Progress
{
    public class Slot348SpinProgressFacade
    {
        private readonly ISpinProgressController _spinProgressController;
        private readonly GameFeatureManager _betManager;
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private readonly IStageHolder _stageHolder;
        private readonly ISpinStopFooter _footer;

        public Slot348SpinProgressFacade(
            ISpinProgressController spinProgressController,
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
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            // The footer is set busy before waiting and returned to idle only if the captured
            // token is not cancelled, so a cancelled stage leaves the footer busy.
            _footer.ToBusySpin();

            var isAcquired = false;
            try
            {
                await _semaphore.WaitAsync(token);
                // isAcquired guards the release: if WaitAsync throws on cancellation, no slot was
                // taken, and releasing would raise the count to 2.
                isAcquired = true;
                // The stage token is read again here; if the current stage changed while waiting,
                // the bet state runs under the new stage's token.
                await _spinProgressController.SetBetStateAsync(_betManager.FeatureValue, _stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (isAcquired)
                {
                    _semaphore.Release();
                }
            }

            if (!token.IsCancellationRequested)
            {
                _footer.ToIdleSpin();
            }
        }

        public async Task UpdateStateAsync()
        {
            var isAcquired = false;
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _semaphore.WaitAsync(token);
                isAcquired = true;
                // Calls with the default removeIcons false, so this path never just clears sticky
                // icons.
                await _spinProgressController.UpdateStateAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (isAcquired)
                {
                    _semaphore.Release();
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
    }
}
