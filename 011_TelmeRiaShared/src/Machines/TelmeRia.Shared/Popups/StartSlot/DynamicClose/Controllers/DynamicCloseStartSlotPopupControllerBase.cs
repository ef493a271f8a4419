/*
 * Base for start-slot popups whose close behaviour depends on whether they opened automatically at
 * slot start or on request. Initialization builds the popup with an opening state chosen from the
 * shared IsStart flag and lets the subclass add its own close trigger. Start shows the popup
 * modally and, in the automatic case, also closes it on any screen touch. OnClose clears IsStart,
 * so every later opening counts as manual, then closes the popup and completes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Ui;
using Monosyne;
using Monosyne.Input;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Controllers
{
    public abstract class DynamicCloseStartSlotPopupControllerBase : ShowStartSlotPopupController
    {
        protected const string AutoOpenState = "show";
        protected const string ManualOpenState = "open";
        
        protected readonly DynamicCloseStartPopupState StartPopupState;
        protected readonly AbstractTouchTranslator TouchTranslator;
        private CancellationTokenSource _linkedTokenSource;

        public DynamicCloseStartSlotPopupControllerBase(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            DynamicCloseStartPopupState startPopupState,
            AbstractTouchTranslator touchTranslator)
            : base(slotUiControlFactory, stageHolder, "default")
        {
            StartPopupState = startPopupState;
            TouchTranslator = touchTranslator;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // If this is canceled, _popup stays null and OnStart shows nothing.
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<DynamicCloseStartSlotPopup>(LinkedToken);
                var isStart = StartPopupState.IsStart;
                _popup.Init(isStart ? AutoOpenState : ManualOpenState, isStart);
                
                RegisterCloseLogic();
            }
            catch (System.OperationCanceledException) { }
        }

        protected override async void OnStart()
        {
            try
            {
                if (_popup != null)
                {
                    _popup.OnNavigatedBack += OnClose;
                    if (StartPopupState.IsStart) 
                    {
                        TouchTranslator.TouchPanel.Up += OnScreenClick;
                    }
                    
                    await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async<Unit>(_popup, this.LinkedToken)
                        .WithCancellation(this.LinkedToken);

                    // If a touch or back navigation has already called OnClose, IsStart is false
                    // by now, so the popup is not closed a second time.
                    if (StartPopupState.IsStart)
                    {
                        OnClose();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation still closes the popup and completes the controller.
                OnClose();
            }
        }

        protected abstract void RegisterCloseLogic();
        
        /// <summary>
        /// Created once on first use and then reused; it cancels when either the stage token or
        /// this controller's own source cancels.
        /// </summary>
        protected CancellationToken LinkedToken =>
            (_linkedTokenSource ?? (_linkedTokenSource = CancellationTokenSource
            .CreateLinkedTokenSource(_stageHolder.CurrentStage.StageCancellationToken, _cancellationTokenSource.Token))).Token;
        
        protected override void OnDispose()
        {
            base.OnDispose();
            _linkedTokenSource?.Dispose();
        }
        
        private void OnScreenClick(Touch arg1, Touch arg2)
        {
            OnClose();
        }
        
        protected void OnClose()
        {
            // Only the automatic case subscribed the base's screen handler, so only that case
            // unsubscribes here. The flag must be read before it is cleared below.
            if (StartPopupState.IsStart)
            {
                TouchTranslator.TouchPanel.Up -= OnScreenClick;
            }

            StartPopupState.IsStart = false;
            
            if (_popup != null)
            {
                _popup.OnNavigatedBack -= OnClose;
                _popup.Close();
            }
            Complete(Unit.Nothing);
        }
    }
}
