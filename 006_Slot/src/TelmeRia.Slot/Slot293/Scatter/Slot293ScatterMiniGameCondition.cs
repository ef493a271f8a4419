/*
 * Response condition that holds for a scatter response of the mini-game type whose TotalFreeSpins
 * is 0; the previous response is not used.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot293.Scatter
{
    public class Slot293ScatterMiniGameCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.IsScatterTypeMinigame() && current.IsScatter && current.TotalFreeSpins == 0;
        }
    }
}
