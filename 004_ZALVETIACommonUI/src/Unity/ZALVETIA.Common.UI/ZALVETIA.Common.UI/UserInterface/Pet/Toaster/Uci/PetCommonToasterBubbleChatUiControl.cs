/*
 * Displays a pet speech bubble: it writes a message into the reward text node and plays show, hide
 * or off by sending named events to the state machine of the bubbleChatStates node. Both nodes are
 * looked up in InitializeComponents, so every other method depends on that having run first.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Pet;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Toaster
{
  [SceneResource("PetCommon/NewToaster/bubbleChat.object")]
  public class PetCommonToasterBubbleChatUiControl : UiControl, IPetContactAmBubbleChat, IPetBubbleChat
  {
    public event Action ContactAmClicked;
    public static class States
    {
      public const string Off = "off";
      public const string Show = "show";
      public const string Hide = "hide";
    }

    protected ControlNode _bubbleChatStates;
    protected MultilineBitmapTextNode _rewardText;

    public PetCommonToasterBubbleChatUiControl(AbstractNode rootNode) : base(rootNode) { }

    /// <summary>
    /// Changes the text in place without sending a state event, so the bubble stays in whatever
    /// animation state it is in.
    /// </summary>
    public void UpdateMessage(string message)
    {
      _rewardText.TextRenderer.Text = message;
    }

    public void Show(string message, bool isSleepingMood, bool isContactAmButtonAvailable)
    {
      _rewardText.TextRenderer.Text = message;
      BubbleChatStates_Show();
    }

    public void Hide(bool isSleepingMood)
    {
      BubbleChatStates_Hide();
    }

    public void BubbleChatStates_Off()
    {
      _bubbleChatStates.StateMachine.SendEvent(States.Off);
    }

    public void BubbleChatStates_Show()
    {
      _bubbleChatStates.StateMachine.SendEvent(States.Show);
    }

    public void BubbleChatStates_Hide()
    {
      _bubbleChatStates.StateMachine.SendEvent(States.Hide);
    }

    protected override void InitializeComponents()
    {
      _bubbleChatStates = _sceneObject.FindById<ControlNode>("bubbleChatStates");
      // The text node is searched under the bubble states node rather than the whole scene, so in
      // the scene it must sit inside bubbleChatStates.
      _rewardText = _bubbleChatStates.FindById<MultilineBitmapTextNode>("rewardText");
      base.InitializeComponents();
    }
  }
}
