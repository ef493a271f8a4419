/*
 * Drives one gems entry in the inbox scroll list. InitializeComponents resolves the scene nodes by
 * id, and OnInitialize then subscribes to the claim button, so that button must already be
 * resolved. Callers fill the title and message with SetTextData and set Strategy. A click on claim
 * detaches the handler, disables the button and passes the current Strategy to OnClaimClicked
 * listeners.
 */
using System;
using ZALVETIA.Common.UI.Model.Inbox;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene;
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox
{
    [NotUniquePerMoment(10)]
    [DynamicSceneResource("{UserInbox}/InboxPopup/gems.object")]
    public class GemsInboxUiControl :  ScrollItemUiControl, IInboxUiControl
    {
        /// <summary>
        /// Each value is sent as a state-machine event, so it must match an event name defined in
        /// the loaded scene object.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Icon = "icon";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        /// <summary>
        /// Raised at most once per subscription, because the click handler unsubscribes itself
        /// before raising it.
        /// </summary>
        public event Action<IInboxItemHandlingStrategy> OnClaimClicked;
        public ContainerNode IconHolder => _gemsIconHolder;
        /// <summary>
        /// Passed to OnClaimClicked listeners exactly as it is at click time; it is null there if
        /// it was never set.
        /// </summary>
        public IInboxItemHandlingStrategy Strategy { get; set; }
        protected ControlNode _gemsLogoStates;
        protected BitmapTextNode _topText;
        protected BitmapTextNode _sentYouTxt;
        protected ButtonNode _claimBtnBonus;
        protected ContainerNode _gemsIconHolder;

        public GemsInboxUiControl(ContainerNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SubscribeButton();
        }

        /// <summary>
        /// messageText is a composite format string whose {0} receives the amount as produced by
        /// ToCommaSeparatedString. Without a {0} the amount is dropped, and a higher index such as
        /// {1} makes string.Format throw FormatException.
        /// </summary>
        public void SetTextData(string title, string messageText, double amount)
        {
            _topText.TextRenderer.Format = title;
            _sentYouTxt.TextRenderer.Format = string.Format(messageText, amount.ToCommaSeparatedString());
        }

        private void SubscribeButton()
        {
            _claimBtnBonus.Clicked += OnCollectButtonClicked;
        }
        private void UnSubscribeButton()
        {
            _claimBtnBonus.Clicked -= OnCollectButtonClicked;
        }

        /// <summary>
        /// Unsubscribing first makes later clicks do nothing, so the claim fires only once. Only
        /// OnInitialize subscribes again, and ClaimBtnBonus_Up does not restore the handler.
        /// </summary>
        private void OnCollectButtonClicked()
        {
            UnSubscribeButton();
            ClaimBtnBonus_Dis();
            OnClaimClicked?.Invoke(Strategy);
        }

        public void GemsLogoStates_Default()
        {
            _gemsLogoStates.StateMachine.SendEvent(States.Default);
        }

        public void GemsLogoStates_Icon()
        {
            _gemsLogoStates.StateMachine.SendEvent(States.Icon);
        }

        public void ClaimBtnBonus_Up()
        {
            _claimBtnBonus.StateMachine.SendEvent(States.Up);
        }

        public void ClaimBtnBonus_Dis()
        {
            _claimBtnBonus.StateMachine.SendEvent(States.Dis);
        }

        /// <summary>
        /// _gemsIconHolder is searched inside _gemsLogoStates, so that lookup must stay after the
        /// gemsLogoStates one. All fields are set before the base call runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _gemsLogoStates = _sceneObject.FindById<ControlNode>("gemsLogoStates");
            _topText = _sceneObject.FindById<BitmapTextNode>("topText");
            _sentYouTxt = _sceneObject.FindById<BitmapTextNode>("sentYouTxt");
            _claimBtnBonus = _sceneObject.FindById<ButtonNode>("claimBtnBonus");
            _gemsIconHolder = _gemsLogoStates.FindById<ContainerNode>("gemsIconHolder");

            base.InitializeComponents();
        }
    }
}
