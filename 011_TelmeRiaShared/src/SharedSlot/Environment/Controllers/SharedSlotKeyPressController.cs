/*
 * Forwards player input between the host game and the shared slot SDK once the machine is
 * initialized. Touch down, move and up events from the platform touch panel go to the SDK as INPUT
 * pointer events, with coordinates made relative to the screen view, unless the view is blocked or
 * input is disabled. In the other direction, unhandled gestures that the SDK reports in the reels
 * area become host events: a swipe requests a spin and a touch sends a reels Touch event. Touch
 * panel handlers and SDK subscriptions are attached only after MachineInitialized, so no input is
 * forwarded before that.
 */
using TelmeRia.Shared.SharedSlot.Events;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Monosyne;
using Monosyne.Input;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotKeyPressController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _spinStateProvider;
        private readonly SharedSlotViewController _sharedSlotViewController;
        private readonly SharedSlotViewStateProvider _viewStateProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Game _game;
        private readonly SharedSlotOptionsProvider _optionsProvider;
        /// <summary>
        /// Origin of the screen view; falls back to 0 when no options provider was injected, so
        /// coordinates then pass through unchanged.
        /// </summary>
        private int _screenViewX => _optionsProvider?.ScreenView.X ?? 0;
        private int _screenViewY => _optionsProvider?.ScreenView.Y ?? 0;

        public SharedSlotKeyPressController(SharedSlotSdkWrapper sharedSlotSdkWrapper, SharedSlotSpinStateProvider spinStateProvider,
            IEventAggregator eventAggregator, Game game, SharedSlotViewController sharedSlotViewController, SharedSlotViewStateProvider viewStateProvider, SharedSlotOptionsProvider optionsProvider)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _spinStateProvider = spinStateProvider;
            _eventAggregator = eventAggregator;
            _game = game;
            _sharedSlotViewController = sharedSlotViewController;
            _viewStateProvider = viewStateProvider;
            _optionsProvider = optionsProvider;
            
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            SubscribeEvents();
            SubscribeKeyEvents();
        }

        private void SubscribeEvents()
        {
            // The gesture type id is matched as a plain string; ids other than Swipe and Touch are
            // ignored.
            _sharedSlotSdkWrapper.Subscribe(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.REELS_AREA_UNHANDLED_GESTURE, jsonData =>
            {
                var unHandledGesture = JsonConvert.DeserializeObject<ReelsAreaUnhandledGestureDto>(jsonData);
                switch (unHandledGesture.type.typeId)
                {
                    case "Swipe":
                        OnSwipeGesture();
                        break;
                    case "Touch":
                        OnTapGesture();
                        break;
                }
            });
        }
        
        private void SubscribeKeyEvents()
        {
            _game.Platform.TouchPanel.Up += OnTouchUp;
            _game.Platform.TouchPanel.Down += OnTouchDown;
            _game.Platform.TouchPanel.Move += OnTouchMove;
        }

        /// <summary>
        /// True only while a spin has started and the view state provider reports the view as not
        /// blocked; pointer events are dropped in that case.
        /// </summary>
        private bool IsInputDisabled()
        {
            return _spinStateProvider.CurrentState == SharedSlotSpinState.SpinStarted && !_viewStateProvider.IsViewBlocked();
        }

        private void OnTouchUp(Touch down, Touch up)
        {
            // The view controller's blocked flag and the spin-state rule are checked for each of
            // the three pointer events.
            if (_sharedSlotViewController.IsViewBlocked || IsInputDisabled())
                return;
            
            var payload = CreateTouchPayload(up.ScreenLocation.X, up.ScreenLocation.Y);
            
            _sharedSlotSdkWrapper.Send(new SharedSlotEvent(SharedSlotEventKeys.INPUT, SharedSlotEventKeys.POINTER_UP, payload));
        }

        private void OnTouchDown(Touch down)
        {
            if (_sharedSlotViewController.IsViewBlocked || IsInputDisabled())
                return;
            
            var payload = CreateTouchPayload(down.ScreenLocation.X, down.ScreenLocation.Y);
            
            _sharedSlotSdkWrapper.Send(new SharedSlotEvent(SharedSlotEventKeys.INPUT, SharedSlotEventKeys.POINTER_DOWN, payload));
        }

        private void OnTouchMove(Touch down, Touch move)
        {
            if (_sharedSlotViewController.IsViewBlocked || IsInputDisabled())
                return;
            
            var payload = CreateTouchPayload(move.ScreenLocation.X, move.ScreenLocation.Y);
            
            _sharedSlotSdkWrapper.Send(new SharedSlotEvent(SharedSlotEventKeys.INPUT, SharedSlotEventKeys.POINTER_MOVE, payload));
        }

        /// <summary>
        /// Converts screen pixels to SDK coordinates by subtracting the screen view origin; a touch
        /// at (500, 300) with the view at (100, 50) is sent as {"location":{"x":400,"y":250}}.
        /// </summary>
        private string CreateTouchPayload(int x, int y)
        {
            var value = JsonConvert.SerializeObject(new { location = new { x = x - _screenViewX, y = y - _screenViewY } });
            return value;
        }
        
        private void OnSwipeGesture()
        {
            // A swipe asks for a spin only when no popup is open and the provider says a spin is
            // possible; the request goes through the event aggregator, not to the SDK.
            if (_sharedSlotViewController.IsViewBlocked || _sharedSlotViewController.IsPopupOpened || !_spinStateProvider.CanSpin())
                return;
            
            _eventAggregator.SendMessageAsync(new RequestSpinEvent());
        }

        private void OnTapGesture()
        {
            // A tap has no spin-state check, only the blocked-view and open-popup checks.
            if (_sharedSlotViewController.IsViewBlocked || _sharedSlotViewController.IsPopupOpened)
                return;
            
            _eventAggregator.SendMessageAsync<TelmeRia.Slot.Events.ReelsEvents.Touch>();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Touch handlers are removed here even if MachineInitialized never fired and they were
            // never added.
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
            _game.Platform.TouchPanel.Up -= OnTouchUp;
            _game.Platform.TouchPanel.Down -= OnTouchDown;
            _game.Platform.TouchPanel.Move -= OnTouchMove;
        }
    }
}
