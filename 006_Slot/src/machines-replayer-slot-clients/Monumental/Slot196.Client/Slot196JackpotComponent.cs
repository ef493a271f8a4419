/*
 * Adapts the shared jackpot component for this slot: it sets up no free-spins buttons, restarts
 * the counters after a bonus or when free spins begin, and uses a tighter kerning for counter
 * text.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot196;

internal class Slot196JackpotComponent : Slot125JackpotComponent
{
    public Slot196JackpotComponent(
        IList<int> jackpotProgressiveIds,
        IJackpotConfig slotConfig,
        IGameStateMachine<SpinResponse> stateMachine) : base(jackpotProgressiveIds, slotConfig, stateMachine)
    {
    }

    protected override void InitializeFreeSpinsButtons()
    {
    }

    public override void Handle(SlotEvents.BonusFinished e)
    {
        // The stop flag comes from the response held by the Stop state, so the counters stay
        // stopped if that spin still has a bonus, scatter, free spins or respins.
        StartJackpotsAnimations(IsNeedToStopCounters(GameStateMachine.Stop.CurrentResponse));
    }

    protected override void OnFreeSpinsStarted(int count)
    {
        // Copying the current values into PrevValue makes the restarted animation begin from the
        // values already shown.
        JackpotItems.ForEach(x => x.PrevValue = x.CurValue);

        InitialFreeSpinsCount = count;

        StartJackpotsAnimations(true);
    }

    protected override bool IsNeedToStopCounters(SpinResponse current)
    {
        // Any one of these conditions is enough to stop the counters.
        return current.IsBonus || current.IsScatter || current.FreeSpins.Count > 0 ||
               current.ReSpinCount > 0;
    }

    protected override CellPropsProvider GetCellPropsProvider()
    {
        CellPropsProvider cellPropsProvider = base.GetCellPropsProvider();
        return cellPropsProvider.WithDefaultKerning(0.8f);
    }
}
