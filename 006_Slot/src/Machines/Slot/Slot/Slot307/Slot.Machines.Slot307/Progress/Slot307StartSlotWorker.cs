/*
 * At slot start, puts the progress bar straight at the value from the current spin response, with
 * no animation. This also seeds the controller's remembered value for later animated updates.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot307.Progress;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot307.Progress
{
  public class Slot307StartSlotWorker : IWorker
  {
    private readonly ISlot307ProgressController _progressController;
    private readonly Slot307ProgressDataProvider _progressDataProvider;
    public Slot307StartSlotWorker(Slot307ProgressDataProvider progressDataProvider, ISlot307ProgressController progressController)
    {
      _progressController = progressController;
      _progressDataProvider = progressDataProvider;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
      _progressController.SetProgress(_progressDataProvider.GetData());
      // All the work is synchronous, so it returns an already completed task.
      return Task.CompletedTask;
    }
  }
}
