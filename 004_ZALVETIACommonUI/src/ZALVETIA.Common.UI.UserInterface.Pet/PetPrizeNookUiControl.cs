/*
 * Wraps a prize nook scene object: a timer and cave area, a prize area that shows either a coin
 * amount or an SKU prize, and a ball balance basket with glow and effect states. Each visual
 * change is made by sending a named event to one of the control nodes' state machines, and some
 * public helpers chain several of these events. InitializeComponents must run first. It finds
 * every node by id, looking up each child inside a parent found before it, and only then calls the
 * base. The base class gets its countdown text nodes through the three timer overrides, and a
 * single click event is shared by both buttons.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CashbackLulu;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [DynamicSceneResource("PetCommon/MainPage/prizeNook{Panda}.object", AsyncStates.Optional)]
    public class PetPrizeNookUiControl : UiControlWithTimerBase
    {
        /// <summary>
        /// Names of the state machine events this control uses. The methods below send string
        /// literals rather than these constants, so editing a constant does not change what is
        /// actually sent.
        /// </summary>
        public static class States
        {
            public const string GlowOff = "glowOff";
            public const string GlowOn = "glowOn";
            public const string Close = "close";
            public const string Click = "click";
            public const string Open = "open";
            public const string Static = "static";
            public const string Up = "up";
            public const string Sku = "sku";
            public const string Coin = "coin";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Anim = "anim";
            public const string HideFX = "hideFX";
            public const string ShowFX = "showFX";
        }

        protected ControlNode _timerStates;
        protected ControlNode _ballsBalanceStates;
        protected ButtonNode _caveBtn;
        protected ControlNode _prizeStates;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        protected VideoSpriteNode _pn_box_cta;
        protected ControlNode _balanceAmountStates;
        protected ControlNode _increaseBallsBasketStates;
        protected ControlNode _basketGlowStates;
        protected ButtonNode _ballsBalanceBtn;
        protected LinearLayoutGroupNode _prizePlaceholder;
        protected BitmapTextNode _amountCoin;
        protected BitmapTextNode _balanceAmount;
        /// <summary>
        /// Every sprite with the id "token_1" under the basket effect node, not just the first
        /// match.
        /// </summary>
        protected IReadOnlyCollection<SpriteNode> _increaseBallsBasketStatestoken_1;

        /// <summary>
        /// These overrides give the base timer class the hours, minutes and seconds text nodes.
        /// They stay null until InitializeComponents has run.
        /// </summary>
        protected override AbstractTextRendererNode TimerSeconds => _seconds;
        protected override AbstractTextRendererNode TimerMinutes => _minutes;
        protected override AbstractTextRendererNode TimerHours => _hours;


        public LinearLayoutGroupNode GrandPrizePlaceHolder { get { return _prizePlaceholder; } }


        /// <summary>
        /// One handler is attached to both the cave button and the balance button, so a click on
        /// either raises it. Removal must pass the same delegate to detach it from both.
        /// Subscribing before InitializeComponents dereferences null fields and throws
        /// NullReferenceException.
        /// </summary>
        public event Action CaveButtonClicked
        {
            add
            {
                _caveBtn.Clicked += value;
                _ballsBalanceBtn.Clicked += value;
            }

            remove
            {
                _caveBtn.Clicked -= value;
                _ballsBalanceBtn.Clicked -= value;
            }
        }

        public PetPrizeNookUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void ShowCaveAndBalance()
        {
            TimerStates_Open();
        }

        public void MakeClickAnimation()
        {
            TimerStates_Click();
        }

        public void HideCaveAndTimer()
        {
            TimerStates_Close();
        }

        /// <summary>
        /// The coin text is written before the prize state switches to "coin", so the amount is
        /// already in place when the coin view appears.
        /// </summary>
        public void ShowCoin(long amount)
        {
            SetCoinsAmount(amount);
            PrizeStates_Coin();
        }

        public void SetCoinsAmount(long amount)
        {
            // The short notation is for display only. Unlike the balance, this text is never
            // parsed back.
            _amountCoin.TextLineRenderer.Text = amount.ToShortNotation();
        }

        public void SetBalanceAmount(long balance)
        {
            // The balance is written as plain digits so that GetBalanceAmount can parse it back.
            // For example, SetBalanceAmount(1500) stores "1500".
            _balanceAmount.TextLineRenderer.Text = balance.ToString();
        }

        public long GetBalanceAmount()
        {
            // Reads back the displayed text instead of a stored field: "1500" returns 1500.
            // Convert.ToInt64 throws FormatException if the text is not a plain integer, and
            // returns 0 if the text is null.
            return Convert.ToInt64(_balanceAmount.TextLineRenderer.Text);
        }

        public Task IncreaseBalanceAnimation(CancellationToken token)
        {
            // Posts "showFX" asynchronously and returns a Task the caller can await or cancel with
            // the token. IncreaseBallsBasketStates_ShowFX sends the same event without anything to
            // await.
            return _increaseBallsBasketStates.PostStateMachineEventAsync("showFX", token);
        }

        public void WiggleBalanceAnimation()
        {
            BalanceAmountStates_Anim();
        }

        public void GlowOn()
        {
            // Only the basket glow state is checked, and it decides for both machines. If the
            // basket is already glowing, or is in any state other than "glowOff", neither machine
            // gets an event, so repeated calls do nothing.
            if (_basketGlowStates.IsInState("glowOff"))
            {
                TimerStates_GlowOn();
                BasketGlowStates_GlowOn();
            }
        }

        public void GlowOff()
        {
            // Mirrors GlowOn: both machines switch off only when the basket is currently in
            // "glowOn".
            if (_basketGlowStates.IsInState("glowOn"))
            {
                TimerStates_GlowOff();
                BasketGlowStates_GlowOff();
            }
        }

        public void TimerStates_GlowOff()
        {
            _timerStates.StateMachine.SendEvent("glowOff");
        }

        public void TimerStates_GlowOn()
        {
            _timerStates.StateMachine.SendEvent("glowOn");
        }

        public void TimerStates_Close()
        {
            _timerStates.StateMachine.SendEvent("close");
        }

        public void TimerStates_Click()
        {
            _timerStates.StateMachine.SendEvent("click");
        }

        public void TimerStates_Open()
        {
            _timerStates.StateMachine.SendEvent("open");
        }

        public void TimerStates_Static()
        {
            _timerStates.StateMachine.SendEvent("static");
        }

        public void CaveBtn_Up()
        {
            _caveBtn.StateMachine.SendEvent("up");
        }

        public void PrizeStates_Sku()
        {
            _prizeStates.StateMachine.SendEvent("sku");
        }

        public void PrizeStates_Coin()
        {
            _prizeStates.StateMachine.SendEvent("coin");
        }

        public void BallsBalanceStates_Show()
        {
            _ballsBalanceStates.StateMachine.SendEvent("show");
        }

        public void BallsBalanceStates_Hide()
        {
            _ballsBalanceStates.StateMachine.SendEvent("hide");
        }

        public void BalanceAmountStates_Static()
        {
            _balanceAmountStates.StateMachine.SendEvent("static");
        }

        public void BalanceAmountStates_Anim()
        {
            _balanceAmountStates.StateMachine.SendEvent("anim");
        }

        public void IncreaseBallsBasketStates_HideFX()
        {
            _increaseBallsBasketStates.StateMachine.SendEvent("hideFX");
        }

        public void IncreaseBallsBasketStates_ShowFX()
        {
            _increaseBallsBasketStates.StateMachine.SendEvent("showFX");
        }

        public void BasketGlowStates_GlowOff()
        {
            _basketGlowStates.StateMachine.SendEvent("glowOff");
        }

        public void BasketGlowStates_GlowOn()
        {
            _basketGlowStates.StateMachine.SendEvent("glowOn");
        }

        public void BallsBalanceBtn_Up()
        {
            _ballsBalanceBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The two top-level state nodes are found on the scene object. Every later lookup
            // searches inside one of them or inside a node found from them, so these assignments
            // must come first.
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _ballsBalanceStates = _sceneObject.FindById<ControlNode>("ballsBalanceStates");
            _caveBtn = _timerStates.FindById<ButtonNode>("caveBtn");
            _prizeStates = _timerStates.FindById<ControlNode>("prizeStates");
            _seconds = _timerStates.FindById<BitmapTextNode>("seconds");
            _minutes = _timerStates.FindById<BitmapTextNode>("minutes");
            _hours = _timerStates.FindById<BitmapTextNode>("hours");
            _pn_box_cta = _timerStates.FindById<VideoSpriteNode>("pn_box_cta");
            _balanceAmountStates = _ballsBalanceStates.FindById<ControlNode>("balanceAmountStates");
            _increaseBallsBasketStates = _ballsBalanceStates.FindById<ControlNode>("increaseBallsBasketStates");
            _basketGlowStates = _ballsBalanceStates.FindById<ControlNode>("basketGlowStates");
            _ballsBalanceBtn = _ballsBalanceStates.FindById<ButtonNode>("ballsBalanceBtn");
            // The prize placeholder and coin text are searched for inside the prize node, which is
            // itself inside the timer node.
            _prizePlaceholder = _prizeStates.FindById<LinearLayoutGroupNode>("prizePlaceholder");
            _amountCoin = _prizeStates.FindById<BitmapTextNode>("amountCoin");
            _balanceAmount = _balanceAmountStates.FindById<BitmapTextNode>("balanceAmount");
            _increaseBallsBasketStatestoken_1 = _increaseBallsBasketStates.FindAllById<SpriteNode>("token_1");
            // All fields, including the timer text nodes behind the overrides, are assigned before
            // the base initialization runs.
            base.InitializeComponents();
        }
    }
}
