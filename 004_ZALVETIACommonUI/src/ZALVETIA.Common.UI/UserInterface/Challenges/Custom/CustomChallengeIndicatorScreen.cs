/*
 * Drives a challenge indicator badge and its toaster popup from a loaded scene object.
 * InitializeComponents looks up named nodes in a fixed hierarchy. Initialize stores the
 * per-challenge assets and places their art into placeholder containers. The overrides called by
 * ChallengeIndicatorScreenBase turn show, hide, slide, press and toaster requests into string
 * events sent to the state machines of those nodes. Badge progress, completion and the in-progress
 * toaster read the challenge's missions, mostly the first one, and a countdown wrapper driven by
 * the game's frame pulse writes the remaining time until it is replaced or the screen is disposed.
 */
using ZALVETIA.Common.Model.Challenges;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges;
using ZALVETIA.Common.UserInterface.Challenges;
using ZALVETIA.Common.UserInterface.Challenges.Custom.Assets;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Timers;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.Model.Challenges;
using Slots.Common.Events.Challenges;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Timer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.Common;
using Monosyne.Tools;
using Slots.Common.CoinsFormating;

namespace ZALVETIA.Common.UI.UserInterface.Challenges.Custom
{
	/// <summary>
	/// Scene object this screen is built from; every id looked up in InitializeComponents must
	/// exist in it.
	/// </summary>
	[SceneResource("CustomChallenge/Indicator/sceneIndicators.object", AsyncStates.Disabled)]
	public class CustomChallengeIndicatorScreen : ChallengeIndicatorScreenBase
	{
		/// <summary>
		/// These strings match the event names sent by the animation helpers below, but those
		/// helpers use their own literals, so renaming an event means changing both places.
		/// </summary>
		public static class States
		{
			public const String Init = "init";
			public const String Show = "show";
			public const String Pulse = "pulse";
			public const String Toaster = "toaster";
			public const String Hide = "hide";
			public const String Tooltip = "tooltip";
			public const String SlideHide = "slide_hide";
			public const String SlideShow = "slide_show";
			public const String Progress = "progress";
			public const String Regular = "regular";
			public const String Pressed = "pressed";
			public const String Active = "active";
			public const String Completed = "completed";
			public const String OneItem = "oneItem";
			public const String OtherItems = "otherItems";
			public const String Default = "default";
			public const String One = "one";
			public const String Two = "two";
			public const String Three = "three";
			public const String Four = "four";
			public const String Five = "five";
			public const String MissionProgress = "missionProgress";
			public const String ChallengeAvailable = "challengeAvailable";
			public const String MissionComplete = "missionComplete";
			public const String MissionCompleteNoCoins = "missionCompleteNoCoins";
			public const String Up = "up";
			public const String Dis = "dis";
		}

		public CustomChallengeIndicatorScreen(ContainerNode node) : base(node)
		{
		}

		/// <summary>
		/// The base Initialize runs first so the base has the challenge data before the assets are
		/// stored. AssignAssets then needs the placeholder nodes found in InitializeComponents, so
		/// components must already be resolved when this is called.
		/// </summary>
		public void Initialize(CustomChallengeIndicatorAssets assets, IChallengesImageManager challengesImageManager, 
			ChallengeInfo challengeInfo, IndicatorMode indicatorMode, IEventAggregator eventAggregator,
			Func<CancellationToken, Task<LayoutElementUiControl>> albumSpecialItemFunc)
		{
			Initialize(challengesImageManager, challengeInfo, indicatorMode, eventAggregator, albumSpecialItemFunc);
			_assets = assets;
			AssignAssets();
		}

		private CustomChallengeIndicatorAssets _assets;
		/// <summary>
		/// The single live countdown; InitializeTimer replaces it and StopCurrentTimer disposes it,
		/// so at most one timer writes into the timer text.
		/// </summary>
		private CountdownWrapper _countdownWrapper;
		/// <summary>
		/// The title text as authored in the scene, kept as a format template with the challenge
		/// name as argument {0}, because the in-progress toaster overwrites the same text node.
		/// </summary>
		private string _missionTitleText;

		#region Components

