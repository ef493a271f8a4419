/*
 * Reel copier for the ReSpinsMode3 transition. It ignores the source reels and the slot index, and
 * sets all icons of the target mode to the configured empty icon id.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins;

using ReelCopier;
using Config.Icons.Slot3;
using SlotConfiguration;
using SlotSwitcher.SlotModes;

internal class Slot280AMReSpinsReelCopier(
    Slot280GameMode fromMode,
    Slot280GameMode toMode,
    Slot280SlotConfigurator slotConfigurator,
    ISlot280Slot3IconsConfig slotIconsConfig) : Slot280AbstractReelCopier(fromMode, toMode, slotConfigurator)
{
    private readonly ISlot280Slot3IconsConfig _slotIconsConfig = slotIconsConfig;

    public override void CopyReels(int slotIndex)
    {
        SetAllIconsForMode(ToMode, _slotIconsConfig.EmptyIconId);
    }
}
