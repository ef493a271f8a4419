/*
 * Holds for a scatter-type free spins award with TotalFreeSpins above zero, provided a previous
 * response exists and its FreeSpins list is empty.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot308.Behavior
{
    public class Slot308ScatterToFreeSpinsCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.IsScatterTypeFreeSpins() && current.IsScatter && current.TotalFreeSpins > 0 && previous != null && previous.FreeSpins.Count == 0;
        }
    }
}
