/*
 * Overrides the scatter line animation with a zero-duration empty action, so that step adds no
 * animation time.
 */
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;

namespace TelmeRia.Slot.Slot.Slot383.Actions.Scatter;

internal class Slot383ScaleScatterAnimationComponent : ScatterAnimationComponent
{
    protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
    {
        return new EmptyIntervalAction(0.0f);
    }
}
