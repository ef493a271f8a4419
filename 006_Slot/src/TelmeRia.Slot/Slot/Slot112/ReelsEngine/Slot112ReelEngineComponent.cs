using TelmeRia.Slot.Slot.Slot137.ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot112
{
    /// <summary>
    /// The reel engines of slot 112: four one-row engines and the animation engine (its fifth) made as slot 137's,
    /// the animation engine standing still over the first engine's icons.
    /// </summary>
    internal class Slot112ReelEngineComponent : Slot137ReelEngineComponent
    {
        private const int AnimEngineIndex = 4;

        public Slot112ReelEngineComponent() : base(AnimEngineIndex)
        {
        }
    }
}
