/*
 * Keeps the end-of-respins popup open until the close button is pressed. Opening announces Opened
 * and shows the popup. The button press, through the base event wiring, hides and then closes it.
 * Closed is sent when the controller stops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using static TelmeRia.Shared.Popups.ReSpins.Events.EndReSpinsPopupEvents;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.End;

public class SingleStructureReSpinsEndPopupButtonCloseController : SingleStructureReSpinsEndPopupControllerBase<EndOfReSpinsPopup>
{
    private readonly IEventAggregator _eventAggregator;

    public SingleStructureReSpinsEndPopupButtonCloseController(IEventAggregator eventAggregator,
        ISlotUiControlFactory slotUiControlFactory, EndReSpinPopupDto reSpinPopupDto, IStageHolder stageHolder)
        : base(slotUiControlFactory, reSpinPopupDto, stageHolder)
    {
        _eventAggregator = eventAggregator;
    }

    protected override async Task OnPopupOpenedAsync(CancellationToken token)
    {
        try
        {
            _eventAggregator.SendMessage<Opened>();
            // Nothing closes the popup here, so it remains shown until the close-button hook runs.
            await Popup.ShowAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
    }

    protected override void OnStop()
    {
        base.OnStop();
        // Sent after the base stop, which does nothing itself.
        _eventAggregator.SendMessage<Closed>();
    }

    /// <summary>
    /// Invoked by the base handler when CloseButtonPressed fires.
    /// </summary>
    protected override async Task OnCloseButtonPressedAsync(CancellationToken token)
    {
        try
        {
            // Uses DisposeToken, the same token the base passes in as token.
            await Popup.HideAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // The finally block closes the popup even if hiding was cancelled.
            Popup.Close();
        }
    }
}
