/*
 * Worker step that shows the character message by returning the view controller's ShowMessage
 * task, with the caller's cancellation token passed along, so the step completes only when that
 * task does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>Shows the message of the character's feature (its win and criteria).</summary>
public class Slot276CharacterMessageAppearingWorker : IWorker
{
    private readonly ISlot276CharacterMessageViewController _messageViewController;

    public Slot276CharacterMessageAppearingWorker(ISlot276CharacterMessageViewController messageViewController)
    {
        _messageViewController = messageViewController;
    }

    public Task DoWorkAsync(CancellationToken token) => _messageViewController.ShowMessage(token);
}
