/*
 * When the current response has nudging items, starts one reel nudge per item at once through a
 * controller built at Initialize. It then applies nudging to the last response and releases the
 * awaiter once all nudges complete.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.AnimationDecoder;
using Slots.Common.API.Model.Machine.Features;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221NudgingComponent : SlotComponent, IRunnerComponent
  {
    protected string AnimIconsHolder;
    /// <summary>
    /// Base speed along Y; the sign of each item's distance flips it.
    /// </summary>
    private readonly Vector2D _velocity = new Vector2D(0.0f, 450f);
    protected Slot221NudgingController _nudgingController;

    public Slot221NudgingComponent(string animIconsHolder = "anim_icons_holder") => this.AnimIconsHolder = animIconsHolder;

    public override void Initialize()
    {
      base.Initialize();
      ContainerNode holder = this.MachineEnvironment.SlotScene.FindById<ContainerNode>(this.AnimIconsHolder);
      this._nudgingController = new Slot221NudgingController(this.MachineEnvironment.ReelEngine, holder, this.MachineEnvironment.SlotUiControlFactory);
    }

    public void Run(Awaiter<bool> awaiter)
    {
      IList<ReelNudgingItem> nudgingFeature = this.CurrentResponse.GetNudgingFeature();
      if (nudgingFeature.Count <= 0)
        return;
      awaiter.AddRef();
      List<Task> taskList = new List<Task>(nudgingFeature.Count);
      foreach (ReelNudgingItem reelNudgingItem in (IEnumerable<ReelNudgingItem>) nudgingFeature)
      {
        // Start 5 and end 2 give distance -3, so the direction is -1, the offset is 3 and the
        // velocity is (0, -450). Equal positions give a zero velocity.
        int distance = reelNudgingItem.EndPosition - reelNudgingItem.StartPosition;
        int direction = Math.Sign(distance);
        Task task = this._nudgingController.NudgeReelAsync(reelNudgingItem.ReelId, Math.Abs(distance), reelNudgingItem.NudgingIcons, this._velocity * (float) direction);
        taskList.Add(task);
      }
      // Called once the nudges have started, without waiting for them to finish.
      this.LastResponse.ApplyNudging();
      // A ContinueWith without options runs whether the tasks succeed, fail or are canceled, so
      // the awaiter is released in every case.
      Task.WhenAll((IEnumerable<Task>) taskList).ContinueWith((System.Action<Task>) (t => awaiter.Release()));
    }
  }
}
