using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.StateMachines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BonusEndEvents;
using TelmeRia.Slot.Slot.Bonus;
using TelmeRia.Slot.Slot.Bonus.Enum;
using TelmeRia.Slot.Slot.Bonus.Logic;
using Slots.Common;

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
