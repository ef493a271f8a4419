/*
 * Before a spin, plays the reveal of the initial sticky icons when the spin response lists any,
 * and otherwise completes at once.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers
{
  public class Slot401BeforeSpinWorker : IWorker
  {
    private readonly Slot401StickyCoinController _stickyCoinController;
    private readonly Slot401StickyCoinDataProvider _dataProvider;

    public Slot401BeforeSpinWorker(
      Slot401StickyCoinController stickyCoinController,
      Slot401StickyCoinDataProvider dataProvider)
    {
      _stickyCoinController = stickyCoinController;
      _dataProvider = dataProvider;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
      // Returns the controller's task directly instead of awaiting it, so its cancellation or
      // failure reaches whoever awaits this worker.
      return _dataProvider.GetInitialStickyFromSpinResponse().Any() ? _stickyCoinController.RevealInitialIconsAsync(token) : Task.CompletedTask;
    }
  }
}
