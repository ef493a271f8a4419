/*
 * Drives the level-rush XP bar by sending string events to the state machines of named scene nodes
 * and by setting the values of two progress bars. InitializeComponents looks up every node by id,
 * and OnInitialize then builds the table of animation nodes for each mode and hooks up the button
 * clicks. InitializeData stores the game session and must run before Redraw, because
 * UpdateExperience reads the current level from it. UpdateXpAreaState and UpdateProgressState both
 * set the shared current XP mode. That mode decides which pair of skin animation nodes IsAnimated
 * checks and which pair the on, loop and fade-out events go to. Button clicks are turned into the
 * public events, and Dispose clears those events and detaches the handlers.
 */
namespace ZALVETIA.Common.UI.UserInterface.LevelRush.LevelRushXpBar
{
	using System;
	using Slots.Common;
	using Slots.Common.Helpers;
	using Slots.Common.API.Model.UserInfo;
	using Slots.Common.FeatureChecker;
	using Slots.Common.Scene.Resources;
	using Slots.Common.Screen;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Collections.Generic;
	using Monosyne.Actions;
	using Monosyne.Actions.Interval;
	using Monosyne.Utils;
	using Monosyne.Fsm;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using ZALVETIA.Common.Model.XP;
	using ZALVETIA.Common.UI.UserInterface.TopPanel.XpBar;
	using ZALVETIA.Common.UserInterface.TopPanel;
	using ZALVETIA.Common.Model.Promotions.Types;

	/// <summary>
	/// Ties the control to its scene object file; the ids looked up in InitializeComponents must
	/// exist in that file.
	/// </summary>
	[DynamicSceneResource("LevelRush/XpBar/xpBar{Landscape}.object", AsyncStates.None)]
	public class LevelRushXpBarUiControl : UiControl, ILevelRushXpBarUiControl, IXpBar
	{
		/// <summary>
		/// Raised by the progress button, and also by the double and triple buy buttons while the
		/// multiplier feature is active.
		/// </summary>
		public event Action XpMultiplierInfoClicked;
		/// <summary>
		/// Raised by the double buy button only while _buyXpButtonActivated is false.
		/// </summary>
		public event Action BuyDoubleXpClick;
		/// <summary>
		/// Raised by the triple buy button only while _buyXpButtonActivated is false.
		/// </summary>
		public event Action BuyTripleXpClick;

		private readonly IUserXpProgress _userXpProgress;
		private readonly IFeaturesChecker _featuresChecker;
		private readonly IEventAggregator _eventAggregator;
		private readonly SoundManager _soundManager;
		private readonly ActionActivator _actionActivator;
		/// <summary>
		/// Length of the progress tween, passed as the first argument to WithParameters in
		/// CreateAnimation.
		/// </summary>
		private const float Duration = 600f;

		private IGameSession _gameSession;
		/// <summary>
		/// Shared mode that picks which animation nodes IsAnimated,
		/// LoopProgressExperienceAnimation, OnProgressExperienceAnimation and
		/// ProgressAnimationFadeOut act on; both UpdateXpAreaState and UpdateProgressState
		/// overwrite it.
		/// </summary>
		private XpMode _currentXpMode = XpMode.Default;
		/// <summary>
		/// Set by UpdateXpAreaState; when true, buy button clicks raise XpMultiplierInfoClicked
		/// instead of a buy event.
		/// </summary>
		private bool _buyXpButtonActivated;
		/// <summary>
		/// Created in OnInitialize, so RemovePromotion, MaxBetPromotionSetActive and
		/// UpdatePromotions need OnInitialize to have run first.
		/// </summary>
		private PromotionsGroupView _promotionGroupView;

		/// <summary>
		/// Filled once in OnInitialize with a long and a short animation node per mode; calling Add
		/// again for the same mode would throw.
		/// </summary>
		private readonly Dictionary<XpMode, List<ControlNode>> _progressSkinAnimationSceneObjects = new Dictionary<XpMode, List<ControlNode>>();

		/// <summary>
		/// Maps each mode to the state event name posted to the XP buttons and the progress skins.
		/// UpdateXpAreaState ignores modes that are not in this map, while UpdateProgressState
		/// indexes it directly and so expects a mode that is in it.
		/// </summary>
		private readonly IDictionary<XpMode, string> _xpStatesMapping = new Dictionary<XpMode, string>
		{
			{ XpMode.Default, States.Default }, { XpMode.Double, States.Double }, { XpMode.Triple, States.Triple }, { XpMode.Quad, States.Quad }
		};

		#region SceneNodes

		/// <summary>
		/// Every node field in this region is assigned by id in InitializeComponents.
		/// </summary>
		protected ControlNode _xpBar;
		protected BitmapTextNode _skill;

		protected ButtonNode _promotionsIndicatorBtn;
		protected ControlNode _levelBarRibbon;
		protected ControlNode _holderLevelBar;
		protected ControlNode _xpButtons;
		protected ControlNode _promotionsIndicatorTooltip;
		protected ControlNode _info;
		protected ControlNode _toolTip;

		protected ButtonNode _progressButton;
		protected ProgressBarNode _progressLong;
		protected ProgressBarNode _progressShort;

		protected ControlNode _promoButtonStates;

		protected BitmapTextNode _hours;
		protected BitmapTextNode _minutes;
		protected BitmapTextNode _seconds;

		protected ControlNode _levelsLeftEnding;
		protected ControlNode _ribbonHighlight;

		protected ButtonNode _doubleXPBtn;
		protected ButtonNode _tripleXPBtn;
		protected ButtonNode _quadXPBtn;

