/*
 * Fills every stopped cell of each regular reel engine with a randomly chosen regular icon. The
 * engine list and icon ids come from the base provider and its config.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot262.StickyIcons.RandomReels;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot264.ResponseProvider
{
    internal class Slot264RandomReelsProvider : Slot262RandomReelsProvider
    {
        public Slot264RandomReelsProvider(ISlotSwitcherModesEngineConfig switcherConfig,
            ISlot262RandomReelsConfig randomReelsConfig, IMultiReelEngine multiReelEngine)
            : base(switcherConfig, randomReelsConfig, multiReelEngine)
        {
        }

        public override void SetRandomBaseReels()
        {
            foreach (var engine in _regularReelEngines.Value)
            {
                // The drawable index component decides which icon a cell renders, so setting it
                // swaps the visible symbol.
                var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                var reels = engine.ReelConfig.ReelCount;
                var lines = engine.ReelConfig.LineCount;
                // For a 5-reel, 3-line engine this visits 15 cells; each gets its own random pick,
                // and cells with no stopped entity are skipped.
                for (var i = 0; i < reels; i++)
                for (var j = 0; j < lines; j++)
                    engine.GetStopedEntity(i, j)?.Set(drawableIndex,
                        RandomUtils.RandomElement(_randomReelsConfig.RegularIconsIds));
            }
        }
    }
}
