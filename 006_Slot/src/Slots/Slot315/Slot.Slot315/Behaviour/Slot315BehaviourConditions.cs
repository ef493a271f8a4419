/*
 * Response conditions for Slot315 that test only the current response and ignore the previous one.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot315.Behavior
{
    public class Slot315CoinsWinCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// True when no free spins are running, the spin is not a scatter and FreeSpinsAmount is
        /// positive.
        /// </summary>
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.TotalFreeSpins == 0 && current.IsScatter == false && current.FreeSpinsAmount > 0;
        }
    }

    public class Slot315ScatterGameCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// Requires both a scatter-type minigame and the IsScatter flag.
        /// </summary>
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.IsScatterTypeMinigame() && current.IsScatter;
        }
    }
}
