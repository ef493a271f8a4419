using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.NoWinLineTooltips
{
    /// <summary>
    /// A tooltip button of the slot scene with its tooltip progress bar: a click shows the tooltip, whose bar runs
    /// from full to empty on the frame pulse; when it is empty (or the button is clicked again or disabled) the
    /// tooltip hides. Disabled, the button takes no clicks.
    /// </summary>
    public class NoWinLinesPopupButtonBundle : IDisposable
    {
        private const float SHOW_TIME_MS = 3000f;

        private readonly Game _game;
        private readonly AbstractButtonNode _button;
        private readonly ProgressBarNode _progressBar;
        private readonly IFramePulse _framePulse;
        private float _leftMs;
        private bool _shown;

        public NoWinLinesPopupButtonBundle(Game game, AbstractButtonNode button, ProgressBarNode progressBar, IFramePulse framePulse)
        {
            _game = game;
            _button = button;
            _progressBar = progressBar;
            _framePulse = framePulse;

            _progressBar.Hidden = true;
            _button.Clicked += OnClicked;
        }

        public void Enable()
        {
            _button.Disabled = false;
        }

        public void Disable()
        {
            _button.Disabled = true;
            Hide();
        }

        private void OnClicked()
        {
            if (_shown)
            {
                Hide();
                return;
            }

            _shown = true;
            _leftMs = SHOW_TIME_MS;
            _progressBar.Numeric.Value = _progressBar.Numeric.Max;
            _progressBar.Hidden = false;
            _framePulse.FramePulsate += OnFramePulsate;
        }

        private void OnFramePulsate(float elapsedMs)
        {
            _leftMs -= elapsedMs;
            var numeric = _progressBar.Numeric;
            numeric.Value = numeric.Min + (numeric.Max - numeric.Min) * Math.Max(0f, _leftMs) / SHOW_TIME_MS;
            if (_leftMs <= 0)
            {
                Hide();
            }
        }

        private void Hide()
        {
            if (!_shown)
            {
                return;
            }

            _shown = false;
            _framePulse.FramePulsate -= OnFramePulsate;
            _progressBar.Hidden = true;
        }

        public void Dispose()
        {
            Hide();
            _button.Clicked -= OnClicked;
        }
    }
}
