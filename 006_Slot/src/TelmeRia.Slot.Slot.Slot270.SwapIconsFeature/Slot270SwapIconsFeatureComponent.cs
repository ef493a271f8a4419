/*
 * Slot component that restores the swap icons feature panel when the slot starts. Load stores the
 * graphics slot game and subscribes to its SlotStarted event, and Unsubscribe removes that
 * handler. On start, the data provider is initialized first, then the current progress, its
 * progress id and the amount left to the next step are read in turn and passed to the panel's
 * restore.
 */
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot270.SwapIconsFeature
{
    /// <summary>
    /// Reads the swap icons feature's progress steps from the start answer when the slot starts, and restores the
    /// feature panel to the progress the player has.
    /// </summary>
    public class Slot270SwapIconsFeatureComponent : SlotComponent
    {
        private readonly Slot270SwapIconsFeatureDataProvider _dataProvider;
        private readonly Slot270SwapIconsFeaturePanelController _panelController;

        private ISlotGame _graphicsSlotGame;

        public Slot270SwapIconsFeatureComponent(Slot270SwapIconsFeatureDataProvider dataProvider,
            Slot270SwapIconsFeaturePanelController panelController)
        {
            _dataProvider = dataProvider;
            _panelController = panelController;
        }

        /// <summary>
        /// The subscription is made here in Load, not in Subscribe, which is why Unsubscribe checks
        /// for a null game in case Load never ran.
        /// </summary>
        public override void Load(LoadContext context)
        {
            base.Load(context);
            _graphicsSlotGame = context.GraphicsSlotGame;
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        public override void Unsubscribe()
        {
            if (_graphicsSlotGame != null)
            {
                _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            }
            base.Unsubscribe();
        }

        private void OnSlotStarted()
        {
            // InitProgress must run before the reads below, or they would see progress from before
            // the start data was read.
            _dataProvider.InitProgress();

            var currentProgress = _dataProvider.GetCurrentProgress();
            // The id is derived from the progress value just read, and the remaining amount is
            // then computed from both.
            var currentProgressId = _dataProvider.GetCurrentProgressIdFromProgress(currentProgress);
            var remainToReach = _dataProvider.GetRemainToReachProgress(currentProgressId, currentProgress);
            _panelController.RestoreFeaturePanel(currentProgressId, currentProgress, remainToReach);
        }
    }
}
