/*
 * Worker step that hides the character message by returning the view controller's HideMessage
 * task, with the caller's token passed along, so the step completes only when the controller's
 * task does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>Hides the message of the character's feature.</summary>
public class Slot276CharacterMessageDisappearingWorker : IWorker
{
    private readonly ISlot276CharacterMessageViewController _messageViewController;

    public Slot276CharacterMessageDisappearingWorker(ISlot276CharacterMessageViewController messageViewController)
    {
        _messageViewController = messageViewController;
    }

    public Task DoWorkAsync(CancellationToken token) => _messageViewController.HideMessage(token);
}
