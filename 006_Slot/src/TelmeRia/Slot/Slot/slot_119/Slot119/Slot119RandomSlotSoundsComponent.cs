/*
 * Limits random slot sounds to large ordinary wins. CanRun rejects missing responses and any spin
 * with free spins before or after. It then requires the win to exceed three times the total line
 * bet and not be an extra-win type.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot119
{
	class Slot119RandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        const int WinMultiplier = 3;

        public Slot119RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false) : base(slotSceneProvider, stateMachine, isMultipler)
        {
        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            if (previous == null || current == null)
                return false;

            if (previous.FreeSpins.Count > 0 || current.FreeSpins.Count > 0)
                return false;

            // Example: 40 lines at bet 10 need a win above 40 × 10 × 3 = 1200.
            return current.WinAmount > current.LinesCount * current.Bet.Value * WinMultiplier && !current.WinType.IsAnyExtraWin();
        }
    }
}
