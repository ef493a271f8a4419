/*
 * Wraps the reward inbox popup, an auto-closing popup whose single button raises GoNowButtonClick
 * when clicked. InitializeComponents finds the inbox control and, beneath it, the button, a flash
 * sprite and the button's bottom text. The FSM methods send show, hide, default and up events to
 * the inbox and button machines, and IsCloseByTouch is overridden to report false.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Anim;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/RewardInboxPopup/scene.object")]
    public class Legions2RewardInboxPopup : AutoClosePopupV3Layout<Unit>
    {
        protected ControlNode _popupInbox;
        protected ButtonNode _btnGoNow;
        protected Monosyne.Scene.V3.SpriteNode _green_flash;
        protected BitmapTextNode _btnBottomTxt;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The event is read when the button is clicked, so subscribers added later are still
            // called; when there are none, the null-conditional skips the call.
            _btnGoNow.Clicked += () => { GoNowButtonClick?.Invoke(); };
        }

        public event Action GoNowButtonClick;

        public static class States
        {
            public const String Show = "show";
            public const String Hide = "hide";
            public const String Default = "default";
            public const String Up = "up";
        }

        #region FSM

        public void PopupInbox_Show()
        {
            _popupInbox.StateMachine.SendEvent("show");
        }

        public void PopupInbox_Hide()
        {
            _popupInbox.StateMachine.SendEvent("hide");
        }

        public void PopupInbox_Default()
        {
            _popupInbox.StateMachine.SendEvent("default");
        }

        public void BtnGoNow_Up()
        {
            _btnGoNow.StateMachine.SendEvent("up");
        }

        #endregion

        #region Initialization

        protected override void InitializeComponents()
        {
            // _btnBottomTxt is searched under _btnGoNow, so the button lookup must come first.
            _popupInbox = _sceneObject.FindById<ControlNode>("popupInbox");
            _btnGoNow = _popupInbox.FindById<ButtonNode>("btnGoNow");
            _green_flash = _popupInbox.FindById<Monosyne.Scene.V3.SpriteNode>("green_flash");
            _btnBottomTxt = _btnGoNow.FindById<BitmapTextNode>("btnBottomTxt");

            base.InitializeComponents();
        }

        #endregion

        public Legions2RewardInboxPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Always returns false for this popup, replacing whatever value the base class gives.
        /// </summary>
        protected override Boolean IsCloseByTouch
        {
            get
            {
                return false;
            }
        }
    }
}
