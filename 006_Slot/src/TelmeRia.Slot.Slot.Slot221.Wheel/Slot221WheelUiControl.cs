/*
 * Binds the wheel popup scene resource to the base wheel control without adding behaviour.
 */
using TelmeRia.Shared.Slot.Wheel;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  [SlotResource("slot/popups/wheel/scene.object")]
  public class Slot221WheelUiControl : WheelUiControlBase
  {
    public Slot221WheelUiControl(AbstractNode rootNode)
    : base(rootNode)
    {
    }
  }
}
