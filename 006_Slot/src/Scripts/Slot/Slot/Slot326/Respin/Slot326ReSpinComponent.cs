/*
 * Keeps the sticky icons controller in step with the game state machine during respins. Subscribe
 * hooks three state events: entering init game initializes the controller, leaving the stop state
 * shows sticky icons when the previous response still had respins, and entering make-request
 * unsticks icons when the previous board was full. Ended messages also unstick icons and write the
 * current response's FreeSpinsAmount into the footer as the total win. Unsubscribe detaches the
 * same three handlers before the base unsubscribe, so the pairs must be edited together.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    public class Slot326ReSpinComponent : ListenerSlotComponent, IListener<Ended>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlot326StickyIconsController _stickyIconsController;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly ISpinStopFooter _footer;

        public Slot326ReSpinComponent(IGameStateMachine<SpinResponse> stateMachine,  ISlot326StickyIconsController stickyIconsController, IResponseProvider<SpinResponse> spinResponseProvider, ISpinStopFooter footer)
        {
            _stateMachine = stateMachine;
            _stickyIconsController = stickyIconsController;
            _spinResponseProvider = spinResponseProvider;
            _footer = footer;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetInitGame().ParamedEntered += OnInitGame;
            // Runs as the stop state is left, after the reels have stopped, rather than on
            // entering it.
            _stateMachine.GetStop().ParamedExited += AfterSlotStop;
            _stateMachine.GetMakeRequest().ParamedEntered += BeforeReelStart;
        }

        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            _stickyIconsController.Initialize();
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().ParamedEntered -= OnInitGame;
            _stateMachine.GetStop().ParamedExited -= AfterSlotStop;
            _stateMachine.GetMakeRequest().ParamedEntered -= BeforeReelStart;
            base.Unsubscribe();
        }

        public void Handle(Ended message)
        {
            _stickyIconsController.UnstickIcons();
            // The footer's total win comes from the current response's FreeSpinsAmount, cast to
            // long.
            _footer.SetTotalWin((long)_spinResponseProvider.Current.FreeSpinsAmount);
        }

        private void AfterSlotStop(SpinResponse current, SpinResponse previous)
        { 
            // Full-board status is taken from the response that just stopped, while the show
            // decision below uses the previous one.
            var isFullBoard = _stickyIconsController.IsFullBoard(current);
            // The respin state is read from the previous response: previous ReSpinCount 2 shows
            // the icons, 0 shows nothing even if the current board is full.
            if (previous.ReSpinCount > 0)
            {
                _stickyIconsController.ShowStickyIcons(isFullBoard);
            }
       }

        // user click spin before anim of removing icons is finished, so we need to remove icons
        private void BeforeReelStart(SpinResponse current, SpinResponse previous)
        {
            // The previous response is the board still on screen; if it was not full, there is
            // nothing to clear before the new request.
            if (!_stickyIconsController.IsFullBoard(previous))
            {
                return;
            }

            _stickyIconsController.UnstickIcons();
        }
    }
}
