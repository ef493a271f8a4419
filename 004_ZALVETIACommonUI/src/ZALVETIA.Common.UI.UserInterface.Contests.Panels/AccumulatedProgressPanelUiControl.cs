/*
 * Drives a panel that shows accumulated progress as an animated bar, along with a countdown, an
 * extra-spins count and tooltips, and raises events for its buttons. UpdateProgressAsync stores
 * the target fraction, links the caller's token with the panel's own and starts the item-appear
 * animation. It returns a task that the "starsAnimEnd" event completes; before that,
 * "starsFilledProgressBar" moves the bar to the stored value. ShowResetBarAnimationAsync chains a
 * full fill, a lightning effect, a drop to the minimum and a refill with the remainder. Dispose
 * cancels the shared token, which stops pending animations.
 */
namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
    using global::ZALVETIA.Common.UI.UserInterface.Contests.Panels.Maze;
    using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Slots.Common;
	using Slots.Common.Helpers;
	using Slots.Common.Scene.Resources;
	using System;
	using System.Globalization;
	using System.Threading;
	using System.Threading.Tasks;
	using XLog;
    using Monosyne;
	using Monosyne.Input;
	using Monosyne.Scene.V3.Widgets;
	using Slots.Common.Screen;
	using Math = System.Math;
	using TaskCompletionSource = Slots.Common.TaskCompletionSource;

	[DynamicSceneResource("{ReadySetShowMaze}/ProgressionPanel/progressionPanel.object")]
	public partial class AccumulatedProgressPanelUiControl : UiControl, ILeftSideGamePanelUiControl
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AccumulatedProgressPanelUiControl));

		private const int ProgressAnimationDuration = 500;
		private const int ProgressResetAnimationDuration = 300;
		private const int InfoTooltipShowDelayMs = 6000;

		/// <summary>
		/// One-shot timer that closes whichever tooltip is open after six seconds; a touch anywhere
		/// closes it sooner.
		/// </summary>
		private readonly GameTimer _infoTooltipTimer = new GameTimer(InfoTooltipShowDelayMs, GameTimer.TimerMode.Oneshot);
		/// <summary>
		/// Replaced on every UpdateProgressAsync call and null before the first one, so the
		/// animation helpers that read it need that call to have happened.
		/// </summary>
		private CancellationTokenSource _linkedCts;
		private readonly CancellationTokenSource _cts = new CancellationTokenSource();

		/// <summary>
		/// Target fraction of the bar. The displayed value only catches up when an animation or
		/// SetInitialProgressBarState runs.
		/// </summary>
		private float _currentProgress;

		private bool _isDisabledMode;
		private long _minBetValue;

		private AccumulatedItemAppearUiControl _itemAppearAnimation;
		private TaskCompletionSource _progressAnimationTcs;

		public event Action BtnGoToBoardClicked;
		public event Action BtnShowOfferClicked;
		public event Action BtnTutorialClicked;

		public bool IsProgressAnimation { get; private set; }
		public bool IsResetBarAnimation { get; private set; }

		public AccumulatedProgressPanelUiControl(ContainerNode rootNode) : base(rootNode) {}

		public float Offset => BoundingRect.Width;
		public bool IsDisabledMode => _isDisabledMode;
		public float ProgressBarMaxValue => _progressBar.Numeric.Max;

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_btnGoToBoard.Clicked += GoToBoardEventInvoke;
			_btnGoToBuyMore.Clicked += () => BtnShowOfferClicked?.Invoke();
			// The collect animation's state machine raises these events: the first starts the bar
			// fill, and the second ends the progress cycle.
			_itemCollect.EventFilters.Add(new EventFilterByEventName("starsFilledProgressBar", async () => await AnimateProgressBarAsync()));
			_itemCollect.EventFilters.Add(new EventFilterByEventName("starsAnimEnd", () =>
			{
				IsProgressAnimation = false;
				// TrySetResult tolerates a repeated end event after the task has already
				// completed.
				_progressAnimationTcs.TrySetResult();
			}));
			_btn_info.Clicked += () => BtnTutorialClicked?.Invoke();
		}

		public void SetItemAppear(AccumulatedItemAppearUiControl itemAppearAnimation)
		{
			// When an item starts appearing, the collect animation is switched on, which later
			// raises the filters set up in OnInitialize.
			itemAppearAnimation.ItemAnimationStarted += async () => await ProgressItemCollectAsync();
			_itemAppearAnimation = itemAppearAnimation;
		}

		public void SetInitialProgressBarState()
		{
			_progressBar.Numeric.Value = _currentProgress;
		}

		public void StopAnimations()
		{
			IsProgressAnimation = false;
			IsResetBarAnimation = false;
		}

		private async Task AnimateProgressBarAsync()
		{
			// After cancellation the bar keeps its old value and no shimmer plays.
			if (_linkedCts.IsCancellationRequested)
			{
				return;
			}
			// Animates from the value currently displayed to _currentProgress over 500 ms.
			var a = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, _currentProgress, ProgressAnimationDuration);
			await _progressBar.StartActionAsync(a, _linkedCts.Token);
			ProgressBarshimer_Start();
		}

		private Task ProgressItemCollectAsync()
		{
			// Draws the collecting item above every sibling.
			_itemCollect.DrawOrder = int.MaxValue;
			return _itemCollect.PostStateMachineEventAsync("on", _linkedCts.Token);
		}

		public async Task ShowResetBarAnimationAsync(double target, double remainder, int spinsCount, bool showAccumulateSpinsTooltip, CancellationToken cancellationToken)
		{
			try
			{
				IsResetBarAnimation = true;
				// Runs a normal update to a full bar and waits for the stars animation to end
				// before the reset begins.
				await UpdateProgressAsync(1, cancellationToken);
				// Read after UpdateProgressAsync because that call replaces _linkedCts.
				var token = _linkedCts.Token;
				SetProgress(ProgressBarMaxValue);
				GameProgress_FullBar();
				await _lightning.PostStateMachineEventAsync("start", token).WithCancellation(token);
				GameProgress_Active();
				SetProgress(_progressBar.Numeric.Min);
				var a = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, _currentProgress, ProgressResetAnimationDuration);
				await _progressBar.StartActionAsync(a, token).WithCancellation(token);
				SetExtraWheelsCount(spinsCount);
				// For example, target 200 and remainder 50 give 0.25; a target of 0 gives 0
				// instead of dividing by zero.
				SetProgress(target > 0 ? remainder / target : 0);
				if (showAccumulateSpinsTooltip)
				{
					ShowInfoTooltip(true);
				}

				// The bar only refills when a remainder exists; otherwise only the spins counter
				// animates.
				if (_currentProgress > 0)
				{
					await Task.WhenAll(IncreaseSpinsAmountAsync(), AnimateProgressBarAsync());
				}
				else
				{
					await IncreaseSpinsAmountAsync();
				}
				GameProgress_Active();
				IsResetBarAnimation = false;
			}
			catch (OperationCanceledException)
			{
				// Cancellation restores the active look and clears the flag; other exceptions
				// propagate with the flag still set.
				GameProgress_Active();
				IsResetBarAnimation = false;
			}
		}

		private Task IncreaseSpinsAmountAsync()
		{
			return _wheelsQuantity.PostStateMachineEventAsync("increase", _linkedCts.Token);
		}

		private void GoToBoardEventInvoke()
		{
			BtnGoToBoardClicked?.Invoke();
		}

		private void OnInfoTooltipTimerElapsed()
		{
			StopTooltipTimer();
			if (_infoTooltip.IsInState(States.Show))
			{
				InfoTooltip_Hide();
			}
			if (_tooltip_bet.IsInState(States.Show))
			{
				TooltipBet_Hide();
			}
			if (_tooltip_collectWeels.IsInState(States.Show))
			{
				TooltipCollectWeels_Hide();
			}
		}

		/// <summary>
		/// Only stores the value; the bar does not move.
		/// </summary>
		public void SetProgress(double progress)
		{
			_currentProgress = (float) progress;
		}

		public void UpdateTimer(TimeSpan timeSpan)
		{
			// Negative spans are ignored.
			if (timeSpan.TotalDays < 0)
			{
				return;
			}
			// Under a day, a span of 5h 3m 9s shows "05", "03", "09". A zero span fails TotalHours
			// > 0 and falls through to the days view as "0 DAY".
			if (timeSpan.Days == 0 && timeSpan.TotalHours > 0)
			{
				Timer_Hours();
				_txtHours.TextRenderer.Text = $"{timeSpan.Hours:00}";
				_txtMinutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
				_txtSeconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";
				return;
			}
			Timer_Days();
			// 1.2 days rounds up to "2 DAYS"; exactly 1.0 shows "1 DAY".
			var daysLeft = timeSpan.TotalDays;
			_txtDays.TextRenderer.Text = Math.Ceiling(daysLeft).ToString(CultureInfo.InvariantCulture) + (daysLeft > 1 ? " DAYS" : " DAY");
		}

		public void HideExtraWheelsCount()
		{
			_wheelQuantity.TextLineRenderer.Text = string.Empty;
		}

		public void UpdateProgressWithoutAnimation(double progress)
		{
			SetProgress(progress);
			SetInitialProgressBarState();
			// A value of 1 or more shows the full-bar state instead of the active one.
			if (progress >= 1)
			{
				GameProgress_FullBar();
				return;
			}
			GameProgress_Active();
		}

		public Task UpdateProgressAsync(double progress, CancellationToken cancellationToken)
		{
			IsProgressAnimation = true;
			_progressAnimationTcs = new TaskCompletionSource();
			SetProgress(progress);
			SetLinkedCts(cancellationToken);
			// Logs only when the new target is ahead of the displayed value.
			if (_currentProgress > _progressBar.Numeric.Value)
			{
				Log.Info($"{nameof(UpdateProgressAsync)} : Progress updated to currentValue = {progress}");
			}
			_itemAppearAnimation.ProgressUpdatedAnimation_On();
			return _progressAnimationTcs.Task;
		}

		public void DisableFullProgressbarState()
		{
			GameProgress_Active();
		}

		public void ShowInfoTooltip(bool isAccumulateSpins = false)
		{
			// Closing first also unsubscribes the timer and touch handlers, so repeated calls do
			// not stack subscriptions.
			OnInfoTooltipTimerElapsed();
			if (isAccumulateSpins)
			{
				TooltipCollectWeels_Show();
			}
			else if (_isDisabledMode)
			{
				TooltipBet_Show();
				// Shows the minimum bet needed to enable the panel.
				_txt.TextRenderer.Text = _minBetValue.ToCommaSeparatedString();
			}
			else
			{
				InfoTooltip_Show();
			}
			_infoTooltipTimer.Elapsed += OnInfoTooltipTimerElapsed;
			_infoTooltipTimer.Start();
			Game.Platform.TouchPanel.Down += OnTouchAnywhere;
		}

		private void OnTouchAnywhere(Touch _)
		{
			OnInfoTooltipTimerElapsed();
		}

		private void StopTooltipTimer()
		{
			Game.Platform.TouchPanel.Down -= OnTouchAnywhere;
			if (_infoTooltipTimer != null)
			{
				_infoTooltipTimer.Stop();
				_infoTooltipTimer.Elapsed -= OnInfoTooltipTimerElapsed;
			}
		}

		public void SetEnabledPanelMode()
		{
			_isDisabledMode = false;
			GameProgress_Active();
			BtnGoToBoard_Up();
			ShowInfoTooltip();
		}

		public void SetDisabledPanelMode(long betValue)
		{
			_minBetValue = betValue;
			_isDisabledMode = true;
			GameProgress_Disabled();
			BtnGoToBoard_Dis();
		}

		public void InitializeTutorialButton()
		{
			_btn_info.Hidden = false;
		}

		public void SetExtraWheelsCount(int count)
		{
			_wheelQuantity.TextLineRenderer.Text = count.ToString();
			// A positive count switches the button to play; zero or a negative count switches it
			// to buy.
			if (count > 0)
			{
				ButtonStates_GoPlay();
			}
			else
			{
				ButtonStates_Buy();
			}
		}

		private void SetLinkedCts(CancellationToken cancellationToken)
		{
			// The previous linked source is disposed before being replaced so it is not left
			// allocated.
			_linkedCts?.Dispose();
			_linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _cts.Token);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				StopTooltipTimer();
				// Cancelling _cts cancels every linked token, ending any animation still awaiting
				// it.
				_cts.Cancel();
				_cts.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
