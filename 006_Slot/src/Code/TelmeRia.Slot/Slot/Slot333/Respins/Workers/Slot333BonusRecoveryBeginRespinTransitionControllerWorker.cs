/*
 * Begins respins after restoring the footer's total win from the current response. The sequence
 * is: busy footer, total win, awaited start popup, then StartRespins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot326.Respin;
using System;
using System.Threading.Tasks;
using System.Threading;


namespace TelmeRia.Slot.Slot.Slot333.Respins.Workers;

public class Slot333BonusRecoveryBeginRespinTransitionControllerWorker : IWorker
{
    private readonly IRespinController _controller;
    private readonly ISlot326ReSpinPopupController _popup;
    private readonly ISpinStopFooter _footer;
    private readonly IResponseProvider<SpinResponse> _response;

    public Slot333BonusRecoveryBeginRespinTransitionControllerWorker(
        IRespinController controller,
        ISlot326ReSpinPopupController popup,
        ISpinStopFooter footer,
        IResponseProvider<SpinResponse> response)
    {
        _controller = controller;
        _popup = popup;
        _footer = footer;
        _response = response;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        _footer.ToBusySpin();

        // The total win is set before the popup, so it is already shown while the popup plays.
        _footer.SetTotalWin(GetWinAmount());

        await _popup.ShowStartPopupAsync(token);
        _controller.StartRespins();
    }

    private long GetWinAmount()
    {
        // Prefers FreeSpinsAmount when it is positive, otherwise CollapsingWinAmount; e.g. 0 and
        // 1500 give 1500, while 200 and 1500 give 200.
        return (long)(_response.Current.FreeSpinsAmount > 0 ? _response.Current.FreeSpinsAmount : _response.Current.CollapsingWinAmount);
    }
}
