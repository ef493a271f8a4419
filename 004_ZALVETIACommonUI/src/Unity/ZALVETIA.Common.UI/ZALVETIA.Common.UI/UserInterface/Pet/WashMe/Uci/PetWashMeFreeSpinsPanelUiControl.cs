/*
 * Wash-me free spins panel: it shows a free spins count in a bitmap text node and plays the
 * panel's go animation by sending the go event. Nodes are looked up along the chain
 * washMeTabHolder, washMePanel, text node, so the scene must nest them that way.
 */
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
  [DynamicSceneResource("{Anim_Pet/WashMe}/washMe.object")]
  public class PetWashMeFreeSpinsPanelUiControl : UiControl
  {
    public static class States
    {
      public const string Go = "go";
    }

    protected ControlNode _washMeTabHolder;
    protected ControlNode _washMePanel;
    protected BitmapTextNode _freespins_text_wash_me;

    public PetWashMeFreeSpinsPanelUiControl(AbstractNode rootNode) : base(rootNode) { }

    public void SetFreeSpinsCounterValue(int value)
    {
      // Sets the numeric value rather than a string, leaving formatting to the text renderer.
      _freespins_text_wash_me.TextRenderer.Number = value;
    }

    public void WashMePanel_Go()
    {
      _washMePanel.StateMachine.SendEvent(States.Go);
    }

    protected override void InitializeComponents()
    {
      _washMeTabHolder = _sceneObject.FindById<ControlNode>("washMeTabHolder");
      _washMePanel = _washMeTabHolder.FindById<ControlNode>("washMePanel");
      _freespins_text_wash_me = _washMePanel.FindById<BitmapTextNode>("freespins_text_wash_me");
      base.InitializeComponents();
    }
  }
}
