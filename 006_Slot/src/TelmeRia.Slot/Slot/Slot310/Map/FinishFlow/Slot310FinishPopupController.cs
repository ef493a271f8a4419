/*
 * Drives the finish popup. OnInitializeAsync creates the popup control with the current stage's
 * token and subscribes to its OnOpened, which is rebroadcast as FinishPopupEvents.Opened for
 * Slot310FinalRowController. OnStart shows the popup modally and completes the controller with the
 * popup's result. OnDispose unsubscribes and disposes the popup.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Finish;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.FinishFlow
{
    public class Slot310FinishPopupController :
        ControllerWithResultBase<Unit>
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Null until OnInitializeAsync has created the control.
        /// </summary>
        private Slot310FinishPopup? _finishPopup;

        public Slot310FinishPopupController(ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
        }

        protected override async Task OnInitializeAsync()
        {
            // Creation uses the current stage's cancellation token, not a token from the caller.
            _finishPopup = await _controlFactory.CreateAndInitializeAsync<Slot310FinishPopup>(_stageHolder.CurrentStage
                .StageCancellationToken);

            _finishPopup.OnOpened += SendOpenedEvent;
        }

        private void SendOpenedEvent()
        {
            _eventAggregator.SendMessage<FinishPopupEvents.Opened>();
        }

        protected override async void OnStart()
        {
            // Without a popup, OnStart returns without calling Complete, so this method never
            // supplies a result.
            if (_finishPopup == null)
            {
                return;
            }

            // OnStart is async void, so the modal result is passed to Complete only after the
            // popup closes, and exceptions from the await are not returned to the caller.
            Complete(await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async<Unit>(_finishPopup,
                _stageHolder.CurrentStage.StageCancellationToken));
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            if (_finishPopup != null)
            {
                // Unsubscribing before Dispose stops SendOpenedEvent from running for a disposed
                // popup.
                _finishPopup.OnOpened -= SendOpenedEvent;
                _finishPopup.Dispose();
            }
        }
    }
}
