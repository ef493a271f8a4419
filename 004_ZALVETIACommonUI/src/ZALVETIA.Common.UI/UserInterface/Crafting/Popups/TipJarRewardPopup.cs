/*
 * Drives a tip jar reward popup made of many state-machine nodes. Layers such as glow, confetti,
 * ribbon and jar sit under popupStates, while a separate coin animation branch holds a balance
 * counter. Most methods send one named event and return at once. EmptyJarAsync, AnimationAsync and
 * OldToZeroAsync instead post an event and return a task, so a caller can await steps one after
 * another. The claim button does not close this popup; it raises ClaimButtonClicked and leaves
 * closing to the subscriber. Progress, Reward and CoinsValue expose text nodes for callers to
 * fill.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    [SceneResource("Crafting/TipJarPopup/rewardTipJarPopup.object")]

    public class TipJarRewardPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// State names the scene nodes accept. The wrappers send equal string literals, so the two
        /// have to change together.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Completed = "completed";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Static = "static";
            public const string Up = "up";
            public const string Claim = "claim";
            public const string Get = "get";
            public const string FullJar = "fullJar";
            public const string EmptyJar = "emptyJar";
            public const string N0percent = "0percent";
            public const string N20percent = "20percent";
            public const string N40percent = "40percent";
            public const string N60percent = "60percent";
            public const string N80percent = "80percent";
            public const string N100percent = "100percent";
            public const string Off = "off";
            public const string On = "on";
            public const string Old = "old";
            public const string OldToZero = "oldToZero";
            public const string New = "new";
            public const string Init = "init";
            public const string Show = "show";
            public const string Update = "update";
            public const string Finish = "finish";
        }
        /// <summary>
        /// Node references are filled only by InitializeComponents, and every wrapper below
        /// dereferences one of them.
        /// </summary>
        protected ControlNode _popupStates;
        protected ControlNode _coinsAnimStates;
        protected ControlNode _overlayerBgStates;
        protected ControlNode _glowStates;
        protected ControlNode _particleStates;
        protected ControlNode _confettiStates;
        protected ControlNode _wireStates;
        protected ControlNode _ribbonStates;
        protected ControlNode _coinStates;
        protected ControlNode _infoStates;
        protected ControlNode _btnStates;
        protected ControlNode _rewardStates;
        protected ControlNode _jarStates;
        protected ControlNode _freddyStates;
        protected ContainerNode _coins_frame;
        protected ControlNode _particlesState;
        protected SpriteNode _movieClip53;
        protected ButtonNode _claimBtn;
        protected BitmapTextNode _rewardTxt;
        protected ControlNode _newLabelStates;
        protected ControlNode _jarLabelStates;
        protected ControlNode _balanceAnimation;
        protected ControlNode _tipJarBtnStates;
        protected BitmapTextNode _oldTipsAmountTxt;
        protected BitmapTextNode _newTipsAmountTxt;
        protected MultilineBitmapTextNode _coinsValue;

        /// <summary>
        /// Progress exposes the old tips amount text, whereas the new tip jar popup exposes the new
        /// amount through NewProgress.
        /// </summary>
        public BitmapTextNode Progress { get { return _oldTipsAmountTxt; } }
        public BitmapTextNode Reward { get { return _rewardTxt; } }
        /// <summary>
        /// This text sits under balanceAnimation, whose init, show, update and finish events are
        /// sent by the BalanceAnimation wrappers.
        /// </summary>
        public MultilineBitmapTextNode CoinsValue { get { return _coinsValue; } }

        /// <summary>
        /// Raised when the claim button is clicked. With no subscriber the click has no effect,
        /// since the popup does not close itself on claim.
        /// </summary>
        public event Action ClaimButtonClicked;

        public TipJarRewardPopup(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // A named handler is used instead of a lambda so that Dispose can remove the same
            // delegate.
            _claimBtn.Clicked += OnClaimClicked;
        }

        /// <summary>
        /// Posts "emptyJar" to the jar node with the caller's token and returns the task from
        /// PostStateMachineEventAsync unchanged. JarStates_EmptyJar sends the same event with no
        /// task to await.
        /// </summary>
        public Task EmptyJarAsync(CancellationToken token)
        {
            return _jarStates.PostStateMachineEventAsync("emptyJar", token);
        }

        /// <summary>
        /// Sends "show" to coinsAnimStates, the same event as CoinsAnimStates_Show, but as a task a
        /// caller can await before its next step.
        /// </summary>
        public Task AnimationAsync(CancellationToken token)
        {
            return _coinsAnimStates.PostStateMachineEventAsync("show", token);
        }
        /// <summary>
        /// Awaitable form of JarLabelStates_OldToZero on the jar label node.
        /// </summary>
        public Task OldToZeroAsync(CancellationToken token)
        {
            return _jarLabelStates.PostStateMachineEventAsync("oldToZero", token);
        }

        private void OnClaimClicked()
        {
            // The null-conditional invoke skips the call when no handler is attached.
            ClaimButtonClicked?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first and the claim handler is detached afterwards, so _claimBtn
            // must still be set when this override runs.
            base.Dispose(disposing);
            _claimBtn.Clicked -= OnClaimClicked;
        }

		/// <summary>
		/// Each wrapper from here on sends one fixed event string to one node and returns at once
		/// with no awaitable result.
		/// </summary>
		public void PopupStates_Empty()
		{
			_popupStates.StateMachine.SendEvent("empty");
		}
		public void PopupStates_Completed()
		{
			_popupStates.StateMachine.SendEvent("completed");
		}
		public void OverlayerBgStates_Empty()
		{
			_overlayerBgStates.StateMachine.SendEvent("empty");
		}
		public void OverlayerBgStates_Intro()
		{
			_overlayerBgStates.StateMachine.SendEvent("intro");
		}
		public void OverlayerBgStates_Outro()
		{
			_overlayerBgStates.StateMachine.SendEvent("outro");
		}
		public void OverlayerBgStates_Static()
		{
			_overlayerBgStates.StateMachine.SendEvent("static");
		}
		public void GlowStates_Empty()
		{
			_glowStates.StateMachine.SendEvent("empty");
		}
		public void GlowStates_Intro()
		{
			_glowStates.StateMachine.SendEvent("intro");
		}
		public void GlowStates_Outro()
		{
			_glowStates.StateMachine.SendEvent("outro");
		}
		public void ParticleStates_Empty()
		{
			_particleStates.StateMachine.SendEvent("empty");
		}
		public void ParticleStates_Intro()
		{
			_particleStates.StateMachine.SendEvent("intro");
		}
		public void ParticleStates_Outro()
		{
			_particleStates.StateMachine.SendEvent("outro");
		}
		public void ConfettiStates_Empty()
		{
			_confettiStates.StateMachine.SendEvent("empty");
		}
		public void ConfettiStates_Intro()
		{
			_confettiStates.StateMachine.SendEvent("intro");
		}
		public void WireStates_Empty()
		{
			_wireStates.StateMachine.SendEvent("empty");
		}
		public void WireStates_Intro()
		{
			_wireStates.StateMachine.SendEvent("intro");
		}
		public void WireStates_Outro()
		{
			_wireStates.StateMachine.SendEvent("outro");
		}
		public void RibbonStates_Empty()
		{
			_ribbonStates.StateMachine.SendEvent("empty");
		}
		public void RibbonStates_Intro()
		{
			_ribbonStates.StateMachine.SendEvent("intro");
		}
		public void RibbonStates_Outro()
		{
			_ribbonStates.StateMachine.SendEvent("outro");
		}
		public void CoinStates_Empty()
		{
			_coinStates.StateMachine.SendEvent("empty");
		}
		public void CoinStates_Intro()
		{
			_coinStates.StateMachine.SendEvent("intro");
		}
		public void CoinStates_Outro()
		{
			_coinStates.StateMachine.SendEvent("outro");
		}
		public void InfoStates_Empty()
		{
			_infoStates.StateMachine.SendEvent("empty");
		}
		public void InfoStates_Intro()
		{
			_infoStates.StateMachine.SendEvent("intro");
		}
		public void InfoStates_Outro()
		{
			_infoStates.StateMachine.SendEvent("outro");
		}
		public void BtnStates_Empty()
		{
			_btnStates.StateMachine.SendEvent("empty");
		}
		public void BtnStates_Intro()
		{
			_btnStates.StateMachine.SendEvent("intro");
		}
		public void BtnStates_Outro()
		{
			_btnStates.StateMachine.SendEvent("outro");
		}
		public void ClaimBtn_Up()
		{
			_claimBtn.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// Claim and get go to the state node inside the claim button, separate from ClaimBtn_Up,
		/// which targets the button's own state machine.
		/// </summary>
		public void TipJarBtnStates_Claim()
		{
			_tipJarBtnStates.StateMachine.SendEvent("claim");
		}
		public void TipJarBtnStates_Get()
		{
			_tipJarBtnStates.StateMachine.SendEvent("get");
		}
		public void RewardStates_Empty()
		{
			_rewardStates.StateMachine.SendEvent("empty");
		}
		public void RewardStates_Intro()
		{
			_rewardStates.StateMachine.SendEvent("intro");
		}
		public void RewardStates_Outro()
		{
			_rewardStates.StateMachine.SendEvent("outro");
		}
		/// <summary>
		/// Jar fill levels are sent here only by direct calls, since this popup has no index-based
		/// setter like the new tip jar popup.
		/// </summary>
		public void JarStates_FullJar()
		{
			_jarStates.StateMachine.SendEvent("fullJar");
		}
		public void JarStates_EmptyJar()
		{
			_jarStates.StateMachine.SendEvent("emptyJar");
		}
		public void JarStates_0percent()
		{
			_jarStates.StateMachine.SendEvent("0percent");
		}
		public void JarStates_20percent()
		{
			_jarStates.StateMachine.SendEvent("20percent");
		}
		public void JarStates_40percent()
		{
			_jarStates.StateMachine.SendEvent("40percent");
		}
		public void JarStates_60percent()
		{
			_jarStates.StateMachine.SendEvent("60percent");
		}
		public void JarStates_80percent()
		{
			_jarStates.StateMachine.SendEvent("80percent");
		}
		public void JarStates_100percent()
		{
			_jarStates.StateMachine.SendEvent("100percent");
		}
		public void NewLabelStates_Off()
		{
			_newLabelStates.StateMachine.SendEvent("off");
		}
		public void NewLabelStates_On()
		{
			_newLabelStates.StateMachine.SendEvent("on");
		}
		public void JarLabelStates_Old()
		{
			_jarLabelStates.StateMachine.SendEvent("old");
		}
		public void JarLabelStates_OldToZero()
		{
			_jarLabelStates.StateMachine.SendEvent("oldToZero");
		}
		public void JarLabelStates_New()
		{
			_jarLabelStates.StateMachine.SendEvent("new");
		}
		public void FreddyStates_Empty()
		{
			_freddyStates.StateMachine.SendEvent("empty");
		}
		public void FreddyStates_Intro()
		{
			_freddyStates.StateMachine.SendEvent("intro");
		}
		public void FreddyStates_Outro()
		{
			_freddyStates.StateMachine.SendEvent("outro");
		}
		/// <summary>
		/// coinsAnimStates and balanceAnimation accept init and show, and balanceAnimation also
		/// accepts update and finish. The popupStates children take empty, intro and outro events
		/// instead.
		/// </summary>
		public void CoinsAnimStates_Init()
		{
			_coinsAnimStates.StateMachine.SendEvent("init");
		}
		public void CoinsAnimStates_Show()
		{
			_coinsAnimStates.StateMachine.SendEvent("show");
		}
		public void BalanceAnimation_Init()
		{
			_balanceAnimation.StateMachine.SendEvent("init");
		}
		public void BalanceAnimation_Show()
		{
			_balanceAnimation.StateMachine.SendEvent("show");
		}
		public void BalanceAnimation_Update()
		{
			_balanceAnimation.StateMachine.SendEvent("update");
		}
		public void BalanceAnimation_Finish()
		{
			_balanceAnimation.StateMachine.SendEvent("finish");
		}

        protected override void InitializeComponents()
        {
            // popupStates and coinsAnimStates are both found directly on the scene object. Every
            // other node is found under one of them, so each parent lookup comes before its
            // children.
            this._popupStates = this._sceneObject.FindById<ControlNode>("popupStates");
            this._coinsAnimStates = this._sceneObject.FindById<ControlNode>("coinsAnimStates");
            this._overlayerBgStates = this._popupStates.FindById<ControlNode>("overlayerBgStates");
            this._glowStates = this._popupStates.FindById<ControlNode>("glowStates");
            this._particleStates = this._popupStates.FindById<ControlNode>("particleStates");
            this._confettiStates = this._popupStates.FindById<ControlNode>("confettiStates");
            this._wireStates = this._popupStates.FindById<ControlNode>("wireStates");
            this._ribbonStates = this._popupStates.FindById<ControlNode>("ribbonStates");
            this._coinStates = this._popupStates.FindById<ControlNode>("coinStates");
            this._infoStates = this._popupStates.FindById<ControlNode>("infoStates");
            this._btnStates = this._popupStates.FindById<ControlNode>("btnStates");
            this._rewardStates = this._popupStates.FindById<ControlNode>("rewardStates");
            this._jarStates = this._popupStates.FindById<ControlNode>("jarStates");
            this._freddyStates = this._popupStates.FindById<ControlNode>("freddyStates");
            // coins_frame has to be found before balanceAnimation, which is searched under it, and
            // coinsValue is in turn searched under balanceAnimation.
            this._coins_frame = this._coinsAnimStates.FindById<ContainerNode>("coins_frame");
            this._particlesState = this._particleStates.FindById<ControlNode>("particlesState");
            this._movieClip53 = this._coinStates.FindById<SpriteNode>("MovieClip53");
            // OnInitialize subscribes to this button and Dispose unsubscribes, so both dereference
            // this field.
            this._claimBtn = this._btnStates.FindById<ButtonNode>("claimBtn");
            this._rewardTxt = this._rewardStates.FindById<BitmapTextNode>("rewardTxt");
            this._newLabelStates = this._jarStates.FindById<ControlNode>("newLabelStates");
            this._jarLabelStates = this._jarStates.FindById<ControlNode>("jarLabelStates");
            this._balanceAnimation = this._coins_frame.FindById<ControlNode>("balanceAnimation");
            // tipJarBtnStates is searched inside the claim button, so the button's own subtree
            // holds its claim and get states.
            this._tipJarBtnStates = this._claimBtn.FindById<ControlNode>("tipJarBtnStates");
            this._oldTipsAmountTxt = this._jarLabelStates.FindById<BitmapTextNode>("oldTipsAmountTxt");
            this._newTipsAmountTxt = this._jarLabelStates.FindById<BitmapTextNode>("newTipsAmountTxt");
            this._coinsValue = this._balanceAnimation.FindById<MultilineBitmapTextNode>("coinsValue");
            base.InitializeComponents();
        }
    }

}
