using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;

namespace TelmeRia.Slot.Slot.Slot112
{
    /// <summary>
    /// The animation engine of slot 112: its fifth engine (four rows) shows the whole view reels of a winning spin
    /// over the four one-row engines while the wins are animated.
    /// </summary>
    public class Slot112AnimReelEngineComponent : AnimMultiReelEngineComponent
    {
        private const int AnimEngineIndex112 = 4;
        private const int RegularEngineIndex112 = 0;

        public Slot112AnimReelEngineComponent() : base(AnimEngineIndex112, RegularEngineIndex112)
        {
        }
    }
}