		protected ContainerNode _panel;
		protected BitmapTextNode _text_boom;
		protected BitmapTextNode _free_xp_txt;
		protected BitmapTextNode _levelValueTxt;
		protected BitmapTextNode _freeCoins;
		protected BitmapTextNode _levelupBonus;
		protected BitmapTextNode _level;
		protected BitmapTextNode _xP;
		protected BitmapTextNode _levelup_bonusText;
		protected BitmapTextNode _free_coins_bonusText;
		protected BitmapTextNode _xpModeText;

		protected ControlNode _progressLongSkin;
		protected ControlNode _progressShortSkin;
		protected ControlNode _progressLongSkinAnimationDefault;
		protected ControlNode _progressShortSkinAnimationDefault;
		protected ControlNode _progressLongSkinAnimationDouble;
		protected ControlNode _progressShortSkinAnimationDouble;
		protected ControlNode _progressLongSkinAnimationTriple;
		protected ControlNode _progressShortSkinAnimationTriple;
		protected ControlNode _progressLongSkinAnimationQuad;
		protected ControlNode _progressShortSkinAnimationQuad;

		#endregion

		/// <summary>
		/// Exposes scene nodes so other code can place tooltips and indicators inside this bar.
		/// </summary>
		public ControlNode PromotionsGroupTooltip => _promotionsIndicatorTooltip;
		public ControlNode XpMultiplierTooltip => _info;
		public ContainerNode TotalProgressIndicatorHolder => _holderLevelBar;
		/// <summary>
		/// Taken from the promotions info in UpdatePromotions.
		/// </summary>
		public DateTime XpMultiplierRibbonEndTime { get; private set; }
		public ContainerNode Node => this;
		public ControlNode CommunicationsTooltipHolder => _toolTip;
		/// <summary>
		/// Forwards to the promotions view, which exists only after OnInitialize.
		/// </summary>
		public void RemovePromotion(string promotion) => _promotionGroupView.RemovePromotion(promotion);
		public void MaxBetPromotionSetActive(bool active) => _promotionGroupView.SetActive(active);
		public void UpdateXpMultiplierRibbonTime() { }