		/// <summary>
		/// Node references filled by InitializeComponents and exposed to the base class through the
		/// overridden properties at the end of the class.
		/// </summary>
		protected WidgetNode _indicatorStates;
		protected ContainerNode _badges;
		protected ControlNode _indicatorMc;
		protected ContainerNode _chestIndicator;
		protected ControlNode _toaster;
		protected ButtonNode _indicatorButton;
		protected WidgetNode _indicator;
		protected ControlNode _specialItemStates;
		protected ControlNode _content;
		protected ProgressBarNode _progressBadge;
		protected ControlNode _customState;
		protected LinearLayoutGroupNode _itemsPlaceholder;
		protected ControlNode _stars;
		protected ContainerNode _placeholderBgColor;
		protected ProgressBarNode _missionProgress;
		protected BitmapTextNode _textMissionTitle;
		protected ContainerNode _placeholderIcon;
		protected ButtonNode _infoBtn;
		protected BitmapTextNode _timer_active;
		protected ContainerNode _formula;
		protected ContainerNode _formulaNoCoins;
		protected ContainerNode _indicatorBg;
		protected BitmapTextNode _missionProgressAmountTxt;
		protected ContainerNode _coinsBalans;
		protected ContainerNode _coinsBalansNoCoins;
		protected BitmapTextNode _coinsNumber;
		protected MultilineBitmapTextNode _coinsNumberNoCoins;

		/// <summary>
		/// Each lookup searches inside a node found by an earlier line, so a child lookup must stay
		/// below its parent's. The base call comes last, after every field is set.
		/// </summary>
		override protected void InitializeComponents()
		{
			_indicatorStates = _sceneObject.FindById<WidgetNode>("indicatorStates");
			_badges = _indicatorStates.FindById<ContainerNode>("Badges");
			_indicatorMc = _badges.FindById<ControlNode>("IndicatorMc");
			_chestIndicator = _badges.FindById<ContainerNode>("chestIndicator");
			_toaster = _badges.FindById<ControlNode>("Toaster");
			_indicatorButton = _badges.FindById<ButtonNode>("IndicatorButton");
			_indicator = _indicatorMc.FindById<WidgetNode>("Indicator");
			_specialItemStates = _chestIndicator.FindById<ControlNode>("specialItemStates");
			_content = _toaster.FindById<ControlNode>("Content");
			_progressBadge = _indicator.FindById<ProgressBarNode>("ProgressBadge");
			_customState = _indicator.FindById<ControlNode>("CustomState");
			_itemsPlaceholder = _specialItemStates.FindById<LinearLayoutGroupNode>("itemsPlaceholder");
			_stars = _specialItemStates.FindById<ControlNode>("stars");
			_placeholderBgColor = _content.FindById<ContainerNode>("PlaceholderBgColor");
			_missionProgress = _content.FindById<ProgressBarNode>("missionProgress");
			_textMissionTitle = _content.FindById<BitmapTextNode>("TextMissionTitle");
			_placeholderIcon = _content.FindById<ContainerNode>("PlaceholderIcon");
			_infoBtn = _content.FindById<ButtonNode>("infoBtn");
			_timer_active = _content.FindById<BitmapTextNode>("timer_active");
			_formula = _content.FindById<ContainerNode>("Formula");
			_formulaNoCoins = _content.FindById<ContainerNode>("FormulaNoCoins");
			_indicatorBg = _progressBadge.FindById<ContainerNode>("IndicatorBg");
			_missionProgressAmountTxt = _missionProgress.FindById<BitmapTextNode>("missionProgressAmountTxt");
			_coinsBalans = _formula.FindById<ContainerNode>("CoinsBalans");
			_coinsBalansNoCoins = _formulaNoCoins.FindById<ContainerNode>("CoinsBalansNoCoins");
			_coinsNumber = _coinsBalans.FindById<BitmapTextNode>("CoinsNumber");
			_coinsNumberNoCoins = _coinsBalansNoCoins.FindById<MultilineBitmapTextNode>("CoinsNumberNoCoins");

			base.InitializeComponents();
		}
		#endregion

		override protected void OnInitialize()
		{
			base.OnInitialize();
			_infoBtn.Clicked += OpenInfoScreen;
			// Read once, before any toaster state writes to the title node, so later formatting
			// starts from the scene's template rather than from a previous mission name.
			_missionTitleText = _textMissionTitle.TextRenderer.Text;
		}

		/// <summary>
		/// With no assets, the scene's own art stays in place. Otherwise each loaded asset is
		/// handed to SetSingleChild together with its placeholder: liquid fill, toaster ribbon and
		/// toaster background.
		/// </summary>
		private void AssignAssets()
		{
			if (_assets == null)
			{
				return;
			}
			_assets.SetSingleChild(_assets.Liquid, _indicatorBg);
			_assets.SetSingleChild(_assets.ToasterRibbon, _placeholderIcon);
			_assets.SetSingleChild(_assets.ToasterBackground, _placeholderBgColor);
		}

		/// <summary>
		/// Returns the task from posting the hide event, so callers can await it, unlike the
		/// synchronous helper IndicatorStates_Hide.
		/// </summary>
		public override Task HideAsync(CancellationToken token)
		{
			return _indicatorStates.PostStateMachineEventAsync("hide", token);
		}

