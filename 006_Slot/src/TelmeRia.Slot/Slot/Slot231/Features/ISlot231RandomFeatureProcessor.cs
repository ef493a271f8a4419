using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    /// <summary>
    /// A random feature of Slot231's free spins (multiplier, wilds, wild reels): the action that shows it.
    /// </summary>
    public interface ISlot231RandomFeatureProcessor
    {
        AbstractIntervalAction ShowFeature();
    }
}
