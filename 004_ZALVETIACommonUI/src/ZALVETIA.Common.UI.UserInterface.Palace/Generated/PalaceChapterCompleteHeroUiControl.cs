/*
 * Wraps a chapter completion hero scene object. characterRoot takes hide and show, and its child
 * character takes default, appear, action and idle. Once the nodes are found, OnInitialize takes
 * the enter action of the character's appear, idle and action states and exposes them as Appear,
 * Idle and Action. Callers can then use those interval actions directly instead of only sending
 * events.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using Monosyne.Actions.Interval;
  using Monosyne.Fsm;
  using Monosyne.Scene.V3;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  using System;
  
  [NotUniquePerMoment(
    7)]
  [DynamicSceneResource(
    "Palace/{ChapterCompletionAnimation1}/hero.object",
    AsyncStates.None)]
  public class PalaceChapterCompleteHeroUiControl : UiControl
  {
    public AbstractIntervalAction Appear { get; private set; }
    
    public AbstractIntervalAction Idle { get; private set; }
    
    public AbstractIntervalAction Action { get; private set; }
    
    public event Action OnHeroClicked;
    
    public PalaceChapterCompleteHeroUiControl(AbstractNode rootNode) :
      base(rootNode)
    {
    }
    
    public static class States
    {
      public const string Hide = "hide";
      public const string Show = "show";
      public const string Default = "default";
      public const string Appear = "appear";
      public const string Action = "action";
      public const string Idle = "idle";
    }
    
    protected override void OnInitialize()
    {
      base.OnInitialize();
      // FindStateById is called once, so these properties hold the enter actions of the states as
      // they were at initialisation. They stay null until OnInitialize has run.
      Appear = _character.StateMachine
        .FindStateById("appear")
        .EnterAction;
      Idle = _character.StateMachine
        .FindStateById("idle")
        .EnterAction;
      Action = _character.StateMachine
        .FindStateById("action")
        .EnterAction;
    }
    
    public void CharacterRoot_Hide()
    {
      _characterRoot.StateMachine.SendEvent("hide");
    }
    
    public void CharacterRoot_Show()
    {
      _characterRoot.StateMachine.SendEvent("show");
    }
    
    public void Character_Default()
    {
      _character.StateMachine.SendEvent("default");
    }
    
    public void Character_Appear()
    {
      _character.StateMachine.SendEvent("appear");
    }
    
    public void Character_Action()
    {
      _character.StateMachine.SendEvent("action");
    }
    
    public void Character_Idle()
    {
      _character.StateMachine.SendEvent("idle");
    }
    
    protected ControlNode _characterRoot;
    
    protected ControlNode _character;
    
    protected override void InitializeComponents()
    {
      _characterRoot = _sceneObject.FindById<ControlNode>("characterRoot");
      // character must sit inside characterRoot in the scene object, because it is searched for
      // there rather than from the scene root.
      _character = _characterRoot.FindById<ControlNode>("character");
      base.InitializeComponents();
    }
  }
}
