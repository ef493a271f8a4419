/*
 * Drives the inbox icon on the user center tab bar. It is a button whose badge container, count
 * tip, double-friends-gift panel and tooltip each change look when an event name from States is
 * sent to that node's state machine. InitializeComponents resolves the node tree by id.
 * OnInitialize hooks the multiplier button so its clicks raise MultiplierClicked with the stored
 * multiplier. The other setters push numbers and a countdown into text nodes, and SetTipCount does
 * nothing once the control is disposed.
 */
using System;
using ZALVETIA.Common.Model;
using ZALVETIA.Common.Model.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox
{
    [SceneResource("UserCenterTabButtons/InboxIcon/icon.object", AsyncStates.Sync)]
    public class InboxIconUiControl : LayoutElementUiControl, IInboxIconUiControl
    {
        /// <summary>
        /// Last value given to the Multiplier setter; MultiplierClicked reports it, and it stays 0
        /// until the setter runs.
        /// </summary>
        private int _multiplier;
        /// <summary>
        /// Several nodes share these event names: Hide goes to the double-friends-gift panel, the
        /// tooltip and the tip, and Gift goes to the badges container and to both States child
        /// nodes.
        /// </summary>
        public static class States {
          public const string NoSoundHover = "noSoundHover";
          public const string YesSoundHover = "yesSoundHover";
          public const string Up = "up";
          public const string Init = "init";
          public const string Bonus = "bonus";
          public const string Coupon = "coupon";
          public const string BonusCoupon = "bonus_coupon";
          public const string Gift = "gift";
          public const string GiftBonus = "gift_bonus";
          public const string GiftCoupon = "gift_coupon";
          public const string GiftBonusCoupon = "gift_bonus_coupon";
          public const string FreeSpins = "freeSpins";
          public const string FsBonus = "fs_bonus";
          public const string FsCoupon = "fs_coupon";
          public const string FsBonusCoupon = "fs_bonus_coupon";
          public const string Empty = "empty";
          public const string Show = "show";
          public const string Hide = "hide";
          public const string Default = "default";
          public const string Little = "little";
          public const string Medium = "medium";
          public const string Long = "long";
        }

        public event Action<int> MultiplierClicked;
        protected ButtonNode _iconInboxBtn;
        protected ControlNode _tipInbox;
        protected ControlNode _badgesContainer;
        protected BitmapTextNode _numberGifts;
        protected BitmapTextNode _multiplier_txt;
        protected ButtonNode _multiplierButton;
        protected ControlNode _doubleFriendsGift;
        protected ControlNode _userInboxToolltip;
        protected ControlNode _doubleFriendsGiftStates;
        protected ControlNode _userInboxToolltipStates;
        protected BitmapTextNode _doubleFriendsGiftsTimer;
        protected MultilineBitmapTextNode _giftsMultiplierText;
        protected BitmapTextNode _multiplier_text;

        public ButtonNode InboxButton => _iconInboxBtn;

        /// <summary>
        /// Write-only; storing the value and showing it in the badge text happen in one step, so
        /// the number shown and the number clicks report stay in step.
        /// </summary>
        public int Multiplier
        {
            set
            {
                _multiplier = value;
                _multiplier_txt.TextRenderer.Text = value.ToString();
            }
        }

        /// <summary>
        /// Changes only the tooltip text and leaves the stored multiplier that clicks report
        /// untouched.
        /// </summary>
        public void SetTooltipMultiplier(int tooltipMultiplier)
        {
            _multiplier_text.TextRenderer.Text = tooltipMultiplier.ToString();
        }
        
        public ControlNode DoubleFriendsGift => _doubleFriendsGift;

        public InboxIconUiControl(BoundsLayoutElementNode root) 
            : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads _multiplier at click time, so it reports the latest value set
            // through Multiplier.
            _multiplierButton.Clicked += () => { MultiplierClicked?.Invoke(_multiplier); };
        }

        public void SetTipCount(int value)
        {
            // The count is pushed to the tip nodes only while the control is not disposed.
            if (!IsDisposed)
            {
                UIUtils.SetTipCount(_tipInbox, _numberGifts, value, true);
            }
        }

        public void SetDoubleFriendsGiftsTimer(TimeSpan leftTime)
        {
            // Hours are the whole number of total hours, padded to at least two digits, so spans
            // over a day keep counting up instead of wrapping. For example, 1 day 2 hours 3
            // minutes 4 seconds gives 26 total hours and the text 26:03:04.
            _doubleFriendsGiftsTimer.TextRenderer.Text = $"{(long) leftTime.TotalHours:00}:{leftTime:mm\\:ss}";
        }
        public void IconInboxBtn_NoSoundHover()
        {
            _iconInboxBtn.StateMachine.SendEvent(States.NoSoundHover);
        }
        public void IconInboxBtn_YesSoundHover()
        {
            _iconInboxBtn.StateMachine.SendEvent(States.YesSoundHover);
        }
        public void IconInboxBtn_Up()
        {
            _iconInboxBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Each BadgesContainer method sends one combined event name, such as gift_bonus_coupon, so
        /// the caller selects the whole badge set in a single call.
        /// </summary>
        public void BadgesContainer_Init()
        {
            _badgesContainer.StateMachine.SendEvent(States.Init);
        }
        public void BadgesContainer_Bonus()
        {
            _badgesContainer.StateMachine.SendEvent(States.Bonus);
        }
        public void BadgesContainer_Coupon()
        {
            _badgesContainer.StateMachine.SendEvent(States.Coupon);
        }
        public void BadgesContainer_BonusCoupon()
        {
            _badgesContainer.StateMachine.SendEvent(States.BonusCoupon);
        }
        public void BadgesContainer_Gift()
        {
            _badgesContainer.StateMachine.SendEvent(States.Gift);
        }
        public void BadgesContainer_GiftBonus()
        {
            _badgesContainer.StateMachine.SendEvent(States.GiftBonus);
        }
        public void BadgesContainer_GiftCoupon()
        {
            _badgesContainer.StateMachine.SendEvent(States.GiftCoupon);
        }
        public void BadgesContainer_GiftBonusCoupon()
        {
            _badgesContainer.StateMachine.SendEvent(States.GiftBonusCoupon);
        }
        public void BadgesContainer_FreeSpins()
        {
            _badgesContainer.StateMachine.SendEvent(States.FreeSpins);
        }
        public void BadgesContainer_FsBonus()
        {
            _badgesContainer.StateMachine.SendEvent(States.FsBonus);
        }
        public void BadgesContainer_FsCoupon()
        {
            _badgesContainer.StateMachine.SendEvent(States.FsCoupon);
        }
        public void BadgesContainer_FsBonusCoupon()
        {
            _badgesContainer.StateMachine.SendEvent(States.FsBonusCoupon);
        }
        public void MultiplierButton_Up()
        {
            _multiplierButton.StateMachine.SendEvent(States.Up);
        }
        public void DoubleFriendsGift_Empty()
        {
            _doubleFriendsGift.StateMachine.SendEvent(States.Empty);
        }
        public void DoubleFriendsGift_Show()
        {
            _doubleFriendsGift.StateMachine.SendEvent(States.Show);
        }
        public void DoubleFriendsGift_Hide()
        {
            _doubleFriendsGift.StateMachine.SendEvent(States.Hide);
        }
        public void DoubleFriendsGiftStates_Gift()
        {
            _doubleFriendsGiftStates.StateMachine.SendEvent(States.Gift);
        }
        public void DoubleFriendsGiftStates_Default()
        {
            _doubleFriendsGiftStates.StateMachine.SendEvent(States.Default);
        }
        public void UserInboxToolltip_Empty()
        {
            _userInboxToolltip.StateMachine.SendEvent(States.Empty);
        }
        public void UserInboxToolltip_Show()
        {
            _userInboxToolltip.StateMachine.SendEvent(States.Show);
        }
        public void UserInboxToolltip_Hide()
        {
            _userInboxToolltip.StateMachine.SendEvent(States.Hide);
        }
        public void UserInboxToolltipStates_Gift()
        {
            _userInboxToolltipStates.StateMachine.SendEvent(States.Gift);
        }
        public void UserInboxToolltipStates_Default()
        {
            _userInboxToolltipStates.StateMachine.SendEvent(States.Default);
        }
        /// <summary>
        /// TipInbox methods send hide or a size event to the tip node that also holds the
        /// NumberGifts text.
        /// </summary>
        public void TipInbox_Hide()
        {
            _tipInbox.StateMachine.SendEvent(States.Hide);
        }
        public void TipInbox_Little()
        {
            _tipInbox.StateMachine.SendEvent(States.Little);
        }
        public void TipInbox_Medium()
        {
            _tipInbox.StateMachine.SendEvent(States.Medium);
        }
        public void TipInbox_Long()
        {
            _tipInbox.StateMachine.SendEvent(States.Long);
        }

        /// <summary>
        /// Lookups follow the node tree: each child is searched under a parent field already set
        /// above it, so reordering these lines would search through a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconInboxBtn=_sceneObject.FindById<ButtonNode>("iconInboxBtn");
            _tipInbox=_sceneObject.FindById<ControlNode>("TipInbox");
            _badgesContainer=_iconInboxBtn.FindById<ControlNode>("badgesContainer");
            _numberGifts=_tipInbox.FindById<BitmapTextNode>("NumberGifts");
            _multiplier_txt=_badgesContainer.FindById<BitmapTextNode>("multiplier_txt");
            _multiplierButton=_badgesContainer.FindById<ButtonNode>("multiplierButton");
            _doubleFriendsGift=_badgesContainer.FindById<ControlNode>("DoubleFriendsGift");
            _userInboxToolltip=_badgesContainer.FindById<ControlNode>("UserInboxToolltip");
            // Both panels have a child with the id States, which is why each of these lookups is
            // scoped to its own parent rather than the whole scene object.
            _doubleFriendsGiftStates=_doubleFriendsGift.FindById<ControlNode>("States");
            _userInboxToolltipStates=_userInboxToolltip.FindById<ControlNode>("States");
            _doubleFriendsGiftsTimer=_doubleFriendsGiftStates.FindById<BitmapTextNode>("DoubleFriendsGiftsTimer");
            _giftsMultiplierText=_doubleFriendsGiftStates.FindById<MultilineBitmapTextNode>("giftsMultiplierText");
            _multiplier_text=_userInboxToolltipStates.FindById<BitmapTextNode>("multiplier_text");
            base.InitializeComponents();
        }
        
        /// <summary>
        /// Explicit interface member that forwards to the base IsDisposed, so code holding
        /// IInboxIconUiControl can check disposal before calling in.
        /// </summary>
        bool IInboxIconUiControl.IsDisposed => IsDisposed;
    }
}
