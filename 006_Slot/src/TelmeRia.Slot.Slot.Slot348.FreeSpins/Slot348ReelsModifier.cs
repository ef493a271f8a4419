/*
 * Rewrites icon ids on the reel engines directly. One operation fills the first engine's
 * force-stopped grid with random regular icons while keeping the high icon. Another writes the
 * re-spin empty icon into the first line of every reel on each re-spin engine, through the same
 * single-cell setter that is also public.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins
{
    public class Slot348ReelsModifier
    {
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        /// <summary>
        /// The first engine is looked up on first use, so the engine list only has to be filled by
        /// the first call, not at construction.
        /// </summary>
        private readonly Lazy<IReelEngine> _reelEngine;

        public Slot348ReelsModifier(ISlot348IconsConfig iconsConfig, IMultiReelEngine multiReelEngine)
        {
            _iconsConfig = iconsConfig;
            _multiReelEngine = multiReelEngine;
            _reelEngine = new Lazy<IReelEngine>(() => multiReelEngine.ReelEngines[0]);
        }

        /// <summary>
        /// Walks a fixed 5 by 4 grid, columns x and rows y, of force-stopped entities on engine 0.
        /// The grid size does not come from the reel config.
        /// </summary>
        public void ModifyAllIconsOnReels()
        {
            Index drawableIndex = _reelEngine.Value.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            for (int x = 0; x < 5; x++)
            {
                for (int y = 0; y < 4; y++)
                {
                    Entity entity = _reelEngine.Value.GetForceStopedEntity(x, y);
                    // Cells holding HighIconId are left unchanged. Every other cell gets a random
                    // pick from RegularIconsIds, which may be its current id.
                    if (entity.Get<int>(drawableIndex) == _iconsConfig.HighIconId)
                    {
                        continue;
                    }
                    entity.Set(drawableIndex, _iconsConfig.RegularIconsIds.RandomElement());
                }
            }
        }

        public void ClearReels()
        {
            foreach (int engineIndex in Slot348Constants.ReSpinsEngineIndexes)
            {
                ReelEngine engine = _multiReelEngine.ReelEngines[engineIndex];
                for (int reelIdx = 0; reelIdx < engine.ReelConfig.ReelCount; ++reelIdx)
                {
                    SetIconId(engineIndex, reelIdx, 0, _iconsConfig.ReSpinEmptyIconId);
                }
            }
        }

        public void SetIconId(int engineIndex, int reelIdx, int lineIdx, int iconId)
        {
            // Throws if engineIndex is outside the engine list. Bounds for reelIdx and lineIdx are
            // left to ForceSetIconId.
            _multiReelEngine.ReelEngines[engineIndex].ForceSetIconId(reelIdx, lineIdx, iconId);
        }
    }
}
