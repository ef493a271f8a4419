/*
 * Automatically requests the next spin while the machine is in free spins or respins. The SDK's
 * popup-closed and feature-restored messages set the spin-state provider's IsFreeSpins flag. A
 * feature start, a finished reward cycle or a spin-state change then leads to OnReelsReadyToSpin,
 * which sends a RequestSpinEvent if the provider says a spin is possible. When no spin is possible
 * yet, the controller records that it is waiting, and the next change to a spinnable state sends
 * the request instead. The reward-cycle subscription is made in the constructor, while the other
 * SDK subscriptions wait for MachineInitialized.
 */
using System;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using TelmeRia.Shared.SharedSlot.Events;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;
using XLog;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotFreeSpinsController : ControllerBase
    {
        private readonly Slots.Common.IEventAggregator _eventAggregator;
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _spinStateProvider;
        private readonly ISharedSlotSpinStateAggregator _spinStateAggregator;

        /// <summary>
        /// Set when a free spin was due but the provider could not spin yet; OnSpinStateChanged
        /// checks it to send the deferred request, and it is cleared once a request goes out.
        /// </summary>
        private bool _waitSpinState;
        /// <summary>
        /// Guards _waitSpinState together with the CanSpin check, so the check and the flag update
        /// or request happen as one step.
        /// </summary>
        private readonly object _spinLock = new object();
        
        public SharedSlotFreeSpinsController(SharedSlotSdkWrapper sharedSlotSdkWrapper, IEventAggregator eventAggregator,
            SharedSlotSpinStateProvider spinStateProvider, ISharedSlotSpinStateAggregator spinStateAggregator)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _eventAggregator = eventAggregator;
            _spinStateProvider = spinStateProvider;
            _spinStateAggregator = spinStateAggregator;

            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
            _spinStateProvider.SpinStateChanged += OnSpinStateChanged;

            // The payload is ignored: each finished reward cycle just runs the free-spin check,
            // which does nothing outside free spins.
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.SPIN_REWARD_CYCLE_FINISHED, jsonData => OnReelsReadyToSpin());
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            // A restored feature can only turn free spins on; it never turns them off.
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.REELS_FEATURE_RESTORED, OnReelsFeature);
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.POPUP_CLOSED, OnPopupClosed);
        }

        /// <summary>
        /// Free-spin and respin starts both count as free spins here, and so do both kinds of
        /// finish; any other popup type leaves the flag unchanged.
        /// </summary>
        private void OnPopupClosed(string jsonData)
        {
            var reelsFeature = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);
            switch (reelsFeature.Type)
            {
                case ReelsFeatureDto.FREE_SPIN_STARTED:
                case ReelsFeatureDto.RESPIN_STARTED:
                    OnFreeSpinsBegin();
                    break;
                
                case ReelsFeatureDto.FREE_SPINS_FINISHED:
                case ReelsFeatureDto.RESPIN_FINISH:
                    OnFreeSpinsFinished();
                    break;
            }
        }

        private void OnReelsFeature(string jsonData)
        {
            var reelsFeature = JsonConvert.DeserializeObject<ReelsFeatureDto>(jsonData);
            if (reelsFeature.IsFreeSpinsOrRespins())
            {
                OnFreeSpinsBegin();
            }
        }

        private void OnFreeSpinsBegin()
        {
            // The flag must be set before OnReelsReadyToSpin, which returns at once while it is
            // false.
            _spinStateProvider.IsFreeSpins = true;
            OnReelsReadyToSpin();
        }

        private void OnFreeSpinsFinished()
        {
            _spinStateProvider.IsFreeSpins = false;
        }

        private void OnSpinStateChanged(SharedSlotSpinState state)
        {
            Log.Debug($"[SharedSlotFreeSpinsController] Spin state changed to {state}, _waitSpinState {_waitSpinState} and can spin - {_spinStateProvider.CanSpin()}");
            
            lock (_spinLock)
            {
                // Returns without spinning unless a spin was deferred earlier and the new state
                // allows one.
                if (!_waitSpinState || !_spinStateProvider.CanSpin())
                    return;
            }
            OnReelsReadyToSpin();
        }

        private void OnReelsReadyToSpin()
        {
            // Outside free spins nothing is requested, and _waitSpinState keeps its earlier value.
            if (!_spinStateProvider.IsFreeSpins)
                return;
            
            lock (_spinLock)
            {
                if (!_spinStateProvider.CanSpin())
                {
                    Log.Debug($"[SharedSlotFreeSpinsController] spin state {_spinStateProvider.CurrentState}");
                    _waitSpinState = true;
                    return;
                }
                
                // Clearing the flag stops a later state change from sending a second request for
                // the same spin.
                _waitSpinState = false;
                _eventAggregator.SendMessageAsync(new RequestSpinEvent());
            }
        }

        protected override void OnStop()
        {
           
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
            _spinStateAggregator.ReelsReadyToSpin -= OnReelsReadyToSpin;
            _spinStateProvider.SpinStateChanged -= OnSpinStateChanged;
        }
    }
}
