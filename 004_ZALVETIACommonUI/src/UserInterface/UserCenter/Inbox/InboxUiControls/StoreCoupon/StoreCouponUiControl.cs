/*
 * Store coupon scroll item that shows a discount, a rank badge, a background style and an optional
 * countdown. Callers set these through named setters, each of which sends one event to a node's
 * state machine or writes text. A future expiry time starts a CountdownWrapper driven by the game
 * frame pulse, which renders the remaining time. That wrapper is also given a callback that
 * empties the timer row and disables the apply button. Clicking apply raises ApplyClicked with the
 * current Strategy. Dispose stops the countdown and disposes the strategy.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.Model.Inbox;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Timer;
using Slots.Common.Utils;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.StoreCoupon
{
    [DynamicSceneResource("{UserInbox}/InboxPopup/storeCoupon.object", AsyncStates.FullyLoaded)]
    [NotUniquePerMoment(maxCount: 10)]
    public class StoreCouponUiControl : ScrollItemUiControl, IStoreCouponUiControl
    {
        /// <summary>
        /// Holds at most one countdown; each new SetRemainingTime disposes the previous one before
        /// replacing it.
        /// </summary>
        private CountdownWrapper _countDownWrapper;
        public static class States
        {
            public const string Default = "default";
            public const string Custom = "custom";
            public const string MoreCoins = "moreCoins";
            public const string CutPrice = "cutPrice";
            public const string ExtraBenefit = "extraBenefit";
            public const string Empty = "empty";
            public const string Consul = "consul";
            public const string Elite = "elite";
            public const string Vip = "vip";
            public const string Speciffic = "speciffic";
            public const string Gradual = "gradual";
            public const string All = "all";
            public const string Up = "up";
            public const string Disabled = "disabled";
            public const string Error = "error";
            public const string Hours = "hours";
        }


        protected ControlNode _root;
        protected ControlNode _backgroundStates;
        protected ControlNode _couponStates;
        protected ControlNode _ribbonState;
        protected ControlNode _rankStates;
        protected ControlNode _discountStates;
        protected ButtonNode _applyBtn;
        protected MultilineBitmapTextNode _customText;
        protected ControlNode _storeCouponTimerStates;
        protected ContainerNode _backgroundHolder;
        protected BitmapTextNode _discountTxt;
        protected BitmapTextNode _storeCouponTxt;

        /// <summary>
        /// This class does not derive from the promocode base, so it declares its own event and
        /// Strategy property.
        /// </summary>
        public event Action<IInboxItemHandlingStrategy> ApplyClicked;
        public StoreCouponUiControl(ContainerNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads Strategy when the click happens, so the strategy assigned latest is
            // the one passed on.
            _applyBtn.Clicked +=
                () =>
                {
                    ApplyClicked?.Invoke(Strategy);
                };
        }

        public ContainerNode BackgroundHolder => _backgroundHolder;
        public IInboxItemHandlingStrategy Strategy { get; set; }

        public void SetCouponPercentage(int percent)
        {
            _discountTxt.TextRenderer.Text = percent.ToString();
        }

        /// <summary>
        /// The text is used as a composite format string with name as {0} and percentage as {1}.
        /// For example, "{0} gives {1}%" with "Gold" and 20 becomes "Gold gives 20%". A placeholder
        /// above {1} makes string.Format throw FormatException. The result goes to the renderer's
        /// Format property, not Text.
        /// </summary>
        public void SetCustomCouponText(string text, string name, int percentage)
        {
            _customText.TextRenderer.Format = string.Format(text, name, percentage);
        }

        public void SetDefaultCouponText(int percentage)
        {
            // The default variant writes only the number, for example 15 becomes "15", into the
            // same custom text node.
            _customText.TextRenderer.Text = percentage.ToString();
        }

        public void SetCustomBackground()
        {
            BackgroundStates_Custom();

        }
        
        public void SetDefaultBackground()
        {
            BackgroundStates_Default();
        }

        /// <summary>
        /// Emptying the timer row together with the button makes the coupon look spent. The
        /// countdown callback calls this too.
        /// </summary>
        public void DisableApplyButton()
        {
            StoreCouponTimerStates_Empty();
            ApplyBtn_Disabled();
        }

        public void SetErrorState()
        {
            ApplyBtn_Error();
        }

        public void SetUpToText()
        {
            DiscountStates_Gradual();
        }

        public void SetUSerStatusVip()
        {
            RankStates_Vip();

        }

        public void SetUSerStatusElite()
        {
            RankStates_Elite();
        }

        public void SetUSerStatusConsul()
        {
            RankStates_Consul();
        }

        /// <summary>
        /// The time is compared against DateTime.UtcNow, so callers must pass a UTC value or the
        /// comparison shifts by the local offset.
        /// </summary>
        public void SetRemainingTime(DateTime time)
        {
            // For a time already reached, any running countdown is disposed and zero is rendered.
            // The timer state is not switched to hours and the expiry callback is not run, so the
            // button state is left as it was.
            if (time <= DateTime.UtcNow)
            {
                _countDownWrapper?.Dispose();
                RenderTime(TimeSpan.Zero);
                return;
            }
            
            StoreCouponTimerStates_Hours();
            // The old wrapper is disposed first so two countdowns never write to the same text
            // node.
            _countDownWrapper?.Dispose();
            _countDownWrapper = new CountdownWrapper(Game.FramePulse);
            // The lambda passed last calls DisableApplyButton, so whenever the wrapper invokes it
            // the timer row is emptied and the button disabled.
            _countDownWrapper.Initialize(RenderTime, time, () =>
            {
                DisableApplyButton();
            });
        }

        private void RenderTime(TimeSpan time)
        {
            // The formatting is done by an extension method that lives elsewhere; this only writes
            // its result into the timer text.
            _storeCouponTxt.TextRenderer.Text = time.ToTimeWithTotalDaysAndHoursString();
        }

        /// <summary>
        /// The countdown is stopped before the strategy is disposed, and both happen only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _countDownWrapper?.Dispose();
                Strategy.Dispose();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Each helper sends one literal event name that matches a States constant. Background,
        /// coupon, ribbon, rank, discount, button and timer each have their own state machine.
        /// </summary>
        public void BackgroundStates_Default () { _backgroundStates.StateMachine.SendEvent("default"); }
        
        public void BackgroundStates_Custom () { _backgroundStates.StateMachine.SendEvent("custom"); }
        
        public void CouponStates_MoreCoins () { _couponStates.StateMachine.SendEvent("moreCoins"); }
        
        public void CouponStates_CutPrice () { _couponStates.StateMachine.SendEvent("cutPrice"); }
        
        public void CouponStates_ExtraBenefit () { _couponStates.StateMachine.SendEvent("extraBenefit"); }
        
        public void RibbonState_MoreCoins () { _ribbonState.StateMachine.SendEvent("moreCoins"); }
        
        public void RibbonState_CutPrice () { _ribbonState.StateMachine.SendEvent("cutPrice"); }
        
        public void RibbonState_ExtraBenefit () { _ribbonState.StateMachine.SendEvent("extraBenefit"); }
        
        public void RankStates_Empty () { _rankStates.StateMachine.SendEvent("empty"); }
        
        public void RankStates_Consul () { _rankStates.StateMachine.SendEvent("consul"); }
        
        public void RankStates_Elite () { _rankStates.StateMachine.SendEvent("elite"); }
        
        public void RankStates_Vip () { _rankStates.StateMachine.SendEvent("vip"); }
        
        public void DiscountStates_Speciffic () { _discountStates.StateMachine.SendEvent("speciffic"); }
        
        public void DiscountStates_Gradual () { _discountStates.StateMachine.SendEvent("gradual"); }
        
        public void DiscountStates_All () { _discountStates.StateMachine.SendEvent("all"); }
        
        public void ApplyBtn_Up () { _applyBtn.StateMachine.SendEvent("up"); }
        
        public void ApplyBtn_Disabled () { _applyBtn.StateMachine.SendEvent("disabled"); }
        
        public void ApplyBtn_Error () { _applyBtn.StateMachine.SendEvent("error"); }
        
        public void StoreCouponTimerStates_Empty () { _storeCouponTimerStates.StateMachine.SendEvent("empty"); }
        
        public void StoreCouponTimerStates_Hours () { _storeCouponTimerStates.StateMachine.SendEvent("hours"); }
        
        /// <summary>
        /// Child nodes are found under the state containers that hold them, for example
        /// backgroundHolder under backgroundStates, so those containers are resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root = _sceneObject.FindById<ControlNode>("root");
            _backgroundStates = _root.FindById<ControlNode>("backgroundStates");
            _couponStates = _root.FindById<ControlNode>("couponStates");
            _ribbonState = _root.FindById<ControlNode>("ribbonState");
            _rankStates = _root.FindById<ControlNode>("rankStates");
            _discountStates = _root.FindById<ControlNode>("discountStates");
            _applyBtn = _root.FindById<ButtonNode>("applyBtn");
            _customText = _root.FindById<MultilineBitmapTextNode>("customText");
            _storeCouponTimerStates = _root.FindById<ControlNode>("storeCouponTimerStates");
            _backgroundHolder = _backgroundStates.FindById<ContainerNode>("backgroundHolder");
            _discountTxt = _discountStates.FindById<BitmapTextNode>("discountTxt");
            _storeCouponTxt = _storeCouponTimerStates.FindById<BitmapTextNode>("storeCouponTxt");
            base.InitializeComponents();
        }    }
}
