using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot270.SwapIconsFeature
{
    /// <summary>
    /// The swap icons feature's part of the win lines action: the fire icons that landed fly to the feature panel,
    /// which then shows the progress they made (its step and what remains to the next).
    /// </summary>
    public class Slot270SwapIconsController
    {
        // The fire icon (FB) of Slot270SlotParams' scatter icons (guess: the icon whose landing feeds the progress).
        private static readonly IList<int> FireIcons = new List<int> { 31 };

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot270SwapIconsFeatureDataProvider _dataProvider;
        private readonly Slot270SwapIconsFeaturePanelController _panelController;

        public Slot270SwapIconsController(IResponseProvider<SpinResponse> responseProvider,
            Slot270SwapIconsFeatureDataProvider dataProvider, Slot270SwapIconsFeaturePanelController panelController)
        {
            _responseProvider = responseProvider;
            _dataProvider = dataProvider;
            _panelController = panelController;
        }

        public AbstractIntervalAction GetSwapActions()
        {
            return new LazyAction(() =>
            {
                var fireIcons = _responseProvider.Current.FindIcons(FireIcons);
                if (fireIcons.Count == 0)
                {
                    return new EmptyIntervalAction(0);
                }

                var currentProgress = _dataProvider.GetCorrectProgress(_dataProvider.GetCurrentProgress());
                var currentProgressId = _dataProvider.GetCurrentProgressId(out var stepsPassed);
                var remainToReach = _dataProvider.GetRemainToReachProgress(currentProgressId, _dataProvider.GetCurrentProgress());
                return _panelController.UpdateFeaturePanel(currentProgress, currentProgressId, remainToReach, stepsPassed,
                    fireIcons, _dataProvider.IsProgressCompleted);
            });
        }
    }
}
