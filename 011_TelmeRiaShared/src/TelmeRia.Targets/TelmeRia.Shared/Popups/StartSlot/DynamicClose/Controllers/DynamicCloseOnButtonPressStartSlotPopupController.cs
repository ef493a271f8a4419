/*
 * Start-slot popup controller that closes on the back button only when IsStart is false. When
 * IsStart is true it registers no close handler of its own.
 */
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Ui;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Controllers
{
    public class DynamicCloseOnButtonPressStartSlotPopupController : DynamicCloseStartSlotPopupControllerBase
    {
        private const string ButtonId = "back_button";
        private readonly Lazy<ButtonNode> _buttonCloseNode;

        public DynamicCloseOnButtonPressStartSlotPopupController(AbstractTouchTranslator touchTranslator, ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, DynamicCloseStartPopupState startPopupState) : base(slotUiControlFactory, stageHolder, startPopupState, touchTranslator)
        {
            // The lookup is deferred because _popup is set after construction. Since the field is
            // private, Value is created only by RegisterCloseLogic, and only when IsStart is
            // false.
            _buttonCloseNode = new Lazy<ButtonNode>(() => _popup.FindById<ButtonNode>(ButtonId));
        }

        protected override void RegisterCloseLogic()
        {
            if (!StartPopupState.IsStart)
            {
                _buttonCloseNode.Value.Clicked += OnClose;
            }
        }

        protected override void OnDispose()
        {
            // This check matches the subscription: the handler is removed only if the lookup ran
            // and found a button.
            if (_buttonCloseNode.IsValueCreated && _buttonCloseNode.Value != null)
            {
                _buttonCloseNode.Value.Clicked -= OnClose;
            }

            base.OnDispose();
        }
    }
}
