/*
 * Controls one star store offer card. InitializeComponents finds the nested state nodes, and the
 * public methods turn offer status into events on four state machines: the card's intro/outro, the
 * reward items' active/inactive, the button area's timer/button, and the purchase button's
 * up/dimmed. The price label is written as FREE or as a formatted dollar amount, and countdown
 * text is set through separate hours, minutes and seconds setters. Purchase button clicks reach
 * callers only through PurchaseClicked. Intro and outro each come in a void form and in a Task
 * form that takes a cancellation token.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.StarStore
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Screen;
    using Monosyne.Scene.V3.Widgets;

    using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

    using Monosyne.Ext;

    using ZALVETIA.Common.UI.UserInterface.Lobby;

    [SceneResource("GenericAlbum/StarStore/storeItem.object")]
    [NotUniquePerMoment(6)]
    public partial class GenericAlbumStarStoreItemUiControl :
        LayoutElementUiControl,
        IHoursMinutesSecondsTimer,
        IFormatTimer
    {
        /// <summary>
        /// The constants match the literals sent by the wrappers below, but the wrappers do not use
        /// them, so the two must be changed together.
        /// </summary>
        public static class States
        {
            public const string Empty  = "empty";
            public const string Intro  = "intro";
            public const string Static = "static";
            public const string Outro  = "outro";

            public const string Active   = "active";
            public const string Inactive = "inactive";
            public const string Timer    = "timer";
            public const string Button   = "button";

            public const string Up = "up";
            public const string Dimmed = "dimmed";
        }

        public event Action PurchaseClicked;

        public LinearLayoutGroupNode CommonRewardHolder => this._iconsHolder;

        public GenericAlbumStarStoreItemUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Hooked once after base initialization, when _purchaseButton has been found. The
            // lambda reads PurchaseClicked at click time, so handlers added later are still
            // called.
            this._purchaseButton.Clicked += () => {
                this.PurchaseClicked?.Invoke();
            };
        }

        /// <summary>
        /// Posts intro through the Monosyne.Ext extension with the token and returns its Task.
        /// Intro, by contrast, sends the same event and returns nothing to wait on.
        /// </summary>
        public Task IntroAsync(CancellationToken token) =>
            this._storeItemStates.PostStateMachineEventAsync("intro", token);

        public void Intro() => this.StoreItemStates_Intro();

        public void Outro() => this.StoreItemStates_Outro();

        public Task OutroAsync(CancellationToken token) =>
            this._storeItemStates.PostStateMachineEventAsync("outro", token);

        public void SetFree() => this._prizeTxt.TextRenderer.Text = "FREE";

        /// <summary>
        /// The price is cast to double before formatting, and a dollar sign is appended after the
        /// formatted number.
        /// </summary>
        public void SetPriceWithComma(long price) => this._prizeTxt.TextRenderer.Text = $"{((double)price).ToCommaSeparatedStringWithFractional()}$";

        /// <summary>
        /// Moves the button area to its button state; SwitchToHoursMinutesSecondsState is the way
        /// back to the timer.
        /// </summary>
        public void SetPaid() => this.Buttons_Button();

        /// <summary>
        /// DisableReward and EnableReward both show the reward items as active and differ only in
        /// the purchase button: dimmed here, up in EnableReward.
        /// </summary>
        public void DisableReward()
        {
            this.RewardCommonItems_Active();
            this.PurchaseButton_Dimmed();
        }

        public void EnableReward()
        {
            this.RewardCommonItems_Active();
            this.PurchaseButton_Up();
        }

        /// <summary>
        /// Greys the rewards and dims the button but does not switch the button area to the timer.
        /// SwitchToHoursMinutesSecondsState does that, so showing a countdown needs both calls.
        /// </summary>
        public void SetTimerState()
        {
            this.RewardCommonItems_Inactive();
            this.PurchaseButton_Dimmed();
        }

        /// <summary>
        /// Write-only setters that put the given string into the text node as it is; any padding or
        /// formatting of the digits is up to the caller.
        /// </summary>
        public string SecondsText { set => this._seconds.TextRenderer.Text = value; }
        public string MinutesText { set => this._minutes.TextRenderer.Text = value; }
        public string HoursText { set => this._hours.TextRenderer.Text = value; }

        public void SwitchToHoursMinutesSecondsState() => this.Buttons_Timer();
    }

    public partial class GenericAlbumStarStoreItemUiControl
    {
        public void StoreItemStates_Empty () => this._storeItemStates.StateMachine.SendEvent("empty", null);
        public void StoreItemStates_Intro  () => this._storeItemStates.StateMachine.SendEvent("intro", null);
        public void StoreItemStates_Static () => this._storeItemStates.StateMachine.SendEvent("static", null);
        public void StoreItemStates_Outro  () => this._storeItemStates.StateMachine.SendEvent("outro", null);
        public void RewardCommonItems_Empty()    => this._rewardCommonItems.StateMachine.SendEvent("empty", null);
        public void RewardCommonItems_Active()   => this._rewardCommonItems.StateMachine.SendEvent("active", null);
        public void RewardCommonItems_Inactive() => this._rewardCommonItems.StateMachine.SendEvent("inactive", null);
        public void Buttons_Timer()  => this._buttons.StateMachine.SendEvent("timer", null);
        public void Buttons_Button() => this._buttons.StateMachine.SendEvent("button", null);
        public void PurchaseButton_Up()     => this._purchaseButton.StateMachine.SendEvent("up", null);
        public void PurchaseButton_Dimmed() => this._purchaseButton.StateMachine.SendEvent("dimmed", null);

    }
    
    public partial class GenericAlbumStarStoreItemUiControl
    {
        protected ControlNode _storeItemStates;
        protected ControlNode _rewardCommonItems;
        protected ControlNode _buttons;
        protected LinearLayoutGroupNode _iconsHolder;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        protected ButtonNode _purchaseButton;
        protected MultilineBitmapTextNode _prizeTxt;
        /// <summary>
        /// The order follows the node tree. storeItemStates comes first, then rewardCommonItems and
        /// buttons under it, then the icons and timer texts under those, and prizeTxt inside
        /// purchaseButton. Each parent field is therefore set before its children are searched.
        /// </summary>
        protected override void InitializeComponents()
        {

            this._storeItemStates = this._sceneObject.FindById<ControlNode>("storeItemStates");
            this._rewardCommonItems = this._storeItemStates.FindById<ControlNode>("rewardCommonItems");
            this._buttons = this._storeItemStates.FindById<ControlNode>("buttons");
            this._iconsHolder = this._rewardCommonItems.FindById<LinearLayoutGroupNode>("iconsHolder");
            this._seconds = this._buttons.FindById<BitmapTextNode>("seconds");
            this._minutes = this._buttons.FindById<BitmapTextNode>("minutes");
            this._hours = this._buttons.FindById<BitmapTextNode>("hours");
            this._purchaseButton = this._buttons.FindById<ButtonNode>("purchaseButton");
            this._prizeTxt = this._purchaseButton.FindById<MultilineBitmapTextNode>("prizeTxt");


            base.InitializeComponents();
        }
    }
}
