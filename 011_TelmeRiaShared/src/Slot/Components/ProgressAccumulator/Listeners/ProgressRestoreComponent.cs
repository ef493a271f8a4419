/*
 * Pushes the progress controller's data once when the component initializes, after base
 * initialization, so the display starts from current data.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners
{
    public class ProgressRestoreComponent : SlotComponent
    {
        private readonly IProgressController _progressController;

        public ProgressRestoreComponent(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public override void Initialize()
        {
            base.Initialize();
            _progressController.UpdateProgress();
        }
    }
}