		/// <summary>
		/// The show event is sent synchronously before the base show logic runs.
		/// </summary>
		public override void ShowAsync(CancellationToken cancellationToken)
		{
			IndicatorStates_Show();
			base.ShowAsync(cancellationToken);
		}

		/// <summary>
		/// Always reports that a tooltip was shown.
		/// </summary>
		public override bool ShowTooltip()
		{
			IndicatorStates_Tooltip();
			return true;
		}

		/// <summary>
		/// true selects the slide_hide event and false selects slide_show.
		/// </summary>
		protected override Task SwipeIndicatorInternalAsync(bool hide, CancellationToken token)
		{
			return _indicatorStates.PostStateMachineEventAsync(hide ? "slide_hide" : "slide_show", token);
		}

		/// <summary>
		/// Finds the mission whose RuleId matches the event. A missing challenge, a missing mission
		/// list or no match drops the update silently.
		/// </summary>
		public override void UpdateIndicatorProgress(UpdateIndicatorProgressEvent message)
		{
			var currentMission = _challengeInfo?.Mission?.FirstOrDefault(m => m.RuleId == message.RuleId);
			if (currentMission == null)
			{
				return;
			}
			ChangeIndicatorProgress(currentMission);
		}

		protected override void IndicatorPressedOnState()
		{
			IndicatorMc_Pressed();
		}

		protected override void IndicatorPressedOffState()
		{
			IndicatorMc_Regular();
		}

		/// <summary>
		/// Re-enables the info button, which OpenInfoScreen disables on click. It also resets the
		/// indicator to its regular press look before posting the toaster event.
		/// </summary>
		protected override Task ShowToasterAsync(CancellationToken token)
		{
			_infoBtn.Disabled = false;
			IndicatorPressedOffState();
			return _indicatorStates.PostStateMachineEventAsync("toaster", token);
		}

		protected override void SwitchState(ChallengeType challengeType)
		{
		}

		/// <summary>
		/// After the chest and indicator state are set, the badge bar is scaled to the first
		/// mission; for example Value 10 and Progress 4 give Max 10 and Value 4. If there are no
		/// missions, the bar keeps its previous numbers.
		/// </summary>
		protected override  void InitState(ChallengeInfo challengeInfo)
		{
			DisplayChestIndication(challengeInfo);
			InitializeIndicatorState(challengeInfo);

			var mission = challengeInfo.Mission.FirstOrDefault();
			if (mission == null)
			{
				return;
			}
			ProgressBar.Numeric.Max = (float)mission.Value;
			ProgressBar.Numeric.Value = (float)mission.Progress;
		}

		/// <summary>
		/// Complete when the challenge is flagged done or its first mission is achieved. Because of
		/// `is true`, a null mission list or an empty one counts as not achieved.
		/// </summary>
		private bool IsChallengeComplete(ChallengeInfo challengeInfo)
		{
			return challengeInfo.IsCompleted || challengeInfo.Mission?.FirstOrDefault()?.Achieved is true;
		}

		/// <summary>
		/// Both branches restart the countdown on the same text node. Only the CustomState event
		/// differs between complete and active.
		/// </summary>
		private void InitializeIndicatorState(ChallengeInfo challengeInfo)
		{
			if (IsChallengeComplete(challengeInfo))
			{
				CustomState_Completed();
				InitializeTimer(challengeInfo.DateRemaining, _timer_active);
			}
			else
			{
				CustomState_Active();
				InitializeTimer(challengeInfo.DateRemaining, _timer_active);
			}
		}

		/// <summary>
		/// `!(Value &gt; 0)` skips the toaster for zero, negative and NaN target values alike.
		/// Otherwise it refreshes the state, the bar and the toaster content, then shows the
		/// toaster.
		/// </summary>
		public override Task ShowMissionCompletedToasterAsync(ChallengeInfo challengeInfo, ChallengeMission challengeMission,
			int completedMissions, CancellationToken token)
		{
			if (!(challengeMission.Value > 0d))
			{
				return Task.CompletedTask;
			}
			
			InitializeIndicatorState(challengeInfo);
			UpdateProgress((float)challengeMission.Progress);
			InitToasterInfo(challengeMission);
				
			return ShowToasterInternalAsync(token);
		}

		/// <summary>
		/// An achieved mission gets the completion layout and any other mission gets the progress
		/// layout.
		/// </summary>
		protected override void SetToasterData(ChallengeMission missionInfo)
		{
			if (missionInfo.Achieved)
			{
				InitializeAchievedToasterState(missionInfo);
			}
			else
			{
				InitializeInProgressToasterState(missionInfo);
			}
		}

