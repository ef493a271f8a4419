/*
 * Worker that runs the Good Fortune presentation. DoWorkAsync passes its token to the controller's
 * ShowGoodFortuneAsync and returns that task unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

internal class Slot280GoodFortuneWorker : IWorker
{
    private readonly Slot280GoodFortuneController _goodFortuneController;

    public Slot280GoodFortuneWorker(Slot280GoodFortuneController goodFortuneController) =>
        _goodFortuneController = goodFortuneController;

    public Task DoWorkAsync(CancellationToken token)
        => _goodFortuneController.ShowGoodFortuneAsync(token);
}
