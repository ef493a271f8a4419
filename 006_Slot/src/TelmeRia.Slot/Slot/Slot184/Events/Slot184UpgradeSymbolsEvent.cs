/*
 * Awaitable event carrying the current stage number, set once through the constructor.
 */
using TelmeRia.Shared.Slot.Common.Events;

namespace TelmeRia.Slot.Slot.Slot184.Events
{
    class Slot184UpgradeSymbolsEvent : AwaitEvent
    {
        public int CurrentStage { get; }

        public Slot184UpgradeSymbolsEvent(int currentStage)
        {
            CurrentStage = currentStage;
        }
    }
}
