/*
 * Slot82 parameters that list icons 2 and 17 as wild, the same ids as in Slot82Constants.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot82
{
    public class Slot82Params : DefaultGraphicsSlotParams
    {
        public Slot82Params()
        {
            WildIcons = new()
            {
                new ReelsEngine.IconDescr(2),
                new ReelsEngine.IconDescr(17)
            };
        }
    }
}
