using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions
{
    /// <summary>
    /// It gets <see cref="AbstractIntervalAction"/> by random feature.
    /// </summary>
    public interface ISlotActionProvider<out T> : ISlotActionProvider
    {
        T ActionType { get; }
    }

    public interface ISlotActionProvider
    {
        /// <summary>
        /// It gets <see cref="AbstractIntervalAction"/> by random feature.
        /// </summary>
        AbstractIntervalAction GetAction();
    }
}
