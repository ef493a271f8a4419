/*
 * Opens the paytable in the shared slot when the footer's paytable button is pressed, by sending a
 * SHOW_PAYTABLES machine event with an empty payload. The button handler is attached only after
 * the SDK raises MachineInitialized, so earlier presses are not forwarded.
 */
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotPaytableController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotBottomPanelController _footer;

        public SharedSlotPaytableController(SharedSlotSdkWrapper sharedSlotSdkWrapper, SharedSlotBottomPanelController footer)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _footer = footer;
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }


        private void OnMachineInitialized()
        {
            _footer.PaytableButtonPress += OnPaytableButtonPress;
        }

        private void OnPaytableButtonPress()
        {
			_sharedSlotSdkWrapper.Send(new SharedSlotEvent(SharedSlotEventKeys.MACHINE, SharedSlotEventKeys.SHOW_PAYTABLES, ""));
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
            // Both handlers are removed here, even if the button handler was never attached.
            _footer.PaytableButtonPress -= OnPaytableButtonPress;
        }
    }
}
