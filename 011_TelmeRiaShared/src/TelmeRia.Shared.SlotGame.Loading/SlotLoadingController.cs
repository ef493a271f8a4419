/*
 * Holds the latest loading progress and raises ProgressChanged with each value.
 */
using System;

namespace TelmeRia.Shared.SlotGame.Loading
{
	public class SlotLoadingController : ISlotLoading
	{
		public event Action<float> ProgressChanged;

		float _currentProgress;

		public void SetProgress(float value)
		{
			// The value is stored and forwarded unchanged, with no clamping or check against the
			// previous value.
			_currentProgress = value;

			ProgressChanged?.Invoke(_currentProgress);
		}
	}
}
