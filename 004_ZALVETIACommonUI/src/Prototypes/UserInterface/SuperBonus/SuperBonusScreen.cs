/*
 * Runs the super bonus popup: a roulette wheel with a ball, plus dice and golden wheel variants,
 * all drawn from the scene resource named on the class and driven through the protected node
 * fields. OnInitialize wires the button clicks, fills the reel, dice and tier sector data, builds
 * a RouletteController from the wheel's transform models, hides the wedges and then listens for
 * the controller's ball-stop notice. After that, callers move the screen through its phases with
 * the public methods: InitializeGWInfo plays the golden wheel intro, StartRoulette spins, and
 * OutroSB plays the exit. Each of these calls needs OnInitialize to have run first. The public
 * events let outside code react to user actions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.Model.SuperBonus;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
	[SceneResource("SuperBonus/SuperBonusRespin/sceneMain.object")]
	public partial class SuperBonusScreen : PopupV3Layout<Unit>, ISuperBonusScreen, IOddsHolderUiControl
	{
		/// <summary>
		/// Gets or sets a value indicating whether the user can go back by pressing the BACK button.
		/// </summary>
		public bool IgnoreBackButton { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the reel is golden wheel.
		/// </summary>
		public bool IsGoldenWheelMode { get; set; }

		/// <summary>
		/// A read-only view of _oddsDisclosureHolder, provided for IOddsHolderUiControl. It returns
		/// whatever the field holds at the moment of the call, so it gives null if the node has not
		/// been set.
		/// </summary>
		public ContainerNode OddsDisclosureHolder
		{
			get { return _oddsDisclosureHolder; }
		}

		/// <summary>
		/// Both arrays are created at construction with MaxReelSectors (12) slots each, and every
		/// slot is null until it is filled. The property has no setter, so the array reference
		/// stays fixed, but any caller can still replace its elements. DiceSectors uses the same
		/// constant, so both arrays always have the same length.
		/// </summary>
		public ReelSector[] ReelSectors{ get; } = new ReelSector[MaxReelSectors];
		public DiceSector[] DiceSectors{ get; } = new DiceSector[MaxReelSectors];

		/// <summary>
		/// A constant can be used in the initializers above its declaration. Twelve matches the
		/// twelve _anim_sectors, _dice and _sector node fields below.
		/// </summary>
		private const int MaxReelSectors = 12;

		/// <summary>
		/// Assigned only in the constructor and never reassigned, because it is readonly.
		/// </summary>
		private readonly SoundManager _soundManager;

		/// <summary>
		/// Stays null until OnInitialize creates it, so StartRoulette fails if it is called
		/// earlier.
		/// </summary>
		private RouletteController _rouletteController;
		private bool _isCanceled;
		private MaxWedgesData _maxWedgesData;

		/// <summary>
		/// Built once in OnInitialize from the spin-again button's text as it reads at that moment.
		/// </summary>
		private string _spinAgainFormat;

		/// <summary>
		/// Scene nodes for the popup's animated state machines, buttons and texts. They are
		/// protected so subclasses can use them. Those read in OnInitialize must already be
		/// non-null when it runs, or initialization throws.
		/// </summary>
		protected ControlNode _wheelStates;
		protected ControlNode _bgTypeStates;
		protected ControlNode _tableBGStates;
		protected ControlNode _wheelAnimStates;
		protected ControlNode _ballAnimStates;
		/// <summary>
		/// Only the Position of this node's transform, as it stands during OnInitialize, is handed
		/// to the RouletteController.
		/// </summary>
		protected ContainerNode _ballPosition;
		protected ControlNode _wheelTopAnimStates;
		protected ControlNode _wheelEffectsStates;
		protected ControlNode _shineSBGWstates;
		protected ControlNode _infoStates;
		protected ControlNode _sectorGlowSates;
		protected ControlNode _logoStates;
		protected ControlNode _diceDeluxeStates;
		protected ControlNode _wedgesStates;
		protected ControlNode _ctaStates;
		protected ControlNode _dialogStates;
		protected ControlNode _soundsTypeStates;
		protected ControlNode _disclosureStates;
		protected ContainerNode _coinsAnimationHolder;
		protected ControlNode _tirePanelBgStates;
		protected ControlNode _diceSpotlightStates;
		protected ControlNode _wedgeGlowState;
		protected SpriteNode _redToBlue;
		protected ControlNode _table_light_show;
		protected ControlNode _gold_table_light_show;
		protected SpriteNode _shadow;
		/// <summary>
		/// The transform models of these two wheel rings are the first wheel parts given to the
		/// RouletteController.
		/// </summary>
		protected RenderStatesNode _bigCircle;
		protected RenderStatesNode _littleCircle;
		protected ControlNode _wheelFrameStates;
		/// <summary>
		/// The ball node is passed to the RouletteController three ways: its transform, the node
		/// itself and its Numeric value.
		/// </summary>
		protected ProgressBarNode _ball;
		protected SpriteNode _wheelShadow;
		protected ControlNode _ballStopWinSounds;
		protected ControlNode _wheelTopStates;
		protected ControlNode _centr_anim;
		protected ButtonNode _info_button;
		protected ControlNode _sbStates;
		protected BitmapTextNode _moreCoins_txt;
		protected ControlNode _goldenWheelLogoNew;
		protected ControlNode _goldenPanelStates;
		protected ControlNode _goldenPanelTimeStates;
		protected ControlNode _goldenPanelPrizeStates;
		protected ControlNode _goldenPanelSumStates;
		protected ControlNode _goldenPanelInfoBtnStates;
		protected ControlNode _goldenPanelTitleStates;
		protected ControlNode _tooltip;
		protected ButtonNode _info;
		protected ButtonNode _playBtn;
		protected ControlNode _playDissappearStates;
		protected ButtonNode _collectBtn;
		protected ControlNode _you_won_pocket;
		protected BitmapTextNode _resultTextNew;
		protected BitmapTextNode _resultText;
		protected BitmapTextNode _winUpResultText;
		protected BitmapTextNode _formulaText;
		protected BitmapTextNode _rewardTxt;
		protected MultilineBitmapTextNode _multiplierTxt;
		protected ControlNode _text_pocket_states;
		protected ContainerNode _txt;
		protected ButtonNode _goldenCollectBtn;
		protected ButtonNode _noThanksBtn;
		protected ButtonNode _againBtn;
		protected ContainerNode _benefitsHolder;
		protected ButtonNode _closeBtn;
		protected ButtonNode _spinNowBtn;
		protected ControlNode _spinGoldNewCoinStates;
		protected ControlNode _spinGoldDiceSpinBtnStates;
		protected ControlNode _spinGoldDiceWinAmountStates;
		protected ControlNode _spinGoldDiceTitleStates;
		protected ControlNode _spinGoldDiceCloseBtnStates;
		protected ControlNode _spinGoldDicePurchaseBonusStates;
		protected ControlNode _arrowStates;
		protected ControlNode _sumStates;
		protected ControlNode _textAnimationStates;
		protected ControlNode _rollBtnStates;
		protected ControlNode _toolTipStates;
		protected MultilineBitmapTextNode _busted_nextPrize;
		protected MaskTextureNode _movieClip53;
		protected BitmapTextNode _winDialogAmount;
		protected ControlNode _multiplierDice;
		protected ButtonNode _newCollectBtn;
		protected ControlNode _multiplier;
		protected ButtonNode _jackpot_winner_collect_Btn;
		protected MultilineBitmapTextNode _jackpotWinnerAmmount;
		protected MultilineBitmapTextNode _dice_winTarget;
		protected ButtonNode _jackpot_busted_collect_Btn;
		protected MultilineBitmapTextNode _jackpotBustedAmmount;
		protected ControlNode _soundmaster;
		protected ContainerNode _oddsDisclosureHolder;
		protected ContainerNode _v;
		protected MultilineBitmapTextNode _gold_regular;
		protected MultilineBitmapTextNode _platinum_regular;
		protected MultilineBitmapTextNode _diamond_regular;
		protected MultilineBitmapTextNode _rd_regular;
		protected MultilineBitmapTextNode _txt_blackStatic;
		protected MultilineBitmapTextNode _txt_royalStatic;
		protected MultilineBitmapTextNode _txt_diamondStatic;
		protected MultilineBitmapTextNode _txt_platinumStatic;
		protected MultilineBitmapTextNode _txt_goldStatic;
		protected MultilineBitmapTextNode _txt_silverStatic;
		protected MultilineBitmapTextNode _txt_black;
		protected MultilineBitmapTextNode _txt_royal;
		protected MultilineBitmapTextNode _txt_diamond;
		protected MultilineBitmapTextNode _txt_platinum;
		protected MultilineBitmapTextNode _txt_gold;
		protected MultilineBitmapTextNode _txt_silver;
		protected IReadOnlyCollection<ControlNode> _bgTypeStatesparticlesState;
		protected ControlNode _tirePanelBgStatesparticlesState;
		protected ControlNode _anim_sectors_1;
		protected ControlNode _anim_sectors_2;
		protected ControlNode _anim_sectors_3;
		protected ControlNode _anim_sectors_4;
		protected ControlNode _anim_sectors_5;
		protected ControlNode _anim_sectors_6;
		protected ControlNode _anim_sectors_7;
		protected ControlNode _anim_sectors_8;
		protected ControlNode _anim_sectors_9;
		protected ControlNode _anim_sectors_10;
		protected ControlNode _anim_sectors_11;
		protected ControlNode _anim_sectors_12;
		protected ControlNode _dice1;
		protected ControlNode _dice2;
		protected ControlNode _dice3;
		protected ControlNode _dice4;
		protected ControlNode _dice5;
		protected ControlNode _dice6;
		protected ControlNode _dice7;
		protected ControlNode _dice8;
		protected ControlNode _dice9;
		protected ControlNode _dice10;
		protected ControlNode _dice11;
		protected ControlNode _dice12;
		protected ControlNode _big_txt;
		protected ContainerNode _small_txt;
		protected SpriteNode _centerWheelShadow;
		protected SpriteNode _centerWheel;
		protected ControlNode _sbAnimStatesDice;
		protected ContainerNode _golden_wheel_label;
		protected ControlNode _gp_time_left;
		protected BitmapTextNode _prizeRewardValue;
		protected MultilineBitmapTextNode _prizeRewardValueAfter;
		protected BitmapTextNode _diceCurentValue;
		protected BitmapTextNode _diceTargetValue;
		protected BitmapTextNode _diceCurentValueAfter;
		protected BitmapTextNode _reachTooltip;
		protected ButtonNode _info_btn;
		/// <summary>
		/// Clicking this button calls Tooltip_Default, as wired in OnInitialize.
		/// </summary>
		protected ButtonNode _fake_tooltip_btn;
		protected ControlNode _play_btn_sound;
		protected ControlNode _collectDisStates;
		protected ControlNode _collectInitStates;
		protected ControlNode _collectUpStates;
		protected ControlNode _collectDownStates;
		protected BitmapTextNode _resultTextGolden;
		/// <summary>
		/// Its starting text, with "SPIN " in front, becomes _spinAgainFormat.
		/// </summary>
		protected BitmapTextNode _spineAgainBtnTxt;
		protected ControlNode _spinNowInitStates;
		protected ControlNode _spinNowUpStates;
		protected ControlNode _spinNowDownStates;
		protected ControlNode _spinNowDisStates;
		protected ButtonNode _spinForBtn;
		protected RenderStatesNode _winUpResultStates;
		protected ButtonNode _xBtn;
		protected RenderStatesNode _spinBenefitsHolder;
		protected ControlNode _diceArrow2;
		protected ControlNode _diceArrow1;
		protected ControlNode _diceArrow3;
		protected ControlNode _diceArrow4;
		protected BitmapTextNode _sumToGetTxt;
		protected ButtonNode _rollBtn;
		/// <summary>
		/// Returned by DiceAnimationPlaceholder unless a subclass overrides that property.
		/// </summary>
		protected ContainerNode _rollDiceAnim_Holder;
		protected BitmapTextNode _differenceTooltip;
		protected BitmapTextNode _multiplier_DialogTxtDice;
		protected BitmapTextNode _reward_DialogTxtDice;
		protected MultilineBitmapTextNode _reward_DialogTxt;
		protected MultilineBitmapTextNode _multiplier_DialogTxt;
		protected MultilineBitmapTextNode _silver_regular;
		protected ControlNode _bigCircleBgSector0;
		protected ControlNode _littleCircleBgSector0;
		protected ControlNode _bigCircleBgSector1;
		protected ControlNode _littleCircleBgSector1;
		protected ControlNode _bigCircleBgSector2;
		protected ControlNode _littleCircleBgSector2;
		protected ControlNode _bigCircleBgSector3;
		protected ControlNode _littleCircleBgSector3;
		protected ControlNode _bigCircleBgSector4;
		protected ControlNode _littleCircleBgSector4;
		protected ControlNode _bigCircleBgSector5;
		protected ControlNode _littleCircleBgSector5;
		protected ControlNode _bigCircleBgSector6;
		protected ControlNode _littleCircleBgSector6;
		protected ControlNode _bigCircleBgSector7;
		protected ControlNode _littleCircleBgSector7;
		protected ControlNode _bigCircleBgSector8;
		protected ControlNode _littleCircleBgSector8;
		protected ControlNode _bigCircleBgSector9;
		protected ControlNode _littleCircleBgSector9;
		protected ControlNode _bigCircleBgSector10;
		protected ControlNode _littleCircleBgSector10;
		protected ControlNode _bigCircleBgSector11;
		protected ControlNode _littleCircleBgSector11;
		protected IReadOnlyCollection<ColorCorrectionNode> _goldenCollectBtncoin1;
		protected ContainerNode _base;
		protected ContainerNode _tier;
		protected ControlNode _sector0;
		protected ControlNode _sector1;
		protected ControlNode _sector5;
		protected ControlNode _sector2;
		protected ControlNode _sector7;
		protected ControlNode _sector6;
		protected ControlNode _sector3;
		protected ControlNode _sector8;
		protected ControlNode _sector10;
		protected ControlNode _sector9;
		protected ControlNode _sector4;
		protected ControlNode _sector11;
		protected ControlNode _textStartStates;
		protected RenderStatesNode _super_idn;
		protected BitmapTextNode _dayshoursLeftTxt;
		protected BitmapTextNode _secondsLeftTxt;
		protected BitmapTextNode _minutesLeftTxt;
		protected BitmapTextNode _hoursLeftTxt;
		protected ControlNode _dotsStates;
		protected ControlNode _collectUpStatescollectInitStates;
		protected BitmapTextNode _spinForTxt;
		protected MultilineBitmapTextNode _spinForOutroTxt;
		protected ControlNode _cutPrizeLabel;
		protected BitmapTextNode _winUpResultTextGold;
		protected ControlNode _sector0_base;
		protected ControlNode _sector1_base;
		protected ControlNode _sector2_base;
		protected ControlNode _sector3_base;
		protected ControlNode _sector4_base;
		protected ControlNode _sector5_base;
		protected ControlNode _sector6_base;
		protected ControlNode _sector7_base;
		protected ControlNode _sector8_base;
		protected ControlNode _sector9_base;
		protected ControlNode _sector10_base;
		protected ControlNode _sector11_base;
		protected ControlNode _tierSector0;
		protected ControlNode _tierSector1;
		protected ControlNode _tierSector2;
		protected ControlNode _tierSector3;
		protected ControlNode _tierSector4;
		protected ControlNode _tierSector5;
		protected ControlNode _tierSector6;
		protected ControlNode _tierSector7;
		protected ControlNode _tierSector8;
		protected ControlNode _tierSector9;
		protected ControlNode _tierSector10;
		protected ControlNode _tierSector11;
		protected ContainerNode _img;
		protected BitmapTextNode _textCutPrize;
		protected IReadOnlyCollection<BitmapTextNode> _sector0txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector1txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector5txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector2txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector7txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector6txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector3txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector8txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector10txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector9txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector4txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector11txt;
		protected IReadOnlyCollection<BitmapTextNode> _sector0_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector1_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector2_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector3_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector4_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector5_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector6_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector7_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector8_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector9_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector10_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _sector11_basetxt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector0txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector1txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector2txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector3txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector4txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector5txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector6txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector7txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector8txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector9txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector10txt;
		protected IReadOnlyCollection<BitmapTextNode> _tierSector11txt;

		/// <summary>
		///     Creates a new instance of the <see cref="SuperBonusScreen" /> class.
		/// </summary>
		public SuperBonusScreen(ContainerNode root, SoundManager soundManager) : base(root)
		{
			// The base constructor receives the root container before this line runs, and the
			// field initializers for the sector arrays run before both.
			_soundManager = soundManager;
		}

		/// <summary>
		/// Listeners attach here. None of these events is raised directly in the methods shown.
		/// </summary>
		public event Action Canceled;
		public event Action PlayClicked;
		public event Action CollectClicked;
		public event Action NoThanksClicked;
		public event Action SpinAgainClicked;
		public event Action SpinNowClicked;
		public event Action CloseClicked;
		public event Action BallStopped;
		public event Action InfoButtonClicked;

		/// <summary>
		/// Only this class can assign it, because the setter is private.
		/// </summary>
		public BenefitIconsUiControl BenefitIconsUiControl { get; private set; }

		/// <summary>
		/// Passes straight through to _maxWedgesData with no checks, so null is accepted and
		/// stored.
		/// </summary>
		public MaxWedgesData MaxWedgesData
		{
			get { return _maxWedgesData; }
			set { _maxWedgesData = value; }
		}

		public ContainerNode CoinsAnimationPlaceholder
		{
			get { return _coinsAnimationHolder; }
		}

		/// <summary>
		/// Virtual, so a subclass can send dice animations to a different container than
		/// _rollDiceAnim_Holder.
		/// </summary>
		public virtual ContainerNode DiceAnimationPlaceholder
		{
			get { return _rollDiceAnim_Holder; }
		}

		protected override void OnInitialize()
		{
			// The base setup runs before any node is read or wired.
			base.OnInitialize();

			// The current button text is read before anything can change it. For example, a node
			// showing "AGAIN" gives the stored value "SPIN AGAIN".
			_spinAgainFormat = "SPIN " + _spineAgainBtnTxt.TextRenderer.Text;

			// Each handler is added with +=, so running OnInitialize twice would attach it twice
			// and every click would call it twice.
			_playBtn.Clicked += OnPlayBtnClicked;
			_spinForBtn.Clicked += OnSpinAgainButtonClicked;
			_noThanksBtn.Clicked += OnNoThanksButtonClicked;
			_xBtn.Clicked += OnXButtonClicked;

			_info_button.Clicked += OnInfoButtonClicked;

			_fake_tooltip_btn.Clicked += Tooltip_Default;

			// All three sector setups finish before the RouletteController is created and before
			// the wedges are hidden.
			InitializeReelSectors();
			InitializeDiceSectors();
			InitializeTierBonuses();

			// The controller gets the ball animation states, the transforms of both rings, the
			// shadow, the center wheel shadow, the center wheel and the ball, plus the ball node,
			// its Numeric value and its starting position.
			_rouletteController = new RouletteController(
				_ballAnimStates,
				_bigCircle.TransformModel,
				_littleCircle.TransformModel,
				_shadow.TransformModel,
				this._centerWheelShadow.TransformModel,
				this._centerWheel.TransformModel,
				this._ball.TransformModel,
				this._ball,
				this._ball.Numeric,
				this._ballPosition.TransformModel.Position);

			// The wedges start hidden whenever the screen is initialized.
			this.WedgesStates_Hide();

			// The subscription is made here, right after the controller is built. The only way to
			// start the controller, StartRoulette, is reached after OnInitialize has finished.
			_rouletteController.BallStopped += OnBallStopped;
		}

		/// <summary>
		/// Switches the logo to the new golden wheel state, waits for its intro animation, and then
		/// sets the follow-up states.
		/// </summary>
		public async Task InitializeGWInfo()
		{
			this.LogoStates_GoldenWheelLogoNewState();
			// The await holds back SetGoldenWheelStates until the "intro" event's task completes,
			// so the logo moves to the top only after its intro.
			await this._goldenWheelLogoNew.PostStateMachineEventAsync("intro");
			SetGoldenWheelStates();
		}

		/// <summary>
		/// Virtual, so a subclass can change what is shown once the golden wheel intro ends. It
		/// moves the logo to the top and shows the intro info.
		/// </summary>
		public virtual void SetGoldenWheelStates()
		{
			this.GoldenWheelLogoNew_GoTop();
			this.InfoStates_IntroInfo();
		}

		/// <summary>
		/// Fires the outro states for the button, logo, background, wheel and wheel top without
		/// waiting on them, then returns only the table background's "outroSB" task. A caller
		/// awaiting the result therefore waits for that one transition, not for the others.
		/// </summary>
		public Task OutroSB()
		{
			CtaStates_PlayDisappear();
			LogoStates_Hide();
			BgTypeStates_RedBGOutro();

			WheelAnimStates_OutroFinal();
			WheelTopAnimStates_OutroFinal();
			return _tableBGStates.PostStateMachineEventAsync("outroSB");
		}

		public void StartRoulette()
		{
			// Delegates to the controller built in OnInitialize. Its ball-stop notice goes to
			// OnBallStopped.
			_rouletteController.Run();
		}

		public void DiceAppearSoundOn()
		{
			// Switches the sound master node to its dice sound state through
			// Soundmaster_DiceManyOn.
			Soundmaster_DiceManyOn();
		}

		public void HideSectorGlow()
		{
			WedgeGlowState_Show();
		}
	}
}
