/*
 * Runs after a respin stop. When the board is full and respins have not ended, the footer goes to
 * idle stop. A full board then plays a sequence: the "grid_filled" popup, collection of sticky
 * chip values, a reset popup whose state depends on whether prizes are doubled, and an icon reset
 * for the respin slot mode. Without a full board, the worker returns right after the footer check.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot326.SlotSwitcher;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Workers
{
    public class Slot333StopToRespinTransitionControllerWorker : IWorker
    {
        private const string GridFilledState = "grid_filled";
        /// <summary>
        /// The two reset states are alternatives: the doubled-prize condition picks which one
        /// follows collection.
        /// </summary>
        private const string GridFilledResetDoublePrizeState = "grid_reset_1_2";
        private const string GridFilledResetNormalPrizeState = "grid_reset_3";
        
        private readonly ISpinStopFooter _footer;
        private readonly ICondition _isReSpinFullBoard;
        private readonly ICondition _isReSpinsEnd;
        private readonly ISlot326ReSpinPopupController _popup;
        private readonly ISlot326StickyIconsController _sticky;
        private readonly Slot326SlotSwitcherComponent _switcher;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly ICondition _isReSpinWithDoubledPrizes;
        
        public Slot333StopToRespinTransitionControllerWorker(IConditionProvider conditionProvider, 
            ISpinStopFooter footer, ISlot326ReSpinPopupController popup, ISlot326StickyIconsController sticky,
            Slot326SlotSwitcherComponent switcher, ISlotSwitcherModesEngineConfig switcherConfig)
        {
            _footer = footer;
            _popup = popup;
            _sticky = sticky;
            _switcher = switcher;
            _switcherConfig = switcherConfig;
            _isReSpinFullBoard = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinFullBoard);
            _isReSpinWithDoubledPrizes = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinWithDoubledPrizes);
            _isReSpinsEnd = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            // The combined condition holds only when the board is full and the respins-end
            // condition is not satisfied. So a full board on the final respin skips idle stop.
            if ((_isReSpinFullBoard.And(_isReSpinsEnd.GetInverted())).IsSatisfied())
            {
                _footer.ToIdleStop();
            }
            
            // Returning here skips every popup, the collection and the icon reset.
            if (!_isReSpinFullBoard.IsSatisfied())
            {
                return;
            }
            
            await _popup.ShowFullBoardPopupAsync(GridFilledState, token);
        
            // Chip values are collected after the grid-filled popup and before the reset popup, so
            // collection finishes before the grid reset state plays.
            await _sticky.CollectChipValuesAsync(token);
            
            // Doubled prizes select "grid_reset_1_2"; otherwise "grid_reset_3" is shown.
            if (_isReSpinWithDoubledPrizes.IsSatisfied())
            {
                await _popup.ShowFullBoardPopupAsync(GridFilledResetDoublePrizeState, token);
            }
            else
            {
                await _popup.ShowFullBoardPopupAsync(GridFilledResetNormalPrizeState, token);
            }

            // Icons reset last, after every popup has finished, using the respin slot mode from
            // the switcher config.
            _switcher.ResetIcons(_switcherConfig.RespinSlotMode);
        }
    }
}
