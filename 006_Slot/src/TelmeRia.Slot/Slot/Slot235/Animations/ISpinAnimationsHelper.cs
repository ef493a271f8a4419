using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot235.Animations
{
    /// <summary>
    /// What Slot235's spin animations ask of the dragon: how long a spin's reels are held back for it, and the
    /// dragon's animation over the reels of a spin.
    /// </summary>
    public interface ISpinAnimationsHelper
    {
        int GetSpinDelay(SpinResponse response);

        AbstractIntervalAction GetDragonAnimation(SpinResponse response);
    }
}
