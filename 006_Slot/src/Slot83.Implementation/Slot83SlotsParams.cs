/*
 * Slot83 parameters that hide the footer in the mini game and list icons 2, 3 and 15 as wild.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83SlotsParams : DefaultGraphicsSlotParams
{
    public Slot83SlotsParams()
    {
        ShowFooterInMiniGame = false;
        WildIcons = new()
        {
            new ReelsEngine.IconDescr(2),
            new ReelsEngine.IconDescr(3), 
            new ReelsEngine.IconDescr(15)
        };
    }
}
