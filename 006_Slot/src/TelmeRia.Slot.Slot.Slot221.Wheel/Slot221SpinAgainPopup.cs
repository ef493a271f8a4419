/*
 * Binds the spin-again popup scene resource to a popup layout with no behaviour of its own.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Slot;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  [SlotResource("slot/popups/spin_again/scene.object")]
  public class Slot221SpinAgainPopup : PopupV3Layout<Unit>
  {
    public Slot221SpinAgainPopup(ContainerNode rootNode) : base(rootNode)
    {
    }
  }
}
