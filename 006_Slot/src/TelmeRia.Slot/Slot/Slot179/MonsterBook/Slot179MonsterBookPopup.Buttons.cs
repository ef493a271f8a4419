using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot179.MonsterBook
{
    /// <summary>The monster book popup's buttons (the part its other file calls and does not hold).</summary>
    internal partial class Slot179MonsterBookPopup
    {
        /// <summary>Hooks the buttons to their handlers: close, previous and next page, feed the dragon.</summary>
        private void Subscribe()
        {
            _closeBtn.Clicked += Close;
            _prevBtn.Clicked += OnBackButtonClicked;
            _nextBtn.Clicked += OnNextButtonClicked;
            _feedButton.Clicked += OnFeedButtonClicked;
        }

        /// <summary>Plays the animation, then closes the popup.</summary>
        private async void StartAnimationAndClosePopup(AbstractIntervalAction animation)
        {
            await _actionLauncher.StartActionAsync(animation);
            Close();
        }
    }
}
