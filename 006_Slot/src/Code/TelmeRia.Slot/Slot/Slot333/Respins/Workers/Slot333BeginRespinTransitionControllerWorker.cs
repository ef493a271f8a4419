/*
 * Begins respins after the start popup: the popup task is awaited first, and StartRespins runs
 * only once it completes.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot326.Respin;
using Monosyne;
using Slots.Common.StagesBase;
using System.Threading.Tasks;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Workers;

public class Slot333BeginRespinTransitionControllerWorker : IWorker
{
    private readonly IStageHolder _stage;
    private readonly IRespinController _controller;
    private readonly ISlot326ReSpinPopupController _popup;
    private readonly IFramePulse _framePulse;

    public Slot333BeginRespinTransitionControllerWorker(
        IStageHolder stage,
        IRespinController controller,
        ISlot326ReSpinPopupController popup,
        IFramePulse framePulse)
    {
        _stage = stage;
        _controller = controller;
        _popup = popup;
        _framePulse = framePulse;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // If the popup is cancelled through the token or faults, the exception leaves the method
        // and respins are not started.
        await _popup.ShowStartPopupAsync(token);
        _controller.StartRespins();
    }
}
