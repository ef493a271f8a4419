/*
 * UI control for the nudging scene that plays its show state and returns the action to wait on, or
 * posts the default state to hide it.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot221.Nudging
{
  [NotUniquePerMoment(5)]
  [SlotResource("slot/nudging/scene.object")]
  public class Slot221NudgingAnimation : UiControl
  {
    private ControlNode _sceneNode;

    public Slot221NudgingAnimation(AbstractNode rootNode)
      : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
      base.InitializeComponents();
      // Assumes the root node is a ControlNode; any other node type makes this cast throw.
      _sceneNode = (ControlNode)_sceneObject;
    }

    public AbstractIntervalAction ShowAsync()
    {
      return _sceneNode.PostStateMachineEventAndWait("show");
    }

    public void Hide()
    {
      _sceneNode.PostStateMachineEvent("default");
    }
  }
}
