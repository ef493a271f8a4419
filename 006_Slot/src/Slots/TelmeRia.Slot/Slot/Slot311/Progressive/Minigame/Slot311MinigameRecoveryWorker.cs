/*
 * Recovers a pending minigame. It marks the spin footer busy, asks the server to start the bonus
 * and plays the minigame through its controller, then opens either the result popup or an error
 * popup. ShowMinigamePopupAsync keeps a global loading overlay up while the controller is built
 * and running. A null result, whether from the controller or from an already cancelled token,
 * leads to the same error popup as an AppException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Overlay;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot311.Config.MiniGame;
using TelmeRia.Slot.Slot.Slot311.Progressive.MinigameResult;
using TelmeRia.Slot.Slot.Slot311.Progressive.Progress;
using Core;
using Monosyne;
using Monosyne.Entities;
using Slots.Common.API.Model.Machine;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigameRecoveryWorker : IWorker
    {
        private readonly ILoadingOverlayController _overlayManager;
        private readonly IControllerFactory _controllerFactory;
        private readonly Slot311MinigameRequestor _minigameRequestor;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot311MinigameRecoveryWorker(
            Slot311MinigameRequestor minigameRequestor, 
            IMachineOpenPopupManager popupManager, 
            ISpinStopFooter spinStopFooter, 
            ILoadingOverlayController overlayManager, 
            IControllerFactory controllerFactory)
        {
            _minigameRequestor = minigameRequestor;
            _popupManager = popupManager;
            _spinStopFooter = spinStopFooter;
            _overlayManager = overlayManager;
            _controllerFactory = controllerFactory;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The footer calls are made only when a footer exists. The idle call runs only after
            // OpenMiniGameAsync returns without throwing.
            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToBusySpin();
            }
            await OpenMiniGameAsync(token);
            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToIdleSpin();
            }
        }

        private async Task OpenMiniGameAsync(CancellationToken token)
        {
            try
            {
                var response = await _minigameRequestor.StartAsync(token);
                var result = await ShowMinigamePopupAsync(response, token);
                // Null means the round failed or was never started.
                if (result == null)
                {
                    await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                        token);
                    return;
                }
                await _popupManager.OpenPopupAsync<Slot311MinigamePopupResultController, Slot311MinigameResult, Unit>(result, token);
            }
            catch (AppException ex)
            {
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token);
            }
        }

        private async Task<Slot311MinigameResult> ShowMinigamePopupAsync(
            BonusLevelResponse response,
            CancellationToken token)
        {
            using (_overlayManager.ShowGlobalOverlay())
            using (var controller = await _controllerFactory.CreateEx<Slot311MinigamePopupController, BonusLevelResponse>(response).BuildAsync())
            {
                // If the token was cancelled while the controller was being built, the controller
                // is never started and null is returned.
                if (token.IsCancellationRequested)
                {
                    return null;
                }
                controller.Start();
                // Awaits the controller's result. Leaving the using blocks afterwards disposes the
                // controller and the overlay handle.
                return await controller.Result;
            }
        }
    }
}
