/*
 * Worker that switches every wild-reel effect off; runs synchronously and ignores the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276WildDisappearingWorker : IWorker
{
    private readonly Slot276WildReelController _controller;

    public Slot276WildDisappearingWorker(Slot276WildReelController controller)
    {
        _controller = controller;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        _controller.ResetReels();
        return Task.CompletedTask;
    }
}
