/*
 * True only when the current response has at least one win line and TotalFreeSpins above zero. The
 * previous response is ignored.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot308.Behavior;

public class Slot308WinLinesCondition<TResponse> : IResponseCondition<TResponse> 
    where TResponse : SpinResponse
{
    public bool IsSatisfied(TResponse current, TResponse previous) 
        => current.WinLines.Count > 0 && current.TotalFreeSpins > 0;
}
