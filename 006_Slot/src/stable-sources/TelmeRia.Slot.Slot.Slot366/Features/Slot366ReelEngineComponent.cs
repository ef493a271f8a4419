/*
 * Builds and initializes one reel engine per engine index of the multi-engine machine, reusing the
 * Slot355 reel engine with mirrored reel-frame add positions. Each engine is wired from the same
 * index of five injected collections: icon render objects, animated icon render objects, icon
 * models, reel configs and icon enumerators. Creation goes through the base class's
 * CreateReelEngine override, and Initialize then initializes every engine the base holds in
 * ReelEngines.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Features.ReelEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Features
{
    internal class Slot366ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly IMultiIconModel _multiIconModel;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiEngineIconRenderObjects _iconRenderObjects;

        public Slot366ReelEngineComponent(IMultiEngineIconRenderObjects iconRenderObjects,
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

        /// <summary>
        /// Each engine in ReelEngines is initialized only after base initialization has finished,
        /// so the engines see whatever state the base set up first.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ReelEngines.ForEach(x =>
            {
                x.Initialize();
            });
        } 
        
        /// <summary>
        /// Every one of the five collections must hold an entry at index, or the lookup throws. The
        /// environment argument is not used here.
        /// </summary>
        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment) =>
                new Slot355ReelEngine(Game,
                    _iconRenderObjects.IconRenderObjects[index],
                    _iconRenderObjects.AnimIconRenderObjects[index],
                    _multiIconModel.IconModels[index],
                    _reelsConfigs.ReelsConfigs[index],
                    _iconEnumerators.IconEnumerators[index],
                    mirrorReelFramesAddPosition: true);
    }
}
