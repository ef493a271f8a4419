/*
 * Narrows when the inherited random slot sounds may play.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Sounds;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot333.Sounds;

public class Slot333RandomSlotSoundsComponent : Slot326RandomSlotSoundsComponent
{
    public Slot333RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false) : base(slotSceneProvider, stateMachine, isMultipler)
    {
    }

    protected override bool CanRun(SpinResponse current, SpinResponse previous)
    {
        // Multiplier mode scales by BetMultiplier, otherwise by line count; e.g. 20 lines at bet
        // 10 put the threshold at 400, so a win of 401 qualifies.
        var lineOrWayCount = _isMultipler ? current.BetMultiplier.Value : current.LinesCount;
        var bigWin = current.WinAmount > 2 * lineOrWayCount * current.Bet.Value;
        // The check also requires no extra win type and a ReSpinCount of 0.
        return bigWin && !current.WinType.IsAnyExtraWin() && current.ReSpinCount == 0;
    }
}