		/// <summary>
		/// Uses the challenge's first mission for the progress layout. The type argument is not
		/// used, and with no missions nothing changes.
		/// </summary>
		protected override void InitChallengeAvailableState(ChallengeType type)
		{
			var currentMission = _challengeInfo?.Mission?.FirstOrDefault();
			if (currentMission == null)
			{
				return;
			}
			InitializeInProgressToasterState(currentMission);
		}

		/// <summary>
		/// The branch depends on the challenge reward, not the mission. A missing reward counts as
		/// 0 coins, so it takes the no-coins layout, which shows the assets' congratulation text or
		/// an empty string.
		/// </summary>
		private void InitializeAchievedToasterState(ChallengeMission missionInfo)
		{
			if ((_challengeInfo.Reward?.Coins ?? 0d) > 0d)
			{
				Content_MissionComplete();
				// The saved template is formatted with the challenge name. The coin text comes
				// from GetRewardText using this screen's coin format factory.
				_textMissionTitle.TextRenderer.Text = String.Format(_missionTitleText, _challengeInfo.Name);
				_coinsNumber.TextRenderer.Text = ChallengesHelper.GetRewardText(CoinsFormatStrategyFactory, _challengeInfo.Reward?.Coins ?? 0d, 0d, true, 0);
			}
			else
			{
				Content_MissionCompleteNoCoins();
				_coinsNumberNoCoins.TextRenderer.Text = _assets.CongratsText ?? string.Empty;				
			}
		}

		/// <summary>
		/// Shows the mission name upper-cased and the progress text, then sets the toaster bar from
		/// the mission's raw numbers.
		/// </summary>
		private void InitializeInProgressToasterState(ChallengeMission missionInfo)
		{
			Content_MissionProgress();
			_textMissionTitle.TextRenderer.Text = missionInfo.Name.ToUpper();

			// A target of 0 or less is passed as 1 to GetProgressText, so it never receives zero;
			// progress 3 with Value 0 is sent as 3 and 1. The bar below still uses the raw Value.
			var missionValue = missionInfo.Value > 0d ? missionInfo.Value : 1d;
			_missionProgressAmountTxt.TextRenderer.Text = ChallengesHelper.GetProgressText(missionInfo.Progress, missionValue);

			_missionProgress.Numeric.Max = (float)missionInfo.Value;
			_missionProgress.Numeric.Value = (float)missionInfo.Progress;
		}

		/// <summary>
		/// The old timer is stopped before the new one is created, so two countdowns never write
		/// into the text at once. Each tick writes the remaining time in the total-hours format.
		/// </summary>
		private void InitializeTimer(DateTime? remainingTime, BitmapTextNode textField)
		{
			StopCurrentTimer();
			_countdownWrapper = new CountdownWrapper(Game.FramePulse);
			_countdownWrapper.Initialize(t => textField.TextRenderer.Text = t.ToTimeWithTotalHoursString(), remainingTime, null);
		}

		private void StopCurrentTimer()
		{
			_countdownWrapper?.Dispose();
			_countdownWrapper = null;
		}

		/// <summary>
		/// Only the mission's Progress is used; the bar's Max is left as InitState set it.
		/// </summary>
		override protected void UpdateIndicatorProgress(ChallengeMission missionInfo)
		{
			UpdateProgress((float)missionInfo.Progress);
		}

		/// <summary>
		/// Public entry that routes through the overridable UpdateIndicatorProgress.
		/// </summary>
		public void ChangeIndicatorProgress(ChallengeMission missionInfo)
		{
			UpdateIndicatorProgress(missionInfo);
		}

		/// <summary>
		/// Raised each time the info button is clicked, after the button has been disabled.
		/// </summary>
		public event Action OpenInfoScreenClicked;

		/// <summary>
		/// The button stays disabled until the next ShowToasterAsync enables it again, which blocks
		/// repeated clicks while the info screen opens.
		/// </summary>
		private void OpenInfoScreen()
		{
			_infoBtn.Disabled = true;
			OpenInfoScreenClicked?.Invoke();
		}

