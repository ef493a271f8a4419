/*
 * Binds the bonus welcome popup scene object to a PopupV3Layout with a Unit result. During
 * InitializeComponents it finds the "popup" node and its "CloseBtn" button. The public methods
 * send show, hide and up events to those nodes' state machines, so they must not run before
 * initialisation has filled the fields.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using ZALVETIA.Common.UI.UserInterface.Popups;
  using Monosyne;
  using Monosyne.Fsm;
  using Monosyne.Scene.V3;
  using Monosyne.Scene.V3.Widgets;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  
  [SceneResource(
    "Palace/WelcomePopup/PalaceBonusWelcomePopup.object",
    AsyncStates.None)]
  public class PalaceBonusWelcomePopupUiControl : PopupV3Layout<Unit>
  {
    public PalaceBonusWelcomePopupUiControl(ContainerNode node) :
      base(node)
    {
    }
    
    public static class States
    {
      public const string Show = "show";
      public const string Hide = "hide";
      public const string Up = "up";
    }
    
    public void Popup_Show()
    {
      _popup.StateMachine.SendEvent("show");
    }
    
    public void Popup_Hide()
    {
      _popup.StateMachine.SendEvent("hide");
    }
    
    public void CloseBtn_Up()
    {
      _closeBtn.StateMachine.SendEvent("up");
    }
    
    protected ControlNode _popup;
    
    protected ButtonNode _closeBtn;
    
    protected override void InitializeComponents()
    {
      _popup = _sceneObject.FindById<ControlNode>("popup");
      // The close button is searched for under popup, not from the scene root, so it has to sit
      // inside that node.
      _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
      base.InitializeComponents();
    }
  }
}
