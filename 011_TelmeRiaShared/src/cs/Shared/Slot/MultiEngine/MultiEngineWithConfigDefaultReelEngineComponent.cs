/*
 * Points the environment's single-engine icon enumerator, reel config and reel engine at one
 * engine from MultiReelEngines, chosen by a fixed index, so code that expects one engine uses it.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    /// <summary>
    /// Записывает в окружение IconEnumerator, ReelsConfig и ReelEngine по указанному индексу
    /// </summary>
    public class MultiEngineWithConfigDefaultReelEngineComponent : EnvironmentComponent
    {
        private readonly int _defaultReelEngineIndex;

        public MultiEngineWithConfigDefaultReelEngineComponent(int defaultReelEngineIndex)
        {
            _defaultReelEngineIndex = defaultReelEngineIndex;
        }

        /// <summary>
        /// MultiReelEngines must already be set, so this runs after MultiEngineReelEngineComponent;
        /// an index outside the engine list throws.
        /// </summary>
        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment) MachineEnvironment;

            env.IconEnumerator = env.MultiReelEngines.ReelEngines[_defaultReelEngineIndex].IconEnumerator;
            env.ReelConfig = env.MultiReelEngines.ReelEngines[_defaultReelEngineIndex].ReelConfig;
            env.ReelEngine = env.MultiReelEngines.ReelEngines[_defaultReelEngineIndex];
        }
    }
}
