/*
 * Runs the end-of-respins transition. It fixes the win amount to report, shows the "grid_filled"
 * popup when the board is full, collects the sticky chip values, shows the end popup, and ends the
 * respin mode. Unless free spins are active, it then publishes a win event, and finally puts the
 * footer into idle-spin state. Each step is awaited before the next, so the popups and the
 * collection play one after another.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Workers
{
    public class Slot333EndReSpinTransitionControllerControllerWorker : IWorker
    {
        private const string GridFilledState = "grid_filled";
        
        private readonly ISlot326StickyIconsController _sticky;
        private readonly ISlot326ReSpinPopupController _popup;
        private readonly IRespinController _controller;

        private readonly ICondition _isReSpinFullBoard;
        private readonly ICondition _hasFreeSpins;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IEventPublisher _publisher;
        private readonly ISpinStopFooter _footer;

        public Slot333EndReSpinTransitionControllerControllerWorker(IConditionProvider conditionProvider, 
            IRespinController controller, ISlot326ReSpinPopupController popup, 
            ISlot326StickyIconsController sticky, IResponseProvider<SpinResponse> responseProvider, 
            IEventPublisher publisher, ISpinStopFooter footer)
        {
            _popup = popup;
            _controller = controller;
            _sticky = sticky;
            _responseProvider = responseProvider;
            _publisher = publisher;
            _footer = footer;
            _isReSpinFullBoard = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinFullBoard);
            // This worker reads the full-board condition through a shared constant and the
            // free-spins condition through a literal name.
            _hasFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The amount is captured before any popup plays. A positive FreeSpinsAmount is used,
            // otherwise CollapsingWinAmount; for example, 0 and 150 give 150.
            var winAmount = _responseProvider.Current.FreeSpinsAmount > 0 ? (long)_responseProvider.Current.FreeSpinsAmount : _responseProvider.Current.CollapsingWinAmount;
            
            // The full-board popup appears only when the board is full; otherwise the flow goes
            // straight to collection.
            if (_isReSpinFullBoard.IsSatisfied())
            {
                await _popup.ShowFullBoardPopupAsync(GridFilledState, token);
            }

            await _sticky.CollectChipValuesAsync(token);
            
            await _popup.ShowEndPopupAsync(token);
        
            // The respin mode ends only after the end popup has finished.
            _controller.EndRespin();

            if (!_hasFreeSpins.IsSatisfied())
            {
                // The win is reported only when free spins are not active. The message task is not
                // awaited, so the footer change does not wait on it.
                _publisher.SendMessageAsync(new SlotEvents.Win(winAmount, 0));
            }
            
            // The footer is set to idle spin in every case, as the last step.
            _footer.ToIdleSpin();
        }
    }
}
