/*
 * Shows or hides a group of scene objects and turns a group of reel engines on or off together for
 * one mode. The synchronous path posts the active or inactive state event to each object. The
 * async path starts each object's animation for that state and returns a task that completes when
 * all animations have finished.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Core;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Monosyne.Ext;
using System.Collections.Generic;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
  public class SlotActivationController : ISlotActivationController
  {
    protected readonly IReadOnlyList<ControlNode> SlotObjects;
    protected readonly IReadOnlyList<ReelEngine> ReelEngines;
    protected readonly string ActiveState;
    protected readonly string InactiveState;

    public int Mode { get; }

    /// <summary>
    /// Active when at least one engine is active, so a partly enabled group still counts. An empty
    /// engine list gives false.
    /// </summary>
    public virtual bool IsActive => this.ReelEngines.Any<ReelEngine>((System.Func<ReelEngine, bool>) (i => i.Active));

    public SlotActivationController(
      int mode,
      IReadOnlyList<ControlNode> slotObjects,
      IReadOnlyList<ReelEngine> reelEngines,
      string activeState = "show",
      string inactiveState = "hide")
    {
      this.Mode = mode;
      this.SlotObjects = slotObjects;
      this.ReelEngines = reelEngines;
      this.ActiveState = activeState;
      this.InactiveState = inactiveState;
    }

    private void ChangeState(bool isActive)
    {
      // Breaks into an attached debugger when either group is empty; without a debugger, empty
      // groups pass through unnoticed.
      if (Debugger.IsAttached && (this.SlotObjects.Count == 0 || this.ReelEngines.Count == 0))
        Debugger.Break();
      // Each object gets the state name chosen by isActive, which defaults to "show" or "hide".
      this.SlotObjects.ForEach<ControlNode>((System.Action<ControlNode>) (x => x.PostStateMachineEvent(isActive ? this.ActiveState : this.InactiveState)));
      this.ReelEngines.ForEach<ReelEngine>((x => x.Active = isActive));
    }

    private Task ChangeStateAsync(bool isActive, CancellationToken token)
    {
      if (Debugger.IsAttached && (this.SlotObjects.Count == 0 || this.ReelEngines.Count == 0))
        Debugger.Break();

      // Engine flags change immediately, before the animations start, so engines are already on or
      // off while the objects are still animating.
      this.ReelEngines.ForEach<ReelEngine>((x => x.Active = isActive));

      return Task.WhenAll(
          this.SlotObjects
              .Select(x => x.StartActionAsync(x.GetAnimation(isActive ? this.ActiveState : this.InactiveState), token)));
    }

    public virtual void Activate() => this.ChangeState(true);

    public virtual void Deactivate() => this.ChangeState(false);

    public virtual Task ActivateAsync(CancellationToken token) => this.ChangeStateAsync(true, token);

    public virtual Task DeactivateAsync(CancellationToken token) => this.ChangeStateAsync(false, token);
  }
}
