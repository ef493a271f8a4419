/*
 * True when free spins have just begun: the current response has free spins and the previous one
 * had none. With no previous response, it is true whenever free spins are present.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

public class Slot280IsFreeSpinsStartCondition<TResponse> : IResponseCondition<TResponse>
    where TResponse : SpinResponse
{
    public bool IsSatisfied(TResponse current, TResponse previous)
    {
        if (previous is null)
        {
            return current.FreeSpins.Count > 0;
        }
        return current.FreeSpins.Count > 0 && previous.FreeSpins.Count == 0;
    }
}
