/*
 * Creates the spin-start animation for all reel engines, run in parallel. Each engine gets a
 * Slot317StartSpinAction built from its reel engine and line render object. It also gets a spin
 * config picked through the slot state and the hold-scat controller, which the free-spin stop
 * provider also consults. The third constructor argument is always null.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot305.Animations.Actions;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.HoldScat.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins
{
    internal class Slot317StartFreeSpinActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Core.ReelsSceneObjects.IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        public Slot317StartFreeSpinActionProvider(IMultiReelEngine multiReelEngine,
                                                   IMultiGameConfig multiGameConfig,
                                                   ISlotStateProvider slotStateProvider, Core.ReelsSceneObjects.IMultiEngineReelsLinesObject multiEngineReelsLinesObject, Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
            _holdScatFeatureController = holdScatFeatureController;
        }

        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            // One controller instance goes to every engine's action, so any state it holds is
            // shared across engines.
            return new Slot317StartSpinAction(_multiReelEngine.ReelEngines[engineIndex],
                                                _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                                                null,
                                                MultiEngineUtils.GetSpinConfig(_slotStateProvider, _multiGameConfig.GameConfigs[engineIndex]), _holdScatFeatureController);
        }
        
        public AbstractIntervalAction GetAction()
        {
            // The helper supplies each engine index, and GetStartSpinAction builds a fresh action
            // for it on every call.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i => GetStartSpinAction(i));
        }
    }
}
