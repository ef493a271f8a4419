using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    /// <summary>
    /// Shows the current progress (progress 0 of the spin response).
    /// </summary>
    public class Slot261CurrentProgressController : Slot261ProgressControllerBase
    {
        public Slot261CurrentProgressController(ISlotSceneProvider sceneProvider) : base(sceneProvider, "current_progress")
        {
        }
    }
}
