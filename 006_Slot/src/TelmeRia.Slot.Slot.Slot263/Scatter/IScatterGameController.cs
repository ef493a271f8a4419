/*
 * A single awaitable play call that completes with a WheelOfFortuneResult.
 */
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    public interface IScatterGameController
    {
        Task<WheelOfFortuneResult> PlayAsync();
    }
}
