/*
 * Response condition that holds for a scatter response of the free-spins type with TotalFreeSpins
 * above 0. It also requires a previous response that had free spins as well, so a scatter arriving
 * when the previous response had none, or when there is no previous response, does not satisfy it.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot293.Scatter
{
    public class Slot293ScatterToFreeSpinsCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.IsScatterTypeFreeSpins() && current.IsScatter && current.TotalFreeSpins > 0
                                                    && previous != null && previous.TotalFreeSpins > 0;
        }
    }
}
