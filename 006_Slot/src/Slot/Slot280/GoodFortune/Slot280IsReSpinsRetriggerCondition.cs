/*
 * True when re-spins continue without their count falling. For example, previous 2 and current 2
 * or 3 pass, but previous 2 and current 1 fails. With no previous response it is always false.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

public class Slot280IsReSpinsRetriggerCondition<TResponse> : IResponseCondition<TResponse>
    where TResponse : SpinResponse
{
    public bool IsSatisfied(TResponse current, TResponse previous)
    {
        if (previous is null)
        {
            return false;
        }
        return current.ReSpinCount > 0 && previous.ReSpinCount > 0 && current.ReSpinCount >= previous.ReSpinCount;
    }
}
