/*
 * Shows a restart-application popup modally on the current stage's screen and, once the player
 * dismisses it, broadcasts a slot-canceled event. Initialization captures the screen and builds
 * the popup, run shows it and completes the controller with an empty result, and dispose releases
 * the popup.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Popups.SomethingWentWrong
{
    public class SlotSomethingWentWrongPopupController : ControllerWithResultBase
    {
        private readonly ZALVETIA.Common.UserInterface.Factory.IScreenFactory _screenFactory;
        private readonly Slots.Common.StagesBase.IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private IGenericPopup _popup;

        public SlotSomethingWentWrongPopupController(ZALVETIA.Common.UserInterface.Factory.IScreenFactory screenFactory,
            Slots.Common.StagesBase.IStageHolder stageHolder, 
            IEventAggregator eventAggregator)
        {
            _screenFactory = screenFactory;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
        }
        
        protected override async Task OnInitializeAsync()
        {
            // Captured at initialization; if there is no screen then, OnRun skips showing, but the
            // finally block still completes the controller.
            ViewContext = _stageHolder.CurrentStage.Screen;
            _popup = await _screenFactory.RestartApplicationPopup();
        }

        protected override async void OnRun()
        {
            try
            {
                if (ViewContext == null)
                {
                    return;
                }
                
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await ViewContext.ShowModalPopupV3Async<bool>(_popup, token);
                
                // Sent only after the popup returns normally; a canceled stage token jumps to the
                // catch, so no slot-canceled event goes out in that case.
                _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
            }
            catch (OperationCanceledException) { }
            finally
            {
                Complete(Unit.Nothing);
            }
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
