using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression;

/// <summary>
/// When the free spins end, the chests are set to the progression the responses give (without its animations).
/// </summary>
public class Slot336ProgressiveFreeSpinsEndedComponent : ListenerSlotComponent, IListener<TelmeRia.Core.EventArgs.FreeSpins.End>
{
    private readonly IProgressController _progressController;

    public Slot336ProgressiveFreeSpinsEndedComponent(IProgressController progressController)
    {
        _progressController = progressController;
    }

    public void Handle(TelmeRia.Core.EventArgs.FreeSpins.End message)
    {
        _progressController.UpdateProgress();
    }
}
