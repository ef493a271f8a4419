/*
 * Builds one Slot355ReelEngine per index of the multi-engine setup, from that index's render
 * objects, icon model, reels config and icon enumerator. It then switches off the engine at
 * AnimEngineIndex. That engine is built without the first-line shift fix. After initialization,
 * both its active flag in the response holder and its own Active flag are cleared.
 */
using TelmeRia.Core;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using ReelsEngine;
using Slots.Common.Utils;
namespace TelmeRia.Slot.Slot.Slot355.Features.ReelEngine
{
    internal class Slot355ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly ISlot355ParamsConfig _config;
        private readonly IMultiIconModel _multiIconModel;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiEngineIconRenderObjects _iconRenderObjects;

        public Slot355ReelEngineComponent(
            IMultiEngineResponseHolder responseHolder, 
            IMultiEngineIconRenderObjects iconRenderObjects,
            IMultiIconModel multiIconModel, 
            IMultiEngineIconEnumerators iconEnumerators, 
            IMultiReelsConfigs reelsConfigs,
            ISlot355ParamsConfig config) :
            base(false)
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
            // All engines are initialized first, and only then is the one at AnimEngineIndex
            // deactivated in both places.
            ReelEngines.ForEach(x => x.Initialize());
            var engine = ReelEngines[_config.AnimEngineIndex];
            _responseHolder.IsActiveEngines[_config.AnimEngineIndex] = false;
            engine.Active = false;
        }

        protected override TelmeRia.Core.ReelEngine CreateReelEngine(int index,
            MultiEngineMachineEnvironment environment)
        {
            // Example: with AnimEngineIndex 2, engines 0, 1 and 3 get fixFirstLineShift true and
            // engine 2 gets false.
            return new Slot355ReelEngine(Game, _iconRenderObjects.IconRenderObjects[index],
                _iconRenderObjects.AnimIconRenderObjects[index], _multiIconModel.IconModels[index],
                _reelsConfigs.ReelsConfigs[index], _iconEnumerators.IconEnumerators[index],
                fixFirstLineShift: index != _config.AnimEngineIndex);
        }
    }
}
