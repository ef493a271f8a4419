/*
 * Runs, as one worker step, the action the injected action provider supplies, driving it through
 * the frame pulse and returning the task of that run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Workers;

/// <summary>
/// Plays the win lines of the regular spin (after the progression's update).
/// </summary>
public class Slot336WinLineWorker : IWorker
{
    private readonly IFramePulse _framePulse;
    private readonly ISlotActionProvider _slotActionProvider;

    public Slot336WinLineWorker(IFramePulse framePulse, ISlotActionProvider slotActionProvider)
    {
        _framePulse = framePulse;
        _slotActionProvider = slotActionProvider;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        // The provider is asked for its action on every call, not once in the constructor, so each
        // run uses whatever action it gives at that moment.
        return _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token);
    }
}
