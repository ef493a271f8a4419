/*
 * Loads a two-slot benefit icon panel from a scene object and drives it through the node state
 * machines. InitializeComponents looks up every node by id, starting at benefitsIconsContainer and
 * working down to its children. OnInitialize then connects the benefits button to TooltipClicked,
 * wraps each slot's nodes in a BenefitIcon, and creates a RewardIconAnimator. RenderBenefits keeps
 * only the states whose exact type appears in a fixed list and passes them to that animator.
 * ShowBenefitState and ShowDefaultState apply a state to the second slot only, and the many
 * one-line methods each send a fixed event name to one node's state machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.BenefitIcons.BenefitUiControls
{
	/// <summary>
	/// The scene resource attribute names the object file whose nodes InitializeComponents later
	/// finds by id, so ids used below must exist in that file.
	/// </summary>
	[SceneResource("BenefitIcons/BenefitIcons/benefitsIconsTwoSlots.object")]
	[NotUniquePerMoment(4)]
	public class PoTwoSlotsBenefitsUiControl : UiControl, IBenefitsUiControl, IPoRewardIconStateBehavior
	{
		/// <summary>
		/// These constants spell out the event names that the methods below send, but those methods
		/// pass string literals rather than these constants, so editing a constant here does not
		/// change any event that is sent.
		/// </summary>
		public static class States
		{
			public const string Txt = "txt";
			/// <summary>
			/// The star events (0 to 5) and the rarity events (1 to 5) that follow are sent to the
			/// statesTxt1 and statesTxt2 state machines.
			/// </summary>
			public const string N0stars = "0stars";
			public const string N1stars = "1stars";
			public const string N2stars = "2stars";
			public const string N3stars = "3stars";
			public const string N4stars = "4stars";
			public const string N5stars = "5stars";
			public const string TxtBold = "txt_bold";
			public const string BoostModePic = "boostModePic";
			public const string ExtraPick = "extraPick";
			public const string N1rarity = "1rarity";
			public const string N2rarity = "2rarity";
			public const string N3rarity = "3rarity";
			public const string N4rarity = "4rarity";
			public const string N5rarity = "5rarity";
			/// <summary>
			/// This run of names, from status_points down to gems, is the set of events sent to the
			/// IconsStates1 and IconsStates2 icon state machines.
			/// </summary>
			public const string StatusPoints = "status_points";
			public const string HyperPower = "hyper_power";
			public const string Chest = "chest";
			public const string Mgap = "mgap";
			public const string Ticket = "ticket";
			public const string BoostMode = "boost_mode";
			public const string TimeUnits = "time_units";
			public const string TimeUnits2 = "time_units_2";
			public const string ExtraPicks = "extra_picks";
			public const string SkipMissionCard = "skip_mission_card";
			public const string ExtraKey = "extra_key";
			public const string Box = "box";
			public const string Bar = "bar";
			public const string TreatPoints = "treatPoints";
			public const string NewExtraPicks = "newExtraPicks";
			public const string PetProgressBoost = "petProgressBoost";
			public const string ExtraWheel = "extraWheel";
			public const string ExtraBombs = "extraBombs";
			public const string MegaBombs = "megaBombs";
			public const string MachineFeatures = "machineFeatures";
			public const string PromotionWheel = "promotionWheel";
			public const string CraftingJokerBox = "CraftingJokerBox";
			public const string ExpressSuperBonus = "ExpressSuperBonus";
			public const string ExternalBonusGame = "ExternalBonusGame";
			public const string DigitDash = "digitDash";
			public const string PetAccessory = "petAccessory";
			public const string WashMe = "washMe";
			public const string ScapeBox = "scapeBox";
			public const string GoldenWheelBonus = "goldenWheelBonus";
			public const string GamePass = "gamePass";
			public const string SnapsBoosters = "snapsBoosters";
			public const string ReelTravelersBooster = "reelTravelersBooster";
			public const string LuckyItemBooster = "luckyItemBooster";
			public const string SkinSpin = "skinSpin";
			public const string SkinSpinSkuBox = "skinSpinSkuBox";
			public const string CraftingPointsBooster = "craftingPointsBooster";
			public const string Tokens = "tokens";
			public const string PetBarExtender = "petBarExtender";
			public const string Std = "std";
			public const string WinnerCard = "winnerCard";
			public const string Goldies = "goldies";
			public const string Gems = "gems";
			/// <summary>
			/// The events hide, little, medium and long are sent to the amountBubbleStates machines
			/// of the two slots.
			/// </summary>
			public const string Hide = "hide";
			public const string Little = "little";
			public const string Medium = "medium";
			public const string Long = "long";
			/// <summary>
			/// The up event is only sent to the benefits button state machine.
			/// </summary>
			public const string Up = "up";
		}
		/// <summary>
		/// Icons stays null until OnInitialize runs. After that, index 0 is built from the slot 1
		/// nodes and index 1 from the slot 2 nodes, and LeftIcon and RightIcon rely on that order.
		/// </summary>
		public IList<IBenefitIcon> Icons { get; private set; }
		/// <summary>
		/// Raised with no arguments each time the benefits button fires Clicked. With no
		/// subscribers, the null-conditional invoke simply does nothing.
		/// </summary>
		public event Action TooltipClicked;
		
		/// <summary>
		/// This list holds the state types that RenderBenefits lets through. Matching compares
		/// GetType() exactly, so a subclass of a listed type is not let through.
		/// </summary>
		private readonly IList<Type> _rightSideBenefitTypes;
		/// <summary>
		/// The factory is passed unchanged into both BenefitIcon instances built in OnInitialize.
		/// </summary>
		private readonly IBenefitIconsUiControlFactory _benefitIconsUiControlFactory;
		/// <summary>
		/// Created in OnInitialize and disposed in Dispose. It stays null before initialization,
		/// which is why Dispose uses the null-conditional call.
		/// </summary>
		RewardIconAnimator _rightIconAnimator = null;

		/// <summary>
		/// This is the root looked up in the scene object. Every other node field is found beneath
		/// it or beneath one of its children, in InitializeComponents.
		/// </summary>
		protected ControlNode _benefitsIconsContainer;
		protected ControlNode _statesTxt2;
		protected ControlNode _statesTxt1;
		protected ControlNode _iconsStates2;
		protected ControlNode _iconsStates1;
		protected ButtonNode _benefitsbutton;
		protected BitmapTextNode _statesTxt2txt;
		protected BitmapTextNode _statesTxt1txt;
		protected BitmapTextNode _statesTxt2ticketTxt;
		protected BitmapTextNode _statesTxt1ticketTxt;
		protected BitmapTextNode _statesTxt2extraPickTxt;
		protected BitmapTextNode _statesTxt1extraPickTxt;
		protected ContainerNode _iconsStates2iconHolder;
		protected ContainerNode _iconsStates1iconHolder;
		protected ContainerNode _iconsStates2pegasusIconTooltip;
		protected ContainerNode _iconsStates1pegasusIconTooltip;
		protected ContainerNode _iconsStates2notification;
		protected ContainerNode _iconsStates1notification;
		protected ContainerNode _iconsStates2boxIconTooltip;
		protected ContainerNode _iconsStates1boxIconTooltip;
		protected ControlNode _iconsStates2amountBubbleStates;
		protected ControlNode _iconsStates1amountBubbleStates;
		protected LayeredBitmap2TextNode _iconsStates2notificationticketsAmountTxt;
		protected LayeredBitmap2TextNode _iconsStates1notificationticketsAmountTxt;
		protected BitmapTextNode _iconsStates2amountBubbleStatesamountBubble;
		protected BitmapTextNode _iconsStates1amountBubbleStatesamountBubble;


		/// <summary>
		/// The constructor only stores the factory and fills the type list. No nodes are looked up
		/// here, so every node field stays null until InitializeComponents runs.
		/// </summary>
		public PoTwoSlotsBenefitsUiControl(AbstractNode root, IBenefitIconsUiControlFactory benefitIconsUiControlFactory)
			: base(root)
		{
			_benefitIconsUiControlFactory = benefitIconsUiControlFactory;
			// HpBenefitIconState, which ShowDefaultState uses, is not in this list, so
			// RenderBenefits drops such states.
			_rightSideBenefitTypes = new List<Type>
			{
				typeof(NewExtraPicksBenefitIconState),
				typeof(ExtraPicksBenefitIconState),
				typeof(CraftingBenefitIconState),
				typeof(CraftingJokerBoxBenefitIconState),
				typeof(CollectiblesBenefitIconState),
				typeof(PalaceScapesBoxBenefitIconState),
				typeof(PalaceGoldiesBenefitIconState),
				typeof(DoubleGoldiesIconState),
				typeof(SkinSpinBenefitIconState),
				typeof(SkuBoxBenefitIconState),
				typeof(TreatPointsBenefitIconState),
				typeof(PetProgressBoostBenefitIconState),
				typeof(MachineFeatureBenefitIconState),
				typeof(WheelBenefitIconState),
				typeof(ExpressSuperBonusBenefitIconState),
				typeof(ExternalBonusGameBenefitIconState),
				typeof(DigitDashBoosterBenefitIconState),
				typeof(PetAccessoryBenefitIconState),
				typeof(PetWashMeBenefitIconState),
				typeof(GoldenWheelBenefitIconState),
				typeof(GamePassBenefitIconState),
				typeof(ReelTravelersBoosterBenefitIconState),
				typeof(SnapsBoostersBenefitIconState),
				typeof(LuckyItemBenefitIconState),
				typeof(CraftingPointsBoosterBenefitsIconState),
				typeof(TokensBenefitIconState),
				typeof(BaseGameSkuBenefitIconState),
				typeof(ProgressiveChestBenefitIconState),
				typeof(ScratchCardBenefitIconState),
				typeof(PetExtraTimeBenefitIconState),
				typeof(StdTilesBenefitIconState),
				typeof(CoinDozerChipsBenefitIconState),
				typeof(SlotFactoryCratesBenefitIconState),
				typeof(GemsBenefitIconState)
			};
		}

		/// <summary>
		/// OnInitialize reads _benefitsbutton and the slot nodes, so InitializeComponents must have
		/// filled them before this runs. Otherwise the Clicked subscription throws on a null
		/// button, and the BenefitIcon wrappers receive null nodes.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			// The lambda reads TooltipClicked when the click happens, so handlers added after
			// initialization are still called. Each run of OnInitialize adds one more handler.
			_benefitsbutton.Clicked +=
				() =>
				{
					TooltipClicked?.Invoke();
				};

			// Each BenefitIcon receives one slot's icon state machine, icon holder, text state
			// machine, text nodes, notification nodes and amount bubble nodes. The extraPickTxt
			// and tooltip containers are not among them.
			Icons = new List<IBenefitIcon>
			{
				new BenefitIcon(
					_iconsStates1, _iconsStates1iconHolder, _statesTxt1, _statesTxt1txt, _statesTxt1ticketTxt, _iconsStates1notificationticketsAmountTxt,
					_iconsStates1notification, _iconsStates1amountBubbleStatesamountBubble, _iconsStates1amountBubbleStates, _benefitIconsUiControlFactory),
				new BenefitIcon(
					_iconsStates2, _iconsStates2iconHolder, _statesTxt2, _statesTxt2txt, _statesTxt2ticketTxt, _iconsStates2notificationticketsAmountTxt,
					_iconsStates2notification, _iconsStates2amountBubbleStatesamountBubble, _iconsStates2amountBubbleStates, _benefitIconsUiControlFactory),
			};
			// The control passes itself in, and it implements IPoRewardIconStateBehavior, so the
			// animator can drive this control through that interface. Game.FramePulse is handed
			// over as the animator's frame source.
			_rightIconAnimator = new RewardIconAnimator(this, Game.FramePulse);
		}

		/// <summary>
		/// The getter builds a new empty list on every read. Anything a caller adds to it is never
		/// seen by the control.
		/// </summary>
		public IList<Action> SetIconsNumberStateActions
		{
			get
			{
				return new List<Action>();
			}
		}

		/// <summary>
		/// Both accessors index Icons directly, so they throw if called before OnInitialize has
		/// built the list.
		/// </summary>
		private IBenefitIcon LeftIcon => Icons[0];
		private IBenefitIcon RightIcon => Icons[1];

		/// <summary>
		/// The iconsLimit and withTitle arguments are not used. Only the filtered states reach the
		/// animator. For example, the input [GemsBenefitIconState, HpBenefitIconState, null]
		/// becomes [GemsBenefitIconState]. ToList takes a snapshot, so later changes to the
		/// caller's list do not reach the animator. A null list throws from Where.
		/// </summary>
		public void RenderBenefits(IList<IBenefitIconState> benefits, int iconsLimit, bool withTitle)
		{
			_rightIconAnimator.AnimateRewardBenefit(benefits.Where(IsRightSideBenefit).ToList());
		}

		private bool IsRightSideBenefit(IBenefitIconState benefit)
		{
			// The null check comes first, so a null entry is rejected without calling GetType.
			// Contains scans the list one entry at a time and uses the Type's equality.
			return benefit != null && _rightSideBenefitTypes.Contains(benefit.GetType());
		}
		
		/// <summary>
		/// The IsDisposed guard stops any update to nodes after disposal. A null state is ignored.
		/// Otherwise the right icon is handed to the state's Accept, so the state's own type
		/// decides how that icon changes.
		/// </summary>
		public void ShowBenefitState(IBenefitIconState benefitState)
		{
			if (IsDisposed)
			{
				return;
			}
			benefitState?.Accept(RightIcon);
		}

		/// <summary>
		/// A new HpBenefitIconState is created on each call and applied to the right icon. Unlike
		/// ShowBenefitState, this method does not check IsDisposed.
		/// </summary>
		public void ShowDefaultState()
		{
			new HpBenefitIconState().Accept(RightIcon);
		}

		/// <summary>
		/// The animator is released only on an explicit dispose, not on a finalizer path. After
		/// that, the base class finishes its own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_rightIconAnimator?.Dispose();
			}

			base.Dispose(disposing);
		}
		/// <summary>
		/// The StatesTxt2 methods send their event to the slot 2 text machine, which sits under the
		/// right icon. Each literal must match an event defined in the scene's state machine.
		/// </summary>
		public void StatesTxt2_Txt()
		{
			_statesTxt2.StateMachine.SendEvent("txt");
		}
		public void StatesTxt2_0stars()
		{
			_statesTxt2.StateMachine.SendEvent("0stars");
		}
		public void StatesTxt2_1stars()
		{
			_statesTxt2.StateMachine.SendEvent("1stars");
		}
		public void StatesTxt2_2stars()
		{
			_statesTxt2.StateMachine.SendEvent("2stars");
		}
		public void StatesTxt2_3stars()
		{
			_statesTxt2.StateMachine.SendEvent("3stars");
		}
		public void StatesTxt2_4stars()
		{
			_statesTxt2.StateMachine.SendEvent("4stars");
		}
		public void StatesTxt2_5stars()
		{
			_statesTxt2.StateMachine.SendEvent("5stars");
		}
		public void StatesTxt2_TxtBold()
		{
			_statesTxt2.StateMachine.SendEvent("txt_bold");
		}
		public void StatesTxt2_BoostModePic()
		{
			_statesTxt2.StateMachine.SendEvent("boostModePic");
		}
		public void StatesTxt2_ExtraPick()
		{
			_statesTxt2.StateMachine.SendEvent("extraPick");
		}
		public void StatesTxt2_1rarity()
		{
			_statesTxt2.StateMachine.SendEvent("1rarity");
		}
		public void StatesTxt2_2rarity()
		{
			_statesTxt2.StateMachine.SendEvent("2rarity");
		}
		public void StatesTxt2_3rarity()
		{
			_statesTxt2.StateMachine.SendEvent("3rarity");
		}
		public void StatesTxt2_4rarity()
		{
			_statesTxt2.StateMachine.SendEvent("4rarity");
		}
		public void StatesTxt2_5rarity()
		{
			_statesTxt2.StateMachine.SendEvent("5rarity");
		}
		/// <summary>
		/// The StatesTxt1 methods send the same event names to the slot 1 text machine, which sits
		/// under the left icon.
		/// </summary>
		public void StatesTxt1_Txt()
		{
			_statesTxt1.StateMachine.SendEvent("txt");
		}
		public void StatesTxt1_0stars()
		{
			_statesTxt1.StateMachine.SendEvent("0stars");
		}
		public void StatesTxt1_1stars()
		{
			_statesTxt1.StateMachine.SendEvent("1stars");
		}
		public void StatesTxt1_2stars()
		{
			_statesTxt1.StateMachine.SendEvent("2stars");
		}
		public void StatesTxt1_3stars()
		{
			_statesTxt1.StateMachine.SendEvent("3stars");
		}
		public void StatesTxt1_4stars()
		{
			_statesTxt1.StateMachine.SendEvent("4stars");
		}
		public void StatesTxt1_5stars()
		{
			_statesTxt1.StateMachine.SendEvent("5stars");
		}
		public void StatesTxt1_TxtBold()
		{
			_statesTxt1.StateMachine.SendEvent("txt_bold");
		}
		public void StatesTxt1_BoostModePic()
		{
			_statesTxt1.StateMachine.SendEvent("boostModePic");
		}
		public void StatesTxt1_ExtraPick()
		{
			_statesTxt1.StateMachine.SendEvent("extraPick");
		}
		public void StatesTxt1_1rarity()
		{
			_statesTxt1.StateMachine.SendEvent("1rarity");
		}
		public void StatesTxt1_2rarity()
		{
			_statesTxt1.StateMachine.SendEvent("2rarity");
		}
		public void StatesTxt1_3rarity()
		{
			_statesTxt1.StateMachine.SendEvent("3rarity");
		}
		public void StatesTxt1_4rarity()
		{
			_statesTxt1.StateMachine.SendEvent("4rarity");
		}
		public void StatesTxt1_5rarity()
		{
			_statesTxt1.StateMachine.SendEvent("5rarity");
		}
		/// <summary>
		/// The IconsStates2 methods switch the slot 2 icon state machine, the one wrapped by
		/// RightIcon, to the named icon state.
		/// </summary>
		public void IconsStates2_StatusPoints()
		{
			_iconsStates2.StateMachine.SendEvent("status_points");
		}
		public void IconsStates2_HyperPower()
		{
			_iconsStates2.StateMachine.SendEvent("hyper_power");
		}
		public void IconsStates2_Chest()
		{
			_iconsStates2.StateMachine.SendEvent("chest");
		}
		public void IconsStates2_Mgap()
		{
			_iconsStates2.StateMachine.SendEvent("mgap");
		}
		public void IconsStates2_Ticket()
		{
			_iconsStates2.StateMachine.SendEvent("ticket");
		}
		public void IconsStates2_BoostMode()
		{
			_iconsStates2.StateMachine.SendEvent("boost_mode");
		}
		public void IconsStates2_TimeUnits()
		{
			_iconsStates2.StateMachine.SendEvent("time_units");
		}
		public void IconsStates2_TimeUnits2()
		{
			_iconsStates2.StateMachine.SendEvent("time_units_2");
		}
		public void IconsStates2_ExtraPicks()
		{
			_iconsStates2.StateMachine.SendEvent("extra_picks");
		}
		public void IconsStates2_SkipMissionCard()
		{
			_iconsStates2.StateMachine.SendEvent("skip_mission_card");
		}
		public void IconsStates2_ExtraKey()
		{
			_iconsStates2.StateMachine.SendEvent("extra_key");
		}
		public void IconsStates2_Box()
		{
			_iconsStates2.StateMachine.SendEvent("box");
		}
		public void IconsStates2_Bar()
		{
			_iconsStates2.StateMachine.SendEvent("bar");
		}
		public void IconsStates2_TreatPoints()
		{
			_iconsStates2.StateMachine.SendEvent("treatPoints");
		}
		public void IconsStates2_NewExtraPicks()
		{
			_iconsStates2.StateMachine.SendEvent("newExtraPicks");
		}
		public void IconsStates2_PetProgressBoost()
		{
			_iconsStates2.StateMachine.SendEvent("petProgressBoost");
		}
		public void IconsStates2_ExtraWheel()
		{
			_iconsStates2.StateMachine.SendEvent("extraWheel");
		}
		public void IconsStates2_ExtraBombs()
		{
			_iconsStates2.StateMachine.SendEvent("extraBombs");
		}
		public void IconsStates2_MegaBombs()
		{
			_iconsStates2.StateMachine.SendEvent("megaBombs");
		}
		public void IconsStates2_MachineFeatures()
		{
			_iconsStates2.StateMachine.SendEvent("machineFeatures");
		}
		public void IconsStates2_PromotionWheel()
		{
			_iconsStates2.StateMachine.SendEvent("promotionWheel");
		}
		public void IconsStates2_CraftingJokerBox()
		{
			// Unlike most of these event names, CraftingJokerBox, ExpressSuperBonus and
			// ExternalBonusGame start with a capital letter. The literals must keep that exact
			// spelling to match the scene.
			_iconsStates2.StateMachine.SendEvent("CraftingJokerBox");
		}
		public void IconsStates2_ExpressSuperBonus()
		{
			_iconsStates2.StateMachine.SendEvent("ExpressSuperBonus");
		}
		public void IconsStates2_ExternalBonusGame()
		{
			_iconsStates2.StateMachine.SendEvent("ExternalBonusGame");
		}
		public void IconsStates2_DigitDash()
		{
			_iconsStates2.StateMachine.SendEvent("digitDash");
		}
		public void IconsStates2_PetAccessory()
		{
			_iconsStates2.StateMachine.SendEvent("petAccessory");
		}
		public void IconsStates2_WashMe()
		{
			_iconsStates2.StateMachine.SendEvent("washMe");
		}
		public void IconsStates2_ScapeBox()
		{
			_iconsStates2.StateMachine.SendEvent("scapeBox");
		}
		public void IconsStates2_GoldenWheelBonus()
		{
			_iconsStates2.StateMachine.SendEvent("goldenWheelBonus");
		}
		public void IconsStates2_GamePass()
		{
			_iconsStates2.StateMachine.SendEvent("gamePass");
		}
		public void IconsStates2_SnapsBoosters()
		{
			_iconsStates2.StateMachine.SendEvent("snapsBoosters");
		}
		public void IconsStates2_ReelTravelersBooster()
		{
			_iconsStates2.StateMachine.SendEvent("reelTravelersBooster");
		}
		public void IconsStates2_LuckyItemBooster()
		{
			_iconsStates2.StateMachine.SendEvent("luckyItemBooster");
		}
		public void IconsStates2_SkinSpin()
		{
			_iconsStates2.StateMachine.SendEvent("skinSpin");
		}
		public void IconsStates2_SkinSpinSkuBox()
		{
			_iconsStates2.StateMachine.SendEvent("skinSpinSkuBox");
		}
		public void IconsStates2_CraftingPointsBooster()
		{
			_iconsStates2.StateMachine.SendEvent("craftingPointsBooster");
		}
		public void IconsStates2_Tokens()
		{
			_iconsStates2.StateMachine.SendEvent("tokens");
		}
		public void IconsStates2_PetBarExtender()
		{
			_iconsStates2.StateMachine.SendEvent("petBarExtender");
		}
		public void IconsStates2_Std()
		{
			_iconsStates2.StateMachine.SendEvent("std");
		}
		public void IconsStates2_WinnerCard()
		{
			_iconsStates2.StateMachine.SendEvent("winnerCard");
		}
		public void IconsStates2_Goldies()
		{
			_iconsStates2.StateMachine.SendEvent("goldies");
		}
		public void IconsStates2_Gems()
		{
			_iconsStates2.StateMachine.SendEvent("gems");
		}
		/// <summary>
		/// These four methods set the slot 2 amount bubble machine to hide, little, medium or long.
		/// </summary>
		public void IconsStates2amountBubbleStates_Hide()
		{
			_iconsStates2amountBubbleStates.StateMachine.SendEvent("hide");
		}
		public void IconsStates2amountBubbleStates_Little()
		{
			_iconsStates2amountBubbleStates.StateMachine.SendEvent("little");
		}
		public void IconsStates2amountBubbleStates_Medium()
		{
			_iconsStates2amountBubbleStates.StateMachine.SendEvent("medium");
		}
		public void IconsStates2amountBubbleStates_Long()
		{
			_iconsStates2amountBubbleStates.StateMachine.SendEvent("long");
		}
		/// <summary>
		/// The IconsStates1 methods send the same icon event names to the slot 1 machine, the one
		/// wrapped by LeftIcon.
		/// </summary>
		public void IconsStates1_StatusPoints()
		{
			_iconsStates1.StateMachine.SendEvent("status_points");
		}
		public void IconsStates1_HyperPower()
		{
			_iconsStates1.StateMachine.SendEvent("hyper_power");
		}
		public void IconsStates1_Chest()
		{
			_iconsStates1.StateMachine.SendEvent("chest");
		}
		public void IconsStates1_Mgap()
		{
			_iconsStates1.StateMachine.SendEvent("mgap");
		}
		public void IconsStates1_Ticket()
		{
			_iconsStates1.StateMachine.SendEvent("ticket");
		}
		public void IconsStates1_BoostMode()
		{
			_iconsStates1.StateMachine.SendEvent("boost_mode");
		}
		public void IconsStates1_TimeUnits()
		{
			_iconsStates1.StateMachine.SendEvent("time_units");
		}
		public void IconsStates1_TimeUnits2()
		{
			_iconsStates1.StateMachine.SendEvent("time_units_2");
		}
		public void IconsStates1_ExtraPicks()
		{
			_iconsStates1.StateMachine.SendEvent("extra_picks");
		}
		public void IconsStates1_SkipMissionCard()
		{
			_iconsStates1.StateMachine.SendEvent("skip_mission_card");
		}
		public void IconsStates1_ExtraKey()
		{
			_iconsStates1.StateMachine.SendEvent("extra_key");
		}
		public void IconsStates1_Box()
		{
			_iconsStates1.StateMachine.SendEvent("box");
		}
		public void IconsStates1_Bar()
		{
			_iconsStates1.StateMachine.SendEvent("bar");
		}
		public void IconsStates1_TreatPoints()
		{
			_iconsStates1.StateMachine.SendEvent("treatPoints");
		}
		public void IconsStates1_NewExtraPicks()
		{
			_iconsStates1.StateMachine.SendEvent("newExtraPicks");
		}
		public void IconsStates1_PetProgressBoost()
		{
			_iconsStates1.StateMachine.SendEvent("petProgressBoost");
		}
		public void IconsStates1_ExtraWheel()
		{
			_iconsStates1.StateMachine.SendEvent("extraWheel");
		}
		public void IconsStates1_ExtraBombs()
		{
			_iconsStates1.StateMachine.SendEvent("extraBombs");
		}
		public void IconsStates1_MegaBombs()
		{
			_iconsStates1.StateMachine.SendEvent("megaBombs");
		}
		public void IconsStates1_MachineFeatures()
		{
			_iconsStates1.StateMachine.SendEvent("machineFeatures");
		}
		public void IconsStates1_PromotionWheel()
		{
			_iconsStates1.StateMachine.SendEvent("promotionWheel");
		}
		public void IconsStates1_CraftingJokerBox()
		{
			_iconsStates1.StateMachine.SendEvent("CraftingJokerBox");
		}
		public void IconsStates1_ExpressSuperBonus()
		{
			_iconsStates1.StateMachine.SendEvent("ExpressSuperBonus");
		}
		public void IconsStates1_ExternalBonusGame()
		{
			_iconsStates1.StateMachine.SendEvent("ExternalBonusGame");
		}
		public void IconsStates1_DigitDash()
		{
			_iconsStates1.StateMachine.SendEvent("digitDash");
		}
		public void IconsStates1_PetAccessory()
		{
			_iconsStates1.StateMachine.SendEvent("petAccessory");
		}
		public void IconsStates1_WashMe()
		{
			_iconsStates1.StateMachine.SendEvent("washMe");
		}
		public void IconsStates1_ScapeBox()
		{
			_iconsStates1.StateMachine.SendEvent("scapeBox");
		}
		public void IconsStates1_GoldenWheelBonus()
		{
			_iconsStates1.StateMachine.SendEvent("goldenWheelBonus");
		}
		public void IconsStates1_GamePass()
		{
			_iconsStates1.StateMachine.SendEvent("gamePass");
		}
		public void IconsStates1_SnapsBoosters()
		{
			_iconsStates1.StateMachine.SendEvent("snapsBoosters");
		}
		public void IconsStates1_ReelTravelersBooster()
		{
			_iconsStates1.StateMachine.SendEvent("reelTravelersBooster");
		}
		public void IconsStates1_LuckyItemBooster()
		{
			_iconsStates1.StateMachine.SendEvent("luckyItemBooster");
		}
		public void IconsStates1_SkinSpin()
		{
			_iconsStates1.StateMachine.SendEvent("skinSpin");
		}
		public void IconsStates1_SkinSpinSkuBox()
		{
			_iconsStates1.StateMachine.SendEvent("skinSpinSkuBox");
		}
		public void IconsStates1_CraftingPointsBooster()
		{
			_iconsStates1.StateMachine.SendEvent("craftingPointsBooster");
		}
		public void IconsStates1_Tokens()
		{
			_iconsStates1.StateMachine.SendEvent("tokens");
		}
		public void IconsStates1_PetBarExtender()
		{
			_iconsStates1.StateMachine.SendEvent("petBarExtender");
		}
		public void IconsStates1_Std()
		{
			_iconsStates1.StateMachine.SendEvent("std");
		}
		public void IconsStates1_WinnerCard()
		{
			_iconsStates1.StateMachine.SendEvent("winnerCard");
		}
		public void IconsStates1_Goldies()
		{
			_iconsStates1.StateMachine.SendEvent("goldies");
		}
		public void IconsStates1_Gems()
		{
			_iconsStates1.StateMachine.SendEvent("gems");
		}
		/// <summary>
		/// These four methods set the slot 1 amount bubble machine to hide, little, medium or long.
		/// </summary>
		public void IconsStates1amountBubbleStates_Hide()
		{
			_iconsStates1amountBubbleStates.StateMachine.SendEvent("hide");
		}
		public void IconsStates1amountBubbleStates_Little()
		{
			_iconsStates1amountBubbleStates.StateMachine.SendEvent("little");
		}
		public void IconsStates1amountBubbleStates_Medium()
		{
			_iconsStates1amountBubbleStates.StateMachine.SendEvent("medium");
		}
		public void IconsStates1amountBubbleStates_Long()
		{
			_iconsStates1amountBubbleStates.StateMachine.SendEvent("long");
		}
		/// <summary>
		/// This sends up to the benefits button's own state machine. It does not fire the Clicked
		/// handler set in OnInitialize.
		/// </summary>
		public void Benefitsbutton_Up()
		{
			_benefitsbutton.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// Each lookup searches under a parent found by an earlier line, so the order must stay
		/// top-down. Moving a child lookup above its parent's assignment makes it run on a null
		/// node.
		/// </summary>
		protected override void InitializeComponents()
		{
			// _sceneObject comes from the base class and must already be loaded when this method
			// runs.
			_benefitsIconsContainer = _sceneObject.FindById<ControlNode>("benefitsIconsContainer");
			_statesTxt2 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt2");
			_statesTxt1 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt1");
			_iconsStates2 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates2");
			_iconsStates1 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates1");
			_benefitsbutton = _benefitsIconsContainer.FindById<ButtonNode>("benefitsbutton");
			// The same child ids, such as txt, ticketTxt and iconHolder, occur under both slots.
			// Searching from each slot's own node keeps slot 1 and slot 2 apart.
			_statesTxt2txt = _statesTxt2.FindById<BitmapTextNode>("txt");
			_statesTxt1txt = _statesTxt1.FindById<BitmapTextNode>("txt");
			_statesTxt2ticketTxt = _statesTxt2.FindById<BitmapTextNode>("ticketTxt");
			_statesTxt1ticketTxt = _statesTxt1.FindById<BitmapTextNode>("ticketTxt");
			_statesTxt2extraPickTxt = _statesTxt2.FindById<BitmapTextNode>("extraPickTxt");
			_statesTxt1extraPickTxt = _statesTxt1.FindById<BitmapTextNode>("extraPickTxt");
			_iconsStates2iconHolder = _iconsStates2.FindById<ContainerNode>("iconHolder");
			_iconsStates1iconHolder = _iconsStates1.FindById<ContainerNode>("iconHolder");
			_iconsStates2pegasusIconTooltip = _iconsStates2.FindById<ContainerNode>("pegasusIconTooltip");
			_iconsStates1pegasusIconTooltip = _iconsStates1.FindById<ContainerNode>("pegasusIconTooltip");
			_iconsStates2notification = _iconsStates2.FindById<ContainerNode>("notification");
			_iconsStates1notification = _iconsStates1.FindById<ContainerNode>("notification");
			_iconsStates2boxIconTooltip = _iconsStates2.FindById<ContainerNode>("boxIconTooltip");
			_iconsStates1boxIconTooltip = _iconsStates1.FindById<ContainerNode>("boxIconTooltip");
			_iconsStates2amountBubbleStates = _iconsStates2.FindById<ControlNode>("amountBubbleStates");
			_iconsStates1amountBubbleStates = _iconsStates1.FindById<ControlNode>("amountBubbleStates");
			// The ticket amount text is looked up under the notification container. That means
			// this line must stay after the lines that assign the notification fields.
			_iconsStates2notificationticketsAmountTxt = _iconsStates2notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
			_iconsStates1notificationticketsAmountTxt = _iconsStates1notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
			_iconsStates2amountBubbleStatesamountBubble = _iconsStates2amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
			_iconsStates1amountBubbleStatesamountBubble = _iconsStates1amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
			// The base call comes after every field is assigned, so any base logic that runs here
			// sees a fully resolved set of nodes.
			base.InitializeComponents();
		}
	}
}
