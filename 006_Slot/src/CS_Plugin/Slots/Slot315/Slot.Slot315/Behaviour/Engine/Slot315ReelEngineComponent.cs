/*
 * Builds and starts the Slot315 multi-engine reel setup. CreateReelEngine is called per engine
 * index and picks the engine class. It feeds each engine the render objects, icon model, reels
 * config and icon enumerator stored at that same index in the injected decorators. Initialize then
 * runs the base setup, initializes every engine and switches the animation engine off.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using Slots.Common.Utils;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot315.Config;
using Monosyne;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot315.ExtendedReel
{
    internal class Slot315ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly Slot315EnginesConfig _config;

        //Decorators
        private readonly IMultiIconModel _multiIconModel;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiEngineIconRenderObjects _iconRenderObjects;

        public Slot315ReelEngineComponent(
            IMultiEngineResponseHolder responseHolder, 
            IMultiEngineIconRenderObjects iconRenderObjects, 
            IMultiIconModel multiIconModel, 
            IMultiEngineIconEnumerators iconEnumerators, 
            IMultiReelsConfigs reelsConfigs, 
            Slot315EnginesConfig config)
            : base(false)
        {
            _iconRenderObjects = iconRenderObjects;
            _iconEnumerators = iconEnumerators;
            _multiIconModel = multiIconModel;
            _responseHolder = responseHolder;
            _reelsConfigs = reelsConfigs;
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();
            
            ReelEngines.ForEach(x => x.Initialize());

            // AnimEngineId must be a valid index into ReelEngines, or this lookup throws.
            var reelEngine = ReelEngines[_config.AnimEngineId];
            
            // Turn off anim engine
            _responseHolder.IsActiveEngines[_config.AnimEngineId] = false;
            // The engine is marked inactive in two places: the response holder's IsActiveEngines
            // flag and the engine's own Active property.
            reelEngine.Active = false;
        }

        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            // Only the index equal to ExtendedReelEngineId gets Slot315BattleReelEngine, which is
            // index 1 with the default config. Every other index, such as 0 or 2, gets
            // Slot315SteadyReelEngine.
            if (index == _config.ExtendedReelEngineId)
            {
                return new Slot315BattleReelEngine(
                    Game, 
                    _iconRenderObjects.IconRenderObjects[index], 
                    _iconRenderObjects.AnimIconRenderObjects[index], 
                    _multiIconModel.IconModels[index],
                    _reelsConfigs.ReelsConfigs[index], 
                    _iconEnumerators.IconEnumerators[index]);
            }

            return new Slot315SteadyReelEngine(
                Game, 
                _iconRenderObjects.IconRenderObjects[index], 
                _iconRenderObjects.AnimIconRenderObjects[index], 
                _multiIconModel.IconModels[index],
                _reelsConfigs.ReelsConfigs[index], 
                _iconEnumerators.IconEnumerators[index]);
        }
    }
}
