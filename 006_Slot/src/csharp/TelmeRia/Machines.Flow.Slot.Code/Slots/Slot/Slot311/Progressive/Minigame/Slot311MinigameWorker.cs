/*
 * Runs the progressive minigame as a worker step. It shows the progressive state popup with its
 * update, then starts the minigame and shows the minigame popup. Last, it shows either the result
 * popup or an error popup. All popups are opened with a gameplay lock and awaited in turn with the
 * worker's token, and the footer, when present, stays in its busy spin state for the whole run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot311.Progressive.MinigameResult;
using TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup;
using Core;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigameWorker : IWorker
    {
        private readonly Slot311ProgressiveStatePopupDataProvider _popupDataProvider;
        private readonly Slot311MinigameRequestor _minigameRequestor;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot311MinigameWorker(
            IMachineOpenPopupManager popupManager,
            Slot311MinigameRequestor minigameRequestor,
            Slot311ProgressiveStatePopupDataProvider popupDataProvider,
            ISpinStopFooter spinStopFooter)
        {
            _popupManager = popupManager;
            _minigameRequestor = minigameRequestor;
            _popupDataProvider = popupDataProvider;
            _spinStopFooter = spinStopFooter;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_spinStopFooter.SlotFooter != null)
            {
                _spinStopFooter.ToBusySpin();
            }

            // The finally block returns the footer to idle even when a step throws, including a
            // cancellation that escapes the minigame step.
            try
            {
                //minigame
                await OpenPuzzlePopupWithUpdateAsync(token);
                await OpenMinigamePopupAsync(token);
            }
            finally
            {
                if (_spinStopFooter.SlotFooter != null)
                {
                    _spinStopFooter.ToIdleSpin();
                }
            }
        }

        /// <summary>
        /// Cancellation of the update popup is swallowed, so DoWorkAsync still goes on to the
        /// minigame step afterwards.
        /// </summary>
        private async Task OpenPuzzlePopupWithUpdateAsync(CancellationToken token)
        {
            try
            {
                var dto = _popupDataProvider.GetPopupDataWithUpdate();
                await _popupManager.OpenPopupAsync<Slot311ProgressivePopupWithUpdateController,
                    Slot311ProgressiveStatePopupDto,
                    Unit>(dto, token, BlockingActionCommandType.GameplayLock, isUnique: true);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        private async Task OpenMinigamePopupAsync(CancellationToken token)
        {
            try
            {
                var minigameInitialData = await _minigameRequestor.StartAsync(token);
                var minigameResult = await _popupManager.OpenPopupAsync<Slot311MinigamePopupController,
                    BonusLevelResponse, Slot311MinigameResult>(minigameInitialData, token, BlockingActionCommandType.GameplayLock);
                // A null result from the minigame popup is treated like a failure: the generic
                // something-went-wrong popup is shown instead of the result popup.
                if (minigameResult == null)
                {
                    await _popupManager.OpenPopupAsync<Shared.Popups.SomethingWentWrong.SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.GameplayLock);
                }
                else
                {
                    await _popupManager.OpenPopupAsync<Slot311MinigamePopupResultController,
                        Slot311MinigameResult,
                        Unit>(minigameResult, token, BlockingActionCommandType.GameplayLock);
                }
            }
            catch (AppException)
            {
                // An AppException from starting the minigame or from any of its popups ends in the
                // same error popup. OperationCanceledException is not caught here and leaves
                // DoWorkAsync.
                await _popupManager.OpenPopupAsync<Shared.Popups.SomethingWentWrong.SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.GameplayLock);
            }
        }
    }
}
