/*
 * Decides when the random slot sounds may play for slot 398. A spin qualifies only if its win is
 * more than twice the bet total and is not an extra win. The bet total is the bet multiplier in
 * multiplier mode, and the line count otherwise.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot398.Sounds {
    public class Slot398RandomSlotSoundsComponent : RandomSlotSoundsComponent {
        /// <summary>
        /// The number of bet totals a win must exceed before sounds run.
        /// </summary>
        private const int TotalBetWinFactor = 2;

        public Slot398RandomSlotSoundsComponent(
            ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false)
            : base(slotSceneProvider, stateMachine, isMultipler) {
        }

        /// <summary>
        /// The comparison is strict. Example with 20 lines, bet value 5 and no multiplier mode: the
        /// threshold is 20 * 2 * 5 = 200, so a win of 200 fails and a win of 201 passes. `previous`
        /// is not consulted.
        /// </summary>
        protected override bool CanRun(SpinResponse current, SpinResponse previous) {
            // `BetMultiplier` is cast to long, so any fractional part is dropped before the
            // multiplication.
            long amount = _isMultipler ? (long)current.BetMultiplier : current.LinesCount;
            return current.WinAmount > amount * TotalBetWinFactor * current.Bet.Value &&
                   !ExtraWinHelper.IsAnyExtraWin(current.WinType);
        }
    }
}
