/*
 * Clears a single re-spins position on the regular layout, where each line has its own reel engine
 * and reels need no remapping.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter
{
    internal class Slot409RegularRsIconSetter : Slot409RsIconSetterBase
    {
        public Slot409RegularRsIconSetter(
            int emptyIconId,
            Slot409IconsConfig iconsConfig,
            IMultiReelEngine multiReelEngine,
            ISlotModeEnginesProvider modeEnginesProvider) : base(
            emptyIconId,
            iconsConfig, 
            multiReelEngine,
            modeEnginesProvider)
        {
        }

        public override void SetEmptyIconByPosition(IconIndex iconIndex)
        {
            // The line chooses the engine from the mode engines, and the reel index is used
            // unchanged within it.
            var slotEngine = ModeEnginesProvider.ReelEngines[iconIndex.Line];
            
            SetIconForEngine(slotEngine, iconIndex.Reel, EmptyIconId);

        }
    }
}
