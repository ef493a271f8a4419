/*
 * Builds the reel engines for a multi-engine machine, swapping in a RhombusSlotReelEngine for the
 * one engine at the regular index and leaving every other index to the base component. The rhombus
 * engine is built from the entries at that index in the shared render, model, config and
 * enumerator collections, together with the regular reel heights and the offset calculator.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot321.ReelEngine
{
    internal class Slot321ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly Game _game;
        private readonly IMultiEngineIconRenderObjects _renders;
        private readonly IMultiIconModel _multiIconModel;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IRhombusReelEngineOffsetCalculator _offsetCalculator;
        /// <summary>
        /// Heights of each reel of the regular engine, passed whole to the rhombus engine so its
        /// reels can differ in height.
        /// </summary>
        private readonly IReadOnlyList<int> _regularEngineReelsHeight;
        /// <summary>
        /// Defaults to 0, so without an argument the first engine is the rhombus one.
        /// </summary>
        private readonly int _regularEngineIndex;

        public Slot321ReelEngineComponent(Game game,
            IMultiEngineIconRenderObjects renders,
            IMultiIconModel multiIconModel,
            IMultiReelsConfigs reelsConfigs,
            IMultiEngineIconEnumerators iconEnumerators,
            IRhombusReelEngineOffsetCalculator offsetCalculator,
            IReadOnlyList<int> regularEngineReelsHeight,
            int regularEngineIndex = 0,
            bool fixFirstLineShift = false) : base(fixFirstLineShift)
        {
            _game = game;
            _renders = renders;
            _multiIconModel = multiIconModel;
            _reelsConfigs = reelsConfigs;
            _iconEnumerators = iconEnumerators;
            _offsetCalculator = offsetCalculator;
            _regularEngineReelsHeight = regularEngineReelsHeight;
            _regularEngineIndex = regularEngineIndex;
        }

        /// <summary>
        /// Each collection must hold an entry at the regular index, or the indexers throw when that
        /// engine is created.
        /// </summary>
        protected override global::TelmeRia.Core.ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            if (index == _regularEngineIndex)
            {
                // Initialize is called on the new engine before it is returned, so the base gets a
                // ready engine.
                return new RhombusSlotReelEngine(_game,
                        _renders.IconRenderObjects[index],
                        _renders.AnimIconRenderObjects[index],
                        _multiIconModel.IconModels[index],
                        _reelsConfigs.ReelsConfigs[index],
                        _iconEnumerators.IconEnumerators[index],
                        _regularEngineReelsHeight,
                        _offsetCalculator,
                        false)
                    .Initialize();
            }
            // Every other index takes the base component's usual engine creation.
            return base.CreateReelEngine(index, environment);
        }
    }
}
