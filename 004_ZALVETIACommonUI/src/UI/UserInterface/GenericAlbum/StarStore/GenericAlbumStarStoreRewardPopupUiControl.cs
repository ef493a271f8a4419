/*
 * Wraps the star store purchase reward popup, which is loaded as a dynamic scene resource.
 * InitializeComponents finds the starStoreRewardPopup state node and its parts. The wrapper
 * methods send showSSRP, hideSSRP and emptySSRP to it, and HidePopupAsync posts hideSSRP with a
 * cancellation token and returns a Task. Claim button clicks are passed on through OnClaimClicked,
 * and the holder properties expose containers where other code places the coins animation, header,
 * background, claim button content and reward icons.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.StarStore
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Monosyne;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Ext;
    using ZALVETIA.Common.UI.UserInterface.Popups;


    [DynamicSceneResource("{GenericAlbum}/StarStorePurchasePopup/starStorePurchasePopup.object")]
    public partial class GenericAlbumStarStoreRewardPopupUiControl :
        PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string ShowSSRP  = "showSSRP";
            public const string HideSSRP  = "hideSSRP";
            public const string EmptySSRP = "emptySSRP";

            public const string Up     = "up";
        }

        /// <summary>
        /// Raised from the claim button handler set in OnInitialize. When nobody has subscribed it
        /// is null, and a click does nothing further here.
        /// </summary>
        public event Action OnClaimClicked;

        public ContainerNode FlyingCoinsAnimationHolder => this._coinsAnimationHolder;

        /// <summary>
        /// Returns claimBg, which is found inside claimBtn rather than directly under the popup
        /// node.
        /// </summary>
        public ContainerNode ClaimButtonHolder => this._claimBg;

        public ContainerNode TopHolder => this._headerBg;

        public ContainerNode BackgroundHolder => this._background;

        public LinearLayoutGroupNode RewardIconHolder => this._chestHolder;

        public GenericAlbumStarStoreRewardPopupUiControl(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Only hiding has a Task form; showing and emptying go through the void wrappers below.
        /// </summary>
        public Task HidePopupAsync(
            CancellationToken token) =>
            this._starStoreRewardPopup.PostStateMachineEventAsync("hideSSRP", token);

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this._claimBtn.Clicked += () => {
                this.OnClaimClicked?.Invoke();
            };
        }

        /// <summary>
        /// Returns true for every back request without checking the popup's state; what is done
        /// with that value is up to the caller of OnNavigateBack.
        /// </summary>
        public override bool OnNavigateBack() => true;
    }

    public partial class GenericAlbumStarStoreRewardPopupUiControl
    {
        public void StarStoreRewardPopup_ShowSSRP ()     => this._starStoreRewardPopup.StateMachine.SendEvent("showSSRP", null);
        public void StarStoreRewardPopup_HideSSRP ()     => this._starStoreRewardPopup.StateMachine.SendEvent("hideSSRP", null);
        public void StarStoreRewardPopup_EmptySSRP()     => this._starStoreRewardPopup.StateMachine.SendEvent("emptySSRP", null);
        public void ClaimBtn_Up                   ()     => this._claimBtn.StateMachine.SendEvent("up", null);

    }
    
    public partial class GenericAlbumStarStoreRewardPopupUiControl
    {
        protected ControlNode _starStoreRewardPopup;
        protected ContainerNode _background;
        protected LinearLayoutGroupNode _chestHolder;
        protected ButtonNode _claimBtn;
        protected ContainerNode _headerBg;
        protected ContainerNode _coinsAnimationHolder;
        protected ContainerNode _introTrigger;
        protected ContainerNode _claimBg;
        /// <summary>
        /// starStoreRewardPopup is found first because it is the parent of most lookups, and
        /// claimBg comes last because it is searched under claimBtn.
        /// </summary>
        protected override void InitializeComponents()
        {

            this._starStoreRewardPopup = this._sceneObject.FindById<ControlNode>("starStoreRewardPopup");
            this._background = this._starStoreRewardPopup.FindById<ContainerNode>("background");
            this._chestHolder = this._starStoreRewardPopup.FindById<LinearLayoutGroupNode>("chestHolder");
            this._claimBtn = this._starStoreRewardPopup.FindById<ButtonNode>("claimBtn");
            this._headerBg = this._starStoreRewardPopup.FindById<ContainerNode>("headerBg");
            this._coinsAnimationHolder = this._starStoreRewardPopup.FindById<ContainerNode>("coinsAnimationHolder");
            this._introTrigger = this._starStoreRewardPopup.FindById<ContainerNode>("introTrigger");
            this._claimBg = this._claimBtn.FindById<ContainerNode>("claimBg");


            base.InitializeComponents();
        }
    }
}
