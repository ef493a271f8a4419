/*
 * Runs the scatter mini-game. It builds the choice popup and shows it modally, then waits for the
 * player's pick. The pick goes to the data provider, which rewrites the current spin response, and
 * the popup is closed before the controller completes. All async work uses a token source linked
 * to the stage cancellation token, so a stage close or disposal can cancel it. Back navigation
 * cancels the popup wait and sends SlotCanceled. Cancellations are swallowed and the finally block
 * still completes with Unit.Nothing. The stage-closed handler is attached in the constructor to
 * the stage current at that time and detached in OnDispose.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    public class Slot315ScatterGamePopupController : ControllerWithResultBase
    {
        private readonly IStageHolder _stageHolder;

        private readonly IEventAggregator _eventAggregator;

        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly Slot315ScatterGamePopupDto _scatterGamePopupDto;

        private readonly Slot315ScatterGameDataProvider _scatterDataProvider;

        private Slot315ScatterGamePopup _popup;

        /// <summary>
        /// Stage token captured at initialization; the linked source below derives from it.
        /// </summary>
        private CancellationToken _token;

        /// <summary>
        /// Created up front so OnStageClosed and OnDispose can cancel it even before
        /// OnInitializeAsync runs.
        /// </summary>
        private CancellationTokenSource _linkedToken = new CancellationTokenSource();

        public Slot315ScatterGamePopupController(
            Slot315ScatterGameDataProvider scatterDataProvider,
            Slot315ScatterGamePopupDto scatterGamePopupDto,
            ISlotUiControlFactory slotUiControlFactory,
            IEventAggregator eventAggregator,
            IStageHolder stageHolder)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _scatterDataProvider = scatterDataProvider;
            _scatterGamePopupDto = scatterGamePopupDto;
            _slotUiControlFactory = slotUiControlFactory;

            _stageHolder.CurrentStage.StageClosed += OnStageClosed;
        }

        protected override async Task OnInitializeAsync()
        {
            _token = _stageHolder.CurrentStage.StageCancellationToken;

            try
            {
                // The placeholder source is disposed and replaced by one linked to the stage
                // token, so closing the stage also cancels popup work.
                _linkedToken.Dispose();
                _linkedToken = CancellationTokenSource.CreateLinkedTokenSource(_token);
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot315ScatterGamePopup>(_linkedToken.Token);
                _popup.Initialize(_scatterGamePopupDto);
                // Back navigation routes to CancelSlot, which cancels the pending choice.
                _popup.OnNavigatedBack += CancelSlot;
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            try
            {
                // Null when popup creation was cancelled; the finally block still completes.
                if (_popup == null)
                {
                    return;
                }

                // Not awaited yet, so the wait for the player's choice runs while the modal is on
                // screen.
                var popupShowTask = _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, _linkedToken.Token);

                // The returned index is passed to the data provider as the selection.
                var gameSelected = await _popup.WaitUserChoiceAsync(_linkedToken.Token);

                // The GameSelected result is discarded; the provider's effect here is the update
                // of the shared spin response.
                await _scatterDataProvider.GetDataAsync(gameSelected, _linkedToken.Token);

                // Closed first so the pending modal task can finish and be awaited next.
                _popup.Close();
                await popupShowTask;
                _popup.OnNavigatedBack -= CancelSlot;
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // In finally, so the result is set on success, on cancellation and when there is
                // no popup.
                Complete(Unit.Nothing);
            }
        }

        private void OnStageClosed(IStage stage)
        {
            // Stops any pending creation, wait or request before the popup is disposed.
            _linkedToken.Cancel();

            _popup?.Dispose();

            Complete(Unit.Nothing);
        }

        private void CancelSlot()
        {
            // Detached first, so a second back navigation does not repeat the cancel and the
            // message.
            _popup.OnNavigatedBack -= CancelSlot;
            // Cancels the pending choice, so WaitUserChoiceAsync throws into OnStart's catch.
            _popup.CancelPopup();
            _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Cancels in-flight work before the popup is disposed.
            _linkedToken.Cancel();

            _popup?.Dispose();

            Complete(Unit.Nothing);

            // Detached from whichever stage is current at disposal time.
            _stageHolder.CurrentStage.StageClosed -= OnStageClosed;

            // Disposed last, after the cancellation above has been delivered.
            _linkedToken.Dispose();
        }
    }
}
