/*
 * Creates the reel engine for each index of a multi-engine machine. The index named by
 * HereBeMonstersEngineIndex in the free-spins config gets a Slot290ReelEngine, and every other
 * index goes to the base component's engine.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot310.Engine
{
    using TelmeRia.Core;
    using TelmeRia.Shared.Slot.EnvironmentComponents;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot290.Engine;
    using TelmeRia.Slot.Slot.Slot310.Configs;

    internal class Slot310ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly Slot310FreeSpinsConfig _freeSpinsConfig;

        public Slot310ReelEngineComponent(
            Slot310FreeSpinsConfig freeSpinsConfig,
            bool fixFirstLineShift = false)
            : base(fixFirstLineShift)
        {
            _freeSpinsConfig = freeSpinsConfig;
        }

        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            // With the default config, index 1 takes this branch and index 0 falls through to
            // base.
            if (_freeSpinsConfig.HereBeMonstersEngineIndex == index)
            {
                // Each argument comes from the environment's per-engine collections at the same
                // index, and the engine is initialized before it is returned.
                return new Slot290ReelEngine(
                    environment.Game,
                    environment.MultiIconRenderObjects[index],
                    environment.MultiAnimIconRenderObjects[index],
                    environment.MultiIconModels[index],
                    environment.MultiReelsConfigs[index],
                    environment.MultIconEnumerators[index],
                    FixFirstLineShift).Initialize();
            }

            return base.CreateReelEngine(index, environment);
        }
    }
}
