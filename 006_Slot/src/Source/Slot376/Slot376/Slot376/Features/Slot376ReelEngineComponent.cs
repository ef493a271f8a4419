/*
 * Creates one ReelEngine per index by picking the matching entry from four parallel collections:
 * render objects, icon models, reel configs and icon enumerators. After base initialization it
 * initializes every engine it created.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using Slots.Common.Utils;
using ReelEngine = TelmeRia.Core.ReelEngine;

namespace TelmeRia.Slot.Slot.Slot376.Features
{
    internal class Slot376ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly IMultiIconModel _multiIconModel;

        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;

        private readonly IMultiEngineIconRenderObjects _iconRenderObjects;

        public Slot376ReelEngineComponent(
            IMultiEngineIconRenderObjects iconRenderObjects,
            IMultiIconModel multiIconModel,
            IMultiEngineIconEnumerators iconEnumerators,
            IMultiReelsConfigs reelsConfigs)
            : base(false)
        {
            _iconRenderObjects = iconRenderObjects;
            _iconEnumerators = iconEnumerators;
            _multiIconModel = multiIconModel;
            _reelsConfigs = reelsConfigs;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Engines are initialized only after the base has run; ForEach covers every engine in
            // ReelEngines.
            ReelEngines.ForEach(x => { x.Initialize(); });
        }

        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            // Every collection must hold an entry at index. The render and animation lists, icon
            // models, reel configs and enumerators are all read with the same index.
            return new ReelEngine(Game,
                _iconRenderObjects.IconRenderObjects[index],
                _iconRenderObjects.AnimIconRenderObjects[index],
                _multiIconModel.IconModels[index],
                _reelsConfigs.ReelsConfigs[index],
                _iconEnumerators.IconEnumerators[index],
                true);
        }
    }
}
