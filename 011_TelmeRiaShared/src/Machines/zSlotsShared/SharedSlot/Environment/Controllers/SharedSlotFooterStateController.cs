/*
 * Drives the footer's spin button and menu buttons from the spin state and the view state. Each
 * spin-state change decides whether the menu buttons are active and maps the state to a
 * FooterState for the spin button. A view state other than Clear disables everything, and Clear
 * asks the spin-state provider to refresh. The last applied state is kept in _footerState.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using Slots.Common;
using Slots.Common.Controllers;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotFooterStateController : ControllerBase
    {
        private readonly SharedSlotSpinStateProvider _spinStateProvider;
        private readonly TelmeRia.Shared.SharedSlot.Environment.Footer.SharedSlotBottomPanelController _footer;
        private readonly SharedSlotViewStateProvider _viewStateProvider;

        private FooterState _footerState;

        public SharedSlotFooterStateController(TelmeRia.Shared.SharedSlot.Environment.Footer.SharedSlotBottomPanelController footer,
            SharedSlotSpinStateProvider spinStateProvider, SharedSlotViewStateProvider viewStateProvider)
        {
            _footer = footer;
            _spinStateProvider = spinStateProvider;
            _viewStateProvider = viewStateProvider;
        }

        /// <summary>
        /// Handlers are attached before RefreshState runs; if free spins are already active, the
        /// spin button starts disabled.
        /// </summary>
        protected override Task OnInitializeAsync()
        {
            _spinStateProvider.SpinStateChanged += OnSpinStateChanged;
            _viewStateProvider.ViewStateChanged += OnViewStateChanged;

            _spinStateProvider.RefreshState();
            if (_spinStateProvider.IsFreeSpins)
            {
                ChangeState(FooterState.DisableSpin);
            }

            return Task.CompletedTask;
        }

        private void OnSpinStateChanged(SharedSlotSpinState obj)
        {
            // Menu buttons are active only when a spin can start, no auto or free spins run, and
            // the view is not blocked.
            var menuActive = _spinStateProvider.CanSpin() && !_spinStateProvider.IsAutoSpins &&
                               !_spinStateProvider.IsFreeSpins && !_viewStateProvider.IsViewBlocked();

            _footer.ChangeFooterButtonsState(menuActive);
            // During auto spins or a blocked view, the spin button keeps its current state.
            if (_spinStateProvider.IsAutoSpins || _viewStateProvider.IsViewBlocked())
            {
                return;
            }

            // States not listed here leave the spin button unchanged.
            switch (_spinStateProvider.CurrentState)
            {
                case SharedSlotSpinState.SpinReady:
                    ChangeState(FooterState.EnableSpin);
                    break;
                case SharedSlotSpinState.SpinReelsStopped:
                    ChangeState(FooterState.DisableSpin);
                    break;
                case SharedSlotSpinState.SpinRequestFinished:
                    ChangeState(FooterState.EnableStop);
                    break;
                case SharedSlotSpinState.SpinStarted:
                    ChangeState(FooterState.DisableSpin);
                    break;
                case SharedSlotSpinState.StopPressed:
                    ChangeState(FooterState.DisableStop);
                    break;
            }
        }

        private void OnViewStateChanged(SharedSlotViewState state)
        {
            Log.Info(
                $"[SharedSlotFooterStateController] View state changed to {state}, updating footer state accordingly.");

            // Clear re-derives the footer from the spin state; any other view state disables the
            // menu and the spin button.
            if (state == SharedSlotViewState.Clear)
            {
                _spinStateProvider.RefreshState();
                return;
            }

            _footer.ChangeFooterButtonsState(false);
            ChangeState(FooterState.DisableSpin);
        }

        private void ChangeState(FooterState state)
        {
            _footerState = state;
            _footer.ChangeSpinButtonState(state);
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Handlers are removed in OnDispose, not OnStop, so they stay attached while the
        /// controller is stopped.
        /// </summary>
        protected override void OnDispose()
        {
            _spinStateProvider.SpinStateChanged -= OnSpinStateChanged;
            _viewStateProvider.ViewStateChanged -= OnViewStateChanged;
        }
    }
}
