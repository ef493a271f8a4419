/*
 * Clears the bonus flag on a response when both it and the previous response are in respins. For
 * example, previous 2 and current 1 gives IsBonus false, while previous 0 leaves the flag as it
 * was.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;

namespace TelmeRia.Slot.Slot.Slot290.Response
{
    public class Slot290ReSpinBonusDisableResponseModifier : IResponseModifier<SpinResponse>
    {
        public void Modify(SpinResponse current, SpinResponse previous)
        {
            if (current.ReSpinCount > 0 && previous.ReSpinCount > 0)
                current.IsBonus = false;
        }
    }
}
