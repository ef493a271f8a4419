/*
 * Turns one building level's decoration node to its left or right state. The two methods send
 * literal event names that equal the States constants, so a renamed state has to change in both
 * places.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using Monosyne.Fsm;
  using Monosyne.Scene.V3;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;

  // A building level's side decoration: the same scene turned to the left or the right side of the level.
  [NotUniquePerMoment(
    18)]
  [SceneResource(
    "Palace/Building/levelDecoration.object",
    AsyncStates.None)]
  public class PalaceLevelDecorationUiControl : UiControl
  {
    public PalaceLevelDecorationUiControl(AbstractNode rootNode) :
      base(rootNode)
    {
    }

    public static class States
    {
      public const string Left = "left";
      public const string Right = "right";
    }

    public void Decoration_Left()
    {
      _decoration.StateMachine.SendEvent("left");
    }

    public void Decoration_Right()
    {
      _decoration.StateMachine.SendEvent("right");
    }

    protected ControlNode _decoration;

    protected override void InitializeComponents()
    {
      // The "decoration" node has to be found here before either method is called, since both send
      // through its state machine.
      _decoration = _sceneObject.FindById<ControlNode>("decoration");
      base.InitializeComponents();
    }
  }
}
