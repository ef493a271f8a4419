/*
 * Reads each reels config value from the environment's ReelConfig on every access, so the values
 * track a swapped config, and no value is stored here.
 */
using Monosyne;
using ReelsEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's reels config as a service, read from the machine environment.</summary>
    public class ReelConfigProviderDecoratorComponent : SlotComponent, IReelsConfig
    {
        /// <summary>
        /// Read per call; a null config makes every getter throw at use.
        /// </summary>
        private IReelsConfig Config => MachineEnvironment.ReelConfig;

        public int ReelCount => Config.ReelCount;
        public int LineCount => Config.LineCount;
        public Vector2D SymbolSize => Config.SymbolSize;
        public Vector2D SlotSize => Config.SlotSize;
        public Vector2D SlotPosition => Config.SlotPosition;
        public Vector2D Offset => Config.Offset;
    }
}
