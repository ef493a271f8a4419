/*
 * Keeps the shared slot's viewport in step with the host screen view. The options provider's
 * current ScreenView rectangle is serialized twice with identical values, as viewportRect and
 * rectTransform, and sent as an ON_VIEWPORT_UPDATE machine event. It is sent on initialize, again
 * when the machine is initialized, and on each display-mode change after that.
 */
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Monosyne;
using Monosyne.Platform;
using Newtonsoft.Json;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotPositioningController : ControllerBase
    {
        private readonly SharedSlotOptionsProvider _optionsProvider;
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly Game _game;

        public SharedSlotPositioningController(SharedSlotSdkWrapper sharedSlotSdkWrapper, Game game, SharedSlotOptionsProvider optionsProvider)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _game = game;
            _optionsProvider = optionsProvider;
            
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            RefreshScreenCoords();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            // Display-mode changes are only tracked after MachineInitialized.
            _game.GameView.DisplayModeChange += OnDisplayModeChange;
            RefreshScreenCoords();
        }

        private void OnDisplayModeChange(DisplayMode obj)
        {
            RefreshScreenCoords();
        }

        private void RefreshScreenCoords()
        {
            // A view at (0, 40) sized 1080 by 1800 yields
            // {"viewportRect":{"x":0,"y":40,"width":1080,"height":1800}} followed by a
            // rectTransform object with the same four values.
            var screenView = _optionsProvider.ScreenView;
            var value = JsonConvert.SerializeObject(new
            {
                viewportRect = new { x = screenView.X, y = screenView.Y, width = screenView.Width, height = screenView.Height },
                rectTransform = new { x = screenView.X, y = screenView.Y, width = screenView.Width, height = screenView.Height }
            });

            _sharedSlotSdkWrapper.Send(new SharedSlotEvent(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.ON_VIEWPORT_UPDATE, value));
        }
        
        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
            _game.GameView.DisplayModeChange -= OnDisplayModeChange;
        }
    }
}
