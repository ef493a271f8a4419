/*
 * Returns a reels effect as an interval action for the caller to run.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Components.ReelsEffects;

internal interface IReelsEffect
{
    AbstractIntervalAction GetEffectAction();
}
