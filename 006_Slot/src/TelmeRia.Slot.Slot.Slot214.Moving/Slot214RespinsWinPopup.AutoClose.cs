using Monosyne;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	internal partial class Slot214RespinsWinPopup {
		/// <summary>Closes the popup once the delay (in milliseconds) has passed, unless it is closed before.</summary>
		private void InitAutoClose(int delay) {
			_timer?.Stop();
			_timer = new GameTimer(delay);
			_timer.Elapsed += OnAutoCloseElapsed;
			_timer.Start();
		}

		private void OnAutoCloseElapsed() {
			_timer.Stop();
			_timer.Elapsed -= OnAutoCloseElapsed;
			Close();
		}
	}
}
