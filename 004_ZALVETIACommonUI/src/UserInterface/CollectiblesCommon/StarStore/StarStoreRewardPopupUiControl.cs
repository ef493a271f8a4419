/*
 * A reward popup whose claim button is forwarded to the OnClaimClicked event. The popup exposes
 * the chest holder and the coin-animation container so callers can insert reward icons and flying
 * coins. Popup_Show and Popup_Hide drive the popup node's state machine.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.StarStore
{
    [DynamicSceneResource("{RomanRiddle}/StarStorePurchasePopup/starStorePurchasePopup.object",
        AsyncStates.PreloadedAuto)]
    public class StarStoreRewardPopupUiControl : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
        /// <summary>
        /// Raised once per claim-button click. If no handler is attached, the click does nothing
        /// beyond the button's own behaviour.
        /// </summary>
        public event Action OnClaimClicked;
        protected ControlNode _popup;
        protected LinearLayoutGroupNode _chestHolder;
        protected ButtonNode _claimBtn;
        protected ContainerNode _coinsAnimationHolder;

        public ContainerNode FlyingCoinsAnimationHolder => _coinsAnimationHolder;
        public LinearLayoutGroupNode RewardIconHolder => _chestHolder;

        public StarStoreRewardPopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Subscribes to _claimBtn, so InitializeComponents must have assigned the button
            // before this runs.
            _claimBtn.Clicked += () => { OnClaimClicked?.Invoke(); };
        }
        /// <summary>
        /// Returns true every time, whatever state the popup is in.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        //Block: Popup
        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent("show");
        }
        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent("hide");
        }

        //Block: ClaimBtn
        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // _popup is found first because the chest holder, the claim button and the coin holder
            // are all looked up inside it.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _chestHolder = _popup.FindById<LinearLayoutGroupNode>("chestHolder");
            _claimBtn = _popup.FindById<ButtonNode>("claimBtn");
            _coinsAnimationHolder = _popup.FindById<ContainerNode>("coinsAnimationHolder");
            base.InitializeComponents();
        }
    }
}
