/*
 * Sidebar build button that raises OnBuildClicked when its button node is clicked and shows a
 * numbered notification badge. It can also be enabled, disabled, dimmed or highlighted for a
 * walkthrough. InitializeComponents finds two nested chains of nodes: dim holds walkthroughFx and
 * sideBarButton, and sideBarButton holds notification, which holds txt. OnInitialize then hooks
 * the click handler onto the button found there. Each visual change is a named event sent to one
 * node's state machine. The two async dim methods instead post the event and return a task.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;
  using Monosyne.Ext;
  using Monosyne.Fsm;
  using Monosyne.Scene.V3;
  using Monosyne.Scene.V3.Widgets;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  using System;
  using System.Threading;
  using System.Threading.Tasks;
  
  [SceneResource(
    "Palace/UiComponents/sideBarButton.object",
    AsyncStates.None)]
  public class PalaceBuildButtonUiControl : UiControl, IDimableWalkthroughComponent
  {
    public event Action OnBuildClicked;
    
    public PalaceBuildButtonUiControl(AbstractNode rootNode) :
      base(rootNode)
    {
    }
    
    public static class States
    {
      public const string Default = "default";
      public const string On = "on";
      public const string Off = "off";
      public const string Dimmed = "dimmed";
      public const string Show = "show";
      public const string Up = "up";
      public const string Disable = "disable";
    }
    
    protected override void OnInitialize()
    {
      base.OnInitialize();
      // The lambda reads OnBuildClicked at click time, so subscribers added after initialisation
      // are still notified. With no subscribers, the null-conditional call does nothing.
      _sideBarButton.Clicked += () =>
      {
        OnBuildClicked?.Invoke();
      };
    }
    
    public void EnableBuildItemsNotification(int itemsCount)
    {
      // The count is written before the state events. Off is sent before on, so the on event
      // always follows an off, even when the badge was already showing.
      _txt.TextRenderer.Text = itemsCount.ToString();
      Notification_Off();
      Notification_On();
    }
    
    public void DisableBuildItemsNotification()
    {
      Notification_Off();
    }
    
    public void EnableBuildButton()
    {
      _sideBarButton.Disabled = false;
      SideBarButton_Up();
    }
    
    public void DisableBuildButton()
    {
      _sideBarButton.Disabled = true;
      SideBarButton_Disable();
    }
    
    public void DisableBuildButton(bool isSilentBlock)
    {
      // With isSilentBlock true, the button stops accepting input but gets no disable event, so
      // its look stays as it was. With false, this behaves like the parameterless
      // DisableBuildButton.
      if(isSilentBlock)
      {
        _sideBarButton.Disabled = true;
        return;
      }
      _sideBarButton.Disabled = true;
      SideBarButton_Disable();
    }
    
    public Task DimUiComponentAsync(CancellationToken token)
    {
      // Unlike Dim_On, this returns the task from PostStateMachineEventAsync and passes token as
      // the action's cancellation token, so the caller can await the dim or cancel it.
      return _dim.PostStateMachineEventAsync(
        stateMachineInEvent: "on",
        actionCancellationToken: token);
    }
    
    public Task UndimUiComponentAsync(CancellationToken token)
    {
      return _dim.PostStateMachineEventAsync(
        stateMachineInEvent: "off",
        actionCancellationToken: token);
    }
    
    public void HighlightComponent()
    {
      WalkthroughFx_Show();
    }
    
    public void UnhighlightComponent()
    {
      WalkthroughFx_Default();
    }
    
    public void Dim_Default()
    {
      _dim.StateMachine.SendEvent("default");
    }
    
    public void Dim_On()
    {
      _dim.StateMachine.SendEvent("on");
    }
    
    public void Dim_Off()
    {
      _dim.StateMachine.SendEvent("off");
    }
    
    public void Dim_Dimmed()
    {
      _dim.StateMachine.SendEvent("dimmed");
    }
    
    public void WalkthroughFx_Default()
    {
      _walkthroughFx.StateMachine.SendEvent("default");
    }
    
    public void WalkthroughFx_Show()
    {
      _walkthroughFx.StateMachine.SendEvent("show");
    }
    
    public void SideBarButton_Up()
    {
      _sideBarButton.StateMachine.SendEvent("up");
    }
    
    public void SideBarButton_Disable()
    {
      _sideBarButton.StateMachine.SendEvent("disable");
    }
    
    public void Notification_Off()
    {
      _notification.StateMachine.SendEvent("off");
    }
    
    public void Notification_On()
    {
      _notification.StateMachine.SendEvent("on");
    }
    
    protected ControlNode _dim;
    
    protected ControlNode _walkthroughFx;
    
    protected ButtonNode _sideBarButton;
    
    protected ControlNode _notification;
    
    protected BitmapTextNode _txt;
    
    protected override void InitializeComponents()
    {
      _dim = _sceneObject.FindById<ControlNode>("dim");
      _walkthroughFx = _dim.FindById<ControlNode>("walkthroughFx");
      _sideBarButton = _dim.FindById<ButtonNode>("sideBarButton");
      _notification = _sideBarButton.FindById<ControlNode>("notification");
      _txt = _notification.FindById<BitmapTextNode>("txt");
      base.InitializeComponents();
    }
  }
}
