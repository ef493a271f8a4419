/*
 * Plays the general win-line presentation: the factory builds the action and the frame pulse runs
 * it with the worker's token, and the returned task ends when the action ends or the token is
 * cancelled.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot401.Workers;

public class Slot401WinLinesWorker : IWorker
{
    private readonly IFramePulse _framePulse;
    private readonly WinLineActionFactory _winLineFactory;

    public Slot401WinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory)
    {
        _framePulse = framePulse;
        _winLineFactory = winLineFactory;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        var action = _winLineFactory.Create(WinLineActionType.General);

        return _framePulse.StartActionAsync(action, token).WithCancellation(token);
    }
}
