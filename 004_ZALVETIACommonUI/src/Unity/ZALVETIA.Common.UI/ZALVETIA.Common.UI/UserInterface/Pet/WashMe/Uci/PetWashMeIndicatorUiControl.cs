/*
 * Wash-me indicator: a background whose state machine shows active, free wash, free wash lock,
 * inactive or off, and a button whose click is forwarded as the Clicked event. It also exposes the
 * tooltip holder as a ContainerNode so callers can attach content to it. All three nodes are
 * looked up directly in the scene object.
 */
using System;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
  [SceneResource("PetCommon/WashMeIndicator/washMe.object")]
  public class PetWashMeIndicatorUiControl : UiControl
  {
    public static class States
    {
      public const string Active = "active";
      public const string FreeWashLock = "freeWashLock";
      public const string FreeWash = "freeWash";
      public const string Inactive = "inactive";
      public const string Off = "off";
      public const string Up = "up";
      public const string Dis = "dis";
    }

    protected ControlNode _washMeBackground;
    protected ControlNode _washMeTooltipHolder;
    protected ButtonNode _washMeButton;

    public PetWashMeIndicatorUiControl(AbstractNode rootNode) : base(rootNode) { }

    public ContainerNode TooltipHolder => _washMeTooltipHolder;

    public event Action Clicked;

    protected override void OnInitialize()
    {
      base.OnInitialize();
      // The lambda reads Clicked at click time, so handlers added after initialization still fire,
      // and a click with no subscribers does nothing.
      _washMeButton.Clicked += () => Clicked?.Invoke();
    }

    public void WashMeBackground_Active()
    {
      _washMeBackground.StateMachine.SendEvent(States.Active);
    }

    public void WashMeBackground_FreeWashLock()
    {
      _washMeBackground.StateMachine.SendEvent(States.FreeWashLock);
    }

    public void WashMeBackground_FreeWash()
    {
      _washMeBackground.StateMachine.SendEvent(States.FreeWash);
    }

    public void WashMeBackground_Inactive()
    {
      _washMeBackground.StateMachine.SendEvent(States.Inactive);
    }

    public void WashMeBackground_Off()
    {
      _washMeBackground.StateMachine.SendEvent(States.Off);
    }

    /// <summary>
    /// WashMeButton_Up and WashMeButton_Dis switch the button between its up and dis states;
    /// neither changes the Clicked wiring.
    /// </summary>
    public void WashMeButton_Up()
    {
      _washMeButton.StateMachine.SendEvent(States.Up);
    }

    public void WashMeButton_Dis()
    {
      _washMeButton.StateMachine.SendEvent(States.Dis);
    }

    protected override void InitializeComponents()
    {
      _washMeBackground = _sceneObject.FindById<ControlNode>("washMeBackground");
      _washMeTooltipHolder = _sceneObject.FindById<ControlNode>("washMeTooltipHolder");
      _washMeButton = _sceneObject.FindById<ButtonNode>("washMeButton");
      base.InitializeComponents();
    }
  }
}
