/*
 * Begins respins like the plain begin worker, but first switches the footer to its busy spin
 * state. It then awaits the start popup and starts respins once the popup task completes.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot326.Respin;
using Monosyne;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Workers;

public class Slot333BonusBeginRespinTransitionControllerWorker : IWorker
{
    private readonly IRespinController _controller;
    private readonly ISlot326ReSpinPopupController _popup;
    private readonly ISpinStopFooter _footer;
    private readonly IFramePulse _framePulse;

    public Slot333BonusBeginRespinTransitionControllerWorker(
        IRespinController controller,
        ISlot326ReSpinPopupController popup,
        ISpinStopFooter footer,
        IFramePulse framePulse)
    {
        _controller = controller;
        _popup = popup;
        _footer = footer;
        _framePulse = framePulse;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // This is set before awaiting so the footer stays busy for the whole popup. If the popup
        // fails, the footer keeps this state and respins do not start.
        _footer.ToBusySpin();
        await _popup.ShowStartPopupAsync(token);
        _controller.StartRespins();
    }
}
