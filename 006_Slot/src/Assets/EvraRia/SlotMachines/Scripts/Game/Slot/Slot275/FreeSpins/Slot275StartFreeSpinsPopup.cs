/*
 * Start free-spins popup bound to its scene resource; Init fills in the value text and shows the
 * popup.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
  [SlotResource("slot/popups/free-spins/start.object")]
  public class Slot275StartFreeSpinsPopup : StartFreeSpinsPopup
  {
    public Slot275StartFreeSpinsPopup(ContainerNode node)
      : base(node)
    {
    }

    public void Init(double value)
    {
      var renderer = _sceneObject.FindById<TextRendererNode>("value").TextLineRenderer;
      // The text node's current content serves as the format template and is overwritten with the
      // comma-separated value before the show event is posted.
      var text = string.Format(renderer.Text, (object) value.ToCommaSeparatedString());
      renderer.Text = text;
      _sceneObject.PostStateMachineEvent("show");
    }
  }
}
