/*
 * Closes the end-of-respins popup automatically after its idle period, with no button interaction.
 * Once opened, it announces Opened, shows the popup, waits for IdleAsync, then hides and closes
 * it. Closed is sent on stop. The close-button hook does nothing.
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

public class SingleStructureReSpinsEndPopupAutoCloseController : SingleStructureReSpinsEndPopupControllerBase<EndOfReSpinsPopup>
{
    private readonly IEventAggregator _eventAggregator;

    public SingleStructureReSpinsEndPopupAutoCloseController(IEventAggregator eventAggregator,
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
            // Show and Hide take DisposeToken directly while IdleAsync takes the passed token. The
            // base passes DisposeToken as that token, so all three are cancelled together.
            await Popup.ShowAsync(DisposeToken);
            await Popup.IdleAsync(token);
            await Popup.HideAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // The finally block closes the popup even when cancellation interrupts showing, idling
            // or hiding.
            Popup.Close();
        }
    }

    protected override void OnStop()
    {
        base.OnStop();
        // Sent after the base stop, which has no behaviour of its own.
        _eventAggregator.SendMessage<Closed>();
    }

    /// <summary>
    /// The close button has no effect; closing is driven only by the idle wait above.
    /// </summary>
    protected override Task OnCloseButtonPressedAsync(CancellationToken token) => Task.CompletedTask;
}
