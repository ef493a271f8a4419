/*
 * Drives the crafting page's preloaded scene object. InitializeComponents walks the node tree once
 * and stores each node in a field. The public methods then write text into those nodes, expose
 * some containers for other code to fill, and send named events to each node's state machine.
 * Synchronous wrappers call StateMachine.SendEvent. Async wrappers call PostStateMachineEventAsync
 * and return its Task, either alone or combined with Task.WhenAll. Button clicks reach callers
 * only through the public events, whose handlers OnInitialize attaches and Dispose detaches.
 * OnInitialize dereferences buttons found by the lookups, so InitializeComponents must have filled
 * the fields before it runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using Slots.Common.API.Model.Crafting;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
	/// <summary>
	/// The attribute binds this control to the crafting craft-page scene object file and marks it
	/// AsyncStates.Preloaded; the node ids looked up in InitializeComponents must exist in that
	/// file.
	/// </summary>
	[SceneResource("Crafting/CraftPage/screen.object", AsyncStates.Preloaded)]
	public class CraftingCraftPageUiControl : CraftingPageUiControlBase, IDotsNavigationUi
	{
		/// <summary>
		/// Raised with no arguments by the handler attached to _backBtn; nothing is raised if no
		/// subscriber is attached, because every handler uses the null-conditional invoke.
		/// </summary>
		public event Action BackButtonClicked;
		/// <summary>
		/// Carries a step rather than a page index: the right button raises +1 and the left button
		/// raises -1, so a subscriber adds the value to its current page.
		/// </summary>
		public event Action<int> NavigationButtonClicked;

		/// <summary>
		/// Each of these four events has exactly one source in this class: the storage,
		/// pantry-select, info and jar buttons, in that order.
		/// </summary>
		public event Action StorageButtonClicked;
		public event Action PantrySelectButtonClicked;
		public event Action PanelInfoButtonClicked;
		public event Action JarClicked;

		#region Nodes

		/// <summary>
		/// Root of every lookup: it is found directly under _sceneObject, and all other node fields
		/// are found beneath it or beneath a node found from it.
		/// </summary>
		protected ProjectionBoundsNode _ikNode_2;
		/// <summary>
		/// Parent of the top-level groups (background, pantry select, top panel, navigation
		/// buttons, dots, daily quests, background sounds).
		/// </summary>
		protected BoundsLayoutElementNode _contentScale;
		protected ControlNode _backgroundAnimationStates;
		protected ControlNode _pantrySelect;
		protected ControlNode _topPanelContainer;
		protected ControlNode _rightButtonAnimStates;
		protected ControlNode _leftButtonAnimStates;
		protected ControlNode _dotsStatesAnim;
		/// <summary>
		/// State machine node for the daily quest area; ShowDailyQuests, HideDailyQuests and the
		/// DQstates_ wrappers all target it, and it is also the parent of _dQContainer.
		/// </summary>
		protected ControlNode _dQstates;
		/// <summary>
		/// Receives one category-specific event from PlayTruckBackgroundSound after being reset to
		/// the empty state.
		/// </summary>
		protected ControlNode _backgroundSoundsStates;
		protected ContainerNode _backgroundContainer;
		protected ControlNode _dimmerStates;
		protected ContainerNode _pageContentContainer;
		/// <summary>
		/// Parent of all tip jar nodes (popup back, filling, timer, coins, jar button and tooltip),
		/// so its empty event, sent by HideTipJarUI, covers the whole jar group.
		/// </summary>
		protected ControlNode _tipJarStates;
		protected ButtonNode _pantrySelectBtn;
		protected ControlNode _topPanelStates;
		protected ControlNode _quantityAnimation;
		protected ControlNode _specialTimerStates;
		protected ButtonNode _storageBtn;
		protected ControlNode _backBtnStates;
		protected ControlNode _closeBtnStates;
		protected ControlNode _topPanelSoundStates;
		protected ControlNode _theDish;
		protected ControlNode _rightBtnStates;
		protected ControlNode _leftBtnStates;
		/// <summary>
		/// The four dot nodes each hold a child button and a child flags node; the child ids are
		/// the same in every dot, so the parent dot is what tells them apart.
		/// </summary>
		protected ControlNode _dot1;
		protected ControlNode _dot2;
		protected ControlNode _dot3;
		protected ControlNode _dot4;
		/// <summary>
		/// Layout group that holds daily quest entries, exposed as DailyQuestHolder.
		/// </summary>
		protected LinearLayoutGroupNode _dQContainer;
		protected ControlNode _popupBackStates;
		/// <summary>
		/// Receives the fill-level events chosen by SetJarPercentageFilled from the jar's progress.
		/// </summary>
		protected ControlNode _jarFillingStates;
		/// <summary>
		/// Switches between the hours display and the days display of the jar timer, as picked by
		/// UpdateTipJarTimer.
		/// </summary>
		protected ControlNode _timerJarStates;
		protected ControlNode _fillingCoinsStates;
		protected ButtonNode _jarBtn;
		protected ControlNode _jarToolTip;
		/// <summary>
		/// Lives under the pantry select button and holds _valueTxt; its indicator events frame the
		/// countdown in IndicatePantrySelectIterativelyAsync.
		/// </summary>
		protected ControlNode _statesIndication;
		protected BoundsLayoutElementNode _topPanelBoard;
		protected ControlNode _rewardsContainerStates;
		protected ControlNode _promoStates;
		protected ControlNode _progressBarBgType;
		protected RenderStatesNode _progressBarHolder;
		protected ControlNode _quantityGroupStates;
		protected ContainerNode _specialTimer;
		protected ControlNode _storageBtnStates;
		protected ButtonNode _backBtn;
		protected ButtonNode _closeBtn;
		protected ContainerNode _smallDishHolder;
		protected ButtonNode _rightBtn;
		protected ButtonNode _leftBtn;
		protected ButtonNode _dot1DotBTN;
		protected ButtonNode _dot2DotBTN;
		protected ButtonNode _dot3DotBTN;
		protected ButtonNode _dot4DotBTN;
		protected ControlNode _dot1flags;
		protected ControlNode _dot2flags;
		protected ControlNode _dot3flags;
		protected ControlNode _dot4flags;
		/// <summary>
		/// Text nodes of the jar timer: the hours, minutes and seconds fields are filled together
		/// by SetFullFormatTimeLeft, and the days field alone by SetfullFormatTimeLeftDays.
		/// </summary>
		protected BitmapTextNode _hour;
		protected BitmapTextNode _minutes;
		protected BitmapTextNode _seconds;
		protected BitmapTextNode _days;
		/// <summary>
		/// Tooltip lines for the tip jar; the top line gets the remaining amount and the bottom
		/// line gets progress over capacity.
		/// </summary>
		protected BitmapTextNode _downText;
		protected BitmapTextNode _topText;
		/// <summary>
		/// Holds the pantry count as displayed text; IndicatePantrySelectIterativelyAsync parses
		/// this text back into its starting number, so whatever is written here has to stay
		/// parseable as an integer once commas are removed.
		/// </summary>
		protected BitmapTextNode _valueTxt;
		protected ControlNode _topPanelBgStates;
		protected ButtonNode _infoBtn;
		protected ControlNode _cookingPointsStates;
		protected ContainerNode _rewardPlaceholder;
		protected ContainerNode _craftedDishesAmount;
		/// <summary>
		/// Multiline text of the special-category timer, written verbatim by SetCountdownText.
		/// </summary>
		protected MultilineBitmapTextNode _timer;
		/// <summary>
		/// These are collections rather than single nodes because FindAllById may return several
		/// sprites that share one coin id inside the jar filling node.
		/// </summary>
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin8;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin1;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin3;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin4;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin14;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin2;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin5;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin12;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin9;
		protected IReadOnlyCollection<SpriteNode> _jarFillingStatescoin6;
		protected ControlNode _typeOfBtnInfo;
		/// <summary>
		/// Two pairs of cooking-point lines, single and double; SetTopPanelCraftData writes to one
		/// pair depending on its isDouble flag.
		/// </summary>
		protected BitmapTextNode _textLineBottom;
		protected BitmapTextNode _textLineTop;
		protected BitmapTextNode _textLineBottomDouble;
		protected BitmapTextNode _textLineTopDouble;
		/// <summary>
		/// Completed and total craft counts, written as plain integers by SetCraftedDishes and
		/// SetTopPanelCategoryData.
		/// </summary>
		protected BitmapTextNode _craftedDishesCount;
		protected BitmapTextNode _totalDishesCount;


		#endregion
	/// <summary>
	/// Lies under _dQstates, so whatever is added to it is inside the node whose show and outro
	/// events the daily quest methods send.
	/// </summary>
	public LinearLayoutGroupNode DailyQuestHolder => _dQContainer;

	/// <summary>
	/// Exposes the background container found under the background animation node, for callers to
	/// place background content into.
	/// </summary>
	public ContainerNode BackgroundHolder => _backgroundContainer;

	/// <summary>
	/// Scrolling page content is placed into this container; it sits under the same background
	/// animation node as the background itself.
	/// </summary>
	public ContainerNode ScrollingAreaHolder => _pageContentContainer;

	/// <summary>
	/// The field is a RenderStatesNode, but the property exposes it through its ContainerNode type,
	/// so callers see only the container surface.
	/// </summary>
	public ContainerNode ProgressBarHolder => _progressBarHolder;

	/// <summary>
	/// Same node that SetTopPanelCraftImage fills; it sits under _theDish, whose intro and outro
	/// play in non-special top panel animations.
	/// </summary>
	public ContainerNode SmallDishHolder => _smallDishHolder;

	/// <summary>
	/// Only forwards the root node to the base class; the node fields stay null until
	/// InitializeComponents runs.
	/// </summary>
	public CraftingCraftPageUiControl(ContainerNode node) : base(node)
	{
	}


	/// <summary>
	/// Writes the count through ChangeText, then sends the intro indicator event synchronously, so
	/// the new number is in place before the indicator animation starts.
	/// </summary>
	public void IndicatePantrySelect(int count)
	{
		_valueTxt.ChangeText(count);
		StatesIndication_IntroIndicator();
	}

	/// <summary>
	/// Counts the displayed pantry number down to newValue, one step every
	/// PeriodOfOneDecreaseMillisec. It does nothing unless the shown value is larger than newValue.
	/// Example: shown 5, newValue 2: the loop writes 5, 4, 3, 2 with a 100 ms wait after each, so
	/// about 400 ms in total. The first write repeats the value already shown.
	/// </summary>
	public async Task IndicatePantrySelectIterativelyAsync(int newValue, CancellationToken disposeToken)
	{
		// Reads the start value back from the text node, stripping commas so that a display such
		// as "1,234" parses as 1234; int.Parse throws FormatException if the remaining text is not
		// an integer.
		var state = int.Parse(_valueTxt.TextRenderer.Text.Replace(",", string.Empty));
		if (state > newValue)
		{
			// The update indicator event is sent once before the loop, not on every step.
			StatesIndication_UpdateIndicator();

			// The bound is inclusive, so newValue itself is written and waited on; the loop runs
			// state - newValue + 1 times.
			for(var i = state; i >= newValue; i--)
			{
				// The zero branch is reached only when newValue is zero or below. At zero, the
				// outro indicator is sent before 0 is written, so the indicator starts leaving as
				// the last number appears.
				if (i == 0)
				{
					HidePantrySelectIndicator();
				}

				_valueTxt.ChangeText(i);
				// Each step waits on the game's frame pulse with the dispose token, so the
				// countdown is paced by the game timer rather than by wall-clock delays on another
				// thread.
				await GameTimer.Wait(PeriodOfOneDecreaseMillisec, Game.FramePulse, disposeToken);

				// After the wait for zero, the pantry select outro is awaited with true, which
				// tells PlayPantrySelectOutroAnimationAsync that the intro had played; with false
				// that method would return a completed task and play nothing.
				if (i == 0)
				{
					await PlayPantrySelectOutroAnimationAsync(true, disposeToken);
				}
			}
		}
	}

	/// <summary>
	/// Sends the outro indicator event synchronously and returns without waiting for the animation.
	/// </summary>
	public void HidePantrySelectIndicator()
	{
		StatesIndication_OutroIndicator();
	}

	/// <summary>
	/// Fire-and-forget counterparts of the async daily quest methods below; they send the same show
	/// and outro events but do not expose completion.
	/// </summary>
	public void ShowDailyQuests()
	{
		DQstates_Show();
	}

	public void HideDailyQuests()
	{
		DQstates_Outro();
	}

	/// <summary>
	/// The literal "show" equals States.Show, so this matches DQstates_Show_Async; the returned
	/// task comes from PostStateMachineEventAsync with the caller's token.
	/// </summary>
	public Task ShowDailyQuestsAsync(CancellationToken disposeToken)
	{
		return _dQstates.PostStateMachineEventAsync("show", disposeToken);
	}

	/// <summary>
	/// The literal "outro" equals States.Outro, so this is the same event that HideDailyQuests
	/// sends synchronously.
	/// </summary>
	public Task HideDailyQuestsAsync(CancellationToken disposeToken)
	{
		return _dQstates.PostStateMachineEventAsync("outro", disposeToken);
	}

	/// <summary>
	/// The string is shown as given; any formatting of the countdown is the caller's job.
	/// </summary>
	public void SetCountdownText(string countdown)
	{
		_timer.TextRenderer.Text = countdown;
	}

	/// <summary>
	/// Only one pair of lines is written per call, and the other pair keeps its old text. Example:
	/// isDouble true writes the name into the top-double line and the points into the bottom-double
	/// line. No CookingPointsStates event is sent here, so callers pick show or showDouble
	/// separately.
	/// </summary>
	public void SetTopPanelCraftData(string dishName, string cookingPoints, bool isDouble)
	{
		if (isDouble)
		{
			_textLineTopDouble.TextRenderer.Text = dishName;
			_textLineBottomDouble.TextRenderer.Text = cookingPoints;
		}
		else
		{
			_textLineTop.TextRenderer.Text = dishName;
			_textLineBottom.TextRenderer.Text = cookingPoints;
		}
	}

	/// <summary>
	/// Uses int.ToString, so the count appears without thousands separators, for example 1234
	/// rather than 1,234.
	/// </summary>
	public void SetCraftedDishes(int completedCrafts)
	{
		_craftedDishesCount.TextRenderer.Text = completedCrafts.ToString();
	}

	/// <summary>
	/// For a special category the quantity group is hidden and neither count is written. Otherwise
	/// both counts are written, but no show event is sent, so a group hidden by an earlier special
	/// call stays hidden until QuantityGroupStates_Show is called.
	/// </summary>
	public void SetTopPanelCategoryData(int completedCrafts, int totalCrafts, bool isSpecial)
	{
		if (isSpecial)
		{
			QuantityGroupStates_Hide();
		}
		else
		{
			SetCraftedDishes(completedCrafts);
			_totalDishesCount.TextRenderer.Text = totalCrafts.ToString();
		}
	}

	/// <summary>
	/// A null image is ignored and leaves whatever the holder had. A non-null image is passed to
	/// SetSingleChild on the small dish holder.
	/// </summary>
	public void SetTopPanelCraftImage(WebImageNode imgNode)
	{
		if (imgNode != null)
		{
			_smallDishHolder.SetSingleChild(imgNode);
		}
	}

	/// <summary>
	/// The method group is cast to Action so that both branches of the conditional have one
	/// delegate type; the chosen wrapper is then invoked at once, sending show or hide to the promo
	/// node.
	/// </summary>
	public void SetTopPanelCoinsMultiplierImage(bool show)
	{
		(show ? (Action)PromoStates_Show : PromoStates_Hide)();
	}

	/// <summary>
	/// Toggles only the Visible flag of both arrow buttons together; their animation state machines
	/// and the dots are left untouched.
	/// </summary>
	public void UpdateNavigation(bool isEnabled)
	{
		_leftBtn.Visible = isEnabled;
		_rightBtn.Visible = isEnabled;
	}

	/// <summary>
	/// Maps a category key to a background sound event. The empty event is sent first so that each
	/// call starts from a reset state. Key 0 selects the special sound, and keys 2 to 12 each have
	/// their own sound. Key 1, negative keys and keys above 12 all fall to the default branch,
	/// which plays the American sound; for example key 13 gives americanSound.
	/// </summary>
	public void PlayTruckBackgroundSound(int categoryKey)
	{
		BackgroundSoundsStates_Empty();
		switch (categoryKey)
		{
			case 0:
				BackgroundSoundsStates_SpecialSound();
				break;
			case 2:
				BackgroundSoundsStates_MexicanSound();
				break;
			case 3:
				BackgroundSoundsStates_MediteranSound();
				break;
			case 4:
				BackgroundSoundsStates_ItalianSound();
				break;
			case 5:
				BackgroundSoundsStates_IndianSound();
				break;
			case 6:
				BackgroundSoundsStates_JapaneseSound();
				break;
			case 7:
				BackgroundSoundsStates_FrenchSound();
				break;
			case 8:
				BackgroundSoundsStates_DessertsSound();
				break;
			case 9:
				BackgroundSoundsStates_Sandwiches();
				break;
			case 10:
				BackgroundSoundsStates_Soups();
				break;
			case 11:
				BackgroundSoundsStates_Stews();
				break;
			case 12:
				BackgroundSoundsStates_HotDesserts();
				break;
			default:
				BackgroundSoundsStates_AmericanSound();
				break;
		}
	}

	/// <summary>
	/// Fills the tooltip text only; showing it is done by the JarToolTip show events. Example:
	/// Capacity 1000 and Progress 250 give a remaining amount of 750 for the top line, and the
	/// bottom line shows progress, " / ", then capacity, each in short notation with one optional
	/// decimal. Unlike RefreshJarUI, there is no null check on state here.
	/// </summary>
	public void SetTipJarTooltipData(JarState state)
	{
		var progress = state.Capacity - state.Progress;
		_topText.TextRenderer.Text = progress.ToShortenedString(4, 1, "#,0");
		_downText.TextRenderer.Text = state.Progress.ToShortNotation("0.#") + " / " + state.Capacity.ToShortNotation("0.#");
	}

	/// <summary>
	/// Has no setup logic of its own; it gives the same result as RefreshJarUI for the same state.
	/// </summary>
	public void SetupTipJarUI(JarState state)
	{
		RefreshJarUI(state);
	}

	/// <summary>
	/// A null state returns without sending any event, so the jar keeps its previous fill level.
	/// </summary>
	public void RefreshJarUI(JarState state)
	{
		if (state != null)
		{
			// Multiplying by 100f makes the division floating point, so the percentage keeps its
			// fraction. Example: Progress 30 and Capacity 50 give 3000 / 50 = 60, which selects
			// the 60 percent static state. With Capacity 0, a positive Progress gives infinity and
			// selects the 80 percent state, while a zero Progress gives NaN, which matches no
			// branch and sends nothing.
			var progress = (state.Progress * 100f) / state.Capacity;
			SetJarPercentageFilled(progress);
		}
	}

	/// <summary>
	/// Sends the empty event to the tip jar parent node, which covers all jar children at once.
	/// </summary>
	public void HideTipJarUI()
	{
		TipJarStates_Empty();
	}

	/// <summary>
	/// Strictly more than TipJarTimerMaxHoursToShow total hours switches to the days format.
	/// Example: exactly 72 hours stays in hours and shows 72, 00, 00, while 73 hours shows 3 days.
	/// The text is written before the state event, so the newly shown layout already has its
	/// values.
	/// </summary>
	public void UpdateTipJarTimer(TimeSpan timeSpan)
	{
		if (timeSpan.TotalHours > TipJarTimerMaxHoursToShow)
		{
			SetfullFormatTimeLeftDays(timeSpan);
			TimerJarStates_Days();
		}
		else
		{
			SetFullFormatTimeLeft(timeSpan);
			TimerJarStates_Hours();
		}
	}
	/// <summary>
	/// Uses the whole-day component and caps the text at 99, so 150 days shows 99.
	/// </summary>
	void SetfullFormatTimeLeftDays(TimeSpan timeSpan)
	{
		_days.TextRenderer.Text = timeSpan.Days > 99 ? "99" : timeSpan.Days.ToString();
	}

	/// <summary>
	/// Maps a percentage to a static fill state. Exactly 0 gives 0percent. Anything above 0 and
	/// below 40 gives 20percentStatic, 40 to below 60 gives 40percentStatic, and 60 to below 80
	/// gives 60percentStatic. Anything of 80 or more, including values above 100, gives
	/// 80percentStatic; the 100 percent state is never chosen here. A negative value fails the
	/// first two tests and lands in the 40 percent branch.
	/// </summary>
	void SetJarPercentageFilled(float percentage)
	{
		if (percentage == 0)
		{
			JarFillingStates_0percent();
		}
		else if (percentage > 0 && percentage < 40)
		{
			JarFillingStates_20percentStatic();
		}
		else if (percentage < 60)
		{
			JarFillingStates_40percentStatic();
		}
		else if (percentage < 80)
		{
			JarFillingStates_60percentStatic();
		}
		else if (percentage >= 80)
		{
			JarFillingStates_80percentStatic();
		}
	}

	/// <summary>
	/// The hour field uses the truncated TotalHours, not the Hours component, so spans over a day
	/// are not wrapped. Example: 1 day 2 h 5 min 3 s shows 26, 05, 03, with D2 padding single
	/// digits to two.
	/// </summary>
	void SetFullFormatTimeLeft(TimeSpan timeSpan)
	{
		_hour.TextRenderer.Text = $"{(int)timeSpan.TotalHours:D2}";
		_minutes.TextRenderer.Text = $"{timeSpan.Minutes:D2}";
		_seconds.TextRenderer.Text = $"{timeSpan.Seconds:D2}";
	}

	#region UI events

	/// <summary>
	/// Delay in milliseconds between two steps of the pantry countdown.
	/// </summary>
	private const int PeriodOfOneDecreaseMillisec = 100;
	/// <summary>
	/// Hour limit above which the jar timer shows days instead of hours, minutes and seconds.
	/// </summary>
	private const int TipJarTimerMaxHoursToShow = 72;

	/// <summary>
	/// Hands the close button to the base class through CloseBtnBase and attaches one handler per
	/// button before calling base.OnInitialize. The button fields must already be set by
	/// InitializeComponents, or these subscriptions throw.
	/// </summary>
	protected override void OnInitialize()
		{
			CloseBtnBase = _closeBtn;
			_backBtn.Clicked += OnLogoBtnClicked;
			_rightBtn.Clicked += OnRightBtnClicked;
			_leftBtn.Clicked += OnLeftBtnClicked;
			_storageBtn.Clicked += OnStorageBtnClicked;
			_pantrySelectBtn.Clicked += OnPantryBtnClicked;
			_infoBtn.Clicked += OnInfoBtnClicked;
			_jarBtn.Clicked += OnJarClicked;

			base.OnInitialize();
		}

		/// <summary>
		/// Attached to the back button; it raises BackButtonClicked.
		/// </summary>
		void OnLogoBtnClicked()
		{
			BackButtonClicked?.Invoke();
		}

		/// <summary>
		/// Right arrow: raises the navigation event with +1.
		/// </summary>
		void OnRightBtnClicked()
		{
			NavigationButtonClicked?.Invoke(1);
		}

		void OnInfoBtnClicked()
		{
			PanelInfoButtonClicked?.Invoke();
		}

		/// <summary>
		/// Left arrow: raises the navigation event with -1.
		/// </summary>
		void OnLeftBtnClicked()
		{
			NavigationButtonClicked?.Invoke(-1);
		}

		void OnJarClicked()
		{
			JarClicked?.Invoke();
		}

		void OnStorageBtnClicked()
		{
			StorageButtonClicked?.Invoke();
		}

		void OnPantryBtnClicked()
		{
			PantrySelectButtonClicked?.Invoke();
		}

		/// <summary>
		/// Detaches exactly the seven handlers attached in OnInitialize, before the base class
		/// disposes. Any new subscription added to OnInitialize needs its matching removal here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_backBtn.Clicked -= OnLogoBtnClicked;
			_rightBtn.Clicked -= OnRightBtnClicked;
			_leftBtn.Clicked -= OnLeftBtnClicked;
			_storageBtn.Clicked -= OnStorageBtnClicked;
			_pantrySelectBtn.Clicked -= OnPantryBtnClicked;
			_infoBtn.Clicked -= OnInfoBtnClicked;
			_jarBtn.Clicked -= OnJarClicked;

			base.Dispose(disposing);
		}

		#endregion

		#region Animations

		/// <summary>
		/// Turns the top panel sound state on synchronously and then starts the shared intro
		/// sequence, so the sound is switched on before any intro animation begins.
		/// </summary>
		public Task PlayTopPanelIntroAnimationAsync(bool isSpecial, CancellationToken disposeToken)
		{
			TopPanelSoundStates_On();
			return PlayTopPanelAnimationAsync("intro", isSpecial, disposeToken);
		}

		/// <summary>
		/// The background outro is optional: when animateBackground is false, a completed task
		/// takes its place. The returned task completes only after both the background and the top
		/// panel outro tasks have finished.
		/// </summary>
		public Task PlayTopPanelOutroAnimationAsync(bool animateBackground, bool isSpecial, CancellationToken disposeToken)
		{
			var animBgStatesTask = animateBackground
				? _backgroundAnimationStates.PostStateMachineEventAsync("outro", disposeToken)
				: Task.CompletedTask;

			return Task.WhenAll(
					animBgStatesTask,
					PlayTopPanelAnimationAsync("outro", isSpecial, disposeToken));
		}

		/// <summary>
		/// Returns the task for the background intro, the counterpart of the optional background
		/// outro in PlayTopPanelOutroAnimationAsync.
		/// </summary>
		public Task PlayBackgroundIntroAnimationAsync(CancellationToken disposeToken)
		{
			return _backgroundAnimationStates.PostStateMachineEventAsync("intro", disposeToken);
		}

		public Task PlayPantrySelectIntroAnimationAsync(CancellationToken disposeToken)
		{
			return _pantrySelect.PostStateMachineEventAsync("intro", disposeToken);
		}

		/// <summary>
		/// Plays the outro only if the caller says the intro had played; otherwise it returns an
		/// already completed task and sends no event.
		/// </summary>
		public Task PlayPantrySelectOutroAnimationAsync(bool pantrySelectIntroAnimationPlayed, CancellationToken disposeToken)
		{
			return pantrySelectIntroAnimationPlayed
				? _pantrySelect.PostStateMachineEventAsync("outro", disposeToken)
				: Task.CompletedTask;
		}
		/// <summary>
		/// Starts the intro on both arrow buttons and the dots at the same time, and completes when
		/// all three have finished.
		/// </summary>
		public Task PlayNavigationUiIntroAnimationAsync(CancellationToken disposeToken)
		{
			return Task.WhenAll(
				_leftButtonAnimStates.PostStateMachineEventAsync("intro", disposeToken),
				_rightButtonAnimStates.PostStateMachineEventAsync("intro", disposeToken),
				_dotsStatesAnim.PostStateMachineEventAsync("intro", disposeToken));
		}

		/// <summary>
		/// Mirror of the navigation intro with the outro event; all three animations run at the
		/// same time.
		/// </summary>
		public Task PlayNavigationUiOutroAnimationAsync(CancellationToken disposeToken)
		{
			return Task.WhenAll(
				_leftButtonAnimStates.PostStateMachineEventAsync("outro", disposeToken),
				_rightButtonAnimStates.PostStateMachineEventAsync("outro", disposeToken),
				_dotsStatesAnim.PostStateMachineEventAsync("outro", disposeToken));
		}

		/// <summary>
		/// Shared by the top panel intro and outro; stateId is sent to each part. The storage
		/// button task is started but not included in WhenAll, so the returned task can complete
		/// before that animation ends. In a special category the timer animates and the dish gets a
		/// completed task; otherwise the dish animates and the timer does not.
		/// </summary>
		private Task PlayTopPanelAnimationAsync(string stateId, bool isSpecial, CancellationToken disposeToken)
		{
			_storageBtnStates.PostStateMachineEventAsync(stateId, disposeToken);

			var timerAnimTask = isSpecial
				? _specialTimerStates.PostStateMachineEventAsync(stateId, disposeToken)
				: Task.CompletedTask;
			
			var animDishTask = isSpecial
				? Task.CompletedTask
				: _theDish.PostStateMachineEventAsync(stateId, disposeToken);

			return Task.WhenAll(
				_topPanelStates.PostStateMachineEventAsync(stateId, disposeToken),
				_backBtnStates.PostStateMachineEventAsync(stateId, disposeToken),
				animDishTask,timerAnimTask);
		}

		/// <summary>
		/// Sends show to the filling coins node and returns its task so callers can await the coin
		/// animation.
		/// </summary>
		public Task PlayTipJarFillingCoinsAnimationAsync(CancellationToken disposeToken)
		{
			return _fillingCoinsStates.PostStateMachineEventAsync("show", disposeToken);
		}

		/// <summary>
		/// Sends the outro event to the popup back node under the tip jar.
		/// </summary>
		public Task PlayTipJarFillingCoinsBackgroundAnimationAsync(CancellationToken disposeToken)
		{
			return _popupBackStates.PostStateMachineEventAsync("outro", disposeToken);
		}

		/// <summary>
		/// The literal "showJar" equals States.ShowJar, so this does the same as
		/// TipJarStates_ShowJar_Async.
		/// </summary>
		public Task ShowTipJarIconAsync(CancellationToken cancellationToken)
		{
			return _tipJarStates.PostStateMachineEventAsync("showJar", cancellationToken);
		}
		#endregion

		#region State events

		/// <summary>
		/// Each wrapper in this region sends one constant from States to one node's state machine
		/// through SendEvent and returns without waiting for any animation; use the async region
		/// when completion matters.
		/// </summary>
		public void BackgroundAnimationStates_Default()
		{
			_backgroundAnimationStates.StateMachine.SendEvent(States.Default);
		}

		public void BackgroundAnimationStates_Intro()
		{
			_backgroundAnimationStates.StateMachine.SendEvent(States.Intro);
		}

		public void BackgroundAnimationStates_Outro()
		{
			_backgroundAnimationStates.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// Dimmer events; no other method in this class sends them.
		/// </summary>
		public void DimmerStates_Empty()
		{
			_dimmerStates.StateMachine.SendEvent(States.Empty);
		}

		public void DimmerStates_ShowDimmer()
		{
			_dimmerStates.StateMachine.SendEvent(States.ShowDimmer);
		}

		public void DimmerStates_StaticDimmer()
		{
			_dimmerStates.StateMachine.SendEvent(States.StaticDimmer);
		}

		public void DimmerStates_OutroDimmer()
		{
			_dimmerStates.StateMachine.SendEvent(States.OutroDimmer);
		}

		/// <summary>
		/// The empty event here is the one HideTipJarUI uses to hide the whole jar group.
		/// </summary>
		public void TipJarStates_Empty()
		{
			_tipJarStates.StateMachine.SendEvent(States.Empty);
		}

		public void TipJarStates_ShowJar()
		{
			_tipJarStates.StateMachine.SendEvent(States.ShowJar);
		}

		public void PopupBackStates_Empty()
		{
			_popupBackStates.StateMachine.SendEvent(States.Empty);
		}

		public void PopupBackStates_Outro()
		{
			_popupBackStates.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// Of these fill events, SetJarPercentageFilled sends only 0percent and the four Static
		/// variants; the plain, Loop and 100 percent variants are sent only when callers use these
		/// wrappers directly.
		/// </summary>
		public void JarFillingStates_0percent()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N0percent);
		}

		public void JarFillingStates_20percent()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N20percent);
		}

		public void JarFillingStates_20percentStatic()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N20percentStatic);
		}

		public void JarFillingStates_20percentLoop()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N20percentLoop);
		}

		public void JarFillingStates_40percent()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N40percent);
		}

		public void JarFillingStates_40percentStatic()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N40percentStatic);
		}

		public void JarFillingStates_40percentLoop()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N40percentLoop);
		}

		public void JarFillingStates_60percent()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N60percent);
		}

		public void JarFillingStates_60percentStatic()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N60percentStatic);
		}

		public void JarFillingStates_60percentLoop()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N60percentLoop);
		}

		public void JarFillingStates_80percent()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N80percent);
		}

		public void JarFillingStates_80percentStatic()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N80percentStatic);
		}

		public void JarFillingStates_80percentLoop()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N80percentLoop);
		}

		public void JarFillingStates_100percentStatic()
		{
			_jarFillingStates.StateMachine.SendEvent(States.N100percentStatic);
		}

		/// <summary>
		/// UpdateTipJarTimer picks between the hours and days events after writing the matching
		/// text.
		/// </summary>
		public void TimerJarStates_Hours()
		{
			_timerJarStates.StateMachine.SendEvent(States.Hours);
		}

		public void TimerJarStates_Days()
		{
			_timerJarStates.StateMachine.SendEvent(States.Days);
		}

		public void FillingCoinsStates_Empty()
		{
			_fillingCoinsStates.StateMachine.SendEvent(States.Empty);
		}

		public void FillingCoinsStates_Show()
		{
			_fillingCoinsStates.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// The button nodes have their own state machines, so the up event is sent to the button
		/// itself rather than to a parent states node.
		/// </summary>
		public void JarBtn_Up()
		{
			_jarBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Tooltip visibility events; SetTipJarTooltipData only fills the text and sends none of
		/// these.
		/// </summary>
		public void JarToolTip_Default()
		{
			_jarToolTip.StateMachine.SendEvent(States.Default);
		}

		public void JarToolTip_Show()
		{
			_jarToolTip.StateMachine.SendEvent(States.Show);
		}

		public void JarToolTip_Hide()
		{
			_jarToolTip.StateMachine.SendEvent(States.Hide);
		}

		/// <summary>
		/// Pantry select panel events; PlayPantrySelectIntroAnimationAsync and
		/// PlayPantrySelectOutroAnimationAsync send the same intro and outro names asynchronously.
		/// </summary>
		public void PantrySelect_Default()
		{
			_pantrySelect.StateMachine.SendEvent(States.Default);
		}

		public void PantrySelect_Static()
		{
			_pantrySelect.StateMachine.SendEvent(States.Static);
		}

		public void PantrySelect_Intro()
		{
			_pantrySelect.StateMachine.SendEvent(States.Intro);
		}

		public void PantrySelect_Outro()
		{
			_pantrySelect.StateMachine.SendEvent(States.Outro);
		}

		public void PantrySelectBtn_Up()
		{
			_pantrySelectBtn.StateMachine.SendEvent(States.Up);
		}

		public void PantrySelectBtn_Disabled()
		{
			_pantrySelectBtn.StateMachine.SendEvent(States.Disabled);
		}

		/// <summary>
		/// Indicator events on the node under the pantry select button; the pantry count methods
		/// above send the intro, update and outro indicator events in that order over a countdown.
		/// </summary>
		public void StatesIndication_Empty()
		{
			_statesIndication.StateMachine.SendEvent(States.Empty);
		}

		public void StatesIndication_StaticIndicator()
		{
			_statesIndication.StateMachine.SendEvent(States.StaticIndicator);
		}

		public void StatesIndication_IntroIndicator()
		{
			_statesIndication.StateMachine.SendEvent(States.IntroIndicator);
		}

		public void StatesIndication_UpdateIndicator()
		{
			_statesIndication.StateMachine.SendEvent(States.UpdateIndicator);
		}

		public void StatesIndication_OutroIndicator()
		{
			_statesIndication.StateMachine.SendEvent(States.OutroIndicator);
		}

		/// <summary>
		/// Top panel events; PlayTopPanelAnimationAsync sends intro and outro to this node as part
		/// of its combined sequence.
		/// </summary>
		public void TopPanelStates_Empty()
		{
			_topPanelStates.StateMachine.SendEvent(States.Empty);
		}

		public void TopPanelStates_DefaultPanel()
		{
			_topPanelStates.StateMachine.SendEvent(States.DefaultPanel);
		}

		public void TopPanelStates_Intro()
		{
			_topPanelStates.StateMachine.SendEvent(States.Intro);
		}

		public void TopPanelStates_Outro()
		{
			_topPanelStates.StateMachine.SendEvent(States.Outro);
		}

		public void TopPanelBgStates_Default()
		{
			_topPanelBgStates.StateMachine.SendEvent(States.Default);
		}

		public void TopPanelBgStates_IntroNeon()
		{
			_topPanelBgStates.StateMachine.SendEvent(States.IntroNeon);
		}

		public void TopPanelBgStates_StaticNeon()
		{
			_topPanelBgStates.StateMachine.SendEvent(States.StaticNeon);
		}

		public void TopPanelBgStates_OutroNeon()
		{
			_topPanelBgStates.StateMachine.SendEvent(States.OutroNeon);
		}

		public void InfoBtn_Up()
		{
			_infoBtn.StateMachine.SendEvent(States.Up);
		}

		public void TypeOfBtnInfo_Default()
		{
			_typeOfBtnInfo.StateMachine.SendEvent(States.Default);
		}

		public void TypeOfBtnInfo_NeonBtn()
		{
			_typeOfBtnInfo.StateMachine.SendEvent(States.NeonBtn);
		}

		/// <summary>
		/// Cooking point line states; show and showDouble match the single and double line pairs
		/// written by SetTopPanelCraftData.
		/// </summary>
		public void CookingPointsStates_Hide()
		{
			_cookingPointsStates.StateMachine.SendEvent(States.Hide);
		}

		public void CookingPointsStates_Show()
		{
			_cookingPointsStates.StateMachine.SendEvent(States.Show);
		}

		public void CookingPointsStates_ShowDouble()
		{
			_cookingPointsStates.StateMachine.SendEvent(States.ShowDouble);
		}

		public void CookingPointsStates_OutroDouble()
		{
			_cookingPointsStates.StateMachine.SendEvent(States.OutroDouble);
		}

		public void RewardsContainerStates_Hide()
		{
			_rewardsContainerStates.StateMachine.SendEvent(States.Hide);
		}

		public void RewardsContainerStates_Show()
		{
			_rewardsContainerStates.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// SetTopPanelCoinsMultiplierImage chooses between these two by its flag.
		/// </summary>
		public void PromoStates_Hide()
		{
			_promoStates.StateMachine.SendEvent(States.Hide);
		}

		public void PromoStates_Show()
		{
			_promoStates.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// Sends the event name exactly as spelled in States.Deafult, which differs from
		/// States.Default; the two are different event names.
		/// </summary>
		public void ProgressBarBgType_Deafult()
		{
			_progressBarBgType.StateMachine.SendEvent(States.Deafult);
		}

		public void ProgressBarBgType_NeonBG()
		{
			_progressBarBgType.StateMachine.SendEvent(States.NeonBG);
		}

		public void QuantityAnimation_Empty()
		{
			_quantityAnimation.StateMachine.SendEvent(States.Empty);
		}

		public void QuantityAnimation_Default()
		{
			_quantityAnimation.StateMachine.SendEvent(States.Default);
		}

		public void QuantityAnimation_Intro()
		{
			_quantityAnimation.StateMachine.SendEvent(States.Intro);
		}

		public void QuantityAnimation_Outro()
		{
			_quantityAnimation.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// SetTopPanelCategoryData sends hide for special categories, and nothing sends show there,
		/// so this wrapper is how the group comes back.
		/// </summary>
		public void QuantityGroupStates_Show()
		{
			_quantityGroupStates.StateMachine.SendEvent(States.Show);
		}

		public void QuantityGroupStates_Hide()
		{
			_quantityGroupStates.StateMachine.SendEvent(States.Hide);
		}

		public void SpecialTimerStates_Hide()
		{
			_specialTimerStates.StateMachine.SendEvent(States.Hide);
		}

		public void SpecialTimerStates_Show()
		{
			_specialTimerStates.StateMachine.SendEvent(States.Show);
		}

		public void SpecialTimerStates_Intro()
		{
			_specialTimerStates.StateMachine.SendEvent(States.Intro);
		}

		public void SpecialTimerStates_Outro()
		{
			_specialTimerStates.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// The storage button node has the up event, while its animation child _storageBtnStates
		/// takes the empty, idle, intro and outro events.
		/// </summary>
		public void StorageBtn_Up()
		{
			_storageBtn.StateMachine.SendEvent(States.Up);
		}

		public void StorageBtnStates_Empty()
		{
			_storageBtnStates.StateMachine.SendEvent(States.Empty);
		}

		public void StorageBtnStates_IdleState()
		{
			_storageBtnStates.StateMachine.SendEvent(States.IdleState);
		}

		public void StorageBtnStates_Intro()
		{
			_storageBtnStates.StateMachine.SendEvent(States.Intro);
		}

		public void StorageBtnStates_Outro()
		{
			_storageBtnStates.StateMachine.SendEvent(States.Outro);
		}

		public void BackBtnStates_Empty()
		{
			_backBtnStates.StateMachine.SendEvent(States.Empty);
		}

		public void BackBtnStates_Static()
		{
			_backBtnStates.StateMachine.SendEvent(States.Static);
		}

		public void BackBtnStates_Intro()
		{
			_backBtnStates.StateMachine.SendEvent(States.Intro);
		}

		public void BackBtnStates_Outro()
		{
			_backBtnStates.StateMachine.SendEvent(States.Outro);
		}

		public void BackBtn_Up()
		{
			_backBtn.StateMachine.SendEvent(States.Up);
		}

		public void CloseBtnStates_Empty()
		{
			_closeBtnStates.StateMachine.SendEvent(States.Empty);
		}

		public void CloseBtnStates_Static()
		{
			_closeBtnStates.StateMachine.SendEvent(States.Static);
		}

		public void CloseBtnStates_Intro()
		{
			_closeBtnStates.StateMachine.SendEvent(States.Intro);
		}

		public void CloseBtnStates_Outro()
		{
			_closeBtnStates.StateMachine.SendEvent(States.Outro);
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		public void TopPanelSoundStates_Default()
		{
			_topPanelSoundStates.StateMachine.SendEvent(States.Default);
		}

		public void TopPanelSoundStates_On()
		{
			_topPanelSoundStates.StateMachine.SendEvent(States.On);
		}

		public void TheDish_Empty()
		{
			_theDish.StateMachine.SendEvent(States.Empty);
		}

		public void TheDish_Intro()
		{
			_theDish.StateMachine.SendEvent(States.Intro);
		}

		public void TheDish_Static()
		{
			_theDish.StateMachine.SendEvent(States.Static);
		}

		public void TheDish_Outro()
		{
			_theDish.StateMachine.SendEvent(States.Outro);
		}

		public void RightButtonAnimStates_Empty()
		{
			_rightButtonAnimStates.StateMachine.SendEvent(States.Empty);
		}

		public void RightButtonAnimStates_Default()
		{
			_rightButtonAnimStates.StateMachine.SendEvent(States.Default);
		}

		public void RightButtonAnimStates_Intro()
		{
			_rightButtonAnimStates.StateMachine.SendEvent(States.Intro);
		}

		public void RightButtonAnimStates_Outro()
		{
			_rightButtonAnimStates.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// Arrow button states are separate from UpdateNavigation, which changes only Visible on
		/// the buttons and sends none of these events.
		/// </summary>
		public void RightBtnStates_Enabled()
		{
			_rightBtnStates.StateMachine.SendEvent(States.Enabled);
		}

		public void RightBtnStates_Disabled()
		{
			_rightBtnStates.StateMachine.SendEvent(States.Disabled);
		}

		public void RightBtnStates_Hide()
		{
			_rightBtnStates.StateMachine.SendEvent(States.Hide);
		}

		public void RightBtn_Up()
		{
			_rightBtn.StateMachine.SendEvent(States.Up);
		}

		public void LeftButtonAnimStates_Empty()
		{
			_leftButtonAnimStates.StateMachine.SendEvent(States.Empty);
		}

		public void LeftButtonAnimStates_Default()
		{
			_leftButtonAnimStates.StateMachine.SendEvent(States.Default);
		}

		public void LeftButtonAnimStates_Intro()
		{
			_leftButtonAnimStates.StateMachine.SendEvent(States.Intro);
		}

		public void LeftButtonAnimStates_Outro()
		{
			_leftButtonAnimStates.StateMachine.SendEvent(States.Outro);
		}

		public void LeftBtnStates_Enabled()
		{
			_leftBtnStates.StateMachine.SendEvent(States.Enabled);
		}

		public void LeftBtnStates_Disabled()
		{
			_leftBtnStates.StateMachine.SendEvent(States.Disabled);
		}

		public void LeftBtnStates_Hide()
		{
			_leftBtnStates.StateMachine.SendEvent(States.Hide);
		}

		public void LeftBtn_Up()
		{
			_leftBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Animation states for the dot row as a whole; PlayNavigationUiIntroAnimationAsync and
		/// PlayNavigationUiOutroAnimationAsync send intro and outro here together with the arrows.
		/// </summary>
		public void DotsStatesAnim_Empty()
		{
			_dotsStatesAnim.StateMachine.SendEvent(States.Empty);
		}

		public void DotsStatesAnim_Intro()
		{
			_dotsStatesAnim.StateMachine.SendEvent(States.Intro);
		}

		public void DotsStatesAnim_Static()
		{
			_dotsStatesAnim.StateMachine.SendEvent(States.Static);
		}

		public void DotsStatesAnim_Outro()
		{
			_dotsStatesAnim.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// Each of the four dots has the same set of wrappers: two dot states, two button states
		/// and eleven flag states, each bound to that dot's own child nodes.
		/// </summary>
		public void Dot1_Default()
		{
			_dot1.StateMachine.SendEvent(States.Default);
		}

		public void Dot1_CountrysFlag()
		{
			_dot1.StateMachine.SendEvent(States.CountrysFlag);
		}

		public void Dot1DotBTN_Up()
		{
			_dot1DotBTN.StateMachine.SendEvent(States.Up);
		}

		public void Dot1DotBTN_Dis()
		{
			_dot1DotBTN.StateMachine.SendEvent(States.Dis);
		}

		/// <summary>
		/// The flag names are sent as stored in States, some capitalized and some lower case, and
		/// the desserts flag uses the constant Deserts.
		/// </summary>
		public void Dot1flags_Mexican()
		{
			_dot1flags.StateMachine.SendEvent(States.Mexican);
		}

		public void Dot1flags_Mediterranean()
		{
			_dot1flags.StateMachine.SendEvent(States.Mediterranean);
		}

		public void Dot1flags_Japanese()
		{
			_dot1flags.StateMachine.SendEvent(States.Japanese);
		}

		public void Dot1flags_French()
		{
			_dot1flags.StateMachine.SendEvent(States.French);
		}

		public void Dot1flags_American()
		{
			_dot1flags.StateMachine.SendEvent(States.American);
		}

		public void Dot1flags_Italian()
		{
			_dot1flags.StateMachine.SendEvent(States.Italian);
		}

		public void Dot1flags_Deserts()
		{
			_dot1flags.StateMachine.SendEvent(States.Deserts);
		}

		public void Dot1flags_Sandwiches()
		{
			_dot1flags.StateMachine.SendEvent(States.Sandwiches);
		}

		public void Dot1flags_Soups()
		{
			_dot1flags.StateMachine.SendEvent(States.Soups);
		}

		public void Dot1flags_HotDesserts()
		{
			_dot1flags.StateMachine.SendEvent(States.HotDesserts);
		}

		public void Dot1flags_Stews()
		{
			_dot1flags.StateMachine.SendEvent(States.Stews);
		}

		public void Dot2_Default()
		{
			_dot2.StateMachine.SendEvent(States.Default);
		}

		public void Dot2_CountrysFlag()
		{
			_dot2.StateMachine.SendEvent(States.CountrysFlag);
		}

		public void Dot2DotBTN_Up()
		{
			_dot2DotBTN.StateMachine.SendEvent(States.Up);
		}

		public void Dot2DotBTN_Dis()
		{
			_dot2DotBTN.StateMachine.SendEvent(States.Dis);
		}

		public void Dot2flags_Mexican()
		{
			_dot2flags.StateMachine.SendEvent(States.Mexican);
		}

		public void Dot2flags_Mediterranean()
		{
			_dot2flags.StateMachine.SendEvent(States.Mediterranean);
		}

		public void Dot2flags_Japanese()
		{
			_dot2flags.StateMachine.SendEvent(States.Japanese);
		}

		public void Dot2flags_French()
		{
			_dot2flags.StateMachine.SendEvent(States.French);
		}

		public void Dot2flags_American()
		{
			_dot2flags.StateMachine.SendEvent(States.American);
		}

		public void Dot2flags_Italian()
		{
			_dot2flags.StateMachine.SendEvent(States.Italian);
		}

		public void Dot2flags_Deserts()
		{
			_dot2flags.StateMachine.SendEvent(States.Deserts);
		}

		public void Dot2flags_Sandwiches()
		{
			_dot2flags.StateMachine.SendEvent(States.Sandwiches);
		}

		public void Dot2flags_Soups()
		{
			_dot2flags.StateMachine.SendEvent(States.Soups);
		}

		public void Dot2flags_HotDesserts()
		{
			_dot2flags.StateMachine.SendEvent(States.HotDesserts);
		}

		public void Dot2flags_Stews()
		{
			_dot2flags.StateMachine.SendEvent(States.Stews);
		}

		public void Dot3_Default()
		{
			_dot3.StateMachine.SendEvent(States.Default);
		}

		public void Dot3_CountrysFlag()
		{
			_dot3.StateMachine.SendEvent(States.CountrysFlag);
		}

		public void Dot3DotBTN_Up()
		{
			_dot3DotBTN.StateMachine.SendEvent(States.Up);
		}

		public void Dot3DotBTN_Dis()
		{
			_dot3DotBTN.StateMachine.SendEvent(States.Dis);
		}

		public void Dot3flags_Mexican()
		{
			_dot3flags.StateMachine.SendEvent(States.Mexican);
		}

		public void Dot3flags_Mediterranean()
		{
			_dot3flags.StateMachine.SendEvent(States.Mediterranean);
		}

		public void Dot3flags_Japanese()
		{
			_dot3flags.StateMachine.SendEvent(States.Japanese);
		}

		public void Dot3flags_French()
		{
			_dot3flags.StateMachine.SendEvent(States.French);
		}

		public void Dot3flags_American()
		{
			_dot3flags.StateMachine.SendEvent(States.American);
		}

		public void Dot3flags_Italian()
		{
			_dot3flags.StateMachine.SendEvent(States.Italian);
		}

		public void Dot3flags_Deserts()
		{
			_dot3flags.StateMachine.SendEvent(States.Deserts);
		}

		public void Dot3flags_Sandwiches()
		{
			_dot3flags.StateMachine.SendEvent(States.Sandwiches);
		}

		public void Dot3flags_Soups()
		{
			_dot3flags.StateMachine.SendEvent(States.Soups);
		}

		public void Dot3flags_HotDesserts()
		{
			_dot3flags.StateMachine.SendEvent(States.HotDesserts);
		}

		public void Dot3flags_Stews()
		{
			_dot3flags.StateMachine.SendEvent(States.Stews);
		}

		public void Dot4_Default()
		{
			_dot4.StateMachine.SendEvent(States.Default);
		}

		public void Dot4_CountrysFlag()
		{
			_dot4.StateMachine.SendEvent(States.CountrysFlag);
		}

		public void Dot4DotBTN_Up()
		{
			_dot4DotBTN.StateMachine.SendEvent(States.Up);
		}

		public void Dot4DotBTN_Dis()
		{
			_dot4DotBTN.StateMachine.SendEvent(States.Dis);
		}

		public void Dot4flags_Mexican()
		{
			_dot4flags.StateMachine.SendEvent(States.Mexican);
		}

		public void Dot4flags_Mediterranean()
		{
			_dot4flags.StateMachine.SendEvent(States.Mediterranean);
		}

		public void Dot4flags_Japanese()
		{
			_dot4flags.StateMachine.SendEvent(States.Japanese);
		}

		public void Dot4flags_French()
		{
			_dot4flags.StateMachine.SendEvent(States.French);
		}

		public void Dot4flags_American()
		{
			_dot4flags.StateMachine.SendEvent(States.American);
		}

		public void Dot4flags_Italian()
		{
			_dot4flags.StateMachine.SendEvent(States.Italian);
		}

		public void Dot4flags_Deserts()
		{
			_dot4flags.StateMachine.SendEvent(States.Deserts);
		}

		public void Dot4flags_Sandwiches()
		{
			_dot4flags.StateMachine.SendEvent(States.Sandwiches);
		}

		public void Dot4flags_Soups()
		{
			_dot4flags.StateMachine.SendEvent(States.Soups);
		}

		public void Dot4flags_HotDesserts()
		{
			_dot4flags.StateMachine.SendEvent(States.HotDesserts);
		}

		public void Dot4flags_Stews()
		{
			_dot4flags.StateMachine.SendEvent(States.Stews);
		}

		/// <summary>
		/// Synchronous daily quest events; ShowDailyQuests sends show and HideDailyQuests sends
		/// outro.
		/// </summary>
		public void DQstates_Hide()
		{
			_dQstates.StateMachine.SendEvent(States.Hide);
		}

		public void DQstates_Show()
		{
			_dQstates.StateMachine.SendEvent(States.Show);
		}

		public void DQstates_Outro()
		{
			_dQstates.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// The empty event is the reset PlayTruckBackgroundSound sends before each category sound.
		/// </summary>
		public void BackgroundSoundsStates_Empty()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.Empty);
		}

		public void BackgroundSoundsStates_AmericanSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.AmericanSound);
		}

		public void BackgroundSoundsStates_MexicanSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.MexicanSound);
		}

		public void BackgroundSoundsStates_MediteranSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.MediteranSound);
		}

		public void BackgroundSoundsStates_ItalianSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.ItalianSound);
		}

		public void BackgroundSoundsStates_IndianSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.IndianSound);
		}

		public void BackgroundSoundsStates_JapaneseSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.JapaneseSound);
		}

		public void BackgroundSoundsStates_FrenchSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.FrenchSound);
		}

		public void BackgroundSoundsStates_DessertsSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.DessertsSound);
		}

		public void BackgroundSoundsStates_SpecialSound()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.SpecialSound);
		}

		/// <summary>
		/// Sandwiches, Soups, Stews and HotDesserts reuse the same constants as the dot flags, so
		/// the sound node and the flag nodes receive identical event names for these categories.
		/// </summary>
		public void BackgroundSoundsStates_Sandwiches()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.Sandwiches);
		}

		public void BackgroundSoundsStates_HotDesserts()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.HotDesserts);
		}

		public void BackgroundSoundsStates_Soups()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.Soups);
		}

		public void BackgroundSoundsStates_Stews()
		{
			_backgroundSoundsStates.StateMachine.SendEvent(States.Stews);
		}

		#endregion

		#region Async state events

		/// <summary>
		/// Each wrapper in this region posts one States constant through PostStateMachineEventAsync
		/// and returns its task. The token defaults to an uncancellable one when the caller passes
		/// none.
		/// </summary>
		public Task BackgroundAnimationStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _backgroundAnimationStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task BackgroundAnimationStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _backgroundAnimationStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task DimmerStates_ShowDimmer_Async(CancellationToken token = default(CancellationToken))
		{
			return _dimmerStates.PostStateMachineEventAsync(States.ShowDimmer, token);
		}

		public Task DimmerStates_OutroDimmer_Async(CancellationToken token = default(CancellationToken))
		{
			return _dimmerStates.PostStateMachineEventAsync(States.OutroDimmer, token);
		}

		public Task TipJarStates_ShowJar_Async(CancellationToken token = default(CancellationToken))
		{
			return _tipJarStates.PostStateMachineEventAsync(States.ShowJar, token);
		}

		public Task PopupBackStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _popupBackStates.PostStateMachineEventAsync(States.Outro, token);
		}

		/// <summary>
		/// Async fill events; these are the ones a caller would await to sequence a jar fill
		/// animation, since the synchronous versions give no completion signal.
		/// </summary>
		public Task JarFillingStates_20percent_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N20percent, token);
		}

		public Task JarFillingStates_20percentStatic_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N20percentStatic, token);
		}

		public Task JarFillingStates_20percentLoop_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N20percentLoop, token);
		}

		public Task JarFillingStates_40percent_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N40percent, token);
		}

		public Task JarFillingStates_40percentStatic_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N40percentStatic, token);
		}

		public Task JarFillingStates_40percentLoop_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N40percentLoop, token);
		}

		public Task JarFillingStates_60percent_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N60percent, token);
		}

		public Task JarFillingStates_60percentStatic_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N60percentStatic, token);
		}

		public Task JarFillingStates_60percentLoop_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N60percentLoop, token);
		}

		public Task JarFillingStates_80percent_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N80percent, token);
		}

		public Task JarFillingStates_80percentStatic_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N80percentStatic, token);
		}

		public Task JarFillingStates_80percentLoop_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N80percentLoop, token);
		}

		public Task JarFillingStates_100percentStatic_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarFillingStates.PostStateMachineEventAsync(States.N100percentStatic, token);
		}

		public Task TimerJarStates_Hours_Async(CancellationToken token = default(CancellationToken))
		{
			return _timerJarStates.PostStateMachineEventAsync(States.Hours, token);
		}

		public Task TimerJarStates_Days_Async(CancellationToken token = default(CancellationToken))
		{
			return _timerJarStates.PostStateMachineEventAsync(States.Days, token);
		}

		public Task FillingCoinsStates_Show_Async(CancellationToken token = default(CancellationToken))
		{
			return _fillingCoinsStates.PostStateMachineEventAsync(States.Show, token);
		}

		public Task JarToolTip_Show_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarToolTip.PostStateMachineEventAsync(States.Show, token);
		}

		public Task JarToolTip_Hide_Async(CancellationToken token = default(CancellationToken))
		{
			return _jarToolTip.PostStateMachineEventAsync(States.Hide, token);
		}

		public Task PantrySelect_Static_Async(CancellationToken token = default(CancellationToken))
		{
			return _pantrySelect.PostStateMachineEventAsync(States.Static, token);
		}

		public Task PantrySelect_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _pantrySelect.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task PantrySelect_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _pantrySelect.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task PantrySelectBtn_Disabled_Async(CancellationToken token = default(CancellationToken))
		{
			return _pantrySelectBtn.PostStateMachineEventAsync(States.Disabled, token);
		}

		public Task StatesIndication_StaticIndicator_Async(CancellationToken token = default(CancellationToken))
		{
			return _statesIndication.PostStateMachineEventAsync(States.StaticIndicator, token);
		}

		public Task StatesIndication_IntroIndicator_Async(CancellationToken token = default(CancellationToken))
		{
			return _statesIndication.PostStateMachineEventAsync(States.IntroIndicator, token);
		}

		public Task StatesIndication_UpdateIndicator_Async(CancellationToken token = default(CancellationToken))
		{
			return _statesIndication.PostStateMachineEventAsync(States.UpdateIndicator, token);
		}

		public Task StatesIndication_OutroIndicator_Async(CancellationToken token = default(CancellationToken))
		{
			return _statesIndication.PostStateMachineEventAsync(States.OutroIndicator, token);
		}

		public Task TopPanelStates_DefaultPanel_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelStates.PostStateMachineEventAsync(States.DefaultPanel, token);
		}

		public Task TopPanelStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task TopPanelStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task TopPanelBgStates_IntroNeon_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelBgStates.PostStateMachineEventAsync(States.IntroNeon, token);
		}

		public Task TopPanelBgStates_StaticNeon_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelBgStates.PostStateMachineEventAsync(States.StaticNeon, token);
		}

		public Task TopPanelBgStates_OutroNeon_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelBgStates.PostStateMachineEventAsync(States.OutroNeon, token);
		}

		public Task TypeOfBtnInfo_NeonBtn_Async(CancellationToken token = default(CancellationToken))
		{
			return _typeOfBtnInfo.PostStateMachineEventAsync(States.NeonBtn, token);
		}

		public Task CookingPointsStates_Hide_Async(CancellationToken token = default(CancellationToken))
		{
			return _cookingPointsStates.PostStateMachineEventAsync(States.Hide, token);
		}

		public Task CookingPointsStates_ShowDouble_Async(CancellationToken token = default(CancellationToken))
		{
			return _cookingPointsStates.PostStateMachineEventAsync(States.ShowDouble, token);
		}

		public Task CookingPointsStates_OutroDouble_Async(CancellationToken token = default(CancellationToken))
		{
			return _cookingPointsStates.PostStateMachineEventAsync(States.OutroDouble, token);
		}

		public Task QuantityAnimation_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _quantityAnimation.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task QuantityAnimation_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _quantityAnimation.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task SpecialTimerStates_Show_Async(CancellationToken token = default(CancellationToken))
		{
			return _specialTimerStates.PostStateMachineEventAsync(States.Show, token);
		}

		public Task SpecialTimerStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _specialTimerStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task SpecialTimerStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _specialTimerStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task StorageBtnStates_IdleState_Async(CancellationToken token = default(CancellationToken))
		{
			return _storageBtnStates.PostStateMachineEventAsync(States.IdleState, token);
		}

		public Task StorageBtnStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _storageBtnStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task StorageBtnStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _storageBtnStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task BackBtnStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _backBtnStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task BackBtnStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _backBtnStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task CloseBtnStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _closeBtnStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task CloseBtnStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _closeBtnStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task TopPanelSoundStates_On_Async(CancellationToken token = default(CancellationToken))
		{
			return _topPanelSoundStates.PostStateMachineEventAsync(States.On, token);
		}

		public Task TheDish_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _theDish.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task TheDish_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _theDish.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task RightButtonAnimStates_Default_Async(CancellationToken token = default(CancellationToken))
		{
			return _rightButtonAnimStates.PostStateMachineEventAsync(States.Default, token);
		}

		public Task RightButtonAnimStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _rightButtonAnimStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task RightButtonAnimStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _rightButtonAnimStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task LeftButtonAnimStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _leftButtonAnimStates.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task LeftButtonAnimStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _leftButtonAnimStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public Task DotsStatesAnim_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			return _dotsStatesAnim.PostStateMachineEventAsync(States.Intro, token);
		}

		public Task DotsStatesAnim_Static_Async(CancellationToken token = default(CancellationToken))
		{
			return _dotsStatesAnim.PostStateMachineEventAsync(States.Static, token);
		}

		public Task DotsStatesAnim_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _dotsStatesAnim.PostStateMachineEventAsync(States.Outro, token);
		}

		/// <summary>
		/// Per-dot async events; only the flag-reveal and the disabled button event have async
		/// forms.
		/// </summary>
		public Task Dot1_CountrysFlag_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot1.PostStateMachineEventAsync(States.CountrysFlag, token);
		}

		public Task Dot1DotBTN_Dis_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot1DotBTN.PostStateMachineEventAsync(States.Dis, token);
		}

		public Task Dot2_CountrysFlag_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot2.PostStateMachineEventAsync(States.CountrysFlag, token);
		}

		public Task Dot2DotBTN_Dis_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot2DotBTN.PostStateMachineEventAsync(States.Dis, token);
		}

		public Task Dot3_CountrysFlag_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot3.PostStateMachineEventAsync(States.CountrysFlag, token);
		}

		public Task Dot3DotBTN_Dis_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot3DotBTN.PostStateMachineEventAsync(States.Dis, token);
		}

		public Task Dot4_CountrysFlag_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot4.PostStateMachineEventAsync(States.CountrysFlag, token);
		}

		public Task Dot4DotBTN_Dis_Async(CancellationToken token = default(CancellationToken))
		{
			return _dot4DotBTN.PostStateMachineEventAsync(States.Dis, token);
		}

		/// <summary>
		/// Same events as ShowDailyQuestsAsync and HideDailyQuestsAsync, but with the constants and
		/// an optional token.
		/// </summary>
		public Task DQstates_Hide_Async(CancellationToken token = default(CancellationToken))
		{
			return _dQstates.PostStateMachineEventAsync(States.Hide, token);
		}

		public Task DQstates_Show_Async(CancellationToken token = default(CancellationToken))
		{
			return _dQstates.PostStateMachineEventAsync(States.Show, token);
		}

		public Task DQstates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			return _dQstates.PostStateMachineEventAsync(States.Outro, token);
		}

		#endregion

		/// <summary>
		/// Fills every node field from the scene tree. Each lookup searches under a node found
		/// earlier in this method, so a line moved above the lookup of its parent would search
		/// through a null field. base.InitializeComponents runs only after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			// _sceneObject is the only lookup root taken from outside this method; everything else
			// descends from this node.
			_ikNode_2 = _sceneObject.FindById<ProjectionBoundsNode>("ikNode_2");
			_contentScale = _ikNode_2.FindById<BoundsLayoutElementNode>("contentScale");
			_backgroundAnimationStates = _contentScale.FindById<ControlNode>("backgroundAnimationStates");
			_pantrySelect = _contentScale.FindById<ControlNode>("pantrySelect");
			_topPanelContainer = _contentScale.FindById<ControlNode>("topPanelContainer");
			_rightButtonAnimStates = _contentScale.FindById<ControlNode>("rightButtonAnimStates");
			_leftButtonAnimStates = _contentScale.FindById<ControlNode>("leftButtonAnimStates");
			_dotsStatesAnim = _contentScale.FindById<ControlNode>("dotsStatesAnim");
			// The ids here are case-sensitive strings from the scene file; for example, the daily
			// quest node is "DQstates" while the field is _dQstates.
			_dQstates = _contentScale.FindById<ControlNode>("DQstates");
			_backgroundSoundsStates = _contentScale.FindById<ControlNode>("backgroundSoundsStates");
			_backgroundContainer = _backgroundAnimationStates.FindById<ContainerNode>("backgroundContainer");
			_dimmerStates = _backgroundAnimationStates.FindById<ControlNode>("dimmerStates");
			_pageContentContainer = _backgroundAnimationStates.FindById<ContainerNode>("pageContentContainer");
			_tipJarStates = _backgroundAnimationStates.FindById<ControlNode>("tipJarStates");
			_pantrySelectBtn = _pantrySelect.FindById<ButtonNode>("pantrySelectBtn");
			_topPanelStates = _topPanelContainer.FindById<ControlNode>("topPanelStates");
			_quantityAnimation = _topPanelContainer.FindById<ControlNode>("quantityAnimation");
			_specialTimerStates = _topPanelContainer.FindById<ControlNode>("specialTimerStates");
			_storageBtn = _topPanelContainer.FindById<ButtonNode>("storageBtn");
			_backBtnStates = _topPanelContainer.FindById<ControlNode>("backBtnStates");
			_closeBtnStates = _topPanelContainer.FindById<ControlNode>("closeBtnStates");
			_topPanelSoundStates = _topPanelContainer.FindById<ControlNode>("topPanelSoundStates");
			_theDish = _topPanelContainer.FindById<ControlNode>("theDish");
			_rightBtnStates = _rightButtonAnimStates.FindById<ControlNode>("rightBtnStates");
			_leftBtnStates = _leftButtonAnimStates.FindById<ControlNode>("leftBtnStates");
			_dot1 = _dotsStatesAnim.FindById<ControlNode>("dot1");
			_dot2 = _dotsStatesAnim.FindById<ControlNode>("dot2");
			_dot3 = _dotsStatesAnim.FindById<ControlNode>("dot3");
			_dot4 = _dotsStatesAnim.FindById<ControlNode>("dot4");
			_dQContainer = _dQstates.FindById<LinearLayoutGroupNode>("DQContainer");
			_popupBackStates = _tipJarStates.FindById<ControlNode>("popupBackStates");
			_jarFillingStates = _tipJarStates.FindById<ControlNode>("jarFillingStates");
			_timerJarStates = _tipJarStates.FindById<ControlNode>("timerJarStates");
			_fillingCoinsStates = _tipJarStates.FindById<ControlNode>("fillingCoinsStates");
			_jarBtn = _tipJarStates.FindById<ButtonNode>("jarBtn");
			_jarToolTip = _tipJarStates.FindById<ControlNode>("jarToolTip");
			// The indicator is found under the pantry select button, so that button must be found
			// first.
			_statesIndication = _pantrySelectBtn.FindById<ControlNode>("statesIndication");
			_topPanelBoard = _topPanelStates.FindById<BoundsLayoutElementNode>("topPanelBoard");
			_rewardsContainerStates = _topPanelStates.FindById<ControlNode>("rewardsContainerStates");
			_promoStates = _topPanelStates.FindById<ControlNode>("promoStates");
			_progressBarBgType = _topPanelStates.FindById<ControlNode>("progressBarBgType");
			_progressBarHolder = _topPanelStates.FindById<RenderStatesNode>("progressBarHolder");
			_quantityGroupStates = _quantityAnimation.FindById<ControlNode>("quantityGroupStates");
			_specialTimer = _specialTimerStates.FindById<ContainerNode>("specialTimer");
			_storageBtnStates = _storageBtn.FindById<ControlNode>("storageBtnStates");
			_backBtn = _backBtnStates.FindById<ButtonNode>("backBtn");
			// The close button's id is "CloseBtn" with a capital letter, unlike the other button
			// ids.
			_closeBtn = _closeBtnStates.FindById<ButtonNode>("CloseBtn");
			_smallDishHolder = _theDish.FindById<ContainerNode>("smallDishHolder");
			_rightBtn = _rightBtnStates.FindById<ButtonNode>("rightBtn");
			_leftBtn = _leftBtnStates.FindById<ButtonNode>("leftBtn");
			// All four dots use the child id "DotBTN" and the child id "flags"; searching from
			// each dot's own node is what keeps the four buttons and four flag nodes apart.
			_dot1DotBTN = _dot1.FindById<ButtonNode>("DotBTN");
			_dot2DotBTN = _dot2.FindById<ButtonNode>("DotBTN");
			_dot3DotBTN = _dot3.FindById<ButtonNode>("DotBTN");
			_dot4DotBTN = _dot4.FindById<ButtonNode>("DotBTN");
			_dot1flags = _dot1.FindById<ControlNode>("flags");
			_dot2flags = _dot2.FindById<ControlNode>("flags");
			_dot3flags = _dot3.FindById<ControlNode>("flags");
			_dot4flags = _dot4.FindById<ControlNode>("flags");
			_hour = _timerJarStates.FindById<BitmapTextNode>("hour");
			_minutes = _timerJarStates.FindById<BitmapTextNode>("minutes");
			_seconds = _timerJarStates.FindById<BitmapTextNode>("seconds");
			_days = _timerJarStates.FindById<BitmapTextNode>("days");
			_downText = _jarToolTip.FindById<BitmapTextNode>("downText");
			_topText = _jarToolTip.FindById<BitmapTextNode>("topText");
			_valueTxt = _statesIndication.FindById<BitmapTextNode>("valueTxt");
			_topPanelBgStates = _topPanelBoard.FindById<ControlNode>("topPanelBgStates");
			_infoBtn = _topPanelBoard.FindById<ButtonNode>("infoBtn");
			_cookingPointsStates = _topPanelBoard.FindById<ControlNode>("CookingPointsStates");
			_rewardPlaceholder = _rewardsContainerStates.FindById<ContainerNode>("rewardPlaceholder");
			_craftedDishesAmount = _quantityGroupStates.FindById<ContainerNode>("craftedDishesAmount");
			_timer = _specialTimer.FindById<MultilineBitmapTextNode>("timer");
			// FindAllById collects every sprite with the given coin id under the jar filling node,
			// not just the first.
			_jarFillingStatescoin8 = _jarFillingStates.FindAllById<SpriteNode>("coin8");
			_jarFillingStatescoin1 = _jarFillingStates.FindAllById<SpriteNode>("coin1");
			_jarFillingStatescoin3 = _jarFillingStates.FindAllById<SpriteNode>("coin3");
			_jarFillingStatescoin4 = _jarFillingStates.FindAllById<SpriteNode>("coin4");
			_jarFillingStatescoin14 = _jarFillingStates.FindAllById<SpriteNode>("coin14");
			_jarFillingStatescoin2 = _jarFillingStates.FindAllById<SpriteNode>("coin2");
			_jarFillingStatescoin5 = _jarFillingStates.FindAllById<SpriteNode>("coin5");
			_jarFillingStatescoin12 = _jarFillingStates.FindAllById<SpriteNode>("coin12");
			_jarFillingStatescoin9 = _jarFillingStates.FindAllById<SpriteNode>("coin9");
			_jarFillingStatescoin6 = _jarFillingStates.FindAllById<SpriteNode>("coin6");
			_typeOfBtnInfo = _infoBtn.FindById<ControlNode>("typeOfBtnInfo");
			_textLineBottom = _cookingPointsStates.FindById<BitmapTextNode>("textLineBottom");
			_textLineTop = _cookingPointsStates.FindById<BitmapTextNode>("textLineTop");
			_textLineBottomDouble = _cookingPointsStates.FindById<BitmapTextNode>("textLineBottomDouble");
			_textLineTopDouble = _cookingPointsStates.FindById<BitmapTextNode>("textLineTopDouble");
			_craftedDishesCount = _craftedDishesAmount.FindById<BitmapTextNode>("craftedDishesCount");
			_totalDishesCount = _craftedDishesAmount.FindById<BitmapTextNode>("totalDishesCount");
			// Called last, so anything the base class does during its own component setup can
			// already rely on the fields above.
			base.InitializeComponents();
		}
		/// <summary>
		/// Event names sent to the scene's state machines; the values are passed verbatim, so they
		/// must match the names defined in the scene file, including case and spelling.
		/// </summary>
		public static class States
	{
		public const string Default = "default";
		public const string Intro = "intro";
		public const string Outro = "outro";
		public const string Empty = "empty";
		public const string ShowDimmer = "showDimmer";
		public const string StaticDimmer = "staticDimmer";
		public const string OutroDimmer = "outroDimmer";

		public const string ShowJar = "showJar";

		/// <summary>
		/// The N prefix only gives the percentage names valid C# identifiers; the sent values start
		/// with the digit.
		/// </summary>
		public const string N0percent = "0percent";
		public const string N20percent = "20percent";
		public const string N20percentStatic = "20percentStatic";
		public const string N20percentLoop = "20percentLoop";
		public const string N40percent = "40percent";
		public const string N40percentStatic = "40percentStatic";
		public const string N40percentLoop = "40percentLoop";
		public const string N60percent = "60percent";
		public const string N60percentStatic = "60percentStatic";
		public const string N60percentLoop = "60percentLoop";
		public const string N80percent = "80percent";
		public const string N80percentStatic = "80percentStatic";
		public const string N80percentLoop = "80percentLoop";
		public const string N100percentStatic = "100percentStatic";

		public const string Hours = "hours";
		public const string Days = "days";

		public const string Show = "show";

		public const string Up = "up";

		public const string Hide = "hide";

		public const string Static = "static";
		public const string Disabled = "disabled";

		public const string StaticIndicator = "staticIndicator";
		public const string IntroIndicator = "introIndicator";
		public const string UpdateIndicator = "updateIndicator";
		public const string OutroIndicator = "outroIndicator";

		public const string DefaultPanel = "defaultPanel";
		public const string IntroNeon = "introNeon";
		public const string StaticNeon = "staticNeon";
		public const string OutroNeon = "outroNeon";
		public const string NeonBtn = "neonBtn";

		public const string ShowDouble = "showDouble";
		public const string OutroDouble = "outroDouble";

		/// <summary>
		/// Holds "deafult" as its value, a different string from Default's "default"; only
		/// ProgressBarBgType_Deafult sends it.
		/// </summary>
		public const string Deafult = "deafult";
		public const string NeonBG = "neonBG";

		public const string IdleState = "idleState";

		public const string On = "on";
		public const string Enabled = "enabled";

		/// <summary>
		/// The value uses an underscore, "countrys_flag", unlike the camel-case values around it.
		/// </summary>
		public const string CountrysFlag = "countrys_flag";
		public const string Dis = "dis";

		/// <summary>
		/// Flag values for the dot nodes; the first six are capitalized and the last four are
		/// lower-case camel case, and the sound events reuse the last four.
		/// </summary>
		public const string Mexican = "Mexican";
		public const string Mediterranean = "Mediterranean";
		public const string Japanese = "Japanese";
		public const string French = "French";
		public const string American = "American";
		public const string Italian = "Italian";
		public const string Deserts = "Deserts";
		public const string Sandwiches = "sandwiches";
		public const string Soups = "soups";
		public const string HotDesserts = "hotDesserts";
		public const string Stews = "stews";

		/// <summary>
		/// Sound event values used only by _backgroundSoundsStates; IndianSound has no matching
		/// flag constant.
		/// </summary>
		public const string AmericanSound = "americanSound";
		public const string MexicanSound = "mexicanSound";
		public const string MediteranSound = "mediteranSound";
		public const string ItalianSound = "italianSound";
		public const string IndianSound = "indianSound";
		public const string JapaneseSound = "japaneseSound";
		public const string FrenchSound = "frenchSound";
		public const string DessertsSound = "dessertsSound";
		public const string SpecialSound = "specialSound";
	}
	}
}
