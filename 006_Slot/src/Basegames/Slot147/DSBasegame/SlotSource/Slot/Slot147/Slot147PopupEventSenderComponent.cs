/*
 * Counts the free spins announced in a popup. The count is the number of free spins added since
 * the previous response, with a missing previous response treated as 0, plus one more while the
 * response's total is still above its free spins count.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot147;

internal class Slot147PopupEventSenderComponent : Shared.Slot.SlotEventSenders.PopupEventSenderComponent
{
    protected override int CalculateFreeSpinsQuantity(SpinResponse current, SpinResponse previous)
    {
        var prevamount = previous == null ? 0 : previous.FreeSpins.Count;
        var curramount = current.FreeSpins.Count - prevamount;

        // With 3 free spins before and 5 now, a total of 10 gives 2 + 1 = 3, while a total of 5
        // gives 2.
        if (current.TotalFreeSpins <= current.FreeSpins.Count)
        {
            return curramount;
        }
        
        return curramount + 1;
    }
}
