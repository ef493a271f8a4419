/*
 * Slot366 split-mode config: the scatter split colour, a Range for shakes before the split, the
 * shake state name and the delay between shakes.
 */
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Split
{
    public interface ISlot366SplitModeConfig
    {
        string ScatSplitColor { get; }

        Range BeforeSplitShakeCount { get; }

        string ShakeState { get; }

        float DelayBetweenShakes { get; }
    }
}
