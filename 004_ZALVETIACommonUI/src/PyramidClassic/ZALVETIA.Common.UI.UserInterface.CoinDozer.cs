/*
 * Defines the coin-pusher feature's UI: a payment page, a preloader, a reward popup with its
 * per-coin item controls, a score-update popup, and a pusher animation helper. Each UI control is
 * bound to a scene resource through its attribute. Its InitializeComponents looks up named child
 * nodes, searching each inside an already found parent, and only then calls the base. Public
 * methods drive the scene's state machines by event name, either firing the event at once with
 * SendEvent or posting it and returning the Task. The pusher helper moves a node up and down on
 * every frame pulse, reversing at two bounds and raising events there.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.SuperBonus;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
	/// <summary>
	/// Payment page popup. Its click events forward straight to the scene's buttons, its holder
	/// properties expose placeholder nodes for callers to fill, and SetCurrencyInfo writes the
	/// price and reward texts.
	/// </summary>
	[SceneResource("CoinDozer/CoinDozerPaymentPage/scene.object", AsyncStates.Resolved)]
	public class CoinDozerPaymentPageUiControl : PopupV3Layout<Unit>
	{
		/// <summary>
		/// These names match the event strings the methods below pass as literals, so a renamed
		/// state must be changed in both places.
		/// </summary>
		public static class States
		{
			public const string Hide = "hide";

			public const string Intro = "intro";

			public const string Static = "static";

			public const string Outro = "outro";

			public const string Up = "up";
		}

		/// <summary>
		/// Every node field stays null until InitializeComponents runs, so any member that touches
		/// one needs initialization to have finished first.
		/// </summary>
		protected ControlNode _popUpStates = null;

		protected ContainerNode _bgPlaceholder = null;

		protected ContainerNode _videoStates = null;

		protected ContainerNode _framePlaceholder = null;

		protected ButtonNode _greenBtn = null;

		protected ContainerNode _ribbonPlaceholder = null;

		protected BitmapTextNode _dropsTxt = null;

		protected ButtonNode _closeBtn = null;

		protected BitmapTextNode _coinsTxt = null;

		protected BitmapTextNode _coinAmount = null;

		protected LinearLayoutGroupNode _rewardHolder = null;

		protected ButtonNode _tooltipBtn = null;

		protected ContainerNode _tooltipHolder = null;

		protected WidgetNode _videoPlaceholder = null;

		protected ButtonNode _touchBtn = null;

		protected ColorCorrectionNode _button = null;

		protected ColorCorrectionNode _closePlaceholder = null;

		protected ContainerNode _btnPlaceholder = null;

		protected BitmapTextNode _btnAmountTxt = null;

		/// <summary>
		/// The add and remove accessors pass the handler straight to the close button's Clicked
		/// event. A handler therefore can't be attached before InitializeComponents has assigned
		/// _closeBtn.
		/// </summary>
		public event Action CloseButtonClicked
		{
			add
			{
				_closeBtn.Clicked += (Action)value;
			}
			remove
			{
				_closeBtn.Clicked -= (Action)value;
			}
		}

		public event Action BuyButtonClicked
		{
			add
			{
				_greenBtn.Clicked += (Action)value;
			}
			remove
			{
				_greenBtn.Clicked -= (Action)value;
			}
		}

		public event Action TooltipButtonClicked
		{
			add
			{
				_tooltipBtn.Clicked += (Action)value;
			}
			remove
			{
				_tooltipBtn.Clicked -= (Action)value;
			}
		}

		/// <summary>
		/// The holders give callers the scene's placeholder nodes so they can insert video,
		/// background, button, ribbon, tooltip or reward content from outside.
		/// </summary>
		public WidgetNode VideoHolder => _videoPlaceholder;

		public ContainerNode BackgroundHolder => _bgPlaceholder;

		public ContainerNode BuyButtonHolder => _btnPlaceholder;

		public ContainerNode CloseButtonHolder => _closePlaceholder;

		public ContainerNode VideoFrameHolder => _framePlaceholder;

		public ContainerNode RibbonHolder => _ribbonPlaceholder;

		public ContainerNode TooltipHolder => _tooltipHolder;

		public LinearLayoutGroupNode RewardHolder => _rewardHolder;

		public CoinDozerPaymentPageUiControl(ContainerNode node)
			: base(node)
		{
		}

		/// <summary>
		/// Writes all four labels in one call. With coinsAmount 0 or less, the amount and the
		/// "COINS" label are both blanked, while the drops count is always written, so 0 drops
		/// shows "0".
		/// </summary>
		public void SetCurrencyInfo(double price, long coinsAmount, long dropsAmount)
		{
			// InvariantCulture keeps a point as the decimal separator whatever the device locale:
			// 4.99 is written as "4.99".
			_btnAmountTxt.TextRenderer.Text = price.ToString(CultureInfo.InvariantCulture) ?? "";
			// Positive amounts get a "+" prefix in front of the ToCommaSeparatedString form of the
			// number.
			_coinAmount.TextRenderer.Text = ((coinsAmount > 0) ? ("+" + coinsAmount.ToCommaSeparatedString()) : string.Empty);
			_coinsTxt.TextRenderer.Text = ((coinsAmount > 0) ? "COINS" : string.Empty);
			_dropsTxt.TextRenderer.Text = string.Format("{0}", dropsAmount);
		}

		/// <summary>
		/// Public entry point for the closing animation. It posts the same "outro" event as
		/// PopUpStates_Outro_Async.
		/// </summary>
		public Task OutroPopupAsync(CancellationToken token)
		{
			return PopUpStates_Outro_Async(token);
		}

		/// <summary>
		/// The plain methods fire the event through SendEvent and return nothing. The _Async
		/// variants return the Task from PostStateMachineEventAsync so the caller can await it or
		/// cancel it with the token.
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

		/// <summary>
		/// Sends "up" to each button's own state machine. This is separate from the Clicked events
		/// above.
		/// </summary>
		public void TouchBtn_Up()
		{
			_touchBtn.StateMachine.SendEvent("up");
		}

		public void GreenBtn_Up()
		{
			_greenBtn.StateMachine.SendEvent("up");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}

		public void TooltipBtn_Up()
		{
			_tooltipBtn.StateMachine.SendEvent("up");
		}

		public Task PopUpStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _popUpStates.PostStateMachineEventAsync("intro", token);
		}

		public Task PopUpStates_Static_Async(CancellationToken token = default(CancellationToken))
		{
			return _popUpStates.PostStateMachineEventAsync("static", token);
		}

		public Task PopUpStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _popUpStates.PostStateMachineEventAsync("outro", token);
		}

		/// <summary>
		/// The order matters because each lookup searches inside a node found earlier. _videoStates
		/// must come before its two children, _greenBtn before _button, _closeBtn before
		/// _closePlaceholder, and _button before the placeholder and the amount text. The base call
		/// comes last, once every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popUpStates = _sceneObject.FindById<ControlNode>("popUpStates");
			_bgPlaceholder = _popUpStates.FindById<ContainerNode>("bgPlaceholder");
			_videoStates = _popUpStates.FindById<ContainerNode>("videoStates");
			_framePlaceholder = _popUpStates.FindById<ContainerNode>("framePlaceholder");
			_greenBtn = _popUpStates.FindById<ButtonNode>("greenBtn");
			_ribbonPlaceholder = _popUpStates.FindById<ContainerNode>("ribbonPlaceholder");
			_dropsTxt = _popUpStates.FindById<BitmapTextNode>("dropsTxt");
			_closeBtn = _popUpStates.FindById<ButtonNode>("closeBtn");
			_coinsTxt = _popUpStates.FindById<BitmapTextNode>("coinsTxt");
			_coinAmount = _popUpStates.FindById<BitmapTextNode>("coinAmount");
			_rewardHolder = _popUpStates.FindById<LinearLayoutGroupNode>("rewardHolder");
			_tooltipBtn = _popUpStates.FindById<ButtonNode>("tooltipBtn");
			_tooltipHolder = _popUpStates.FindById<ContainerNode>("tooltipHolder");
			_videoPlaceholder = _videoStates.FindById<WidgetNode>("VideoPlaceholder");
			_touchBtn = _videoStates.FindById<ButtonNode>("touchBtn");
			_button = _greenBtn.FindById<ColorCorrectionNode>("button");
			_closePlaceholder = _closeBtn.FindById<ColorCorrectionNode>("closePlaceholder");
			_btnPlaceholder = _button.FindById<ContainerNode>("btnPlaceholder");
			_btnAmountTxt = _button.FindById<BitmapTextNode>("btnAmountTxt");
			base.InitializeComponents();
		}
	}
	/// <summary>
	/// Preloader popup with two independent state machines, one for the loader animation and one
	/// for background sound.
	/// </summary>
	[SceneResource("CoinDozer/preLoader/preLoader.object", AsyncStates.Resolved)]
	public class CoinDozerPreloaderUiControl : PopupV3Layout<Unit>
	{
		public static class States
		{
			public const string HidePreLoader = "hidePreLoader";

			public const string IntroPreLoader = "introPreLoader";

			public const string IdlePreLoader = "idlePreLoader";

			public const string OutroPreLoader = "outroPreLoader";

			public const string BgSoundOff = "bgSoundOff";

			public const string BgSoundOn = "bgSoundOn";
		}

		protected ControlNode _preLoaderStates = null;

		protected ControlNode _bgSoundStates = null;

		public CoinDozerPreloaderUiControl(ContainerNode node)
			: base(node)
		{
		}

		/// <summary>
		/// Always returns true, whatever state the preloader is in.
		/// </summary>
		public override bool OnNavigateBack()
		{
			return true;
		}

		public void PreLoaderStates_HidePreLoader()
		{
			_preLoaderStates.StateMachine.SendEvent("hidePreLoader");
		}

		public void PreLoaderStates_IntroPreLoader()
		{
			_preLoaderStates.StateMachine.SendEvent("introPreLoader");
		}

		public void PreLoaderStates_IdlePreLoader()
		{
			_preLoaderStates.StateMachine.SendEvent("idlePreLoader");
		}

		public void PreLoaderStates_OutroPreLoader()
		{
			_preLoaderStates.StateMachine.SendEvent("outroPreLoader");
		}

		public void BgSoundStates_BgSoundOff()
		{
			_bgSoundStates.StateMachine.SendEvent("bgSoundOff");
		}

		public void BgSoundStates_BgSoundOn()
		{
			_bgSoundStates.StateMachine.SendEvent("bgSoundOn");
		}

		public Task PreLoaderStates_IntroPreLoader_Async(CancellationToken token = default(CancellationToken))
		{
			return _preLoaderStates.PostStateMachineEventAsync("introPreLoader", token);
		}

		public Task PreLoaderStates_IdlePreLoader_Async(CancellationToken token = default(CancellationToken))
		{
			return _preLoaderStates.PostStateMachineEventAsync("idlePreLoader", token);
		}

		public Task PreLoaderStates_OutroPreLoader_Async(CancellationToken token = default(CancellationToken))
		{
			return _preLoaderStates.PostStateMachineEventAsync("outroPreLoader", token);
		}

		/// <summary>
		/// Both state nodes are searched directly from the scene root, so neither depends on the
		/// other.
		/// </summary>
		protected override void InitializeComponents()
		{
			_preLoaderStates = _sceneObject.FindById<ControlNode>("preLoaderStates");
			_bgSoundStates = _sceneObject.FindById<ControlNode>("bgSoundStates");
			base.InitializeComponents();
		}
	}
	/// <summary>
	/// Moves a node back and forth along Y on every frame pulse, between its starting position and
	/// a lower bound derived from its height. It raises events at each end and can play a sound
	/// when upward travel begins.
	/// </summary>
	public class CoinDozerPusherAnimation : IDisposable
	{
		/// <summary>
		/// Both constants are unscaled and are multiplied by the constructor's scale argument.
		/// </summary>
		private const float DefaultPusherHeight = 30f;

		private const float DefaultSpeedPerFrame = 2.84f;

		/// <summary>
		/// Runs its action on the pusher's FramePulse, so the movement advances once per frame.
		/// </summary>
		private ActionActivator _activator;

		private ControlNode _pusher;

		private float _pusherMaxPosition;

		private float _pusherMinPosition;

		private float _pusherSpeedPerFrame;

		private readonly Action _pusherSoundAction;

		/// <summary>
		/// Starts empty. StartMovement appends the per-frame movement action to it.
		/// </summary>
		private readonly MutableSequenceAction _sequence;

		/// <summary>
		/// Only gates the sound callback. The two events fire either way.
		/// </summary>
		private bool _playSound = true;

		public event Action PusherExtendingFinished;

		public event Action PusherExtendingStarted;

		/// <summary>
		/// Calls CalculateBounds before reading BoundingRect.Height so the height is current. The
		/// starting Y becomes the upper bound. Example: Y 500, height 200 and scale 1 give a lower
		/// bound of 500 - 200 + 30 = 330 and a step of 2.84. Scale 2 gives a lower bound of 360 and
		/// a step of 5.68.
		/// </summary>
		public CoinDozerPusherAnimation(ControlNode pusher, Action pusherSoundAction, float scale)
		{
			_pusher = pusher;
			_activator = new ActionActivator(pusher.FramePulse, null);
			_pusherSoundAction = pusherSoundAction;
			_sequence = new MutableSequenceAction(Array.Empty<AbstractIntervalAction>());
			_pusher.CalculateBounds();
			_pusherMaxPosition = _pusher.TransformModel.PositionY;
			_pusherMinPosition = _pusher.TransformModel.PositionY - _pusher.BoundingRect.Height + 30f * scale;
			_pusherSpeedPerFrame = 2.84f * scale;
		}

		/// <summary>
		/// The Started check keeps a second call from appending another movement action to the
		/// sequence.
		/// </summary>
		public void Start()
		{
			if (!_activator.Started && !(_pusher is null))
			{
				StartMovement();
			}
		}

		public void SetPlaySound(bool playSound)
		{
			_playSound = playSound;
		}

		private void StartMovement()
		{
			_sequence.AddAction(CreateConditionalAction(MovePusherAction));
			_activator.Action = _sequence;
			_activator.Start();
		}

		/// <summary>
		/// The position is checked before it is stepped. From the start, Y equals the upper bound,
		/// so the first frame negates the speed and raises PusherExtendingFinished. Y then falls,
		/// for example 500 to 497.16, until it reaches the lower bound or goes past it. That frame
		/// makes the speed positive, raises PusherExtendingStarted and plays the sound if allowed.
		/// Each event fires only on the frame a bound is reached.
		/// </summary>
		private void MovePusherAction()
		{
			if (_pusher.TransformModel.PositionY >= _pusherMaxPosition)
			{
				// Negates rather than using a fixed sign, so the step size set in the constructor
				// is kept.
				_pusherSpeedPerFrame = 0f - _pusherSpeedPerFrame;
				this.PusherExtendingFinished?.Invoke();
			}
			else if (_pusher.TransformModel.PositionY <= _pusherMinPosition)
			{
				// Math.Abs keeps the speed positive even if it already was, so staying at or below
				// the lower bound can't reverse it again.
				_pusherSpeedPerFrame = Math.Abs(_pusherSpeedPerFrame);
				this.PusherExtendingStarted?.Invoke();
				if (_playSound)
				{
					_pusherSoundAction?.Invoke();
				}
			}
			// Because the step is added after the bound check, Y can pass either bound by up to
			// one step before turning back.
			_pusher.TransformModel.PositionY += _pusherSpeedPerFrame;
		}

		/// <summary>
		/// The lambda ignores both float arguments, runs the callback and returns false every time.
		/// The movement depends on the activator calling it again each frame.
		/// </summary>
		private static ConditionalFuncAction CreateConditionalAction(Action callback)
		{
			return new ConditionalFuncAction((float e, float l) =>
			{
				callback();
				return false;
			});
		}

		/// <summary>
		/// Ends the activator, which stops the per-frame movement. The null-conditional tolerates a
		/// missing activator.
		/// </summary>
		public void Dispose()
		{
			_activator?.End();
		}
	}
	/// <summary>
	/// One coin entry in the reward popup. Its state machines control the coin's intro and outro,
	/// its background variant, its text animation and the text colour, and SkuHolder exposes a
	/// layout for nested content.
	/// </summary>
	[NotUniquePerMoment(6)]
	[SceneResource("CoinDozer/CoinDozerRewardPopup/coin.object", default(AsyncStates))]
	public class CoinDozerRewardItemUiControl : LayoutElementUiControl
	{
		public static class States
		{
			public const string Defaul = "defaul";

			public const string IntroCoinState = "introCoinState";

			public const string OutroCoinState = "outroCoinState";

			public const string NormalBg = "normalBg";

			public const string SuperBg = "superBg";

			public const string S1 = "s1";

			public const string S2 = "s2";

			public const string White = "white";

			public const string Gold = "gold";
		}

		protected ControlNode _coinStates = null;

		protected ControlNode _coinBgStates = null;

		protected LinearLayoutGroupNode _skuHolder = null;

		protected ControlNode _animText = null;

		protected ControlNode _txtStates = null;

		protected BitmapTextNode _amountTxt = null;

		public LinearLayoutGroupNode SkuHolder => _skuHolder;

		public CoinDozerRewardItemUiControl(BoundsLayoutElementNode rootNode)
			: base(rootNode)
		{
		}

		/// <summary>
		/// Writes the amount first, then picks the colour state: white when isRegular is true, gold
		/// otherwise.
		/// </summary>
		public void SetText(string value, bool isRegular)
		{
			_amountTxt.TextRenderer.Text = value;
			if (isRegular)
			{
				TxtStates_White();
			}
			else
			{
				TxtStates_Gold();
			}
		}

		public void CoinStates_Defaul()
		{
			_coinStates.StateMachine.SendEvent("defaul");
		}

		public void CoinStates_IntroCoinState()
		{
			_coinStates.StateMachine.SendEvent("introCoinState");
		}

		public void CoinStates_OutroCoinState()
		{
			_coinStates.StateMachine.SendEvent("outroCoinState");
		}

		public void CoinBgStates_NormalBg()
		{
			_coinBgStates.StateMachine.SendEvent("normalBg");
		}

		public void CoinBgStates_SuperBg()
		{
			_coinBgStates.StateMachine.SendEvent("superBg");
		}

		public void AnimText_S1()
		{
			_animText.StateMachine.SendEvent("s1");
		}

		public void AnimText_S2()
		{
			_animText.StateMachine.SendEvent("s2");
		}

		public void TxtStates_White()
		{
			_txtStates.StateMachine.SendEvent("white");
		}

		public void TxtStates_Gold()
		{
			_txtStates.StateMachine.SendEvent("gold");
		}

		/// <summary>
		/// The lookups form one chain, coinStates to animText to txtStates to amountTxt, so each
		/// must succeed before the next. coinBgStates and skuHolder also sit under coinStates.
		/// </summary>
		protected override void InitializeComponents()
		{
			_coinStates = _sceneObject.FindById<ControlNode>("coinStates");
			_coinBgStates = _coinStates.FindById<ControlNode>("coinBgStates");
			_skuHolder = _coinStates.FindById<LinearLayoutGroupNode>("skuHolder");
			_animText = _coinStates.FindById<ControlNode>("animText");
			_txtStates = _animText.FindById<ControlNode>("txtStates");
			_amountTxt = _txtStates.FindById<BitmapTextNode>("amountTxt");
			base.InitializeComponents();
		}
	}
	/// <summary>
	/// Reward popup. It exposes the coin layout and animation holder, relays claim clicks through
	/// ClaimButtonClickedEvent, and wraps animations with the coins-flying sound.
	/// </summary>
	[SceneResource("CoinDozer/CoinDozerRewardPopup/screen.object", AsyncStates.Resolved)]
	public class CoinDozerRewardPopup : PopupV3Layout<Unit>
	{
		public static class States
		{
			public const string HideReward = "hideReward";

			public const string IntroReward = "introReward";

			public const string StaticReward = "staticReward";

			public const string OutroReward = "outroReward";

			public const string ActiveBtn = "activeBtn";

			public const string InactiveBtn = "inactiveBtn";

			public const string Up = "up";

			public const string SoundOff = "soundOff";

			public const string SoundOn = "soundOn";
		}

		protected ControlNode _contentStates = null;

		protected ControlNode _coinsAnimationHolder = null;

		protected RenderStatesNode _winning_area = null;

		protected ControlNode _btnStates = null;

		protected LayoutGroupNode _coinLayout = null;

		protected ControlNode _coinsFlyingSounds = null;

		protected ButtonNode _claimBtn = null;

		public LayoutGroupNode RewardHolder => _coinLayout;

		public ControlNode CoinsAnimationHolder => _coinsAnimationHolder;

		public event Action ClaimButtonClickedEvent;

		public CoinDozerRewardPopup(ContainerNode node)
			: base(node)
		{
		}

		/// <summary>
		/// _claimBtn must already be assigned by this point. The handler reads
		/// ClaimButtonClickedEvent each time it runs, so subscribers added later are still called,
		/// and nothing happens when there are none.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			_claimBtn.Clicked += delegate
			{
				this.ClaimButtonClickedEvent?.Invoke();
			};
		}

		/// <summary>
		/// The caller passes a Task that is already running. The sound starts before the await, and
		/// the finally block turns it off whether the task completes, faults or is cancelled. Any
		/// exception still reaches the caller.
		/// </summary>
		public async Task ExecuteActionWithCoinsFlyingSoundAsync(Task action)
		{
			CoinsFlyingSounds_SoundOn();
			try
			{
				await action;
			}
			finally
			{
				CoinsFlyingSounds_SoundOff();
			}
		}

		/// <summary>
		/// Always returns true, whatever state the reward popup is in.
		/// </summary>
		public override bool OnNavigateBack()
		{
			return true;
		}

		public void ContentStates_HideReward()
		{
			_contentStates.StateMachine.SendEvent("hideReward");
		}

		public void ContentStates_IntroReward()
		{
			_contentStates.StateMachine.SendEvent("introReward");
		}

		public void ContentStates_StaticReward()
		{
			_contentStates.StateMachine.SendEvent("staticReward");
		}

		public void ContentStates_OutroReward()
		{
			_contentStates.StateMachine.SendEvent("outroReward");
		}

		public void BtnStates_ActiveBtn()
		{
			_btnStates.StateMachine.SendEvent("activeBtn");
		}

		public void BtnStates_InactiveBtn()
		{
			_btnStates.StateMachine.SendEvent("inactiveBtn");
		}

		public void ClaimBtn_Up()
		{
			_claimBtn.StateMachine.SendEvent("up");
		}

		public void CoinsFlyingSounds_SoundOff()
		{
			_coinsFlyingSounds.StateMachine.SendEvent("soundOff");
		}

		public void CoinsFlyingSounds_SoundOn()
		{
			_coinsFlyingSounds.StateMachine.SendEvent("soundOn");
		}

		public Task ContentStates_IntroReward_Async(CancellationToken token = default(CancellationToken))
		{
			return _contentStates.PostStateMachineEventAsync("introReward", token);
		}

		public Task ContentStates_StaticReward_Async(CancellationToken token = default(CancellationToken))
		{
			return _contentStates.PostStateMachineEventAsync("staticReward", token);
		}

		public Task ContentStates_OutroReward_Async(CancellationToken token = default(CancellationToken))
		{
			return _contentStates.PostStateMachineEventAsync("outroReward", token);
		}

		/// <summary>
		/// _claimBtn is searched inside _btnStates, so _btnStates must be found first. The other
		/// nodes hang off _contentStates or the scene root.
		/// </summary>
		protected override void InitializeComponents()
		{
			_contentStates = _sceneObject.FindById<ControlNode>("contentStates");
			_coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
			_winning_area = _contentStates.FindById<RenderStatesNode>("winning_area");
			_btnStates = _contentStates.FindById<ControlNode>("btnStates");
			_coinLayout = _contentStates.FindById<LayoutGroupNode>("coinLayout");
			_coinsFlyingSounds = _contentStates.FindById<ControlNode>("coinsFlyingSounds");
			_claimBtn = _btnStates.FindById<ButtonNode>("claimBtn");
			base.InitializeComponents();
		}
	}
	/// <summary>
	/// Score-update popup. It starts its background "show" state on initialization, exposes a
	/// holder for the widget, and raises IntroAnimationFinished when the background machine emits
	/// the "backgroundShow" event.
	/// </summary>
	[SceneResource("CoinDozer/CoinDozerWidget/coinDozerWidgetPopup.object", default(AsyncStates))]
	public class CoinDozerScoreUpdatePopup : PopupV3Layout<Unit>
	{
		public static class States
		{
			public const string Default = "default";

			public const string Show = "show";

			public const string Hide = "hide";

			public const string Up = "up";
		}

		/// <summary>
		/// Holds the same event name that OnInitialize passes as a literal to the filter.
		/// </summary>
		private const string BackgroundShowEvent = "backgroundShow";

		protected ControlNode _backgroundMachine = null;

		protected ControlNode _widgetHolder = null;

		protected ButtonNode _btnFake = null;

		public ContainerNode WidgetHolder => _widgetHolder;

		public event Action IntroAnimationFinished;

		public CoinDozerScoreUpdatePopup(ContainerNode node)
			: base(node)
		{
		}

		/// <summary>
		/// Sends "show" and then replaces the background machine's event filters. Clear removes any
		/// filters already on the node, so only the "backgroundShow" filter added here stays
		/// active. The null-conditional lets the event fire safely with no subscribers.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			BackgroundMachine_Show();
			_backgroundMachine.EventFilters.Clear();
			_backgroundMachine.EventFilters.Add(new EventFilterByEventName("backgroundShow", delegate
			{
				this.IntroAnimationFinished?.Invoke();
			}));
		}

		public void BackgroundMachine_Default()
		{
			_backgroundMachine.StateMachine.SendEvent("default");
		}

		public void BackgroundMachine_Show()
		{
			_backgroundMachine.StateMachine.SendEvent("show");
		}

		public void BackgroundMachine_Hide()
		{
			_backgroundMachine.StateMachine.SendEvent("hide");
		}

		public void BtnFake_Up()
		{
			_btnFake.StateMachine.SendEvent("up");
		}

		protected override void InitializeComponents()
		{
			_backgroundMachine = _sceneObject.FindById<ControlNode>("backgroundMachine");
			// The node is found as a ControlNode but exposed through WidgetHolder as a
			// ContainerNode.
			_widgetHolder = _sceneObject.FindById<ControlNode>("widgetHolder");
			_btnFake = _sceneObject.FindById<ButtonNode>("btnFake");
			base.InitializeComponents();
		}
	}
}
