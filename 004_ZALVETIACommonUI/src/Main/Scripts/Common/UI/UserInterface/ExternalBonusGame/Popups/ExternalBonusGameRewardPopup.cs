/*
 * A reward popup with play and send buttons. Their clicks are re-raised as the PlayItemClicked and
 * SendItemClicked events. InitializeComponents binds the buttons inside the popupStates node, and
 * OnInitialize then hooks them up. A few helpers send state events, and IconHolder exposes a
 * container that callers can fill.
 */
using System;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Popups
{
    [SceneResource("SlotBonuses/Popups/RewardPopup.object")]
    public class ExternalBonusGameRewardPopup : PopupV3Layout<Unit>
    {
        protected ControlNode _popupStates;
        protected ButtonNode _sendBtn;
        protected ButtonNode _playBtn;

        /// <summary>
        /// Raised through null-conditional Invoke, so a click with no subscribers does nothing.
        /// </summary>
        public event Action PlayItemClicked;
        public event Action SendItemClicked;

        /// <summary>
        /// Every sprite with id "icon" under popupStates, gathered with FindAllById.
        /// </summary>
        protected System.Collections.Generic.IReadOnlyCollection<SpriteNode> _popupStatesicon;
        
        protected ContainerNode _iconsHolder;
        public ContainerNode IconHolder => _iconsHolder;
        
        public ExternalBonusGameRewardPopup(ContainerNode node) : base(node)
        {

        }

        /// <summary>
        /// Subscribes after the base call and reads _playBtn and _sendBtn, so both must already be
        /// bound by InitializeComponents.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _playBtn.Clicked += OnPlayItemClicked;
            _sendBtn.Clicked += OnSendItemClicked;
        }

        private void OnPlayItemClicked()
        {
            PlayItemClicked?.Invoke();
        }

        private void OnSendItemClicked()
        {
            SendItemClicked?.Invoke();
        }

        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Up = "up";
        }

        public void PopupStates_Default()
        {
            _popupStates.StateMachine.SendEvent(States.Default);
        }

        public void PopupStates_Show()
        {
            _popupStates.StateMachine.SendEvent(States.Show);
        }

        public void SendBtn_Up()
        {
            _sendBtn.StateMachine.SendEvent(States.Up);
        }

        public void PlayBtn_Up()
        {
            _playBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// popupStates is looked up first because both buttons and the icons are searched for
        /// inside it. iconsHolder is searched for from the scene root.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _sendBtn = _popupStates.FindById<ButtonNode>("sendBtn");
            _playBtn = _popupStates.FindById<ButtonNode>("playBtn");

            _popupStatesicon = _popupStates.FindAllById<SpriteNode>("icon");
            _iconsHolder = _sceneObject.FindById<ContainerNode>("iconsHolder");

            base.InitializeComponents();
        }
    }
}
