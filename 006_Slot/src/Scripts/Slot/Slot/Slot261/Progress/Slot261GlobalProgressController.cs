using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// Shows the global progress (progress 1 of the spin response), that grows each time the current one fills.
    /// </summary>
    public class Slot261GlobalProgressController : Slot261ProgressControllerBase
    {
        public Slot261GlobalProgressController(ISlotSceneProvider sceneProvider) : base(sceneProvider, "global_progress")
        {
        }
    }
}
