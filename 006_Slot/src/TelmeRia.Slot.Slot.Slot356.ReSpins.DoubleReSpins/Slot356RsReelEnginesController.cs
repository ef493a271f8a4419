/*
 * Writes one icon id into every cell of the re-spin reel engines, which is used to blank them with
 * the empty icon. The regular re-spins mode has one set of engines, and the double mode has a left
 * and a right set, each filled in turn.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Shared.Slot.SlotMode;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins
{
    internal class Slot356RsReelEnginesController
    {
        private readonly int _emptyIconId;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly DefaultModeEngineAggregationProvider _reelEngineProvider;

        public Slot356RsReelEnginesController(int emptyIconId, Slot356SlotSwitcherConfig switcherConfig, DefaultModeEngineAggregationProvider reelEngineProvider)
        {
            _emptyIconId = emptyIconId;
            _switcherConfig = switcherConfig;
            _reelEngineProvider = reelEngineProvider;
        }

        public void SetEmptyIconForRegularRsEngines()
        {
            SetAllIconsForEngines(_reelEngineProvider.RsReelEngines(_switcherConfig.RegularReSpinsSlotMode), _emptyIconId);
        }

        public void SetEmptyIconForDoubleRsEngines()
        {
            SetAllIconsForEngines(_reelEngineProvider.RsReelEngines(_switcherConfig.DoubleReSpinsSlotLeftId), _emptyIconId);
            SetAllIconsForEngines(_reelEngineProvider.RsReelEngines(_switcherConfig.DoubleReSpinsSlotRightId), _emptyIconId);
        }

        public void SetAllIconsForEngines(IList<IReelEngine> engines, int id)
        {
            foreach (var engine in engines)
            {
                var reelCount = engine.ReelConfig.ReelCount;
                var lineCount = engine.InternalConfig.LineCount;

                // The component index is looked up once per engine and reused for every cell.
                Index drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

                for (int reel = 0; reel < reelCount; reel++)
                {
                    for (int line = 0; line < lineCount; line++)
                    {
                        // Every reel and line of each engine gets the id; for example, 5 reels of
                        // 3 lines set 15 cells. A cell with no force-stopped entity is skipped.
                        engine.GetForceStopedEntity(reel, line)?.Set(drawableIndex, id);
                    }
                }
            }
        }
    }
}
