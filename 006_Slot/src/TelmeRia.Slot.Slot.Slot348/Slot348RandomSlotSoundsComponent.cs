/*
 * Adds slot-specific gating to RandomSlotSoundsComponent. CanRun allows random sounds only for a
 * large enough win in regular spins, with no extra win, and before the progression completes.
 */
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot348
{
    public class Slot348RandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        private const int TotalBetWinFactor = 2;
        private readonly ICondition _baseGame;
        private readonly ICondition _progressionComplete;

        public Slot348RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, IConditionProvider conditionProvider, bool isMultipler = false)
            : base(slotSceneProvider, stateMachine, isMultipler)
        {
            _baseGame = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
            _progressionComplete = conditionProvider.GetCondition<ICondition>(Slot348ConditionConstants.IsProgressionComplete);
        }

        /// <summary>
        /// The threshold is multiplier × 2 × bet, where multiplier is BetMultiplier when the
        /// multiplier flag is set and LinesCount otherwise, and the win must exceed it strictly.
        /// Example: 4 lines and a bet of 10 give 80, so a win of 80 fails and 81 passes.
        /// </summary>
        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            var multiplier = _isMultipler ? current.BetMultiplier.Value : current.LinesCount;
            return current.WinAmount > multiplier * TotalBetWinFactor * current.Bet.Value &&
                !ExtraWinHelper.IsAnyExtraWin(current.WinType) &&
                _baseGame.IsSatisfied() && !_progressionComplete.IsSatisfied();
        }
    }
}
