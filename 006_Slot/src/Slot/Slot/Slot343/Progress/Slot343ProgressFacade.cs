/*
 * Serializes calls into the spin progress controller behind a one-slot semaphore, so a bet-state
 * redraw and a per-spin update never run at the same time. Both use the current stage's
 * cancellation token and swallow every exception. Setting the bet state also switches the footer
 * to busy, and back to idle afterwards unless the stage was cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
	public class Slot343ProgressFacade : IDisposable
	{
		private readonly ISlot261SpinProgressController _spinProgressController;
		private readonly GameFeatureManager _betManager;
		private readonly IStageHolder _stageHolder;
		private readonly ISpinStopFooter _footer;
		
		/// <summary>
		/// Initial count 1 means only one holder at a time.
		/// </summary>
		private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

		public Slot343ProgressFacade(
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
			var token = _stageHolder.CurrentStage.StageCancellationToken;
			
			_footer.ToBusySpin();
			
			// Release runs only after WaitAsync has succeeded. If the wait were cancelled and
			// Release ran anyway, the count would rise above one and two updates could overlap.
			var acquired = false;
			try
			{
				await _semaphore.WaitAsync(token);
				acquired = true;
				await _spinProgressController.SetBetStateAsync(_betManager.FeatureValue, token);
			}
			catch (Exception e) {}
			finally
			{
				if (acquired)
				{
					_semaphore?.Release();
				}
			}

			// If the stage is cancelled, the footer is left in the busy state set above.
			if (!token.IsCancellationRequested)
			{
				_footer.ToIdleSpin();
			}
		}

		public async Task UpdateStateAsync()
		{
			var acquired = false;
			try
			{
				var token = _stageHolder.CurrentStage.StageCancellationToken;

				// The wait and the update are each wrapped with WithCancellation on the same stage
				// token.
				await _semaphore.WaitAsync(token).WithCancellation(token);
				acquired = true;
				await _spinProgressController.UpdateStateAsync(token, false).WithCancellation(token);
			}
			catch (Exception e) 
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

		/// <summary>
		/// Disposes the injected bet manager together with this facade's own semaphore.
		/// </summary>
		public void Dispose()
		{
			_betManager?.Dispose();
			_semaphore?.EnterAndDispose();
		}
	}
}
