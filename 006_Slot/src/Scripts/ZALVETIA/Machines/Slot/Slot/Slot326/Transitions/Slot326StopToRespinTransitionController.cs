/*
 * Builds the action played when the game moves from the Stop state to Respins. When the full board
 * respin condition does not hold, it returns an empty action. Otherwise it shows the grid_filled
 * popup, collects all chip values into the footer, shows one of two grid reset popups and resets
 * the slot switcher's icons to the respin mode. Both conditions are read while the action is
 * built, so their values at that moment decide the steps.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot326.SlotSwitcher;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot326.Transitions
{    
    public class Slot326StopToRespinTransitionController : TransitionControllerBase
    {
        /// <summary>
        /// Popup state passed when the doubled prizes condition holds; the next constant is passed
        /// otherwise.
        /// </summary>
        private const string GridFilledResetDoublePrizeState = "grid_reset_1_2";
        private const string GridFilledResetNormalPrizeState = "grid_reset_3";
        private const string GridFilledState = "grid_filled";        
        private readonly IStageHolder _stage;
        private readonly ISlot326ReSpinPopupController _popup;
        private readonly ISlot326StickyIconsController _sticky;
        private readonly Slot326SlotSwitcherComponent _switcher;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly ICondition _isReSpinFullBoard;
        private readonly ICondition _isReSpinWithDoubledPrizes;

        public Slot326StopToRespinTransitionController(IStageHolder stage, ISlot326ReSpinPopupController popup,
            IConditionProvider conditionProvider, ISlot326StickyIconsController sticky,
            Slot326SlotSwitcherComponent switcher, ISlotSwitcherModesEngineConfig switcherConfig)
        {
            _stage = stage;
            _popup = popup;
            _sticky = sticky;
            _switcher = switcher;
            _switcherConfig = switcherConfig;
            _isReSpinFullBoard = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinFullBoard);
            _isReSpinWithDoubledPrizes = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinWithDoubledPrizes);            
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // The stage token is read once here and handed to every task step of the series.
            var sct = _stage.CurrentStage.StageCancellationToken;
            if (!_isReSpinFullBoard.IsSatisfied())
            {
                return new EmptyIntervalAction(0);
            }

            return new SeriesAction(
                new LazyTaskAction(x => _popup.ShowFullBoardPopupAsync(GridFilledState, x), sct),
                new LazyTaskAction(_sticky.CollectChipValuesAsync, sct),                
                _isReSpinWithDoubledPrizes.IsSatisfied()
                    ? new LazyTaskAction(x => _popup.ShowFullBoardPopupAsync(GridFilledResetDoublePrizeState, x), sct)
                    : new LazyTaskAction(x => _popup.ShowFullBoardPopupAsync(GridFilledResetNormalPrizeState, x), sct),
                new FuncIntervalAction(() => _switcher.ResetIcons(_switcherConfig.RespinSlotMode))                
            );           
        }

        /// <summary>
        /// Registers this controller for the StopToRespins transition between the Stop and Respins
        /// states.
        /// </summary>
        protected override TransitionIndex GetTransitionIndex() => TransitionIndex.FromType<StopToRespins<SpinResponse>>("Stop", "Respins");
    }
}
