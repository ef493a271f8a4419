/*
 * Binds the payment-page popup scene to code. InitializeComponents resolves every named node under
 * popUpStates. OnInitialize then forwards the buy, close and tooltip button clicks to public
 * Action fields, and SetCurrencyInfo writes the price, coin and tile labels. The holder nodes are
 * exposed read-only so callers can fill them with content. The popup's visual flow is driven by
 * sending string events to the state machines of popUpStates and the buttons, either
 * fire-and-forget or, for the outro, as an awaitable task.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    // INFO! Comments are only for auto-code-generator purpose.
    [SceneResource("SpotTheDiff/PaymentPage/scene.object")]
    public partial class SpotTheDiffPaymentPagePopup
    {
        /// <summary>
        /// Event names accepted by the popup and button state machines; each matches a literal
        /// passed by one of the sender methods below.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
        }
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffPaymentPagePopup
    {
        /// <summary>
        /// Root state node of the popup; every other node in this class is looked up beneath it, so
        /// it must be resolved first.
        /// </summary>
        protected ControlNode _popUpStates;

        protected RenderStatesNode _glowHolder;

        protected ContainerNode _backgroundHolder;

        protected ContainerNode _woodPlateHolder;

        protected RenderStatesNode _frameWhiteHolder;

        protected ContainerNode _copyHolder;

        protected BitmapTextNode _tileAmount;

        protected ButtonNode _buyBtn;

        protected BitmapTextNode _coinsAmount;

        protected ButtonNode _closeBtn;

        protected LinearLayoutGroupNode _rewardHolder;

        protected ButtonNode _tooltipBtn;

        protected ContainerNode _tooltipHolder;

        protected BitmapTextNode _buyTxt;

        public ContainerNode BackgroundHolder => _backgroundHolder;

        public ContainerNode CopyHolder => _copyHolder;

        public ContainerNode WoodPlateHolder => _woodPlateHolder;

        public RenderStatesNode GlowHolder => _glowHolder;

        public RenderStatesNode FrameWhiteHolder => _frameWhiteHolder;

        public LinearLayoutGroupNode RewardHolder => _rewardHolder;

        public ContainerNode TooltipHolder => _tooltipHolder;

        /// <summary>
        /// These are plain delegate fields rather than events, so assigning one replaces any
        /// earlier handler. The button lambdas read them at click time, so they can be set before
        /// or after initialization.
        /// </summary>
        public Action CloseButtonClicked;
        public Action BuyButtonClicked;
        public Action TooltipButtonClicked;
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffPaymentPagePopup : PopupV3Layout<Unit>
    {
        public SpotTheDiffPaymentPagePopup([NotNull]ContainerNode node) 
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each lambda uses ?. so a click with no handler assigned is ignored instead of
            // throwing.
            _closeBtn.Clicked += () =>
            {
                CloseButtonClicked?.Invoke();
            };

            _buyBtn.Clicked += () =>
            {
                BuyButtonClicked?.Invoke();
            };

            _tooltipBtn.Clicked += () =>
            {
                TooltipButtonClicked?.Invoke();
            };
        }

        /// <summary>
        /// Price uses the invariant culture, so 4.99 shows as "4.99" on any device locale. Coins go
        /// through ToCommaSeparatedString, while tiles use the plain ToString of the current
        /// culture.
        /// </summary>
        public void SetCurrencyInfo(double price, long coinsAmount, long tilesAmount)
        {
            _buyTxt.TextRenderer.Text = price.ToString(CultureInfo.InvariantCulture);
            _coinsAmount.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
            _tileAmount.TextRenderer.Text = tilesAmount.ToString();
        }

        /// <summary>
        /// Awaitable form of PopUpStates_Outro: posts the same "outro" event and returns a task the
        /// caller can await, cancellable through token.
        /// </summary>
        public Task CloseAsync(CancellationToken token)
        {
            return _popUpStates
                .PostStateMachineEventAsync("outro", token);
        }

        /// <summary>
        /// Fire-and-forget senders: each pushes one event to a state machine and returns at once
        /// without waiting for the transition.
        /// </summary>
        public void PopUpStates_Hide()
        {
            _popUpStates.StateMachine.SendEvent("hide");
        }
        public void PopUpStates_Intro()
        {
            _popUpStates.StateMachine.SendEvent("intro");
        }
        public void PopUpStates_Static()
        {
            _popUpStates.StateMachine.SendEvent("static");
        }
        public void PopUpStates_Outro()
        {
            _popUpStates.StateMachine.SendEvent("outro");
        }
        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent("up");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }
        public void TooltipBtn_Up()
        {
            _tooltipBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Fields are resolved by id, and the order matters because later lookups search under
        /// nodes found on earlier lines.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popUpStates = _sceneObject.FindById<ControlNode>("popUpStates");
            _glowHolder = _popUpStates.FindById<RenderStatesNode>("glowHolder");
            _backgroundHolder = _popUpStates.FindById<ContainerNode>("backgroundHolder");
            _woodPlateHolder = _popUpStates.FindById<ContainerNode>("woodPlateHolder");
            _frameWhiteHolder = _popUpStates.FindById<RenderStatesNode>("frameWhiteHolder");
            _copyHolder = _popUpStates.FindById<ContainerNode>("copyHolder");
            _tileAmount = _popUpStates.FindById<BitmapTextNode>("tileAmount");
            _buyBtn = _popUpStates.FindById<ButtonNode>("buyBtn");
            _coinsAmount = _popUpStates.FindById<BitmapTextNode>("coinsAmount");
            _closeBtn = _popUpStates.FindById<ButtonNode>("closeBtn");
            _rewardHolder = _popUpStates.FindById<LinearLayoutGroupNode>("rewardHolder");
            _tooltipBtn = _popUpStates.FindById<ButtonNode>("tooltipBtn");
            _tooltipHolder = _popUpStates.FindById<ContainerNode>("tooltipHolder");
            // buyTxt lives inside the buy button, so it is searched under _buyBtn, which must
            // already be assigned.
            _buyTxt = _buyBtn.FindById<BitmapTextNode>("buyTxt");

            // Base initialization runs last, after every field has been set.
            base.InitializeComponents();
        }
    }
}
