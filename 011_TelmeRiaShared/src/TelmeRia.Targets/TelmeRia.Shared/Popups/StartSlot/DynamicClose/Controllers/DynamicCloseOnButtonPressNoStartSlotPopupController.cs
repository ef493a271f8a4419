/*
 * Start-slot popup controller that closes on the back button, on back navigation, or right after
 * the popup is shown while IsStart is set. OnInitializeAsync builds its own
 * DynamicCloseStartSlotPopup and wires the button. OnStart then shows the popup modally, and a
 * cancellation during that show also leads to OnClose.
 */
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Ui;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Controllers
{
    public class DynamicCloseOnButtonPressNoStartSlotPopupController : DynamicCloseStartSlotPopupControllerBase
    {
        private const string ButtonId = "back_button";
        private readonly Lazy<ButtonNode> _buttonCloseNode;

        public DynamicCloseOnButtonPressNoStartSlotPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, DynamicCloseStartPopupState startPopupState, AbstractTouchTranslator touchTranslator) : base(slotUiControlFactory, stageHolder, startPopupState, touchTranslator)
        {
            // The button lookup is deferred because _popup does not exist at construction. The
            // lookup runs on the first access of Value, which RegisterCloseLogic makes after the
            // popup has been created.
            _buttonCloseNode = new Lazy<ButtonNode>(() => _popup.FindById<ButtonNode>(ButtonId));
        }

        protected override async System.Threading.Tasks.Task OnInitializeAsync()
        {
            try
            {
                // If creation is cancelled, the catch below leaves _popup null and the button is
                // never looked up. OnStart and OnDispose both handle that case.
                _popup = await _slotUiControlFactory
                    .CreateAndInitializeAsync<DynamicCloseStartSlotPopup>(LinkedToken);
                _popup.Init(ManualOpenState, false);
                RegisterCloseLogic();
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override void RegisterCloseLogic()
        {
            _buttonCloseNode.Value.Clicked += OnClose;
        }

        protected override void OnDispose()
        {
            // Checking IsValueCreated avoids running the lookup, and touching a possibly null
            // _popup, when RegisterCloseLogic never ran.
            if (_buttonCloseNode.IsValueCreated)
                _buttonCloseNode.Value.Clicked -= OnClose;
            base.OnDispose();
        }

        protected override async void OnStart()
        {
            try
            {
                if (_popup != null)
                {
                    _popup.OnNavigatedBack += OnClose;
                    await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, LinkedToken).WithCancellation(LinkedToken);

                    // Once the modal show call returns, a popup whose IsStart flag is set is
                    // closed here without waiting for the button.
                    if (StartPopupState.IsStart)
                    {
                        OnClose();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                OnClose();
            }
        }
    }
}
