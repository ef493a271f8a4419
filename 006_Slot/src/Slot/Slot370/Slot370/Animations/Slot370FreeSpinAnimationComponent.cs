/*
 * Replaces the free-spin start-spin animation with one action built across all reel engines, where
 * each engine gets its own anticipation settings, the free-spin start sound and a spin config
 * derived from the slot state.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Spin;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot370.Animations
{
    internal class Slot370FreeSpinAnimationComponent : MultiEngineScaleFreeSpinAnimationComponent
    {
        /// <summary>
        /// Builds one StartSpinAction per engine index i, with the second argument passed as null.
        /// Index i must be valid for both _reelEngines and _gameConfigs, so the two collections
        /// need matching lengths.
        /// </summary>
        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, 
                i => new StartSpinAction(_reelEngines[i], null, _gameConfigs[i].AnticipationConfig, MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i])));
        }
    }
}
