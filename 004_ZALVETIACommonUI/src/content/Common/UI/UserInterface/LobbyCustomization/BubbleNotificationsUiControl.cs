/*
 * Drives a notification bubble. A numeric count picks between the show and hide events of one
 * state-machine node and writes a display-capped count into a text node beneath it.
 * InitializeComponents must resolve both nodes before any setter is used.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
    [NotUniquePerMoment(20)]
    [SceneResource("LobbyCustomization/SharedAssets/bubbleNotifications.object", AsyncStates.LoadingAtStart)]
    public class BubbleNotificationsUiControl : UiControl
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
        }

        private const int MaxAmountToDisplay = 99;
        
        protected ControlNode _bubbleStates;
        protected BitmapTextNode _notificationAmount;

        public BubbleNotificationsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The event is chosen first, then the text is written. For example, 150 sends show and
        /// displays "99+", and 5 displays "5". Zero or any negative sends hide but still writes "0"
        /// or, say, "-3" into the hidden text.
        /// </summary>
        public void SetNotificationAmount(long value)
        {
            (value > 0 ? (System.Action) BubbleStates_Show : BubbleStates_Hide).Invoke();
            string stringValue = value > MaxAmountToDisplay ? $"{MaxAmountToDisplay}+" : value.ToString();
            _notificationAmount.TextRenderer.Text = stringValue;
        }
        
        public void BubbleStates_Show()
        {
            _bubbleStates.StateMachine.SendEvent("show");
        }
        
        public void BubbleStates_Hide()
        {
            _bubbleStates.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _bubbleStates = _sceneObject.FindById<ControlNode>("bubbleStates");
            _notificationAmount = _bubbleStates.FindById<BitmapTextNode>("notificationAmount");
            
            base.InitializeComponents();
        }
    }
}
