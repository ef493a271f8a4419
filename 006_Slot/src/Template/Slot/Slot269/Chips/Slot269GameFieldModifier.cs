/*
 * Rewrites stopped icons on the reel engines in place. Each public operation creates
 * ReplaceableIcon records through the factory. SubstituteIcon swaps the stopped entity to the new
 * icon id and sets its drawable index. RemoveSubstitutedIcons then stops the engine's animations
 * and removes entities carrying the substitute marker. Engine 0 is used by default. ClearChips
 * walks the respin-mode engines instead, and RemoveIcon picks engine line + 1.
 */
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using ReelsEngine.Components;
using Monosyne.Ext.Utils;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot269.Chips
{
    internal class Slot269GameFieldModifier : IGameFieldModifier
    {
        private readonly IMultiReelEngine _slotEngines;
        private readonly ReplaceableIconFactory _factory;
        private readonly Slot269CommonConfig _commonConfig;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;

        public Slot269GameFieldModifier(
            IMultiReelEngine slotEngines, 
            Slot269CommonConfig commonConfig,
            ISlotSwitcherModesEngineConfig switcherConfig)
        {
            _slotEngines = slotEngines;
            _commonConfig = commonConfig;
            _switcherConfig = switcherConfig;
            // The factory is sized from the common config's reel count, while the loops below take
            // their sizes from engine 0's reel config.
            _factory = new ReplaceableIconFactory(commonConfig.ReelCount);
        }

        public void SetRandomIcons()
        {
            // Fills every visible cell of engine 0 with a random regular icon.
            var reelConfig = _slotEngines.ReelEngines[0].ReelConfig;
            for (int i = 0; i < reelConfig.ReelCount; i++)
            {
                for (int j = 0; j < reelConfig.LineCount; j++)
                {
                    // The range runs from the first to the last regular id. Any ids lying between
                    // them can be chosen even if they are not in the list. For example, ids 1 to 9
                    // give Next(1, 10).
                    SubstituteIcon(_factory.Create(i, j, RandomUtils.Next(_commonConfig.RegularIconIds.First(), _commonConfig.RegularIconIds.Last() + 1)));
                }
            }

            // Cleanup runs once after all cells are substituted.
            RemoveSubstitutedIcons();
        }
        
        /// <summary>
        /// Each id in the list is replaced by id + offset. For example, offset 20 turns every
        /// stopped 3 into 23.
        /// </summary>
        public void SubstituteList(IList<int> originalIcons, int offset)
        {
            foreach (var originalId in originalIcons)
            {
                SubstituteAllInstances(originalId, originalId + offset);
            }
        }

        private void SubstituteAllInstances(int originalIconId, int targetIconId)
        {
            var reelConfig = _slotEngines.ReelEngines[0].ReelConfig;
            for (int i = 0; i < reelConfig.ReelCount; i++)
            {
                // The line loop starts at -1 so the row above the visible lines is included. Cells
                // with no cached entity are skipped.
                for (int j = -1; j < reelConfig.LineCount; j++)
                {
                    if (!_slotEngines.ReelEngines[0].EntityCache.TryGet(i, j, out var _)
                    ||
                    _slotEngines.ReelEngines[0].GetStopedIconIndex(i, j) != originalIconId)
                        continue;

                    SubstituteIcon(_factory.Create(i, j, targetIconId));
                }
            }

            RemoveSubstitutedIcons();
        }

        public void ClearChips(IList<int> chips)
        {
            // Only engines belonging to the respin slot mode are processed.
            foreach (var engineId in _switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinSlotMode))
            {
                var engine = _slotEngines.ReelEngines[engineId];
                // An engine is scanned only if it has an entity at reel 0, line -1. Only line -1
                // is scanned, and chip ids found there become the empty icon.
                if (engine.EntityCache.TryGet(0, -1, out var _))
                {
                    for (int i = 0; i < engine.ReelConfig.ReelCount; i++)
                    {
                        var icon = engine.GetStopedIconIndex(i, -1);
                        if (!chips.Contains(icon))
                            continue;
                        
                        SubstituteIcon(_factory.Create(i, -1, _commonConfig.EmptyIconId), engineId);
                    }
                }
                
                // Cleanup runs for every respin-mode engine, including ones that were skipped.
                RemoveSubstitutedIcons(engineId);
            }
        }

        public void RemoveIcon(int reel, int line)
        {
            SubstituteIcon(_factory.Create(reel, 0, _commonConfig.EmptyIconId), line + 1);
            RemoveSubstitutedIcons(line + 1);
        }

        private void SubstituteIcon(ReplaceableIcon substitutedIcon, int engineId = 0)
        {
            var engine = _slotEngines.ReelEngines[engineId];
            // The entity and its original id are read before SubstituteEntity changes the engine
            // state.
            var entity = engine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
            var originalId = engine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);

            engine.SubstituteEntity(substitutedIcon.ReelId, substitutedIcon.LineId, originalId, substitutedIcon.IconId);

            // Setting the drawable index component makes the entity draw the new icon id.
            var drawIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            entity.Set(drawIndex, substitutedIcon.IconId);
        }

        private void RemoveSubstitutedIcons(int engineId = 0)
        {
            var engine = _slotEngines.ReelEngines[engineId];
            engine.StopAllAnimations();
            engine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
