/*
 * Start-slot popup controller that closes its popup when the "anim" state machine action of the
 * popup's first child completes. The Done handler is added after base initialization if a popup
 * exists. It is removed in ClosePopup before closing and again on dispose, so it runs at most once
 * per subscription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.StartSlot;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot74.StartPopup
{
    public class Slot74ShowStartSlotPopupController : ShowStartSlotPopupController
    {
        public Slot74ShowStartSlotPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
            : base(slotUiControlFactory, stageHolder, "default") { }

        protected override async Task OnInitializeAsync()
        {
            await base.OnInitializeAsync();
            
            if (_popup != null)
            {
                _popup.Children.First().GetStateMachineAction("anim").Done += ClosePopup;
            }
        }

        private void ClosePopup()
        {
            _popup.Children.First().GetStateMachineAction("anim").Done -= ClosePopup;
            _popup.Close();
        }

        protected override void OnDispose()
        {
            if (_popup != null)
            {
                _popup.Children.First().GetStateMachineAction("anim").Done -= ClosePopup;
            }
            base.OnDispose();
        }
    }
}
