/*
 * Shared base for re-spins icon setters, which write an empty icon id into reel entities by
 * setting their DrawableIndex component. It can blank every entity of every mode reel engine at
 * once, while subclasses decide how a single IconIndex maps to an engine and reel and then call
 * SetIconForEngine. The empty icon id, icons config and engine providers are supplied once at
 * construction and used by subclasses through the protected fields.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;
using ReelsEngine.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter
{
    internal abstract class Slot409RsIconSetterBase: ISlot409RsIconSetter
    {
        protected int EmptyIconId;

        protected Slot409IconsConfig IconsConfig;

        protected IMultiReelEngine MultiReelEngine;

        protected ISlotModeEnginesProvider ModeEnginesProvider;

        protected Slot409RsIconSetterBase(
            int emptyIconId,
            Slot409IconsConfig iconsConfig,
            IMultiReelEngine multiReelEngine,
            ISlotModeEnginesProvider modeEnginesProvider)
        {
            EmptyIconId = emptyIconId;
            IconsConfig = iconsConfig;
            
            MultiReelEngine = multiReelEngine;

            ModeEnginesProvider = modeEnginesProvider;
        }

        /// <summary>
        /// Blanks every cached entity of every reel engine from the mode engines provider.
        /// </summary>
        public void SetEmptyReSpinsIcons()
        {
            ModeEnginesProvider.ReelEngines.ForEach(x =>
            {
                SetAllIconsForEngine(x, EmptyIconId);
            });
        }

        public abstract void SetEmptyIconByPosition(IconIndex iconIndex);
        
        /// <summary>
        /// Iterates reels up to ReelConfig.ReelCount and sets the id on every entity in each reel's
        /// EntityCache, so how many lines are covered depends on what the cache holds.
        /// </summary>
        private void SetAllIconsForEngine(IReelEngine engine, int id)
        {
            var rowCount = engine.ReelConfig.ReelCount;

            var reelCount = engine.ReelConfig.LineCount;

            var drawIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            
            for (var reel = 0; reel < rowCount; reel++)
            {
                engine.EntityCache[reel].ForEach(entity =>
                {
                    entity.Set(drawIndex, id);
                });
            }
        }

        /// <summary>
        /// Sets the id on all cached entities of one reel; subclasses use it to blank a single reel
        /// of the engine picked for a position.
        /// </summary>
        protected void SetIconForEngine(IReelEngine engine, int reel, int id)
        {
            var drawIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            
            engine.EntityCache[reel].ForEach(entity =>
            {
                entity.Set(drawIndex, id);
            });
        }
    }
}
