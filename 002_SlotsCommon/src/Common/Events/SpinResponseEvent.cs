/*
 * Wraps a SpinGameResponse; the private setter means only the constructor assigns it.
 */
using Slots.Common.API.Model.Machine;

namespace Slots.Common.Events
{
    public class SpinResponseEvent
    {
        public SpinGameResponse SpinGameResponse { get; private set; }

        public SpinResponseEvent(SpinGameResponse spinGameResponse)
        {
            SpinGameResponse = spinGameResponse;
        }
    }
}
