/*
 * Starts a regular spin on every engine and combines the per-engine Slot317StartSpinAction
 * instances into one action. Each action is given the engine, its line render objects, the base
 * game music and the hold-scatter controller. Its spin config is picked by
 * MultiEngineUtils.GetSpinConfig from the slot state and the engine's game config. The controller
 * passed here is of the same type the regular and re-spin stop providers query through
 * WasActiveForReel to skip held reels.
 */
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.HoldScat.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular
{
    internal class Slot317StartRegularSpinActionProvider: ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot305GameMusicController _musicController;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        public Slot317StartRegularSpinActionProvider(IMultiReelEngine multiReelEngine, 
            Slot305GameMusicController musicController, IMultiGameConfig multiGameConfig, 
            ISlotStateProvider slotStateProvider, IMultiEngineReelsLinesObject multiEngineReelsLinesObject, 
            Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _multiReelEngine = multiReelEngine;
            _musicController = musicController;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
            _holdScatFeatureController = holdScatFeatureController;
        }
        
        /// <summary>
        /// engineIndex must be valid for ReelEngines, MultiLinesRenderObjects and GameConfigs
        /// alike. Each engine's action receives the same base game music and the same controller
        /// instance.
        /// </summary>
        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            return new Slot317StartSpinAction(
                _multiReelEngine.ReelEngines[engineIndex],
                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                _musicController.GetBaseGameMusic(),
                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]), 
                _holdScatFeatureController);
        }

        public AbstractIntervalAction GetAction()
        {
            // The spin config is chosen per engine at GetAction time, so a change in slot state
            // takes effect on the next spin's build.
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(GetStartSpinAction);        }
    }
}
