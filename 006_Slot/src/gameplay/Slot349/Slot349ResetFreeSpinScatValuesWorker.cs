/*
 * A worker step that resets both pot texts to their starting values through the controller,
 * synchronously, and then reports completion at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Ui;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Worker
{
  public class Slot349ResetFreeSpinScatValuesWorker : IWorker
  {
    private readonly Slot349FreeSpinScatsController _controller;

    public Slot349ResetFreeSpinScatValuesWorker(Slot349FreeSpinScatsController controller)
    {
      _controller = controller;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
      _controller.ResetScatterValues();
      return Task.CompletedTask;
    }
  }
}
