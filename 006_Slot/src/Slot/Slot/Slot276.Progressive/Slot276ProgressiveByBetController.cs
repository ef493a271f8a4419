/*
 * Sets the progress panels and gravestone panels straight to a bet's stored values without any
 * flight animation. It makes one pair of calls per progress item.
 */
using TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ProgressiveByBetController
    {
        private readonly Slot276ProgressDataProvider _progressDataProvider;
        private readonly Slot276ProgressPanelsViewController _progressPanelsViewController;
        private readonly Slot276GravestonePanelsViewController _gravestonePanelsViewController;

        public Slot276ProgressiveByBetController(Slot276ProgressDataProvider progressDataProvider,
            Slot276ProgressPanelsViewController progressPanelsViewController,
            Slot276GravestonePanelsViewController gravestonePanelsViewController)
        {
            _progressDataProvider = progressDataProvider;
            _progressPanelsViewController = progressPanelsViewController;
            _gravestonePanelsViewController = gravestonePanelsViewController;
        }

        public void UpdateProgress(int betId)
        {
            // Fresh data is fetched on every call. For a bet with no items, the default list sets
            // every panel id from 0 to 4 to the value 1.
            var progressItems = _progressDataProvider.GetData().GetProgressByBetId(betId);
            foreach (var progressItem in progressItems)
            {
                // Both panel kinds receive the same progressId and value, which keeps them in
                // step.
                _progressPanelsViewController.SetProgress(progressItem.progressId, 
                    progressItem.value);
                _gravestonePanelsViewController.SetProgress(progressItem.progressId, 
                    progressItem.value);
            }
        }
    }
}
