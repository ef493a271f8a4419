/*
 * Opens a popup controller directly, outside the blocking action queue. It shows an invisible
 * global overlay, builds the controller with the given parameters, starts it and awaits its
 * result, then removes the overlay. The public overload ignores the command type, uniqueness,
 * source and instant flags. It returns default instead of the controller's result.
 */
using ZALVETIA.Common.UserInterface.Overlay;
using TelmeRia.Shared.Popups;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;
using System.Threading;
using System.Threading.Tasks;
using OverlaySettings = Slots.Common.Controllers.OverlaySettings;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    [System.Obsolete("Please, avoid using non BAQ approach of opening popups")]
    public class Slot315MachinePopupManager : IMachineOpenPopupManager
    {
        private readonly ILoadingOverlayController _overlayManager;

        private readonly IControllerFactory _controllerFactory;

        public Slot315MachinePopupManager(
            ILoadingOverlayController overlayManager,
            IControllerFactory controllerFactory)
        {
            _overlayManager = overlayManager;
            _controllerFactory = controllerFactory;
        }

        private async Task OpenPopupAsync<TController, TParameters, TResult>(
            TParameters parameters,
            CancellationToken token)
            where TController : ControllerWithResultBase<TResult>
        {
            var tcs = new TaskCompletionSource();

            // The overlay covers both building the controller and its whole run, and is removed
            // when the block exits, also on an exception.
            using (_overlayManager.ShowGlobalOverlay(overlaySettings: OverlaySettings.InvisibleOverlay))
            {
                // Declared inside the overlay block, so the controller is disposed before the
                // overlay is removed.
                using var controller = await _controllerFactory
                    .CreateEx<TController, TParameters>(parameters)
                    .BuildAsync();

                // The token is checked once, after the build; a cancelled flow disposes the
                // controller without starting it.
                if (token.IsCancellationRequested)
                {
                    tcs.SetResult();
                    return;
                }

                controller.Start();

                // Waits until the controller calls Complete; the token is not passed on, so later
                // cancellation is left to the controller.
                await controller.Result;

                tcs.SetResult();
            }
        }

        public async Task<TResult> OpenPopupAsync<TController, TParameters, TResult>(
            TParameters parameters,
            CancellationToken token,
            BlockingActionCommandType commandType,
            bool isUnique = true,
            BlockingActionSource source = BlockingActionSource.Slot,
            bool isInstant = false)
            where TController : ControllerWithResultBase<TResult>
        {
            await OpenPopupAsync<TController, TParameters, TResult>(parameters, token);

            // default(TResult), for example null for a reference type.
            return default;
        }
    }
}
