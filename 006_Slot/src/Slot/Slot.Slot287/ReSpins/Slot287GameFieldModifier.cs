/*
 * Rewrites the stopped reel grid in place. Each public operation builds ReplaceableIcon records
 * through the factory and passes each one to SubstituteIcon. SubstituteIcon asks the reel engine
 * to substitute the entity, then writes the new icon id into the entity's drawable component. Each
 * operation ends with RemoveSubstitutedIcons, which stops animations and removes the entities that
 * carry the substitute marker. The random fill and the id shift work on engine 0, while RemoveIcon
 * targets engine line + 1.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot287.Config;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;
using ReelsEngine.Entities;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287GameFieldModifier : IGameFieldModifier
    {
        private readonly IMultiReelEngine _slotEngines;
        private readonly ReplaceableIconFactory _factory;
        private readonly Slot287IconsConfig _iconsConfig;

        public Slot287GameFieldModifier(IMultiReelEngine slotEngines, Slot287CommonConfig commonConfig, Slot287IconsConfig iconsConfig)
        {
            _slotEngines = slotEngines;
            _iconsConfig = iconsConfig;
            // The factory is sized from the configured reel count, which is separate from the
            // engine 0 reel config that the loops below read.
            _factory = new ReplaceableIconFactory(commonConfig.ReelCount);
        }
        
        public void SetRandomIcons()
        {
            // Grid dimensions come from engine 0 only, so the other engines are assumed to share
            // this layout.
            var reelEngineConfig = _slotEngines.ReelEngines[0].ReelConfig;
            for (int col = 0; col < reelEngineConfig.ReelCount; col++)
            {
                for (int row = 0; row < reelEngineConfig.LineCount; row++)
                {
                    // Ids are drawn between the first and last entries of RegularIconIds, so that
                    // list is treated as a contiguous range. An empty list makes First() throw
                    // InvalidOperationException.
                    SubstituteIcon(_factory.Create(
                        col,
                        row,
                        RandomUtils.Next(_iconsConfig.RegularIconIds.First(), _iconsConfig.RegularIconIds.Last() + 1)));
                }
            }

            // Marked entities are cleaned up once, after the whole grid has been substituted.
            RemoveSubstitutedIcons();
        }

        /// <summary>
        /// Each listed id is replaced by id + offset. For example, offset 100 turns icon 5 into 105
        /// and icon 7 into 107, each in its own full grid pass.
        /// </summary>
        public void SubstituteList(IList<int> originalIcons, int offset)
        {
            foreach (var originalIcon in originalIcons)
            {
                SubstituteAllInstances(originalIcon, originalIcon + offset);
            }
        }

        private void SubstituteAllInstances(int originalIconId, int targetIconId)
        {
            var reelEngineConfig = _slotEngines.ReelEngines[0].ReelConfig;
            for (int col = 0; col < reelEngineConfig.ReelCount; col++)
            {
                // The row loop starts at -1 so the row above the visible lines is also scanned.
                // TryGet skips positions that have no cached entity before the engine is asked for
                // the stopped id.
                for (int row = -1; row < reelEngineConfig.LineCount; row++)
                {
                    if (_slotEngines.ReelEngines[0].EntityCache.TryGet(col, row, out _)
                        && _slotEngines.ReelEngines[0].GetStopedIconIndex(col, row) == originalIconId)
                    {
                        SubstituteIcon(_factory.Create(col, row, targetIconId));
                    }
                }
            }

            // Cleanup runs once per icon id here, so SubstituteList triggers it once for every
            // entry in its list.
            RemoveSubstitutedIcons();
        }

        public void ClearChips(IList<int> chips)
        {
        }
        
        public void RemoveIcon(int reel, int line)
        {
            SubstituteIcon(_factory.Create(reel, 0, _iconsConfig.EmptyIconId), line + 1);
            RemoveSubstitutedIcons(line + 1);
        }

        private void SubstituteIcon(ReplaceableIcon substitutedIcon, int engineId = 0)
        {
            var reelEngine = _slotEngines.ReelEngines[engineId];
            // The entity and its original id are read before SubstituteEntity runs, so the engine
            // receives the pre-change id as the original.
            var entity = reelEngine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
            var originalIconId = reelEngine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);

            ((IReelEngine) reelEngine).SubstituteEntity(
                substitutedIcon.ReelId,
                substitutedIcon.LineId,
                originalIconId,
                substitutedIcon.IconId,
                false,
                "");

            // After the engine swap, the cached entity's DrawableIndex component is set directly
            // to the new id.
            var componentIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            entity.Set(componentIndex, substitutedIcon.IconId);
        }

        private void RemoveSubstitutedIcons(int engineId = 0)
        {
            var reelEngine = _slotEngines.ReelEngines[engineId];
            // Animations are stopped before the marked entities are removed from the entities
            // engine.
            reelEngine.StopAllAnimations();
            reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
