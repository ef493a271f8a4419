/*
 * Decides whether the random slot sounds may play after a spin.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot326.Sounds
{
    public class Slot326RandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        public Slot326RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false) : base(slotSceneProvider, stateMachine, isMultipler)
        {
        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            var divider = _isMultipler ? current.BetMultiplier.Value : current.LinesCount;

            // The threshold is BetMultiplier or LinesCount times Bet: with 20 lines and bet 5, a
            // win must exceed 100, and extra wins or active respins block playback.
            return current.WinAmount > divider * current.Bet.Value && !ExtraWinHelper.IsAnyExtraWin(current.WinType) &&
                   current.ReSpinCount == 0;
        }
    }
}
