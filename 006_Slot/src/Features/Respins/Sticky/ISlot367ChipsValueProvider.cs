/*
 * Supplies the Slot367 scatter chip value at a reel position; by default boost initial values are
 * used and the jackpot flag is off.
 */
using TelmeRia.Slot.Slot.Slot367.Model;

using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky
{
    public interface ISlot367ChipsValueProvider
    {
        /// <summary>
        /// return chip value V_start_order=V_final_order*modifier or V_start_order=V_grey_order*modifier
        /// </summary>
        Slot367ScatValue GetChipValue(
            Point position,
            bool useBoostInitialValues = true,
            bool isJackpot = false
        );
    }
}
