/*
 * Runs the auto-spin loop of a shared slot machine. Once the SDK wrapper reports the machine is
 * initialized, it ties spin-button hold and press to an auto-spin panel and listens for auto-spin
 * start, end and stop events. It also reacts to spin-state and free-spin changes from the spin
 * state provider. Each time a spin's reward cycle finishes, it checks whether another spin may run
 * and consults the out-of-coins check. It then either requests a spin and lowers the remaining
 * count, or ends the auto-spin session. OnDispose detaches the same handlers that
 * OnMachineInitialized attaches.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using TelmeRia.Shared.SharedSlot.Environment.OutOfCoins;
using TelmeRia.Shared.SharedSlot.Events;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer.AutoSpin;
using Core;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Events;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotAutoSpinsController :
        ControllerBase,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.End>,
        IListener<FooterEvents.StopAutoSpinPressed>,
        IListener<ReelsEvents.Touch>
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _spinStateProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly SharedSlotBottomPanelController _bottomPanelController;
        private readonly ISharedSlotOutOfCoinsChecker _outOfCoinsChecker;

        /// <summary>
        /// Created only when the auto-spin feature is enabled, so it stays null otherwise;
        /// OnPanelHide therefore uses null-conditional access.
        /// </summary>
        private AutoSpinPanelView _autoSpinPanelView;

        /// <summary>
        /// Serializes the async spin-state and readiness handlers so that their checks and count
        /// changes do not interleave.
        /// </summary>
        private readonly SemaphoreSlim _spinLock = new(1, 1);
        /// <summary>
        /// Remaining auto-spins. It is set from the start and end events, zeroed on stop, and
        /// lowered by one before each requested spin.
        /// </summary>
        private int _autoSpinCount;

        /// <summary>
        /// Set when a spin was due but the provider reported it could not spin yet.
        /// OnSpinStateChanged retries only while this is set, and it is cleared once a spin
        /// proceeds.
        /// </summary>
        private bool _waitSpinState;

        public SharedSlotAutoSpinsController(
            SharedSlotSdkWrapper sharedSlotSdkWrapper,
            SharedSlotSpinStateProvider spinStateProvider,
            IEventAggregator eventAggregator,
            SharedSlotBottomPanelController bottomPanelController,
            ISharedSlotOutOfCoinsChecker outOfCoinsChecker)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _spinStateProvider = spinStateProvider;
            _eventAggregator = eventAggregator;
            _bottomPanelController = bottomPanelController;
            _outOfCoinsChecker = outOfCoinsChecker;
            // All other subscriptions are deferred until OnMachineInitialized runs.
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }
        
        protected override Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            // The panel view and spin-button handlers exist only when the feature flag is on;
            // OnDispose checks the same flag before detaching them.
            if (_bottomPanelController.IsAutoSpinsFeatureEnabled)
            {
                _autoSpinPanelView = new AutoSpinPanelView(_bottomPanelController.Footer.SlotFooter, _eventAggregator);
                _bottomPanelController.SpinButtonHold += OnPanelShow;
                _bottomPanelController.SpinButtonPress += OnPanelHide;
            }

            _spinStateProvider.FreeSpinsStarted += OnFreeSpinsStarted;
            _spinStateProvider.FreeSpinsEnded += OnFreeSpinsEnded;
            _spinStateProvider.SpinStateChanged += OnSpinStateChanged;
            // The end of a spin's reward cycle triggers the next auto-spin; the payload is
            // ignored.
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REWARD_CYCLE_FINISHED",
                _ => OnReelsReadyToSpin());
            // Registered last, so auto-spin, footer and reel events are handled only after the
            // provider and SDK subscriptions are in place.
            _eventAggregator.AddListener(this);
        }

        private void OnPanelShow()
        {
            // Holding spin during free spins does not open the panel.
            if (_spinStateProvider.IsFreeSpins)
            {
                return;
            }

            _eventAggregator.SendMessageAsync(new AutoSpinPanelShowEvent(true));
            _eventAggregator.SendMessageAsync(new FooterEvents.LongSpinPressed());
            _autoSpinPanelView.Show();
        }

        private void OnPanelHide()
        {
            _eventAggregator.SendMessageAsync(new AutoSpinPanelShowEvent(false));
            // Null-conditional because the reel-touch event also reaches this handler, even when
            // the feature flag is off and no view exists.
            _autoSpinPanelView?.Hide();
        }

        private void OnAutoSpinsStarted(AutoSpinEvents.Start message)
        {
            _spinStateProvider.IsAutoSpins = true;
            _autoSpinCount = (int)message.Count;
            _autoSpinPanelView?.Hide();
            // Starts the loop at once instead of waiting for a reward cycle to finish.
            OnReelsReadyToSpin();
        }

        private void OnAutoSpinsEnded(AutoSpinEvents.End message)
        {
            _spinStateProvider.IsAutoSpins = false;
            // The count carried by the end event replaces the remaining count; this controller
            // itself always sends End(0).
            _autoSpinCount = (int)message.Count;
            _spinStateProvider.RefreshState();
        }
        
        private void OnStopAutoSpinsPressed()
        {
            _spinStateProvider.IsAutoSpins = false;
            _autoSpinCount = 0;
            _spinStateProvider.RefreshState();
        }

        public void Handle(AutoSpinEvents.Start message)
        {
            OnAutoSpinsStarted(message);
        }

        public void Handle(AutoSpinEvents.End message)
        {
            OnAutoSpinsEnded(message);
        }

        public void Handle(FooterEvents.StopAutoSpinPressed message)
        {
            OnStopAutoSpinsPressed();
        }
        
        public void Handle(ReelsEvents.Touch message)
        {
            OnPanelHide();
        }
        
        private void OnFreeSpinsStarted()
        {
        }

        private void OnFreeSpinsEnded()
        {
            // Auto-spins that free spins interrupted resume here with the remaining count. The
            // loop is restarted because OnReelsReadyToSpin skipped spins while IsFreeSpins was
            // set.
            if (_spinStateProvider.IsAutoSpins)
            {
                _eventAggregator.SendMessageAsync(new AutoSpinEvents.Resume(_autoSpinCount));
                OnReelsReadyToSpin();
            }
        }

        [SuppressMessage("Usage", "VSTHRD100", Justification = "Async void is required for event subscription.")]
        private async void OnSpinStateChanged(SharedSlotSpinState state)
        {
            Log.Debug($"[SharedSlotAutoSpinsController] Spin state changed to {state}, " +
                      $"_waitSpinState {_waitSpinState} and can spin - {_spinStateProvider.CanSpin()}");
            using (await _spinLock.LockAsync())
            {
                // Retries only when an earlier attempt was blocked by the spin state; other state
                // changes do nothing.
                if (_waitSpinState && _spinStateProvider.CanSpin())
                {
                    OnReelsReadyToSpin();
                }
            }
        }

        [SuppressMessage("Usage", "VSTHRD100", Justification = "Async void is required for event subscription.")]
        private async void OnReelsReadyToSpin()
        {
            using (await _spinLock.LockAsync())
            {
                // When not auto-spinning, or during free spins, no spin is requested and
                // _waitSpinState is left unchanged.
                if (!_spinStateProvider.IsAutoSpins || _spinStateProvider.IsFreeSpins)
                {
                    Log.Debug($"[SharedSlotAutoSpinsController] Autospins {_spinStateProvider.IsAutoSpins} Fs {_spinStateProvider.IsFreeSpins}");
                    return;
                }

                if (!_spinStateProvider.CanSpin())
                {
                    Log.Debug($"[SharedSlotAutoSpinsController] spin state {_spinStateProvider.CurrentState}");
                    // Remember the blocked attempt so that the next spin-state change retries it.
                    _waitSpinState = true;
                    return;
                }

                _waitSpinState = false;

                Log.Debug("[SharedSlotAutoSpinsController] Proceeding with next autospin spin...");
                // If the out-of-coins flow reports true, the session ends with a zero count
                // instead of spinning.
                if (await _outOfCoinsChecker.TryCheckOutOfCoinsFlow())
                {
                    _eventAggregator.SendMessageAsync(new AutoSpinEvents.End(0)); //do not wait for response
                    return;
                }

                // Example: with 2 left, this pass sends CountUpdate(2) and a spin request, leaving
                // 1. After the next reward cycle it sends CountUpdate(1), leaving 0. The following
                // pass ends the session with End(0).
                if (_autoSpinCount > 0)
                {
                    DecreaseCount();
                    _eventAggregator.SendMessageAsync(new RequestSpinEvent());
                }
                else
                {
                    _eventAggregator.SendMessageAsync(new AutoSpinEvents.End(0)); //do not wait for response
                }
            }
        }

        private void DecreaseCount()
        {
            // Post-decrement: the update carries the value before it is lowered, so with 3 left it
            // sends 3 and the field becomes 2.
            _eventAggregator.SendMessageAsync(new AutoSpinEvents.CountUpdate(_autoSpinCount--));
        }
        
        protected override void OnStop()
        {
            // Stop only detaches from the event aggregator; the SDK and provider handlers are
            // removed in OnDispose.
            _eventAggregator.RemoveListener(this);
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;

            if (_bottomPanelController.IsAutoSpinsFeatureEnabled)
            {
                _bottomPanelController.SpinButtonHold -= OnPanelShow;
                _bottomPanelController.SpinButtonPress -= OnPanelHide;
            }

            _spinStateProvider.FreeSpinsStarted -= OnFreeSpinsStarted;
            _spinStateProvider.FreeSpinsEnded -= OnFreeSpinsEnded;
            _spinStateProvider.SpinStateChanged -= OnSpinStateChanged;
        }
    }
}
