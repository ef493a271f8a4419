/*
 * Runs one round of the minigame popup as a controller that completes with a
 * Slot311MinigameResult. OnInitializeAsync creates the popup and seeds its counters from the bonus
 * response. OnStart then shows the popup, waits for the player's pick, passes that index to the
 * selection handler, plays the result, waits a configured delay and closes the popup. The round
 * ends in one of three ways: Complete with the result, Complete with null after an AppException,
 * or Cancel on cancellation or when no popup was created.
 */
using System;
using System.Threading.Tasks;
using Core;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Controllers;
using TelmeRia.Slot.Slot.Slot311.Config.MiniGame;
using TelmeRia.Slot.Slot.Slot311.Progressive.Progress;
using Monosyne;
using Slots.Common.StagesBase;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    public class Slot311MinigamePopupController : ControllerWithResultBase<Slot311MinigameResult>
    {
        private readonly Slot311MiniGameConfig _miniGameConfig;
        private readonly Slot311MinigameSelectionHandler _minigameSelectionHandler;
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly BonusLevelResponse _bonusLevelResponse;
        private readonly Slot311RegularStateUpdateProgress _regularStateUpdateProgress;
        private readonly Slot311ProgressiveProvider _progressiveProvider;
        /// <summary>
        /// Stays null when creation was cancelled in OnInitializeAsync, and OnStart checks for
        /// this.
        /// </summary>
        private Slot311MinigamePopup _popup;
        
        public Slot311MinigamePopupController(Slot311MiniGameConfig miniGameConfig,
            Slot311MinigameSelectionHandler minigameSelectionHandler,
            IStageHolder stageHolder, 
            ISlotUiControlFactory slotUiControlFactory, 
            IEventAggregator eventAggregator, 
            BonusLevelResponse bonusLevelResponse, 
            Slot311RegularStateUpdateProgress regularStateUpdateProgress, 
            Slot311ProgressiveProvider progressiveProvider)
        {
            _miniGameConfig = miniGameConfig;
            _minigameSelectionHandler = minigameSelectionHandler;
            _stageHolder = stageHolder;
            _slotUiControlFactory = slotUiControlFactory;
            _eventAggregator = eventAggregator;
            _bonusLevelResponse = bonusLevelResponse;
            _regularStateUpdateProgress = regularStateUpdateProgress;
            _progressiveProvider = progressiveProvider;
        }

        protected override async Task OnInitializeAsync()
        {
            // A cancelled stage leaves _popup unset instead of failing initialization.
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot311MinigamePopup>(token);
                _popup.SetMultipliers(_bonusLevelResponse.finalMultiplier);
                _popup.SetPicks(_bonusLevelResponse.finalPick);
                // Navigating back from the popup sends the slot-canceled message through
                // CancelSlot.
                _popup.OnNavigatedBack += CancelSlot;
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            base.OnStart();
            // Copies the current progress into the previous snapshot before the progress view is
            // reset with null.
            _progressiveProvider.Previous.currentProgress = _progressiveProvider.Current.currentProgress;
            _regularStateUpdateProgress.SetProgress(null);
            if (_popup == null)
            {
                Cancel();
                return;
            }
            var stage = _stageHolder.CurrentStage;
            var token = stage.StageCancellationToken;
            try
            {
                // The show task is held rather than awaited, so selection and the result animation
                // run while the popup is open. It is awaited only after Close.
                var showPopupTask = stage.Screen.ShowModalPopupV3Async(_popup, token);
                var selectedIndex = await _popup.WaitItemSelectedAsync();
                var result = await _minigameSelectionHandler.HandleSelectionAsync(selectedIndex, token);
                await _popup.SetResultAsync(result, token);
                // Keeps the result visible for the configured delay before closing.
                await GameTimer.Wait(_miniGameConfig.MiniGamePopupCloseDelay, token: token);
                _popup.Close();
                await showPopupTask;
                // Unsubscribed once the round is finished, so a later back navigation no longer
                // sends the cancel message.
                _popup.OnNavigatedBack -= CancelSlot;
                Complete(result);
            }
            catch (AppException)
            {
                // A null result marks the round as failed, and Slot311MinigameRecoveryWorker
                // answers it with an error popup.
                _popup.Close();
                Complete(null);
            }
            catch(OperationCanceledException)
            {
                Cancel();
            }
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }

        /// <summary>
        /// Unsubscribes itself first, so each subscription sends the cancel message at most once.
        /// </summary>
        private void CancelSlot()
        {
            _popup.OnNavigatedBack -= CancelSlot;
            _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
        }
    }
}
