/*
 * Wraps the hatching gifts reward popup scene. InitializeComponents finds the popup, reward and
 * button nodes. Several holder nodes are exposed so other code can fill the popup, and collect and
 * close clicks are forwarded as events. The popup's look is driven by posting event strings to the
 * popupStates and rewardStates state machines, either without waiting through the PopupStates_ and
 * RewardStates_ methods or in an awaitable way through CloseAsync. Reward icons are added as
 * layout children of the rewardHolder linear layout group. Nearly every member dereferences a node
 * field, so InitializeComponents must run before they are used.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [SceneResource("HatchingGifts/RewardPopup/scene.object", AsyncStates.ScenePreload)]
    public class HatchingGiftsRewardPopupUiControl : PopupV3Layout<Monosyne.Unit>
    {
        public event Action CollectButtonClicked
        {
            // Handlers are attached straight to the collect button's Clicked event and are not
            // stored here. Subscribing before InitializeComponents therefore throws, because
            // _btnCollect is still null.
            add { _btnCollect.Clicked += value; }
            remove { _btnCollect.Clicked -= value; }
        }

        public event Action CloseButtonClicked
        {
            // Same forwarding as CollectButtonClicked, onto the close button.
            add { _closeBtn.Clicked += value; }
            remove { _closeBtn.Clicked -= value; }
        }

        public static class States
        {
            /// <summary>
            /// State of node: popupStates
            /// </summary>
            public const string Intro = "intro";

            /// <summary>
            /// State of node: popupStates
            /// </summary>
            public const string Static = "static";

            /// <summary>
            /// State of node: popupStates
            /// </summary>
            public const string Outro = "outro";

            /// <summary>
            /// State of node: popupStates
            /// </summary>
            public const string Hide = "hide";

            /// <summary>
            /// State of node: rewardStates
            /// </summary>
            public const string Default = "default";

            /// <summary>
            /// State of node: rewardStates
            /// </summary>
            public const string NoRewards = "noRewards";

            /// <summary>
            /// State of node: btnCollect, closeBtn
            /// </summary>
            public const string Up = "up";
        }

        /// <summary>
        /// The holder properties return nodes as found in the scene, so callers can attach content
        /// to the background parts and text areas without knowing their ids.
        /// </summary>
        public ContainerNode CenterHolder
        {
            get { return _popupBgCenterPartHolder; }
        }

        public ContainerNode TextHolder
        {
            get { return _textHolder; }
        }

        public ContainerNode TextBottomHolder
        {
            get { return _textBottomHolder; }
        }

        public ContainerNode BottomHolder
        {
            get { return _popupBgBottomPartHolder; }
        }

        public ContainerNode TopHolder
        {
            get { return _popupBgTopPartHolder; }
        }

        public ControlNode CoinsAnimationHolder
        {
            get { return _coinsAnimationHolder; }
        }

        public void AddRewardIcon(LayoutElementUiControlBase icon)
        {
            // Casting to object makes this a plain reference check that ignores any overloaded
            // equality on the icon type. A null icon is skipped silently.
            if ((object)icon == null)
                return;

            _rewardHolder.AddLayoutElementAsChild(icon);
        }

        public HatchingGiftsRewardPopupUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        public Task CloseAsync(CancellationToken token)
        {
            // Unlike PopupStates_Outro, this returns the Task from posting the outro event, so a
            // caller can await it and cancel it through the token.
            return _popupStates.PostStateMachineEventAsync("outro", token);
        }

        public override bool OnNavigateBack()
        {
            // Returns true in every case and does not change any popup state itself.
            return true;
        }

        /// <summary>
        /// These methods post their event and return at once, without waiting for any transition.
        /// </summary>
        public void PopupStates_Intro()
        {
            this._popupStates.StateMachine.SendEvent(States.Intro);
        }

        public void PopupStates_Static()
        {
            this._popupStates.StateMachine.SendEvent(States.Static);
        }

        public void PopupStates_Outro()
        {
            this._popupStates.StateMachine.SendEvent(States.Outro);
        }

        public void PopupStates_Hide()
        {
            this._popupStates.StateMachine.SendEvent(States.Hide);
        }

        public void RewardStates_Default()
        {
            this._rewardStates.StateMachine.SendEvent(States.Default);
        }

        public void RewardStates_NoRewards()
        {
            this._rewardStates.StateMachine.SendEvent(States.NoRewards);
        }

        public void BtnCollect_Up()
        {
            this._btnCollect.StateMachine.SendEvent(States.Up);
        }

        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent(States.Up);
        }


        protected ControlNode _popupStates;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _popupBgCenterPartHolder;
        protected ContainerNode _textHolder;
        protected LinearLayoutGroupNode _rewardHolder;
        protected ContainerNode _popupBgBottomPartHolder;
        protected ContainerNode _popupBgTopPartHolder;
        protected ControlNode _rewardStates;
        protected ButtonNode _btnCollect;
        protected ButtonNode _closeBtn;
        protected ContainerNode _textBottomHolder;
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _popupBgCenterPartHolder = _popupStates.FindById<ContainerNode>("popupBgCenterPartHolder");
            _textHolder = _popupStates.FindById<ContainerNode>("textHolder");
            // Most lookups start from popupStates, and the collect button, close button and bottom
            // text holder start from rewardStates, so both of those must be found before their
            // children. coinsAnimationHolder is searched from the scene root.
            _rewardHolder = _popupStates.FindById<LinearLayoutGroupNode>("rewardHolder");
            _popupBgBottomPartHolder = _popupStates.FindById<ContainerNode>("popupBgBottomPartHolder");
            _popupBgTopPartHolder = _popupStates.FindById<ContainerNode>("popupBgTopPartHolder");
            _rewardStates = _popupStates.FindById<ControlNode>("rewardStates");
            _btnCollect = _rewardStates.FindById<ButtonNode>("btnCollect");
            _closeBtn = _rewardStates.FindById<ButtonNode>("closeBtn");
            _textBottomHolder = _rewardStates.FindById<ContainerNode>("textBottomHolder");
            base.InitializeComponents();
            
        }
        
    }
}
