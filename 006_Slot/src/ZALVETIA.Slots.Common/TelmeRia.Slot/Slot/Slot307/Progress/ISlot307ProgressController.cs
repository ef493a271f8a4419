using TelmeRia.Shared.Slot.Components.ProgressAccumulator;

namespace TelmeRia.Slot.Slot.Slot307.Progress
{
    /// <summary>
    /// Provides access slot 307 progress.
    /// </summary>
    public interface ISlot307ProgressController : IProgress<Slot307ProgressData>
    {
        void SetEnabled(bool isEnabled);
    }
}
