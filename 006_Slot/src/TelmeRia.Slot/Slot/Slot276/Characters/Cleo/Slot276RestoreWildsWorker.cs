/*
 * Worker that puts wild icons back on full-wild reels; runs synchronously and ignores the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Cleo;

public class Slot276RestoreWildsWorker : IWorker
{
    private readonly Slot276WildReplaceIconController _controller;

    public Slot276RestoreWildsWorker(Slot276WildReplaceIconController controller)
    {
        _controller = controller;
    }
    public Task DoWorkAsync(CancellationToken token)
    {
        _controller.RestoreWildIcons();
        return Task.CompletedTask;
    }
}
