/*
 * Switches a slot between modes by activating each controller whose mode is listed and
 * deactivating the rest, then recording the requested modes as current.
 */
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
  public abstract class MultiModeSlotSwitcherBase : SlotSwitcherBase, IMultiModeSlotSwitcher, ISlotSwitcher
  {
    public IReadOnlyList<int> CurrentModes { get; protected set; } = (IReadOnlyList<int>) new List<int>();

    public void Switch(IReadOnlyList<int> modes)
    {
      foreach (ISlotActivationController activationController in this.ActivationControllers)
      {
        if (modes.Contains<int>(activationController.Mode))
          activationController.Activate();
        else
          activationController.Deactivate();
      }
      this.CurrentModes = modes;
    }

    /// <summary>
    /// Runs the same synchronous Switch on a thread-pool thread, so the controllers are called off
    /// the caller's thread.
    /// </summary>
    public Task SwitchAsync(IReadOnlyList<int> modes) => Task.Run((System.Action) (() => this.Switch(modes)));
  }
}
