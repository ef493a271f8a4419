/*
 * Starts the re-spin on every engine and combines the per-engine StartSpinAction instances into
 * one action. Each engine gets its anticipation config, line render objects and RegularSpinConfig.
 * This differs from the regular start, where the config is picked from the slot state; here
 * RegularSpinConfig is always used.
 */
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins
{
    internal class Slot317StartReSpinActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
            
        public Slot317StartReSpinActionProvider(IMultiReelEngine multiReelEngine, IMultiGameConfig multiGameConfig, 
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject)
        {
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _multiEngineReelsLinesObject = multiEngineReelsLinesObject;
        }

        /// <summary>
        /// animationActivator and spinSound are passed as default. Both GameConfigs reads use
        /// engineIndex, so GameConfigs must be ordered like ReelEngines.
        /// </summary>
        private AbstractIntervalAction GetStartSpinAction(int engineIndex)
        {
            return new StartSpinAction(_multiReelEngine.ReelEngines[engineIndex],
                animationActivator: default,
                _multiGameConfig.GameConfigs[engineIndex].AnticipationConfig,
                 _multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex]
                 ,
                spinSound: default,
                _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig);
        }

        public AbstractIntervalAction GetAction()
        {
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(GetStartSpinAction);
        }
    }

}
