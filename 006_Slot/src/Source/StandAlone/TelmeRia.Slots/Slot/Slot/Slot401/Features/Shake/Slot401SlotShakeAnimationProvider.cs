/*
 * Shakes the slot control node for a reel index. It asks the detector about respins, then regular
 * spins, then free spins, and posts the event of the first state that allows a shake.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot401.Features.Shake
{
  public class Slot401SlotShakeAnimationProvider
  {
    private readonly Lazy<ControlNode> _slotCtrl;
    private readonly Slot401SlotShakeDetector _detector;

    public Slot401SlotShakeAnimationProvider(
      ISlotSceneProvider sceneProvider,
      Slot401SlotShakeDetector detector
    )
    {
      _detector = detector;
      _slotCtrl = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("slot_ctrl"));
    }

    public void ShakeScreen(int index)
    {
      // The detector returns true for any state during respins, so in respins the first branch is
      // always taken.
      if (_detector.CanShake("IsReSpins", index)) PostEvent("shake_rs");
      else if (_detector.CanShake("IsRegularSpins", index)) PostEvent("shake");
      else if (_detector.CanShake("IsFreeSpins", index)) PostEvent("shake_fs");
    }

    private void PostEvent(string @event)
    {
      _slotCtrl.Value.PostStateMachineEvent(@event);
    }
  }
}
