/*
 * Builds one Slot290ReelEngine per engine index for the multi-engine machine. It takes the game,
 * render objects, icon model, config and enumerator at that index from the environment and returns
 * the engine after Initialize.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.MultiEngine;
using ReelsEngine;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot290.Engine
{
    internal class Slot290ReelEngineComponent : MultiEngineReelEngineComponent
    {
        /// <summary>
        /// Defaults fixFirstLineShift to true; the value goes to the base and then to each engine
        /// created here.
        /// </summary>
        public Slot290ReelEngineComponent(bool fixFirstLineShift = true) : base(fixFirstLineShift)
        {
        }

        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            return new Slot290ReelEngine(environment.Game,
                                            environment.MultiIconRenderObjects[index],
                                            environment.MultiAnimIconRenderObjects[index],
                                            environment.MultiIconModels[index],
                                            environment.MultiReelsConfigs[index],
                                            environment.MultIconEnumerators[index],
                                            FixFirstLineShift).Initialize();
        }
    }
}
