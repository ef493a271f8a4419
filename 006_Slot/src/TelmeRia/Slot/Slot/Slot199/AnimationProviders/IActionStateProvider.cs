using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    /// <summary>A node of slot 199 that gives the animation of one of its states.</summary>
    public interface IActionStateProvider
    {
        AbstractIntervalAction GetActionByState(string state);
    }
}
