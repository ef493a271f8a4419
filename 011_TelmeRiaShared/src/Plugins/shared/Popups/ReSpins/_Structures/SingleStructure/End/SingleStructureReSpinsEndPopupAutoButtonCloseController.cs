/*
 * Closes the end-of-respins popup either after its idle period or on a close-button press,
 * whichever comes first. Once opened, it announces Opened, shows the popup, waits, then hides and
 * closes it. Closed is sent when the controller stops. The base close-button hook is a no-op here
 * because the wait in OnPopupOpenedAsync listens to the same event itself.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using static TelmeRia.Shared.Popups.ReSpins.Events.EndReSpinsPopupEvents;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.End;

public class SingleStructureReSpinsEndPopupAutoButtonCloseController : SingleStructureReSpinsEndPopupControllerBase<EndOfReSpinsPopup>
{
    private readonly IEventAggregator _eventAggregator;

    public SingleStructureReSpinsEndPopupAutoButtonCloseController(IEventAggregator eventAggregator,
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
            await Popup.ShowAsync(token);
            // WhenAny finishes when either the idle task completes or CloseButtonPressed fires. It
            // does not rethrow if the winning task was cancelled, so hiding still runs unless the
            // token itself cancels HideAsync.
            await Task.WhenAny(Popup.IdleAsync(token), TaskUtils.FromEvent(e => Popup.CloseButtonPressed += e, e => Popup.CloseButtonPressed -= e, token));
            await Popup.HideAsync(token);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // Close runs even when showing, waiting or hiding was cancelled.
            Popup.Close();
        }
    }

    protected override void OnStop()
    {
        base.OnStop();
        // Closed is sent after the base stop, which does nothing here.
        _eventAggregator.SendMessage<Closed>();
    }

    protected override Task OnCloseButtonPressedAsync(CancellationToken token) => Task.CompletedTask;
}
