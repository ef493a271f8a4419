/*
 * Drives the lobby's inbox icon, a multiplier badge, a notification badge and two tooltips by
 * sending named events to state machines on nodes of a loaded scene object. InitializeComponents
 * resolves every node by id before the event methods, the Multiplier setter or the text setters
 * can touch them. Callers push data in through Multiplier, SetTipCount, SetTooltipMultiplier and
 * SetDoubleFriendsGiftsTimer, and pick the icon's look through the BadgesContainer_* methods.
 * Clicks leave the control through three events: InboxButtonClick comes straight from the inbox
 * button, MultiplierClicked is raised internally, and NotificationNumberUpdated is raised when the
 * tip count is set.
 */
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// The scene path ties this control to one scene object, and every node id looked up in
    /// InitializeComponents must exist in it.
    /// </summary>
    [SceneResource("LobbyCustomization/Top/inbox.object")]
    public class InboxIconV2UiControl: UiControl, IInboxIconUiControl
    {
        /// <summary>
        /// These constants hold the event names, but the state methods below pass their own literal
        /// strings, so editing a constant here does not change what those methods send.
        /// </summary>
        public static class States
        {
            
            public const string Up = "up";
            
            public const string InboxStatic = "inboxStatic";
            public const string InboxAnim = "inboxAnim";
            public const string Coupons = "coupons";
            public const string Gifts = "gifts";
            public const string FreeSpins = "freeSpins";
            public const string Bonus = "bonus";
            
            public const string Empty = "empty";
            public const string IntroMultiplier = "introMultiplier";
            public const string StaticMultiplier = "staticMultiplier";
            public const string OutroMultiplier = "outroMultiplier";
            
            public const string IntroNotifications = "introNotifications";
            public const string StaticNotifications = "staticNotifications";
            public const string OutroNotifications = "outroNotifications";
            
            public const string Show = "show";
            public const string Hide = "hide";
            
            public const string Gift = "gift";
            public const string Default = "default";
        }
        
        /// <summary>
        /// Subscriptions go straight onto the inbox button's Clicked event, so handlers live on the
        /// button node and Dispose below does not remove them; callers unsubscribe themselves.
        /// </summary>
        public event Action InboxButtonClick
        {
            add => _inboxBtn.Clicked += value;
            remove => _inboxBtn.Clicked -= value;
        }
        
        /// <summary>
        /// Receives the value of _multiplier at the moment of the click, not the text currently
        /// shown.
        /// </summary>
        public event Action<int> MultiplierClicked;
        /// <summary>
        /// Raised by SetTipCount with the raw count, including zero, before any state change.
        /// </summary>
        public event Action<int> NotificationNumberUpdated;
        
        public RenderStatesNode InboxNotificationsHolder => _inboxNotificationsHolder;
        public ButtonNode InboxButton => _inboxBtn;

        /// <summary>
        /// Starts at 0, so assigning 0 before any other value hits the early return and sends no
        /// outro event.
        /// </summary>
        private int _multiplier;
        
        /// <summary>
        /// Write-only: updates both multiplier texts and plays intro for positive values or outro
        /// for zero and negatives. For example, setting 3 writes "3" to both texts and sends
        /// introMultiplier; setting 3 again does nothing; setting 0 then writes "0" and sends
        /// outroMultiplier.
        /// </summary>
        public int Multiplier
        {
            set
            {
                if (_multiplier == value) return;
                _multiplier = value;
                
                _multiplier_txt.TextRenderer.Text = _multiplier.ToString();
                _giftsMultiplierText.TextRenderer.Text = _multiplier.ToString();
                if (_multiplier > 0)
                {
                    MultiplierStates_IntroMultiplier();
                }
                else
                {
                    MultiplierStates_OutroMultiplier();
                }
            }
        }

        public ControlNode DoubleFriendsGift => _doubleFriendsGift;

        public InboxIconV2UiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Paired with the unsubscribe in Dispose. _multiplierBtn must already be resolved at this
        /// point.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _multiplierBtn.Clicked += OnMultiplierClicked;
        }

        /// <summary>
        /// The count itself is not displayed here; only the badge state changes, and subscribers of
        /// NotificationNumberUpdated receive the number.
        /// </summary>
        public void SetTipCount(int value)
        {
            if (IsDisposed)
                return;

            NotificationNumberUpdated?.Invoke(value);
            
            // Only exactly 0 empties the badge; any other value, including a negative one, shows
            // static notifications.
            if (value == 0)
            {
                NotificationsStates_Empty();
                return;
            }

            NotificationsStates_StaticNotifications();
        }
        /// <summary>
        /// Writes only the tooltip text and sends no state event, so it is independent of the
        /// Multiplier property.
        /// </summary>
        public void SetTooltipMultiplier(int tooltipMultiplier)
        {
            _multiplier_text.TextRenderer.Text = tooltipMultiplier.ToString();
        }

        public void SetDoubleFriendsGiftsTimer(TimeSpan leftTime)
        {
            // Hours are the truncated total hours, so they can exceed 23, followed by the minutes
            // and seconds components. For example, 26 h 5 min 9 s gives "26:05:09", and 30 minutes
            // gives "00:30:00".
            _doubleFriendsGiftsTimer.TextRenderer.Text = $"{(long) leftTime.TotalHours:00}:{leftTime:mm\\:ss}";
        }
        /// <summary>
        /// The badge methods collapse combinations into four inbox states: any free-spins variant
        /// goes to freeSpins, any combination with a gift goes to gifts, Bonus and BonusCoupon go
        /// to bonus, and only a plain Coupon goes to coupons.
        /// </summary>
        public void BadgesContainer_FsBonus() //FsBonus
        {
            InboxStates_FreeSpins();
        }
        public void BadgesContainer_FsCoupon() //FsCoupon
        {
            InboxStates_FreeSpins();
        }
        public void BadgesContainer_FreeSpins() //FreeSpins
        {
            InboxStates_FreeSpins();
        }
        public void BadgesContainer_FsBonusCoupon() //FsBonusCoupon
        {
            InboxStates_FreeSpins();
        }
        public void BadgesContainer_GiftBonusCoupon() //GiftBonusCoupon
        {
            InboxStates_Gifts();
        }
        public void BadgesContainer_BonusCoupon() //BonusCoupon
        {
            InboxStates_Bonus();
        }
        public void BadgesContainer_GiftBonus() //GiftBonus
        {
            InboxStates_Gifts();
        }
        public void BadgesContainer_GiftCoupon() //GiftCoupon
        {
            InboxStates_Gifts();
        }
        public void BadgesContainer_Coupon() //Coupon
        {
            InboxStates_Coupons();
        }
        public void BadgesContainer_Bonus() //Bonus
        {
            InboxStates_Bonus();
        }
        public void BadgesContainer_Gift() //Gift
        {
            InboxStates_Gifts();
        }
        
        /// <summary>
        /// Init sends the animated inbox state rather than the static one.
        /// </summary>
        public void BadgesContainer_Init() //Init
        {
            InboxStates_InboxAnim();
        }
        private void OnMultiplierClicked()
        {
            MultiplierClicked?.Invoke(_multiplier);
        }

        /// <summary>
        /// Clears both internally raised events and detaches the multiplier handler before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MultiplierClicked = null;
                NotificationNumberUpdated = null;
                _multiplierBtn.Clicked -= OnMultiplierClicked;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Explicit interface member that exposes the base class's disposed flag to code holding
        /// only IInboxIconUiControl.
        /// </summary>
        bool IInboxIconUiControl.IsDisposed => base.IsDisposed;

        #region States methods
        /// <summary>
        /// Each method sends one fixed event to one node's state machine with SendEvent; the node
        /// must be resolved first.
        /// </summary>
        public void InboxBtn_Up() { _inboxBtn.StateMachine.SendEvent("up"); }
        public void InboxStates_InboxStatic() { _inboxStates.StateMachine.SendEvent("inboxStatic"); }
        public void InboxStates_InboxAnim() { _inboxStates.StateMachine.SendEvent("inboxAnim"); }
        public void InboxStates_Coupons() { _inboxStates.StateMachine.SendEvent("coupons"); }
        public void InboxStates_Gifts() { _inboxStates.StateMachine.SendEvent("gifts"); }
        public void InboxStates_FreeSpins() { _inboxStates.StateMachine.SendEvent("freeSpins"); }
        public void InboxStates_Bonus() { _inboxStates.StateMachine.SendEvent("bonus"); }

        public void MultiplierStates_Empty() { _multiplierStates.StateMachine.SendEvent("empty"); }
        public void MultiplierStates_IntroMultiplier() { _multiplierStates.StateMachine.SendEvent("introMultiplier"); }
        public void MultiplierStates_StaticMultiplier() { _multiplierStates.StateMachine.SendEvent("staticMultiplier"); }
        public void MultiplierStates_OutroMultiplier() { _multiplierStates.StateMachine.SendEvent("outroMultiplier"); }
        public void MultiplierBtn_Up() { _multiplierBtn.StateMachine.SendEvent("up"); }
        
        public void NotificationsStates_Empty() { _notificationsStates.StateMachine.SendEvent("empty"); }
        public void NotificationsStates_IntroNotifications() { _notificationsStates.StateMachine.SendEvent("introNotifications"); }
        public void NotificationsStates_StaticNotifications() { _notificationsStates.StateMachine.SendEvent("staticNotifications"); }
        public void NotificationsStates_OutroNotifications() { _notificationsStates.StateMachine.SendEvent("outroNotifications"); }
        
        public void DoubleFriendsGift_Empty() { _doubleFriendsGift.StateMachine.SendEvent("empty"); }
        public void DoubleFriendsGift_Show() { _doubleFriendsGift.StateMachine.SendEvent("show"); }
        public void DoubleFriendsGift_Hide() { _doubleFriendsGift.StateMachine.SendEvent("hide"); }
        
        public void DoubleFriendsGiftStates_Gift() { _doubleFriendsGiftStates.StateMachine.SendEvent("gift"); }
        public void DoubleFriendsGiftStates_Default() { _doubleFriendsGiftStates.StateMachine.SendEvent("default"); }
        
        public void UserInboxTooltip_Empty() { _userInboxTooltip.StateMachine.SendEvent("empty"); }
        public void UserInboxTooltip_Show() { _userInboxTooltip.StateMachine.SendEvent("show"); }
        public void UserInboxTooltip_Hide() { _userInboxTooltip.StateMachine.SendEvent("hide"); }
        
        public void UserInboxTooltipStates_Gift() { _userInboxTooltipStates.StateMachine.SendEvent("gift"); }
        public void UserInboxTooltipStates_Default() { _userInboxTooltipStates.StateMachine.SendEvent("default"); }

        protected BitmapTextNode _multiplier_txt;
        protected ButtonNode _multiplierBtn;

        protected RenderStatesNode _inboxNotificationsHolder;

        protected ButtonNode _inboxBtn;
        protected ControlNode _multiplierStates;
        protected ControlNode _notificationsStates;
        protected ControlNode _doubleFriendsGift;
        protected ControlNode _userInboxTooltip;
        protected ControlNode _inboxStates;
        protected ControlNode _doubleFriendsGiftStates;
        protected ControlNode _userInboxTooltipStates;
        protected BitmapTextNode _doubleFriendsGiftsTimer;
        protected MultilineBitmapTextNode _giftsMultiplierText;
        protected BitmapTextNode _multiplier_text;

        /// <summary>
        /// Parents are resolved before children because each child is searched inside its parent
        /// node. For example, inboxStates is found under the inbox button and multiplier_txt under
        /// multiplierStates. All fields are assigned before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _inboxBtn = _sceneObject.FindById<ButtonNode>("inboxBtn");
            _multiplierStates = _sceneObject.FindById<ControlNode>("multiplierStates");
            _notificationsStates = _sceneObject.FindById<ControlNode>("notificationsStates");
            _doubleFriendsGift = _sceneObject.FindById<ControlNode>("DoubleFriendsGift");
            _userInboxTooltip = _sceneObject.FindById<ControlNode>("UserInboxTooltip");
            _inboxStates = _inboxBtn.FindById<ControlNode>("inboxStates");
            _multiplier_txt = _multiplierStates.FindById<BitmapTextNode>("multiplier_txt");
            _multiplierBtn = _multiplierStates.FindById<ButtonNode>("multiplierBtn");
            _inboxNotificationsHolder = _notificationsStates.FindById<RenderStatesNode>("inboxNotificationsHolder");
            // Both tooltip nodes use the id "States"; lookups are scoped to different parents, so
            // the two fields get different nodes.
            _doubleFriendsGiftStates = _doubleFriendsGift.FindById<ControlNode>("States");
            _userInboxTooltipStates = _userInboxTooltip.FindById<ControlNode>("States");
            _doubleFriendsGiftsTimer = _doubleFriendsGiftStates.FindById<BitmapTextNode>("DoubleFriendsGiftsTimer");
            _giftsMultiplierText = _doubleFriendsGiftStates.FindById<MultilineBitmapTextNode>("giftsMultiplierText");
            _multiplier_text = _userInboxTooltipStates.FindById<BitmapTextNode>("multiplier_text");
            base.InitializeComponents();
        }
        #endregion
    }
}
