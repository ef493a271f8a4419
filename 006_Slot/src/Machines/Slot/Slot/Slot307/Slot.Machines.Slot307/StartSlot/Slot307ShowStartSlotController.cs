/*
 * Shows the start slot popup with the footer held in the busy state. Once the popup task
 * completes, it publishes StartSlotPopupEvents.Opened. The feature-bet component listens for that
 * event to show bet selection and return the footer to idle.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Footer;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot307.StartSlot
{
  internal class Slot307ShowStartSlotController : IStartSlotPopupController
  {
    private readonly IEventAggregator _eventAggregator;
    private readonly ISpinStopFooter _footer;
    private readonly IMachineOpenPopupManager _popupManager;
    public Slot307ShowStartSlotController(ISpinStopFooter footer, IMachineOpenPopupManager popupManager, IEventAggregator eventAggregator)
    {
      _footer = footer;
      _popupManager = popupManager;
      _eventAggregator = eventAggregator;
    }

    public async Task ShowPopupAsync(CancellationToken token)
    {
      // Checked first, so a cancelled call never sets the footer busy.
      token.ThrowIfCancellationRequested();
      _footer.ToBusySpin();

      await _popupManager.OpenPopupAsync<ShowStartSlotPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.StartSlotPopup).WithCancellation(token);
      // Sent only after the popup task completes without cancellation.
      _eventAggregator.SendMessage<StartSlotPopupEvents.Opened>();
    }
  }
}
