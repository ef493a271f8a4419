/*
 * Shows the scatter game selection popup, lets the player pick an item and turns that pick into
 * the start of free spins. After the popup is created and filled from the DTO, OnStart shows it
 * modally and waits for a selected index. It then requests the game result for that index, plays
 * the selected animation and waits the configured close delay. Finally it closes the popup, sends
 * the free-spin Started message and completes. Back navigation on the popup sends a slot-cancel
 * event. Two concrete classes choose the regular or the super selection popup.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.Popups;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.PopupControllers
{
    public class Slot277ScatterGameSelectionPopupController : Slot277ScatterGameSelectionPopupController<Slot277ScatterGameSelectionPopup>
    {
        public Slot277ScatterGameSelectionPopupController(IStageHolder stageHolder, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider, 
            ISlotUiControlFactory slotUiControlFactory, ISlot277ScatterGameDataProvider scatterDataProvider, Slot277ScatterGameConfig scatterConfig, Slot277ScatterGamePopupDto scatterGamePopupDto)
            : base(stageHolder, eventAggregator, responseProvider, slotUiControlFactory, scatterDataProvider, scatterConfig, scatterGamePopupDto)
        {
        }
    }

    public class Slot277SuperScatterGameSelectionPopupController : Slot277ScatterGameSelectionPopupController<Slot277SuperScatterGameSelectionPopup>
    {
        public Slot277SuperScatterGameSelectionPopupController(IStageHolder stageHolder, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider, 
            ISlotUiControlFactory slotUiControlFactory, ISlot277ScatterGameDataProvider scatterDataProvider, Slot277ScatterGameConfig scatterConfig, Slot277ScatterGamePopupDto scatterGamePopupDto)
            : base(stageHolder, eventAggregator, responseProvider, slotUiControlFactory, scatterDataProvider, scatterConfig, scatterGamePopupDto)
        {
        }
    }

    public class Slot277ScatterGameSelectionPopupController<TPopup> : ControllerWithResultBase
        where TPopup : Slot277ScatterGameSelectionPopup
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly ISlot277ScatterGameDataProvider _scatterDataProvider;
        private readonly Slot277ScatterGameConfig _scatterConfig;
        private readonly Slot277ScatterGamePopupDto _scatterGamePopupDto;

        protected Slot277ScatterGameSelectionPopup _popup;

        public Slot277ScatterGameSelectionPopupController(IStageHolder stageHolder, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider, 
            ISlotUiControlFactory slotUiControlFactory, ISlot277ScatterGameDataProvider scatterDataProvider, Slot277ScatterGameConfig scatterConfig, Slot277ScatterGamePopupDto scatterGamePopupDto)
        {
            _stageHolder = stageHolder;
            _slotUiControlFactory = slotUiControlFactory;
            _scatterDataProvider = scatterDataProvider;
            _scatterConfig = scatterConfig;
            _scatterGamePopupDto = scatterGamePopupDto;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        protected override async Task OnInitializeAsync()
        {
            // No cancellation is caught here, so a cancelled stage token surfaces as an exception
            // to whoever awaits OnInitializeAsync.
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;

            TPopup popup = await _slotUiControlFactory.CreateAndInitializeAsync<TPopup>(cancellationToken);

            _popup = popup;
            _popup.Initialize(_scatterGamePopupDto);
        }

        protected override async void OnStart()
        {
            try
            {
                // With no popup created, OnStart ends here without completing the controller.
                if (_popup == null)
                    return;

                var stage = _stageHolder.CurrentStage;
                var token = stage.StageCancellationToken;
                // Showing starts without being awaited, so the selection can be awaited while the
                // popup is displayed. The task is awaited only after Close.
                var popupShowTask = stage.Screen.ShowModalPopupV3Async(_popup, token);
                _popup.OnNavigatedBack += CancelSlot;

                // The index comes from the player's choice and is passed straight to the data
                // provider.
                int selectedIndex = await _popup.WaitItemSelectedAsync();

                var gameSelectedResult = await _scatterDataProvider.GetDataAsync(selectedIndex, token);

                // On a null result the method returns here, so the animation, Close, the Started
                // message and Complete are not reached.
                if (gameSelectedResult == null)
                    return;

                await _popup.ShowSelectedAnimationAsync(gameSelectedResult, token);

                // The pause keeps the selected animation on screen before the popup closes.
                // Cancelling the stage token ends the wait in the catch below, without completing.
                await GameTimer.Wait(_scatterConfig.ScatterPopupCloseDelay, cancellationToken: token);

                _popup.Close();

                await popupShowTask;

                // The back-navigation handler stays attached until the show task has finished.
                _popup.OnNavigatedBack -= CancelSlot;

                // Free-spin counts and the mode id are read from the latest spin response at this
                // point, after the data request has completed.
                _eventAggregator.SendMessage(new Started(_responseProvider.Current.CurrentFreeSpins, _responseProvider.Current.TotalFreeSpins,
                    _responseProvider.Current.FreeSpinsAmount, _responseProvider.Current.freeSpinModeId));

                Complete(Unit.Nothing);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void CancelSlot()
        {
            // Unsubscribing before sending keeps a second back press from sending another cancel
            // event.
            _popup.OnNavigatedBack -= CancelSlot;
            _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Disposes the popup only if initialization created it.
            _popup?.Dispose();
        }
    }
}