		/// <summary>
		/// Managed disposal stops the countdown before the base releases the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				StopCurrentTimer();
			}
			base.Dispose(disposing);
		}

		#region IndicatorStates animations
		/// <summary>
		/// These helpers send events synchronously and do not wait for any transition; use
		/// HideAsync or SwipeIndicatorInternalAsync when completion must be awaited.
		/// </summary>
		public void IndicatorStates_Init() => _indicatorStates.StateMachine.SendEvent("init");
		public void IndicatorStates_Show() => _indicatorStates.StateMachine.SendEvent("show");

		public void IndicatorStates_Pulse() => _indicatorStates.StateMachine.SendEvent("pulse");

		public void IndicatorStates_Toaster() => _indicatorStates.StateMachine.SendEvent("toaster");

		public void IndicatorStates_Hide() => _indicatorStates.StateMachine.SendEvent("hide");

		public void IndicatorStates_Tooltip() => _indicatorStates.StateMachine.SendEvent("tooltip");

		public void IndicatorStates_SlideHide() => _indicatorStates.StateMachine.SendEvent("slide_hide");

		public void IndicatorStates_SlideShow() => _indicatorStates.StateMachine.SendEvent("slide_show");

		public void IndicatorStates_Progress() => _indicatorStates.StateMachine.SendEvent("progress");
		#endregion

		#region IndicatorMc animations
		public void IndicatorMc_Regular() => _indicatorMc.StateMachine.SendEvent("regular");

		public void IndicatorMc_Pressed() => _indicatorMc.StateMachine.SendEvent("pressed");
		#endregion

		#region CustomState animations
		public void CustomState_Active() => _customState.StateMachine.SendEvent("active");

		public void CustomState_Completed() => _customState.StateMachine.SendEvent("completed");
		#endregion

		#region SpecialItemStates animations
		public void SpecialItemStates_OneItem() => _specialItemStates.StateMachine.SendEvent("oneItem");

		public void SpecialItemStates_OtherItems() => _specialItemStates.StateMachine.SendEvent("otherItems");
		#endregion

		#region Stars animations
		public void Stars_Default() => _stars.StateMachine.SendEvent("default");

		public void Stars_One() => _stars.StateMachine.SendEvent("one");

		public void Stars_Two() => _stars.StateMachine.SendEvent("two");

		public void Stars_Three() => _stars.StateMachine.SendEvent("three");

		public void Stars_Four() => _stars.StateMachine.SendEvent("four");

		public void Stars_Five() => _stars.StateMachine.SendEvent("five");
		#endregion

		#region Content animations
		public void Content_MissionProgress() => _content.StateMachine.SendEvent("missionProgress");

		public void Content_ChallengeAvailable() => _content.StateMachine.SendEvent("challengeAvailable");

		public void Content_MissionComplete() => _content.StateMachine.SendEvent("missionComplete");

		public void Content_MissionCompleteNoCoins() => _content.StateMachine.SendEvent("missionCompleteNoCoins");
		#endregion

		#region InfoBtn animations
		public void InfoBtn_Up() => _infoBtn.StateMachine.SendEvent("up");

		public void InfoBtn_Dis() => _infoBtn.StateMachine.SendEvent("dis");
		#endregion

		#region IndicatorButton animations
		public void IndicatorButton_Up() => _indicatorButton.StateMachine.SendEvent("up");
		#endregion

		/// <summary>
		/// A new dictionary is built on each read, mapping rarity 0 through 5 to the matching star
		/// state. Any other key has no entry.
		/// </summary>
		protected override Dictionary<int, Action> SpecialItemRarityStates => new Dictionary<int, Action>
		{
			{ 0, Stars_Default },
			{ 1, Stars_One },
			{ 2, Stars_Two },
			{ 3, Stars_Three },
			{ 4, Stars_Four },
			{ 5, Stars_Five }
		};

		/// <summary>
		/// A new factory instance is created each time this property is read.
		/// </summary>
		public override IChallengesCoinsFormatStrategyFactory CoinsFormatStrategyFactory => new NoShorteningCoinsFormatStrategyFactory();
		protected override ProgressBarNode ProgressBar => _progressBadge;
		protected override BitmapTextNode TextMissionCompete => _textMissionTitle;
		protected override ContainerNode IconHolder => _placeholderIcon;
		/// <summary>
		/// Points at the same title node as TextMissionCompete.
		/// </summary>
		protected override BitmapTextNode Coins => _textMissionTitle;
		protected override ControlNode IndicatorStates => _indicatorStates;
		/// <summary>
		/// Null, so no separate node is supplied for the badge change animation.
		/// </summary>
		protected override ProgressBarNode ProgressBadgeChangeAnim => null;
		protected override ButtonNode IndicatorShowButton => _indicatorButton;
		public override WidgetNode Indicator => _indicator;
		protected override LinearLayoutGroupNode SpecialItemsHolder => _itemsPlaceholder;
		protected override Action SpecialItemSingleState => SpecialItemStates_OneItem;
		protected override Action SpecialItemMultiState => SpecialItemStates_OtherItems;
	}
}
