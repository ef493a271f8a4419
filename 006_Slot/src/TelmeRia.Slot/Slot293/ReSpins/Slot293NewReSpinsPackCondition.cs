/*
 * Response condition that holds when the current response has a positive ReSpinCount and a
 * BonusRoom of 0; the previous response is ignored.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    public class Slot293NewReSpinsPackCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.ReSpinCount > 0 && current.BonusRoom == 0;
        }
    }
}
