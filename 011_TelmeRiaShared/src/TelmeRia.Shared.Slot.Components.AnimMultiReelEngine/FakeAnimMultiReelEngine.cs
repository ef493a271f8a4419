/*
 * Implements the anim-engine interface with actions that do nothing: each property returns a new
 * zero-duration empty interval action, so callers can sequence them without checks.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.Components.AnimMultiReelEngine
{
    public class FakeAnimMultiReelEngine : IAnimMultiReelEngine
    {
        public AbstractIntervalAction DisableAnimEngine => new EmptyIntervalAction(0);

        public AbstractIntervalAction EnableAnimEngine => new EmptyIntervalAction(0);
    }
}
