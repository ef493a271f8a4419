using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot124
{
    /// <summary>
    /// Moves the nudging icons of slot 124 (and the slots made on it) on the reels: starts their move, corrects the reels
    /// they land on as the reels spin, and once the slot has stopped calls back (with the awaiter and the moved items).
    /// </summary>
    public interface IIconOperationsComponent
    {
        void Initialize(MachineEnvironment machineEnvironment);

        void Deinitialize();

        void StartMovingProcess(IEnumerable<Slot124NudgingData> movableItems);

        void SubscribeCorrectAction(IEnumerable<Slot124NudgingData> movableItems);

        void SubscribeSlotStopAction(Awaiter<bool> awaiter, IEnumerable<Slot124NudgingData> movableItems,
            Task task = null, Func<Awaiter<bool>, IEnumerable<Slot124NudgingData>, Task> callBack = null);
    }
}
