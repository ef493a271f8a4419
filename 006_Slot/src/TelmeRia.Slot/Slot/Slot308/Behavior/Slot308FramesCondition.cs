/*
 * Holds whenever the current spin response has the "DYNAMIC_ICON" feature; the previous response
 * is ignored.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot308.Behavior
{
    public class Slot308FramesCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            return current.IsFeatureExists("DYNAMIC_ICON");
        }
    }
}
