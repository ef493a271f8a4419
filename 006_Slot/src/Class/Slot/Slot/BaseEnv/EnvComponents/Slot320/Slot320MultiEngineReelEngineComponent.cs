/*
 * Creates the reel engines of a multi-engine machine. The engine at the configured regular index
 * is built as a Slot221ReelEngine, and the base class builds every other index. The constructor
 * stores the render objects, reel configs and icon enumerators, which supply the per-index entries
 * for that one engine. The fixFirstLineShift flag goes to the base and is read back as
 * FixFirstLineShift.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Ext.Utils.Linq;
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot320
{
    class Slot320MultiEngineReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly IMultiEngineIconRenderObjects _iconRenderObjects;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly int _regularEngineIndex;
        

        public Slot320MultiEngineReelEngineComponent(IMultiEngineIconRenderObjects renders, IMultiReelsConfigs reelsConfigs, IMultiEngineIconEnumerators iconEnumerators, int regularEngineIndex, bool fixFirstLineShift) : base(fixFirstLineShift)
        {
            _iconRenderObjects = renders;
            _reelsConfigs = reelsConfigs;
            _iconEnumerators = iconEnumerators;
            _regularEngineIndex = regularEngineIndex;
        }

        /// <summary>
        /// With regularEngineIndex 0, engine 0 becomes a Slot221ReelEngine and engines 1 and up
        /// follow the base path.
        /// </summary>
        protected override ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            if (index == _regularEngineIndex)
            {
                // Every stored collection, and environment.MultiIconModels, must hold an entry at
                // this index.
                return new Slot221ReelEngine(
                        Game,
                        _iconRenderObjects.IconRenderObjects[index],
                        _iconRenderObjects.AnimIconRenderObjects[index], 
                        environment.MultiIconModels[index],
                        _reelsConfigs.ReelsConfigs[index],
                        _iconEnumerators.IconEnumerators[index],
                        FixFirstLineShift);
            }
            
            return base.CreateReelEngine(index, environment);
        }
    }
}
