using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot280.ReelsEngine
{
    /// <summary>
    /// The reel engines of the Slot280 family (305, 317, 333): the multi engine's ones, one for each engine of the
    /// machine, the first line's shift fixed as Slot286 and Slot385 of the same family register theirs.
    /// </summary>
    internal class Slot280ReelEngineComponent : MultiEngineReelEngineComponent
    {
        public Slot280ReelEngineComponent() : base(true)
        {
        }
    }
}
