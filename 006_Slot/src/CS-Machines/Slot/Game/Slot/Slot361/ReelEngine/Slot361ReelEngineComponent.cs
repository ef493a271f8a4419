/*
 * Creates and initialises the set of per-index reel engines for this machine, one for each entry
 * in the shared render-object, icon-model, reel-config and enumerator collections. The engine at
 * the AnimEngine index is set apart from the others: it is built with its spin-win flag off. After
 * initialisation it is also switched off, both on the engine and in the response holder's
 * active-engine flags.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using Monosyne;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot361.ReelEngine
{
    internal class Slot361ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly Slot361ParamsConfig _paramsConfig;

        private readonly IMultiIconModel _multiIconModel;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiEngineIconRenderObjects _iconRenderObjects;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IFramePulse _framePulse;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot361ReelEngineComponent(
            IMultiEngineResponseHolder responseHolder,
            IMultiEngineIconRenderObjects iconRenderObjects,
            IMultiIconModel multiIconModel,
            IMultiEngineIconEnumerators iconEnumerators,
            IMultiReelsConfigs reelsConfigs,
            Slot361ParamsConfig paramsConfig,
            ISlotSceneProvider sceneProvider,
            IFramePulse framePulse,
            ISlotFastSpinConditionProvider fastSpinConditionProvider) : base(false)
        {
            _iconRenderObjects = iconRenderObjects;
            _iconEnumerators = iconEnumerators;
            _multiIconModel = multiIconModel;
            _responseHolder = responseHolder;
            _reelsConfigs = reelsConfigs;
            _paramsConfig = paramsConfig;
            _sceneProvider = sceneProvider;
            _framePulse = framePulse;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        /// <summary>
        /// Every engine is initialised before the animation engine is deactivated. Its slot in
        /// IsActiveEngines and its own Active flag are both set to false, so it starts inactive in
        /// both places.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ReelEngines.ForEach(x => x.Initialize());
            var animEngine = ReelEngines[_paramsConfig.AnimEngine];
            _responseHolder.IsActiveEngines[_paramsConfig.AnimEngine] = false;
            animEngine.Active = false;
        }

        /// <summary>
        /// The index selects the matching entry from every per-engine collection, so all of those
        /// collections must hold an entry for each index created. spinWin is true for every engine
        /// except the one at AnimEngine.
        /// </summary>
        protected override TelmeRia.Core.ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            var spinWin = index != _paramsConfig.AnimEngine;
            return new Slot361ReelEngine(Game, _iconRenderObjects.IconRenderObjects[index],
                _iconRenderObjects.AnimIconRenderObjects[index], _multiIconModel.IconModels[index],
                _reelsConfigs.ReelsConfigs[index], _iconEnumerators.IconEnumerators[index], _paramsConfig,
                _sceneProvider, _framePulse, _fastSpinConditionProvider, spinWin);
        }
    }
}
