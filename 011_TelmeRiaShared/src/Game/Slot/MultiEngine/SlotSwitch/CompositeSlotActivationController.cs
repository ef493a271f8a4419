/*
 * Treats several slot activation controllers as one. Activation and deactivation, sync or async,
 * are forwarded to every inner controller. The mode comes from the constructor, not from the inner
 * controllers.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
  public class CompositeSlotActivationController : ISlotActivationController
  {
    private readonly IReadOnlyList<ISlotActivationController> _innerControllers;
    private readonly bool _activeOnAny;

    public int Mode { get; }

    /// <summary>
    /// By default the group is active when any inner controller is active; with activeOnAny false,
    /// all must be. An empty list gives false in the first mode and true in the second.
    /// </summary>
    public bool IsActive => this._activeOnAny ? this._innerControllers.Any<ISlotActivationController>((System.Func<ISlotActivationController, bool>) (i => i.IsActive)) : this._innerControllers.All<ISlotActivationController>((System.Func<ISlotActivationController, bool>) (i => i.IsActive));

    public CompositeSlotActivationController(
      int mode,
      IEnumerable<ISlotActivationController> innerControllers,
      bool activeOnAny = true)
    {
      this.Mode = mode;
      // Copies the sequence, so later changes to the caller's collection do not affect this
      // controller.
      this._innerControllers = (IReadOnlyList<ISlotActivationController>) new List<ISlotActivationController>(innerControllers);
      this._activeOnAny = activeOnAny;
    }

    public void Activate()
    {
      this._innerControllers.ForEach<ISlotActivationController>((System.Action<ISlotActivationController>) (i => i.Activate()));
    }

    public void Deactivate()
    {
      this._innerControllers.ForEach<ISlotActivationController>((System.Action<ISlotActivationController>) (i => i.Deactivate()));
    }

    public Task ActivateAsync(CancellationToken token)
    {
      // Starts every inner activation at once and completes when all tasks do. A failure in any of
      // them surfaces through the returned task.
      return Task.WhenAll(this._innerControllers.Select<ISlotActivationController, Task>((a => a.ActivateAsync(token))));
    }

    public Task DeactivateAsync(CancellationToken token)
    {
      return Task.WhenAll(this._innerControllers.Select<ISlotActivationController, Task>((a => a.DeactivateAsync(token))));
    }
  }
}