		/// <summary>
		/// True when the long or the short animation node of the current mode is in state "on" or
		/// "loop". It is false when the mode has no entry, for example before OnInitialize has
		/// filled the table.
		/// </summary>
		private bool IsAnimated
		{
			get
			{
				if (!_progressSkinAnimationSceneObjects.ContainsKey(_currentXpMode))
					return false;

				foreach (var sceneObject in _progressSkinAnimationSceneObjects[_currentXpMode])
				{
					if (sceneObject.IsInState(@"on") || sceneObject.IsInState(@"loop"))
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Only stores the dependencies; scene nodes are not available until InitializeComponents
		/// runs.
		/// </summary>
		public LevelRushXpBarUiControl(AbstractNode rootNode, IUserXpProgress progress, IFeaturesChecker featuresChecker, IEventAggregator eventAggregator, SoundManager soundManager)
			: base(rootNode)
		{
			_userXpProgress = progress;
			_featuresChecker = featuresChecker;
			_eventAggregator = eventAggregator;
			_soundManager = soundManager;
			// Runs on Game.FramePulse, so the interval action set in UpdateExperience advances
			// once per frame pulse.
			_actionActivator = new ActionActivator(Game.FramePulse);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Each mode gets both bar variants, so IsAnimated reports true when either one is
			// animating.
			_progressSkinAnimationSceneObjects.Add(XpMode.Default, new List<ControlNode> { _progressLongSkinAnimationDefault, _progressShortSkinAnimationDefault });
			_progressSkinAnimationSceneObjects.Add(XpMode.Double, new List<ControlNode> { _progressLongSkinAnimationDouble, _progressShortSkinAnimationDouble });
			_progressSkinAnimationSceneObjects.Add(XpMode.Triple, new List<ControlNode> { _progressLongSkinAnimationTriple, _progressShortSkinAnimationTriple });
			_progressSkinAnimationSceneObjects.Add(XpMode.Quad, new List<ControlNode> { _progressLongSkinAnimationQuad, _progressShortSkinAnimationQuad });

			// Only the double and triple buttons get sound subscriptions, and Dispose removes the
			// same pair.
			_soundManager.Subscribe(_doubleXPBtn, _tripleXPBtn);
			_doubleXPBtn.Clicked += OnBuyDoubleXpBtnOnClicked;
			_tripleXPBtn.Clicked += OnBuyTripleXpBtnOnClicked;
			_progressButton.Clicked += OnXpMultiplierInfoClicked;
			// Passes the promotions button and the id of its state child to the promotions view.
			_promotionGroupView = new PromotionsGroupView(_promotionsIndicatorBtn, _eventAggregator, "promoButtonStates");
		}

		public void UpdatePromotions(PromotionsGroupInfo promotionsGroupInfo)
		{
			// Stores the end time before the view update so the property is current when the view
			// refreshes.
			XpMultiplierRibbonEndTime = promotionsGroupInfo.XpMultiplierRibbonEndTime;
			_promotionGroupView.Update(promotionsGroupInfo);
		}

		/// <summary>
		/// Stores the session and draws the level and progress with onInitialize true, so no
		/// fade-out event is sent on this first draw.
		/// </summary>
		public void InitializeData(IGameSession gameSession)
		{
			_gameSession = gameSession;
			UpdateExperience(true);
		}

		/// <summary>
		/// Picks the plural or singular label: 3 sends "levels", and 1, 0 or any negative value
		/// sends "level". The number itself is written unchanged.
		/// </summary>
		public void SetLevelLeft(int levelLeft)
		{
			if (levelLeft > 1)
				LevelsLeftEnding_Levels();
			else
				LevelsLeftEnding_Level();

			_levelValueTxt.TextRenderer.Text = levelLeft.ToString();
		}

		public Task ShowFailChallengeTooltipAsync(CancellationToken token)
		{
			// Returns a task for the "timer_out" event posted to the ribbon's state machine.
			return _levelBarRibbon.PostStateMachineEventAsync(@"timer_out", token);
		}

		/// <summary>
		/// Custom TimeSpan formats give each component as two digits and leave out days. For
		/// example, 1 day 2:05:03 shows "02", "05", "03".
		/// </summary>
		public void UpdateTime(TimeSpan timeSpan)
		{
			_hours.TextRenderer.Text = string.Format(@"{0:hh}", timeSpan);
			_minutes.TextRenderer.Text = string.Format(@"{0:mm}", timeSpan);
			_seconds.TextRenderer.Text = string.Format(@"{0:ss}", timeSpan);
		}

		public void Redraw()
		{
			UpdateExperience(false);
		}

		/// <summary>
		/// Shared by InitializeData and Redraw; the level text is always refreshed, and the bars
		/// either jump or tween depending on IsAnimated.
		/// </summary>
		private void UpdateExperience(bool onInitialize)
		{
			// Needs _gameSession, which InitializeData sets.
			_skill.TextRenderer.Text = _gameSession.CurrentLevel.ToCommaSeparatedString();
			var progress = _userXpProgress.Progress;

			// With no skin animation running, both bars take the new value at once.
			if (!IsAnimated)
			{
				_progressShort.Numeric.Value = progress;
				_progressLong.Numeric.Value = progress;

				// On a redraw, a fade-out event is still sent to the current mode's animation
				// pair.
				if (!onInitialize)
					ProgressAnimationFadeOut();
			}
			else
			{
				// While an animation is running, both bars tween together from their current
				// values to the new progress. The activator gets a new action each time, replacing
				// the one it held.
				_actionActivator.Action = new ParallelInterval(
					new List<AbstractIntervalAction>
					{
						CreateAnimation(_progressShort, progress),
						CreateAnimation(_progressLong, progress)
					});
				// The handler is attached to the new action before Start, so the fade-out follows
				// once the tween is done.
				_actionActivator.Action.Done += FadeOutAnimation;
				_actionActivator.Start();
			}
		}

		/// <summary>
		/// Checks IsAnimated again at completion, because the animation state or the current mode
		/// may have changed while the tween ran.
		/// </summary>
		private void FadeOutAnimation()
		{
			if (!IsAnimated)
				return;

			ProgressAnimationFadeOut();
		}

		/// <summary>
		/// The start value is read when the action is created. For example, with the bar at 0.4 and
		/// progress 0.7, the bar is interpolated linearly from 0.4 to 0.7 over Duration, and each
		/// step is written through ValueChange.
		/// </summary>
		private AbstractIntervalAction CreateAnimation(ProgressBarNode progressBar, float progress)
		{
			InterpolateIntervalAction<float> action = new InterpolateIntervalAction<float>().WithParameters(Duration, progressBar.Numeric.Value, progress, MathHelper.LinearInterpolation);
			action.ValueChange += v => { progressBar.Numeric.Value = v; };
			return action;
		}

		/// <summary>
		/// Sets the button area, bar length, buy-button visibility and enabled state for a mode. An
		/// unmapped mode returns before anything changes, including _currentXpMode.
		/// </summary>
		public void UpdateXpAreaState(XpMode xpMode, bool xpMultiplierFeatureIsActive)
		{
			if (!_xpStatesMapping.ContainsKey(xpMode))
				return;

			_currentXpMode = xpMode;
			_buyXpButtonActivated = xpMultiplierFeatureIsActive;

			// Quad with the feature active puts the buttons in "default" instead of "quad".
			if ((xpMode == XpMode.Quad) && xpMultiplierFeatureIsActive)
			{
				XpButtons_Default();
			}
			else
			{
				_xpButtons.PostStateMachineEvent(_xpStatesMapping[xpMode]);
			}

			// Only Default mode uses the long bar; every other mapped mode uses the short one.
			if (xpMode == XpMode.Default)
				XpBar_Long();
			else
				XpBar_Short();

			// At most one buy button is visible: Double shows the double button, Triple shows the
			// triple button, and Default or Quad hides both.
			_doubleXPBtn.Visible = xpMode == XpMode.Double;
			_tripleXPBtn.Visible = xpMode == XpMode.Triple;

			// With the feature active both buttons are put in the "dis" state, and their clicks
			// are redirected to the info event through _buyXpButtonActivated.
			if (xpMultiplierFeatureIsActive)
			{
				DoubleXPBtn_Dis();
				TripleXPBtn_Dis();
			}
			else
			{
				DoubleXPBtn_Up();
				TripleXPBtn_Up();
			}

			// When this feature flag is on and the feature is active in Triple mode, the earlier
			// choices are overridden: buttons go to "default", the bar goes back to long, and the
			// triple button is hidden.
			if (_featuresChecker.IsEnabled(FeatureType.NEWHUD_LE_SUPPORT_WHL) && xpMultiplierFeatureIsActive && _tripleXPBtn.Visible)
			{
				XpButtons_Default();
				XpBar_Long();
				_tripleXPBtn.Visible = false;
			}
		}

		/// <summary>
		/// Sets the skin look of both bars and replaces _currentXpMode, so later on, loop and
		/// fade-out events go to the activated mode's animation nodes.
		/// </summary>
		public void UpdateProgressState(bool isMaxBetState, XpMode activatedXpMode)
		{
			_currentXpMode = activatedXpMode;
			// Default mode during max bet shows the double skin on both bars. Everything else uses
			// the skin mapped to the mode.
			if (activatedXpMode == XpMode.Default && isMaxBetState)
			{
				ProgressShortSkin_Double();
				ProgressLongSkin_Double();
			}
			else
			{
				_progressShortSkin.PostStateMachineEvent(_xpStatesMapping[activatedXpMode]);
				_progressLongSkin.PostStateMachineEvent(_xpStatesMapping[activatedXpMode]);
			}
		}

		/// <summary>
		/// Sends "loop" to both animation nodes of the current mode; a mode with no case sends
		/// nothing.
		/// </summary>
		public void LoopProgressExperienceAnimation()
		{
			switch (_currentXpMode)
			{
				case XpMode.Default:
					ProgressShortSkinAnimationDefault_Loop();
					ProgressLongSkinAnimationDefault_Loop();
					break;
				case XpMode.Double:
					ProgressShortSkinAnimationDouble_Loop();
					ProgressLongSkinAnimationDouble_Loop();
					break;
				case XpMode.Triple:
					ProgressShortSkinAnimationTriple_Loop();
					ProgressLongSkinAnimationTriple_Loop();
					break;
				case XpMode.Quad:
					ProgressShortSkinAnimationQuad_Loop();
					ProgressLongSkinAnimationQuad_Loop();
					break;
			}
		}

		/// <summary>
		/// Sends "on" to both animation nodes of the current mode, which makes IsAnimated true and
		/// switches UpdateExperience to tweening.
		/// </summary>
		public void OnProgressExperienceAnimation()
		{
			switch (_currentXpMode)
			{
				case XpMode.Default:
					ProgressShortSkinAnimationDefault_On();
					ProgressLongSkinAnimationDefault_On();
					break;
				case XpMode.Double:
					ProgressShortSkinAnimationDouble_On();
					ProgressLongSkinAnimationDouble_On();
					break;
				case XpMode.Triple:
					ProgressShortSkinAnimationTriple_On();
					ProgressLongSkinAnimationTriple_On();
					break;
				case XpMode.Quad:
					ProgressShortSkinAnimationQuad_On();
					ProgressLongSkinAnimationQuad_On();
					break;
			}
		}

		/// <summary>
		/// Sends "fade_out" to both animation nodes of the current mode; called from
		/// UpdateExperience and from the end of the tween.
		/// </summary>
		private void ProgressAnimationFadeOut()
		{
			switch (_currentXpMode)
			{
				case XpMode.Default:
					ProgressShortSkinAnimationDefault_FadeOut();
					ProgressLongSkinAnimationDefault_FadeOut();
					break;
				case XpMode.Double:
					ProgressShortSkinAnimationDouble_FadeOut();
					ProgressLongSkinAnimationDouble_FadeOut();
					break;
				case XpMode.Triple:
					ProgressShortSkinAnimationTriple_FadeOut();
					ProgressLongSkinAnimationTriple_FadeOut();
					break;
				case XpMode.Quad:
					ProgressShortSkinAnimationQuad_FadeOut();
					ProgressLongSkinAnimationQuad_FadeOut();
					break;
			}
		}

		private void OnXpMultiplierInfoClicked()
		{
			XpMultiplierInfoClicked?.Invoke();
		}

		/// <summary>
		/// While the multiplier feature is active, the click opens the multiplier info instead of
		/// buying.
		/// </summary>
		private void OnBuyDoubleXpBtnOnClicked()
		{
			if (_buyXpButtonActivated)
			{
				XpMultiplierInfoClicked?.Invoke();
				return;
			}

			BuyDoubleXpClick?.Invoke();
		}

		/// <summary>
		/// Same redirection as the double button, for the triple purchase.
		/// </summary>
		private void OnBuyTripleXpBtnOnClicked()
		{
			if (_buyXpButtonActivated)
			{
				XpMultiplierInfoClicked?.Invoke();
				return;
			}

			BuyTripleXpClick?.Invoke();
		}

		/// <summary>
		/// Plays the outro that matches the ribbon's active state, "timer" or "level_bar_info", and
		/// returns a task tied to the token. In any other state it completes at once without
		/// posting an event.
		/// </summary>
		public Task HideRibbonAsync(CancellationToken token)
		{
			if (_levelBarRibbon.GetActiveStateId() == @"timer")
			{
				var task = _levelBarRibbon.PostStateMachineEventAsync(@"timer_outro", token);
				return task.WithCancellation(token);
			}
			else if (_levelBarRibbon.GetActiveStateId() == @"level_bar_info")
			{
				var task = _levelBarRibbon.PostStateMachineEventAsync(@"level_bar_outro", token);
				return task.WithCancellation(token);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Sends "empty" to the ribbon right away with no outro, unlike HideRibbonAsync.
		/// </summary>
		public void HideRibbon()
		{
			LevelBarRibbon_Empty();
		}

		/// <summary>
		/// Puts the ribbon into its "init" state.
		/// </summary>
		public void ShowRibbon()
		{
			LevelBarRibbon_Init();
		}

		/// <summary>
		/// Clears subscribers first so no event fires during teardown. It then removes sounds,
		/// disposes the promotions view, stops any running tween and detaches the click handlers
		/// added in OnInitialize.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				BuyDoubleXpClick = null;
				BuyTripleXpClick = null;
				XpMultiplierInfoClicked = null;
				_soundManager.Unsubscribe(_doubleXPBtn, _tripleXPBtn);
				_promotionGroupView.Dispose();
				_actionActivator.Stop();
				_doubleXPBtn.Clicked -= OnBuyDoubleXpBtnOnClicked;
				_tripleXPBtn.Clicked -= OnBuyTripleXpBtnOnClicked;
				_progressButton.Clicked -= OnXpMultiplierInfoClicked;
			}
		}

		/// <summary>
		/// The lookups go from parent to child: _xpBar comes before its buttons and bars, the
		/// ribbon before its texts, _panel before its labels, and each Skin before its animation
		/// nodes. Reordering them would search a parent that is not yet assigned. The base method
		/// is called last.
		/// </summary>
		protected override void InitializeComponents()
		{
			_xpBar = _sceneObject.FindById<ControlNode>(@"XpBar");
			_skill = _sceneObject.FindById<BitmapTextNode>(@"Skill");
			_promotionsIndicatorBtn = _sceneObject.FindById<ButtonNode>(@"PromotionsIndicatorBtn");
			_levelBarRibbon = _sceneObject.FindById<ControlNode>(@"LevelBarRibbon");
			_holderLevelBar = _sceneObject.FindById<ControlNode>(@"HolderLevelBar");
			_xpButtons = _sceneObject.FindById<ControlNode>(@"XpButtons");
			_promotionsIndicatorTooltip = _sceneObject.FindById<ControlNode>(@"PromotionsIndicatorTooltip");
			_info = _sceneObject.FindById<ControlNode>(@"Info");
			_toolTip = _sceneObject.FindById<ControlNode>(@"toolTip");
			_progressButton = _xpBar.FindById<ButtonNode>(@"ProgressButton");
			_progressLong = _xpBar.FindById<ProgressBarNode>(@"ProgressLong");
			_progressShort = _xpBar.FindById<ProgressBarNode>(@"ProgressShort");
			// The same id is handed to PromotionsGroupView in OnInitialize.
			_promoButtonStates = _promotionsIndicatorBtn.FindById<ControlNode>(@"promoButtonStates");
			_hours = _levelBarRibbon.FindById<BitmapTextNode>(@"hours");
			_minutes = _levelBarRibbon.FindById<BitmapTextNode>(@"minutes");
			_seconds = _levelBarRibbon.FindById<BitmapTextNode>(@"seconds");
			_levelsLeftEnding = _levelBarRibbon.FindById<ControlNode>(@"levelsLeftEnding");
			_ribbonHighlight = _levelBarRibbon.FindById<ControlNode>(@"ribbonHighlight");
			_doubleXPBtn = _xpButtons.FindById<ButtonNode>(@"DoubleXPBtn");
			_tripleXPBtn = _xpButtons.FindById<ButtonNode>(@"TripleXPBtn");
			_quadXPBtn = _xpButtons.FindById<ButtonNode>(@"QuadXPBtn");
			_panel = _info.FindById<ContainerNode>(@"Panel");
			_text_boom = _promoButtonStates.FindById<BitmapTextNode>(@"text_boom");
			_free_xp_txt = _promoButtonStates.FindById<BitmapTextNode>(@"free_xp_txt");
			_levelValueTxt = _levelsLeftEnding.FindById<BitmapTextNode>(@"levelValueTxt");
			_freeCoins = _panel.FindById<BitmapTextNode>(@"FreeCoins");
			_levelupBonus = _panel.FindById<BitmapTextNode>(@"LevelupBonus");
			_level = _panel.FindById<BitmapTextNode>(@"Level");
			_xP = _panel.FindById<BitmapTextNode>(@"XP");
			_levelup_bonusText = _panel.FindById<BitmapTextNode>(@"levelup_bonusText");
			_free_coins_bonusText = _panel.FindById<BitmapTextNode>(@"free_coins_bonusText");
			_xpModeText = _panel.FindById<BitmapTextNode>(@"XpModeText");
			// Both bars have a child named "Skin"; the search is scoped to each bar so they
			// resolve to different nodes.
			_progressLongSkin = _progressLong.FindById<ControlNode>(@"Skin");
			_progressShortSkin = _progressShort.FindById<ControlNode>(@"Skin");
			_progressLongSkinAnimationDefault = _progressLongSkin.FindById<ControlNode>(@"AnimationDefault");
			_progressShortSkinAnimationDefault = _progressShortSkin.FindById<ControlNode>(@"AnimationDefault");
			_progressLongSkinAnimationDouble = _progressLongSkin.FindById<ControlNode>(@"AnimationDouble");
			_progressShortSkinAnimationDouble = _progressShortSkin.FindById<ControlNode>(@"AnimationDouble");
			_progressLongSkinAnimationTriple = _progressLongSkin.FindById<ControlNode>(@"AnimationTriple");
			_progressShortSkinAnimationTriple = _progressShortSkin.FindById<ControlNode>(@"AnimationTriple");
			_progressLongSkinAnimationQuad = _progressLongSkin.FindById<ControlNode>(@"AnimationQuad");
			_progressShortSkinAnimationQuad = _progressShortSkin.FindById<ControlNode>(@"AnimationQuad");
			base.InitializeComponents();
		}

		#region FsmStateMachineMethods

		/// <summary>
		/// Names of the state machine events; the sender methods below use string literals that
		/// match these values.
		/// </summary>
		public static class States
		{
			public const string Long = @"long";
			public const string Short = @"short";
			public const string Up = @"up";
			public const string Default = @"default";
			public const string Double = @"double";
			public const string Triple = @"triple";
			public const string Quad = @"quad";
			public const string Off = @"off";
			public const string On = @"on";
			public const string Loop = @"loop";
			public const string FadeOut = @"fade_out";
			public const string NoSoundHover = @"noSoundHover";
			public const string YesSoundHover = @"yesSoundHover";
			public const string Empty = @"empty";
			public const string LevelBonusStatic = @"level_bonus_static";
			public const string LevelBonusAnim = @"level_bonus_anim";
			public const string LevelBoomStatic = @"level_boom_static";
			public const string LevelBoomAnim = @"level_boom_anim";
			public const string LevelBoomOddEvenStatic = @"level_boom_odd_even_static";
			public const string LevelBoomOddEvenAnim = @"level_boom_odd_even_anim";
			public const string MaxBetActiveStatic = @"max_bet_active_static";
			public const string MaxBetActiveAnim = @"max_bet_active_anim";
			public const string MaxBetDisableStatic = @"max_bet_disable_static";
			public const string MaxBetDisableAnim = @"max_bet_disable_anim";
			public const string FreeXpStatic = @"free_xp_static";
			public const string FreeXpAnim = @"free_xp_anim";
			public const string VipXpStatic = @"vip_xp_static";
			public const string DoubleXpStatic = @"double_xp_static";
			public const string DoubleXpAnim = @"double_xp_anim";
			public const string TripleXpStatic = @"triple_xp_static";
			public const string TripleXpAnim = @"triple_xp_anim";
			public const string QuadXpStatic = @"quad_xp_static";
			public const string QuadXpAnim = @"quad_xp_anim";
			public const string Init = @"init";
			public const string LevelBarInfo = @"level_bar_info";
			public const string Timer = @"timer";
			public const string TimerOut = @"timer_out";
			public const string LevelBarOutro = @"level_bar_outro";
			public const string TimerOutro = @"timer_outro";
			public const string TimerOutOutro = @"timer_out_outro";
			public const string Level = @"level";
			public const string Levels = @"levels";
			public const string Hide = @"hide";
			public const string Show = @"show";
			public const string Dis = @"dis";
			public const string Little = @"little";
			public const string Medium = @"medium";
			public const string LittleDoubleOn = @"little_double_on";
			public const string MediumDoubleOn = @"medium_double_on";
			public const string LongDoubleOn = @"long_double_on";
		}

		/// <summary>
		/// Each method below sends one named event straight to a node's state machine through
		/// SendEvent, unlike the PostStateMachineEvent calls used earlier in the class.
		/// </summary>
		public void XpBar_Long()
		{
			_xpBar.StateMachine.SendEvent(@"long");
		}

		public void XpBar_Short()
		{
			_xpBar.StateMachine.SendEvent(@"short");
		}

		public void ProgressButton_Up()
		{
			_progressButton.StateMachine.SendEvent(@"up");
		}

		/// <summary>
		/// Skin events for the long bar; UpdateProgressState sends the same names through the mode
		/// map.
		/// </summary>
		public void ProgressLongSkin_Default()
		{
			_progressLongSkin.StateMachine.SendEvent(@"default");
		}
		public void ProgressLongSkin_Double()
		{
			_progressLongSkin.StateMachine.SendEvent(@"double");
		}
		public void ProgressLongSkin_Triple()
		{
			_progressLongSkin.StateMachine.SendEvent(@"triple");
		}
		public void ProgressLongSkin_Quad()
		{
			_progressLongSkin.StateMachine.SendEvent(@"quad");
		}

		/// <summary>
		/// Animation events for the long bar's Default node; the Double, Triple and Quad groups
		/// that follow do the same for their own nodes.
		/// </summary>
		public void ProgressLongSkinAnimationDefault_Off()
		{
			_progressLongSkinAnimationDefault.StateMachine.SendEvent(@"off");
		}
		public void ProgressLongSkinAnimationDefault_On()
		{
			_progressLongSkinAnimationDefault.StateMachine.SendEvent(@"on");
		}
		public void ProgressLongSkinAnimationDefault_Loop()
		{
			_progressLongSkinAnimationDefault.StateMachine.SendEvent(@"loop");
		}
		public void ProgressLongSkinAnimationDefault_FadeOut()
		{
			_progressLongSkinAnimationDefault.StateMachine.SendEvent(@"fade_out");
		}

		public void ProgressLongSkinAnimationDouble_Off()
		{
			_progressLongSkinAnimationDouble.StateMachine.SendEvent(@"off");
		}
		public void ProgressLongSkinAnimationDouble_On()
		{
			_progressLongSkinAnimationDouble.StateMachine.SendEvent(@"on");
		}
		public void ProgressLongSkinAnimationDouble_Loop()
		{
			_progressLongSkinAnimationDouble.StateMachine.SendEvent(@"loop");
		}
		public void ProgressLongSkinAnimationDouble_FadeOut()
		{
			_progressLongSkinAnimationDouble.StateMachine.SendEvent(@"fade_out");
		}

		public void ProgressLongSkinAnimationTriple_Off()
		{
			_progressLongSkinAnimationTriple.StateMachine.SendEvent(@"off");
		}
		public void ProgressLongSkinAnimationTriple_On()
		{
			_progressLongSkinAnimationTriple.StateMachine.SendEvent(@"on");
		}
		public void ProgressLongSkinAnimationTriple_Loop()
		{
			_progressLongSkinAnimationTriple.StateMachine.SendEvent(@"loop");
		}
		public void ProgressLongSkinAnimationTriple_FadeOut()
		{
			_progressLongSkinAnimationTriple.StateMachine.SendEvent(@"fade_out");
		}
		public void ProgressLongSkinAnimationQuad_Off()
		{
			_progressLongSkinAnimationQuad.StateMachine.SendEvent(@"off");
		}
		public void ProgressLongSkinAnimationQuad_On()
		{
			_progressLongSkinAnimationQuad.StateMachine.SendEvent(@"on");
		}
		public void ProgressLongSkinAnimationQuad_Loop()
		{
			_progressLongSkinAnimationQuad.StateMachine.SendEvent(@"loop");
		}
		public void ProgressLongSkinAnimationQuad_FadeOut()
		{
			_progressLongSkinAnimationQuad.StateMachine.SendEvent(@"fade_out");
		}

		/// <summary>
		/// Skin and animation events for the short bar, mirroring the long bar groups above.
		/// </summary>
		public void ProgressShortSkin_Default()
		{
			_progressShortSkin.StateMachine.SendEvent(@"default");
		}
		public void ProgressShortSkin_Double()
		{
			_progressShortSkin.StateMachine.SendEvent(@"double");
		}
		public void ProgressShortSkin_Triple()
		{
			_progressShortSkin.StateMachine.SendEvent(@"triple");
		}
		public void ProgressShortSkin_Quad()
		{
			_progressShortSkin.StateMachine.SendEvent(@"quad");
		}
		public void ProgressShortSkinAnimationDefault_Off()
		{
			_progressShortSkinAnimationDefault.StateMachine.SendEvent(@"off");
		}
		public void ProgressShortSkinAnimationDefault_On()
		{
			_progressShortSkinAnimationDefault.StateMachine.SendEvent(@"on");
		}
		public void ProgressShortSkinAnimationDefault_Loop()
		{
			_progressShortSkinAnimationDefault.StateMachine.SendEvent(@"loop");
		}
		public void ProgressShortSkinAnimationDefault_FadeOut()
		{
			_progressShortSkinAnimationDefault.StateMachine.SendEvent(@"fade_out");
		}

		public void ProgressShortSkinAnimationDouble_Off()
		{
			_progressShortSkinAnimationDouble.StateMachine.SendEvent(@"off");
		}
		public void ProgressShortSkinAnimationDouble_On()
		{
			_progressShortSkinAnimationDouble.StateMachine.SendEvent(@"on");
		}
		public void ProgressShortSkinAnimationDouble_Loop()
		{
			_progressShortSkinAnimationDouble.StateMachine.SendEvent(@"loop");
		}
		public void ProgressShortSkinAnimationDouble_FadeOut()
		{
			_progressShortSkinAnimationDouble.StateMachine.SendEvent(@"fade_out");
		}

		public void ProgressShortSkinAnimationTriple_Off()
		{
			_progressShortSkinAnimationTriple.StateMachine.SendEvent(@"off");
		}
		public void ProgressShortSkinAnimationTriple_On()
		{
			_progressShortSkinAnimationTriple.StateMachine.SendEvent(@"on");
		}
		public void ProgressShortSkinAnimationTriple_Loop()
		{
			_progressShortSkinAnimationTriple.StateMachine.SendEvent(@"loop");
		}
		public void ProgressShortSkinAnimationTriple_FadeOut()
		{
			_progressShortSkinAnimationTriple.StateMachine.SendEvent(@"fade_out");
		}

		public void ProgressShortSkinAnimationQuad_Off()
		{
			_progressShortSkinAnimationQuad.StateMachine.SendEvent(@"off");
		}
		public void ProgressShortSkinAnimationQuad_On()
		{
			_progressShortSkinAnimationQuad.StateMachine.SendEvent(@"on");
		}
		public void ProgressShortSkinAnimationQuad_Loop()
		{
			_progressShortSkinAnimationQuad.StateMachine.SendEvent(@"loop");
		}
		public void ProgressShortSkinAnimationQuad_FadeOut()
		{
			_progressShortSkinAnimationQuad.StateMachine.SendEvent(@"fade_out");
		}

		/// <summary>
		/// Hover and up events for the promotions indicator button.
		/// </summary>
		public void PromotionsIndicatorBtn_NoSoundHover()
		{
			_promotionsIndicatorBtn.StateMachine.SendEvent(@"noSoundHover");
		}
		public void PromotionsIndicatorBtn_YesSoundHover()
		{
			_promotionsIndicatorBtn.StateMachine.SendEvent(@"yesSoundHover");
		}
		public void PromotionsIndicatorBtn_Up()
		{
			_promotionsIndicatorBtn.StateMachine.SendEvent(@"up");
		}

		/// <summary>
		/// Display states for the promotions button's state child; the names come in static and
		/// animated pairs.
		/// </summary>
		public void PromoButtonStates_Empty()
		{
			_promoButtonStates.StateMachine.SendEvent(@"empty");
		}
		public void PromoButtonStates_LevelBonusStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"level_bonus_static");
		}
		public void PromoButtonStates_LevelBonusAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"level_bonus_anim");
		}
		public void PromoButtonStates_LevelBoomStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"level_boom_static");
		}
		public void PromoButtonStates_LevelBoomAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"level_boom_anim");
		}
		public void PromoButtonStates_LevelBoomOddEvenStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"level_boom_odd_even_static");
		}
		public void PromoButtonStates_LevelBoomOddEvenAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"level_boom_odd_even_anim");
		}
		public void PromoButtonStates_MaxBetActiveStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"max_bet_active_static");
		}
		public void PromoButtonStates_MaxBetActiveAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"max_bet_active_anim");
		}
		public void PromoButtonStates_MaxBetDisableStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"max_bet_disable_static");
		}
		public void PromoButtonStates_MaxBetDisableAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"max_bet_disable_anim");
		}
		public void PromoButtonStates_FreeXpStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"free_xp_static");
		}
		public void PromoButtonStates_FreeXpAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"free_xp_anim");
		}
		public void PromoButtonStates_VipXpStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"vip_xp_static");
		}
		public void PromoButtonStates_DoubleXpStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"double_xp_static");
		}
		public void PromoButtonStates_DoubleXpAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"double_xp_anim");
		}
		public void PromoButtonStates_TripleXpStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"triple_xp_static");
		}
		public void PromoButtonStates_TripleXpAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"triple_xp_anim");
		}
		public void PromoButtonStates_QuadXpStatic()
		{
			_promoButtonStates.StateMachine.SendEvent(@"quad_xp_static");
		}
		public void PromoButtonStates_QuadXpAnim()
		{
			_promoButtonStates.StateMachine.SendEvent(@"quad_xp_anim");
		}

		/// <summary>
		/// Ribbon states; HideRibbonAsync checks "timer" and "level_bar_info", and ShowRibbon and
		/// HideRibbon send "init" and "empty".
		/// </summary>
		public void LevelBarRibbon_Init()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"init");
		}
		public void LevelBarRibbon_LevelBarInfo()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"level_bar_info");
		}
		public void LevelBarRibbon_Timer()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"timer");
		}
		public void LevelBarRibbon_TimerOut()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"timer_out");
		}
		public void LevelBarRibbon_LevelBarOutro()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"level_bar_outro");
		}
		public void LevelBarRibbon_TimerOutro()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"timer_outro");
		}
		public void LevelBarRibbon_TimerOutOutro()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"timer_out_outro");
		}
		public void LevelBarRibbon_Empty()
		{
			_levelBarRibbon.StateMachine.SendEvent(@"empty");
		}
		/// <summary>
		/// Singular and plural label states chosen by SetLevelLeft.
		/// </summary>
		public void LevelsLeftEnding_Level()
		{
			_levelsLeftEnding.StateMachine.SendEvent(@"level");
		}
		public void LevelsLeftEnding_Levels()
		{
			_levelsLeftEnding.StateMachine.SendEvent(@"levels");
		}

		/// <summary>
		/// Shows or hides the ribbon highlight node.
		/// </summary>
		public void RibbonHighlight_Hide()
		{
			_ribbonHighlight.StateMachine.SendEvent(@"hide");
		}
		public void RibbonHighlight_Show()
		{
			_ribbonHighlight.StateMachine.SendEvent(@"show");
		}

		/// <summary>
		/// Button area states; UpdateXpAreaState sends these names through the mode map or sends
		/// "default" directly.
		/// </summary>
		public void XpButtons_Default()
		{
			_xpButtons.StateMachine.SendEvent(@"default");
		}
		public void XpButtons_Double()
		{
			_xpButtons.StateMachine.SendEvent(@"double");
		}
		public void XpButtons_Triple()
		{
			_xpButtons.StateMachine.SendEvent(@"triple");
		}
		public void XpButtons_Quad()
		{
			_xpButtons.StateMachine.SendEvent(@"quad");
		}

		/// <summary>
		/// Hover, up and disabled events for the double button; UpdateXpAreaState switches it
		/// between "up" and "dis".
		/// </summary>
		public void DoubleXPBtn_NoSoundHover()
		{
			_doubleXPBtn.StateMachine.SendEvent(@"noSoundHover");
		}
		public void DoubleXPBtn_YesSoundHover()
		{
			_doubleXPBtn.StateMachine.SendEvent(@"yesSoundHover");
		}
		public void DoubleXPBtn_Up()
		{
			_doubleXPBtn.StateMachine.SendEvent(@"up");
		}
		public void DoubleXPBtn_Dis()
		{
			_doubleXPBtn.StateMachine.SendEvent(@"dis");
		}

		/// <summary>
		/// Hover, up and disabled events for the triple button, switched by UpdateXpAreaState like
		/// the double button.
		/// </summary>
		public void TripleXPBtn_NoSoundHover()
		{
			_tripleXPBtn.StateMachine.SendEvent(@"noSoundHover");
		}
		public void TripleXPBtn_YesSoundHover()
		{
			_tripleXPBtn.StateMachine.SendEvent(@"yesSoundHover");
		}
		public void TripleXPBtn_Up()
		{
			_tripleXPBtn.StateMachine.SendEvent(@"up");
		}
		public void TripleXPBtn_Dis()
		{
			_tripleXPBtn.StateMachine.SendEvent(@"dis");
		}

		/// <summary>
		/// Hover, up and disabled events for the quad button.
		/// </summary>
		public void QuadXPBtn_NoSoundHover()
		{
			_quadXPBtn.StateMachine.SendEvent(@"noSoundHover");
		}
		public void QuadXPBtn_YesSoundHover()
		{
			_quadXPBtn.StateMachine.SendEvent(@"yesSoundHover");
		}
		public void QuadXPBtn_Up()
		{
			_quadXPBtn.StateMachine.SendEvent(@"up");
		}
		public void QuadXPBtn_Dis()
		{
			_quadXPBtn.StateMachine.SendEvent(@"dis");
		}

		/// <summary>
		/// Events for the multiplier info node, which is exposed as XpMultiplierTooltip.
		/// </summary>
		public void Info_Hide()
		{
			_info.StateMachine.SendEvent(@"hide");
		}
		public void Info_Little()
		{
			_info.StateMachine.SendEvent(@"little");
		}
		public void Info_Medium()
		{
			_info.StateMachine.SendEvent(@"medium");
		}
		public void Info_Long()
		{
			_info.StateMachine.SendEvent(@"long");
		}
		public void Info_LittleDoubleOn()
		{
			_info.StateMachine.SendEvent(@"little_double_on");
		}
		public void Info_MediumDoubleOn()
		{
			_info.StateMachine.SendEvent(@"medium_double_on");
		}
		public void Info_LongDoubleOn()
		{
			_info.StateMachine.SendEvent(@"long_double_on");
		}

		#endregion
	}
}
