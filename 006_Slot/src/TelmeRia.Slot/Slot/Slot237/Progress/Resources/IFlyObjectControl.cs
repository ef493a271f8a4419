using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot237.Progress.Resources
{
    /// <summary>
    /// The object that flies the progress from an icon to its target.
    /// </summary>
    public interface IFlyObjectControl
    {
        AbstractNode Node { get; }

        AbstractIntervalAction GetFlyAction(AbstractNode flyTarget);

        void PostEvent(string eventName);
    }
}
