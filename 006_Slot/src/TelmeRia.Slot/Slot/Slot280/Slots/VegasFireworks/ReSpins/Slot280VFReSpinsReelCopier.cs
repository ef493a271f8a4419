/*
 * Reel copier for the Vegas Fireworks re-spin mode. It does not copy the source mode; it fills
 * every position of the target mode with the Slot4 empty icon, and slotIndex is ignored.
 */
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.ReSpins
{
    internal class Slot280VFReSpinsReelCopier : Slot280AbstractReelCopier
    {
        private readonly ISlot280Slot4IconsConfig _slotIconsConfig;
        public Slot280VFReSpinsReelCopier(
            Slot280GameMode fromMode,
            Slot280GameMode toMode,
            Slot280SlotConfigurator slotConfigurator,
            ISlot280Slot4IconsConfig slotIconsConfig
            )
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
