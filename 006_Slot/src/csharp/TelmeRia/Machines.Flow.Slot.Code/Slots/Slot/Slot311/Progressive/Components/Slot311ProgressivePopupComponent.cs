/*
 * Opens the progressive state popup when the player clicks the progressive indicator button. The
 * click handler is attached to the button's Clicked event while the component is subscribed. Each
 * click detaches the button, awaits the popup with the current stage's cancellation token, and
 * then attaches the button again.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;
using TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressivePopupComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot311ProgressivePopupLauncher _popupLauncher;
        private readonly Slot311ProgressiveIndicatorButton _progressiveIndicator;

        public Slot311ProgressivePopupComponent(
            IStageHolder stageHolder,
            Slot311ProgressivePopupLauncher popupLauncher,
            Slot311ProgressiveIndicatorButton progressiveIndicator
        )
        {
            _stageHolder = stageHolder;
            _popupLauncher = popupLauncher;
            _progressiveIndicator = progressiveIndicator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _progressiveIndicator.Clicked += OnIndicatorButtonClicked;
        }

        public override void Unsubscribe()
        {
            _progressiveIndicator.Clicked -= OnIndicatorButtonClicked;
            base.Unsubscribe();
        }

        private async void OnIndicatorButtonClicked()
        {
            // Detaching first keeps further clicks from starting a second popup while this one is
            // still open.
            _progressiveIndicator.Unsubscribe();

            var token = _stageHolder.CurrentStage.StageCancellationToken;
            await _popupLauncher.OpenPopupAsync(token);

            // Reattaching goes through the button's guarded Subscribe, so no duplicate handler is
            // added if another component has already attached it.
            _progressiveIndicator.Subscribe();
        }
    }
}
