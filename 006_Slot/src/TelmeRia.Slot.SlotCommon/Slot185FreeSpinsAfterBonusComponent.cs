/*
 * When a free spin is won, the current bonus response is turned into a scatter result with the won
 * spin count and zero win. The state machine then restarts with it.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components;
using Slots.Common;
using TelmeRia.Slot.Events.BonusEndEvents;

namespace TelmeRia.Slot.SlotCommon;

internal class Slot185FreeSpinsAfterBonusComponent : ListenerSlotComponent, IListener<FreeSpinWin>
{
    public void Handle(FreeSpinWin message)
    {
        var response = GameStateMachine.Bonus.CurrentResponse;
        response.FreeSpins = new FreeSpin { Count = message.FreeSpinCount };
        response.IsBonus = false;
        response.IsScatter = true;
        response.WinAmount = 0;
        GameStateMachine.DoStart(response);
    }
}
