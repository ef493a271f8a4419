using Monosyne;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
  internal partial class Slot235MonsterBoardPopup
  {
    // The board that shows a defeated monster closes by itself after its auto close delay.
    private void CreateTimer()
    {
      _timer = new GameTimer(_autoCloseDelay, _sceneObject.Game.FramePulse);
      _timer.Elapsed += OnTimerElapsed;
      _timer.Start();
    }

    private void OnTimerElapsed()
    {
      _timer.Elapsed -= OnTimerElapsed;
      _timer.Stop();
      Close();
    }
  }
}
