/*
 * Keeps the last global progress snapshot and pushes newer snapshots from the data provider to a
 * progress controller. The provider's GetData is given the cached value, or 0 before any snapshot
 * exists. UpdateProgress applies the snapshot at once. UpdateProgressAsync animates to it, may run
 * a rollover sequence first, and resets the bar to zero once the new value reaches its size.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot261.Progress;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
	public class Slot343ProgressController
	{
	    private readonly Slot261GlobalProgressController _globalProgressController;
		private readonly Slot261ProgressDataProvider _globalProgressDataProvider;
		/// <summary>
		/// Last applied snapshot. It is null until the first update and is replaced only after the
		/// controller has been updated successfully.
		/// </summary>
		private  Slot261ProgressData _globalProgress;
		
		public Slot343ProgressController(
			Slot261GlobalProgressController globalProgressController,
			Slot261ProgressDataProvider globalProgressDataProvider) 
		{
			_globalProgressController = globalProgressController;
			_globalProgressDataProvider = globalProgressDataProvider;
		}

		public void UpdateProgress()
		{
			// Sets value and size in one call with no animation or rollover. A snapshot flagged
			// IsNew is shown directly at its own size.
			_globalProgress = UpdateProgressInternal(_globalProgressController, _globalProgressDataProvider.GetData(GetProgressValue(_globalProgress)));
		}

		public async Task UpdateProgressAsync(CancellationToken token)
		{
			// Every exception is swallowed, including cancellation. If the update fails, the
			// assignment to _globalProgress is skipped, so the next call starts again from the old
			// snapshot.
			try
			{
				await UpdateGlobalProgressAsync(token);
			}
			catch (Exception e)
			{
			}
		}

		private async Task UpdateGlobalProgressAsync(CancellationToken token)
		{
			var newProgress = _globalProgressDataProvider.GetData(GetProgressValue(_globalProgress));

			var progress = await UpdateProgressAsyncInternal(_globalProgressController, _globalProgress, newProgress,
				() => Task.CompletedTask, token);
			
			_globalProgress = progress;
			
			// A snapshot with Value 5 and Size 5 is animated to full and then shown as 0 of 5. The
			// cached snapshot still holds 5.
			if (newProgress.Value == newProgress.Size)
			{
				_globalProgressController.SetProgress(0, newProgress.Size);
			}
		}
		
		private Slot261ProgressData UpdateProgressInternal(
			ISlot261ProgressController controller,
			Slot261ProgressData newProgress)
		{
			controller.SetProgress(newProgress.Value, newProgress.Size);
			
			return newProgress;
		}
		
		private async Task<Slot261ProgressData> UpdateProgressAsyncInternal(
			ISlot261ProgressController controller, 
			Slot261ProgressData currentProgress, 
			Slot261ProgressData newProgress,
			Func<Task> completeCallBack, 
			CancellationToken token)
		{
			token.ThrowIfCancellationRequested();
			
			// An unchanged snapshot returns without touching the controller, so repeated calls do
			// not replay animations.
			if (newProgress.Equals(currentProgress))
			{
				return newProgress;
			}

			int progressSize = newProgress.Size;
			
			// Rollover order: animate the old bar to full, run the callback, jump to full at
			// NextStepSize, then animate to the new value. For example, with old size 4, next step
			// 6 and value 1, the bar goes 4/4, then 6/6, then 1/6.
			if (newProgress.IsNew)
			{
				progressSize = newProgress.NextStepSize;
				await controller.SetProgressAsync(currentProgress.Size, currentProgress.Size, token);
				await completeCallBack();
				controller.SetProgress(progressSize, progressSize);
			}
			
			await controller.SetProgressAsync(newProgress.Value, progressSize, token);
			
			return newProgress;
		}

		/// <summary>
		/// A null snapshot counts as 0, which is the state on the first call.
		/// </summary>
		private int GetProgressValue(Slot261ProgressData data) => data?.Value ?? 0;
	
	}
}
