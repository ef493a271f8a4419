using System;

namespace TelmeRia.Slot.NoWinLineTooltips
{
    /// <summary>
    /// Counts holds: the first hold runs the hold action, the last release runs the release action.
    /// </summary>
    public class HoldAction
    {
        private readonly Action _onHold;
        private readonly Action _onRelease;
        private int _holdCount;

        public HoldAction(Action onHold, Action onRelease, bool isHeld = true)
        {
            _onHold = onHold;
            _onRelease = onRelease;
            _holdCount = isHeld ? 1 : 0;
        }

        public bool IsHeld => _holdCount > 0;

        public void Hold()
        {
            _holdCount++;
            if (_holdCount == 1)
                _onHold?.Invoke();
        }

        public void Release()
        {
            if (_holdCount == 0)
                return;

            _holdCount--;
            if (_holdCount == 0)
                _onRelease?.Invoke();
        }
    }
}
