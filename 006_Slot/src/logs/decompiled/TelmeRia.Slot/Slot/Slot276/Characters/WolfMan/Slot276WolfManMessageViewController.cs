/*
 * Wraps the shared character message controller for the wolf man: showing the message also runs
 * the multiplier shuffle, and hiding delegates straight to the inner controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot276.Characters.ViewControllers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.WolfMan;

public class Slot276WolfManMessageViewController : ISlot276CharacterMessageViewController
{
    private readonly ISlot276CharacterMessageViewController _characterMessageViewController;

    private readonly Slot276MultiplierShuffleController _multiplierShuffleController;

    public Slot276WolfManMessageViewController(ISlot276CharacterMessageViewController characterMessageViewController, Slot276MultiplierShuffleController multiplierShuffleController)
    {
        _characterMessageViewController = characterMessageViewController;
        _multiplierShuffleController = multiplierShuffleController;
    }

    public Task ShowMessage(CancellationToken token)
    {
        _characterMessageViewController.ShowMessage(token);
        // The returned task is the shuffle's, so callers awaiting ShowMessage wait for the whole
        // multiplier reveal and its final animation.
        return _multiplierShuffleController.ShuffleMultipliersAsync(token);
    }

    public Task HideMessage(CancellationToken token)
    {
        _characterMessageViewController.HideMessage(token);
        return Task.CompletedTask;
    }
}
