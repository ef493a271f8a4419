using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Denomination;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// The denomination of 137's mega jackpot: the response's last denomination holds in every spin, not only in free
    /// spins (the jackpot tooltip shows it from the start response), as in 179.
    /// </summary>
    internal class Slot137DenominationHelper : DenominationHelper
    {
        protected override bool IsDenominationFeatureActive(SpinResponse result)
        {
            return true;
        }
    }
}
