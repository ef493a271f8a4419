/*
 * Handles a fallen-icons iteration that carries a lock-it-link prize. It plays the jackpot wheel,
 * announces the jackpot win, then animates the jackpot panel and the footer total. An iteration
 * whose LockItLink is the Empty model passes through with no effect.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;
using TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors;
using TelmeRia.Slot.Slot.Slot245.LockItLink;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot288.Wheel;

public class Slot288WheelIterationProcessor : ISlot245FallenIconsIterationProcessor
{
    private readonly JackpotPanelItemAnimationController _itemAnimationController;
    private readonly IMachineOpenPopupManager _machineOpenPopupManager;
    private readonly IFooterFreeSpinsTotalWinController _animationController;
    private readonly IEventAggregator _eventAggregator;

    public Slot288WheelIterationProcessor(JackpotPanelItemAnimationController itemAnimationController,
        IMachineOpenPopupManager machineOpenPopupManager,
        IFooterFreeSpinsTotalWinController animationController,
        IEventAggregator eventAggregator)
    {
        _itemAnimationController = itemAnimationController;
        _machineOpenPopupManager = machineOpenPopupManager;
        _animationController = animationController;
        _eventAggregator = eventAggregator;
    }

    public async Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        
        if (iteration.LockItLink != Slot245LockItLinkModel.Empty)
        {
            // Start and End bracket the wheel popup so that listeners, such as the sound
            // component, can pause and resume re-spin audio around it.
            _eventAggregator.SendMessage(new Slot288WheelEvents.Start());
            await _machineOpenPopupManager.OpenPopupAsync<Slot288WheelController, Slot245LockItLinkModel, Monosyne.Unit>(
                iteration.LockItLink, token, BlockingActionCommandType.PlayPopup);
            _eventAggregator.SendMessage(new Slot288WheelEvents.End());
            
            var winItem = iteration.LockItLink.WonPrize;
            // The Won event carries a Task; awaiting it keeps the panel animation and footer
            // update from starting until that task finishes.
            var win = new JackpotEvents.Won(winItem.JackpotId, winItem.Win, winItem.JackpotMultiplier.Multiplier);
            _eventAggregator.SendMessage(win);
            await win.Task;
                
            token.ThrowIfCancellationRequested();
            await _itemAnimationController.AnimAsync(winItem.JackpotId, token);
            // The footer counts up from its current total by this prize's TotalWin; for example,
            // 500 shown plus a TotalWin of 200 animates to 700.
            _animationController.StartDigitAnimation(_animationController.CurrentTotalWin + winItem.TotalWin);
        }
    }
}
