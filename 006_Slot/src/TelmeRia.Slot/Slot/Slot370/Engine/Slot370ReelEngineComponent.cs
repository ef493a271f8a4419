using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot370.Engine
{
    /// <summary>
    /// Slot 370's reel engines: the multi engine's ones, one for each engine of the machine, the first line not shifted.
    /// </summary>
    internal class Slot370ReelEngineComponent : MultiEngineReelEngineComponent
    {
        public Slot370ReelEngineComponent() : base(false)
        {
        }
    }
}
