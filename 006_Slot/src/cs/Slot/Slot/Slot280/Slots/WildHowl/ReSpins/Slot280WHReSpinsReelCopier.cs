/*
 * Prepares the target mode's reels for respins. It asks the base class to set every icon of that
 * mode to the empty icon from the slot's icon config. The slot index and the source mode are not
 * used here.
 */
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins
{
    internal class Slot280WHReSpinsReelCopier : Slot280AbstractReelCopier
    {
        private readonly ISlot280Slot1IconsConfig _slotIconsConfig;

        public Slot280WHReSpinsReelCopier(Slot280GameMode fromMode, Slot280GameMode toMode, Slot280SlotConfigurator slotConfigurator, ISlot280Slot1IconsConfig slotIconsConfig)
            : base(fromMode, toMode, slotConfigurator)
        {
            _slotIconsConfig = slotIconsConfig;
        }

        public override void CopyReels(int slotIndex)
        {
            SetAllIconsForMode(ToMode, _slotIconsConfig.EmptyIconId);
        }
    }
}
