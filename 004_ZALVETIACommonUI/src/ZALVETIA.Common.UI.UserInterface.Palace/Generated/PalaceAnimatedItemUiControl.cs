/*
 * Wraps a loaded item scene object and drives two nested state machines by sending named events to
 * them. The outer "itemStates" node takes show and hide, and the inner "item" node takes default,
 * animation and animation_repeat. The fields are filled in InitializeComponents, so the event
 * methods need that step to have run first. The States constants hold the same strings that these
 * methods send.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using Monosyne.Fsm;
  using Monosyne.Scene.V3;
  using Monosyne.Scene.V3.Widgets;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  
  [NotUniquePerMoment(
    7)]
  [DynamicSceneResource(
    "Palace/{Item1}/item.object",
    AsyncStates.None)]
  public class PalaceAnimatedItemUiControl : UiControl
  {
    public PalaceAnimatedItemUiControl(AbstractNode rootNode) :
      base(rootNode)
    {
    }
    
    public static class States
    {
      public const string Show = "show";
      public const string Hide = "hide";
      public const string Default = "default";
      public const string Animation = "animation";
      public const string AnimationRepeat = "animation_repeat";
    }
    
    public void ItemStates_Show()
    {
      _itemStates.StateMachine.SendEvent("show");
    }
    
    public void ItemStates_Hide()
    {
      _itemStates.StateMachine.SendEvent("hide");
    }
    
    public void Item_Default()
    {
      _item.StateMachine.SendEvent("default");
    }
    
    public void Item_Animation()
    {
      _item.StateMachine.SendEvent("animation");
    }
    
    public void Item_AnimationRepeat()
    {
      _item.StateMachine.SendEvent("animation_repeat");
    }
    
    protected ControlNode _itemStates;
    
    protected ControlNode _item;
    
    protected override void InitializeComponents()
    {
      _itemStates = _sceneObject.FindById<ControlNode>("itemStates");
      // "item" is looked up under itemStates rather than the scene root, so it must be nested
      // inside that node in the scene object.
      _item = _itemStates.FindById<ControlNode>("item");
      base.InitializeComponents();
    }
  }
}
