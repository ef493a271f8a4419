using System.Linq;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.SlotCommon.Slot252;

namespace TelmeRia.Slot.Slot.Slot252.StickyIcons
{
    /// <summary>
    /// The sticky icons of slot 252's respins: slot 137's, on the respin line engines; the regular engine and the giant
    /// reels' engines (the free spins' and the respins' ones that the respins mode lacks) are the static ones.
    /// </summary>
    internal class Slot252StickyIconComponent : Slot137StickyIconComponent
    {
        public Slot252StickyIconComponent(Slot252Config slotConfig)
            : base(slotConfig.Respins.StickyIconsIds,
                slotConfig.Respins.StickyFrameIconId,
                slotConfig.Respins.StickyIconId,
                slotConfig.Regular.RegularEngineIndex,
                GetStaticEngineIndexes(slotConfig.Switcher))
        {
        }

        internal static int[] GetStaticEngineIndexes(ISlot252SlotSwitcherConfig switcher)
        {
            var respinEngines = switcher.GetModeEngineIndexes(switcher.RespinSlotMode);

            return switcher.GetModeEngineIndexes(switcher.FreeSpinSlotMode)
                .Concat(switcher.GetModeEngineIndexes(switcher.RespinGiantReelSlotMode))
                .Except(respinEngines)
                .Distinct()
                .ToArray();
        }
    }
}
