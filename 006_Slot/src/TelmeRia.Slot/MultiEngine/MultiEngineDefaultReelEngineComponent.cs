using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// Makes the reel engine of the given index the environment's reel engine (the one that the single engine
    /// components use) once the multi engine's reel engines are made.
    /// </summary>
    public class MultiEngineDefaultReelEngineComponent : EnvironmentComponent
    {
        private readonly int _defaultReelEngineIndex;

        public MultiEngineDefaultReelEngineComponent(int defaultReelEngineIndex)
        {
            _defaultReelEngineIndex = defaultReelEngineIndex;
        }

        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment)MachineEnvironment;
            env.ReelEngine = env.MultiReelEngines.ReelEngines[_defaultReelEngineIndex];
            // slots whose params make no single reels config (155's CreateReelConfig) take the default engine's
            env.ReelConfig = env.ReelConfig ?? env.ReelEngine.ReelConfig;
        }
    }
}
