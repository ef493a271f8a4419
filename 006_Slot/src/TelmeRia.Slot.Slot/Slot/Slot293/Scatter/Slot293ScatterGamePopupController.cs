/*
 * Runs the scatter mini-game popup as a controller that produces a result. OnInitializeAsync
 * creates the popup using the current stage's cancellation token and fills it from the DTO.
 * OnStart then shows it as a modal, waits for the player's choice, fetches the matching data, and
 * plays either the free-spins or the re-spins start animation before closing and completing. If
 * the player navigates back, the popup is cancelled and a slot-cancel event is sent, and the
 * normal completion path is not taken. OnStart reuses the token captured during initialization, so
 * initialization has to run first.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Events;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot293.Scatter
{
    public class Slot293ScatterGamePopupController : ControllerWithResultBase
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly Slot293ScatterGamePopupDto _scatterGamePopupDto;
        private readonly Slot293ScatterGameDataProvider _scatterDataProvider;
        
        private Slot293ScatterGamePopup _popup;
        /// <summary>
        /// Captured once in OnInitializeAsync; a later change of stage does not refresh it.
        /// </summary>
        private System.Threading.CancellationToken _token;
        
        public Slot293ScatterGamePopupController(
            Slot293ScatterGameDataProvider scatterDataProvider,
            Slot293ScatterGamePopupDto scatterGamePopupDto,
            ISlotUiControlFactory slotUiControlFactory, 
            IEventAggregator eventAggregator, 
            IStageHolder stageHolder)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _scatterDataProvider = scatterDataProvider;
            _scatterGamePopupDto = scatterGamePopupDto;
            _slotUiControlFactory = slotUiControlFactory;
        }
        
        protected override async Task OnInitializeAsync()
        {
            _token = _stageHolder.CurrentStage.StageCancellationToken;
            try
            {
                // A cancellation here leaves _popup null, and OnStart then returns without showing
                // anything.
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot293ScatterGamePopup>(_token);
                _popup.Initialize(_scatterGamePopupDto);
            }
            catch (OperationCanceledException) { }
        }
        
        protected override async void OnStart()
        {
            try
            {
                if (_popup == null)
                    return;

                // The show task starts here but is awaited only after Close, so the modal stays up
                // through the choice and the start animation.
                var popupShowTask = _stageHolder.CurrentStage.Screen
                    .ShowModalPopupV3Async(_popup, _token);

                _popup.OnNavigatedBack += CancelSlot;
                var response = await _popup.WaitUserChoiceAsync();

                var data = await _scatterDataProvider.GetDataAsync(response, _token);
                
                // A positive FreeSpinCount in the selected info picks the free-spins animation;
                // zero or less picks the re-spins one.
                await (data.SelectedInfo.FreeSpinCount > 0
                    ? _popup.ShowFreeSpinsStartAsync()
                    : _popup.ShowReSpinsStartAsync());
                
                _popup.Close();
                await popupShowTask;
             
                _popup.OnNavigatedBack -= CancelSlot;
                // Reached only on the normal path; a cancellation skips this call and the handler
                // removal above it.
                Complete(Monosyne.Unit.Nothing);
            }
            catch (OperationCanceledException) { }
            
        }

        private void CancelSlot()
        {
            // Unsubscribes first, so a repeated back navigation cannot enter this handler again.
            _popup.OnNavigatedBack -= CancelSlot;
            _popup.CancelPopup();
            _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
