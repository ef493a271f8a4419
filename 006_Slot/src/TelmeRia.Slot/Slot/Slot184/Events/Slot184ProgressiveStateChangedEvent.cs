/*
 * Awaitable event carrying the progressive stage id, which is set once in the constructor and then
 * only read.
 */
using TelmeRia.Shared.Slot.Common.Events;

namespace TelmeRia.Slot.Slot.Slot184.Events
{
    public class Slot184ProgressiveStateChangedEvent : AwaitEvent
    {
        public int CurrentStageId { get; }

        public Slot184ProgressiveStateChangedEvent(int currentStage)
        {
            CurrentStageId = currentStage;
        }
    }
}
