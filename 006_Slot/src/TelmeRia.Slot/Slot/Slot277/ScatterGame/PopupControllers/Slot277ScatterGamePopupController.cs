/*
 * Shows the scatter game popup and turns the player's start press into the start of free spins.
 * During initialization the popup is created and filled from a DTO. OnStart then shows it modally,
 * waits for the start button, requests scatter data for a fixed selection and closes the popup. It
 * then announces the free-spin start and completes the controller. Back navigation on the popup
 * sends a slot-cancel event instead. Two concrete classes pick the regular or the super popup type
 * for the generic base.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.Popups;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.PopupControllers
{
    public class Slot277ScatterGamePopupController : Slot277ScatterGamePopupController<Slot277ScatterGamePopup>
    {
        public Slot277ScatterGamePopupController(IStageHolder stageHolder, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            ISlotUiControlFactory slotUiControlFactory, ISlot277ScatterGameDataProvider scatterDataProvider, Slot277ScatterGamePopupDto scatterGamePopupDto)
            : base(stageHolder, eventAggregator, responseProvider, slotUiControlFactory, scatterDataProvider, scatterGamePopupDto)
        {
        }
    }

    public class Slot277SuperScatterGamePopupController : Slot277ScatterGamePopupController<Slot277SuperScatterGamePopup>
    {
        public Slot277SuperScatterGamePopupController(IStageHolder stageHolder, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            ISlotUiControlFactory slotUiControlFactory, ISlot277ScatterGameDataProvider scatterDataProvider, Slot277ScatterGamePopupDto scatterGamePopupDto)
            : base(stageHolder, eventAggregator, responseProvider, slotUiControlFactory, scatterDataProvider, scatterGamePopupDto)
        {
        }
    }

    public class Slot277ScatterGamePopupController<TPopup> : ControllerWithResultBase
        where TPopup : Slot277ScatterGamePopup
    {
        /// <summary>
        /// This popup offers no choice, so the data request is always made with index 0.
        /// </summary>
        private const int ScatterPopupDefaultSelection = 0;

        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly ISlot277ScatterGameDataProvider _scatterDataProvider;
        protected readonly Slot277ScatterGamePopupDto _scatterGamePopupDto;

        /// <summary>
        /// Null until OnInitializeAsync succeeds; OnStart and OnDispose both check it before use.
        /// </summary>
        protected Slot277ScatterGamePopup _popup;

        public Slot277ScatterGamePopupController(IStageHolder stageHolder, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            ISlotUiControlFactory slotUiControlFactory, ISlot277ScatterGameDataProvider scatterDataProvider, Slot277ScatterGamePopupDto scatterGamePopupDto)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _slotUiControlFactory = slotUiControlFactory;
            _scatterDataProvider = scatterDataProvider;
            _scatterGamePopupDto = scatterGamePopupDto;
        }

        protected override async Task OnInitializeAsync()
        {
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;

            // A cancellation during creation is swallowed and leaves _popup null, which makes
            // OnStart return without completing.
            try
            {
                // Uses the current stage's cancellation token, so leaving the stage aborts popup
                // creation.
                TPopup popup = await _slotUiControlFactory.CreateAndInitializeAsync<TPopup>(cancellationToken);

                _popup = popup;
                _popup.Initialize(_scatterGamePopupDto);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            try
            {
                if (_popup == null)
                    return;

                var stage = _stageHolder.CurrentStage;
                var token = stage.StageCancellationToken;
                // The show task is kept rather than awaited, so the controller can wait for the
                // button while the popup is on screen. It is awaited only after Close.
                var popupShowTask = stage.Screen.ShowModalPopupV3Async(_popup, token);
                _popup.OnNavigatedBack += CancelSlot;

                await _popup.WaitStartButtonPress();

                // The returned data is not read here. The call is awaited so that the data request
                // finishes before the popup closes.
                await _scatterDataProvider.GetDataAsync(ScatterPopupDefaultSelection, token);

                _popup.Close();

                await popupShowTask;

                _popup.OnNavigatedBack -= CancelSlot;

                // The Started message carries the current, total and awarded free-spin counts and
                // the mode id, all read from the latest spin response.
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
            // Unsubscribes before sending, so repeated back presses send at most one cancel event
            // per subscription.
            _popup.OnNavigatedBack -= CancelSlot;
            _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
