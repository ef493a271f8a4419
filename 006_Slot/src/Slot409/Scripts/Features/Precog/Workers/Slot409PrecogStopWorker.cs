/*
 * Returns both precog nodes to their default state; the work is synchronous, so it returns an
 * already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot409.Features.Precog.Workers
{
  public class Slot409PrecogStopWorker : IWorker
  {
    private readonly Slot409PrecogController _precoController;

    public Slot409PrecogStopWorker(Slot409PrecogController precoController)
    {
      _precoController = precoController;
    }
    
    public Task DoWorkAsync(CancellationToken token)
    {
      _precoController.Hide();
      return Task.CompletedTask;
    }
  }
}
