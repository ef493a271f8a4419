/*
 * Subclasses supply the scene nodes, state actions and animations through abstract members, while
 * this class keeps the shared flow. Initialize stores the dependencies and lets the subclass
 * choose and fill its state. A click on the optional show button runs the pressed and available
 * states, then a toaster. One cancellation source tied to the control's lifetime cancels a running
 * toaster and a pending special-item load on dispose, and a flag keeps toasters from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Challenges;
using Slots.Common.CoinsFormating;
using Slots.Common.Events.Challenges;
using Slots.Common.Screen;
using ZALVETIA.Common.Model.Challenges;
using ZALVETIA.Common.UI.UserInterface.Challenges;

namespace ZALVETIA.Common.UserInterface.Challenges
{
	/// <summary>
	/// The challenge indicator shown in the lobby or on a machine: a progress badge for the challenge's mission,
	/// a toaster with the mission's progress (opened by pressing the indicator, or when a mission completes) and,
	/// when the challenge rewards a chest, the chest's special item with its rarity.
	/// The scene's nodes and states are the subclass's.
	/// </summary>
	public abstract class ChallengeIndicatorScreenBase : UiControl
	{
		/// <summary>
		/// Canceled and then disposed in Dispose; every toaster and special-item load started by
		/// this class is linked to it.
		/// </summary>
		private readonly CancellationTokenSource _lifetime = new CancellationTokenSource();
		/// <summary>
		/// Optional loader for the chest's special item; when it is null, no item is added.
		/// </summary>
		private Func<CancellationToken, Task<LayoutElementUiControl>> _albumSpecialItemFunc;
		/// <summary>
		/// Set once a loaded item is attached; while it is non-null, no further load starts.
		/// </summary>
		private LayoutElementUiControl _specialItem;
		/// <summary>
		/// True while ShowToasterInternalAsync runs; during that time, clicks on the indicator also
		/// do nothing.
		/// </summary>
		private bool _toasterShown;

		protected IChallengesImageManager _challengesImageManager;
		protected ChallengeInfo _challengeInfo;
		protected IndicatorMode _indicatorMode;
		protected IEventAggregator _eventAggregator;

		protected ChallengeIndicatorScreenBase(ContainerNode node) : base(node)
		{
		}

		protected void Initialize(IChallengesImageManager challengesImageManager, ChallengeInfo challengeInfo,
			IndicatorMode indicatorMode, IEventAggregator eventAggregator,
			Func<CancellationToken, Task<LayoutElementUiControl>> albumSpecialItemFunc)
		{
			_challengesImageManager = challengesImageManager;
			_challengeInfo = challengeInfo;
			_indicatorMode = indicatorMode;
			_eventAggregator = eventAggregator;
			_albumSpecialItemFunc = albumSpecialItemFunc;

			// The subclass chooses its layout by challenge type before InitState fills it from the
			// same info; a null challengeInfo throws here.
			SwitchState(challengeInfo.Type);
			InitState(challengeInfo);
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// The button is optional; Dispose removes the handler under the same null check.
			if (IndicatorShowButton != null)
			{
				IndicatorShowButton.Clicked += OnIndicatorClicked;
			}
		}

		public abstract IChallengesCoinsFormatStrategyFactory CoinsFormatStrategyFactory { get; }
		public abstract WidgetNode Indicator { get; }
		protected abstract ProgressBarNode ProgressBar { get; }
		protected abstract BitmapTextNode TextMissionCompete { get; }
		protected abstract ContainerNode IconHolder { get; }
		protected abstract BitmapTextNode Coins { get; }
		protected abstract ControlNode IndicatorStates { get; }
		protected abstract ProgressBarNode ProgressBadgeChangeAnim { get; }
		protected abstract ButtonNode IndicatorShowButton { get; }
		protected abstract LinearLayoutGroupNode SpecialItemsHolder { get; }
		protected abstract Action SpecialItemSingleState { get; }
		protected abstract Action SpecialItemMultiState { get; }
		protected abstract Dictionary<int, Action> SpecialItemRarityStates { get; }

		public abstract Task HideAsync(CancellationToken token);
		public abstract bool ShowTooltip();
		public abstract void UpdateIndicatorProgress(UpdateIndicatorProgressEvent message);
		public abstract Task ShowMissionCompletedToasterAsync(ChallengeInfo challengeInfo, ChallengeMission challengeMission,
			int completedMissions, CancellationToken token);

		protected abstract Task SwipeIndicatorInternalAsync(bool hide, CancellationToken token);
		protected abstract void IndicatorPressedOnState();
		protected abstract void IndicatorPressedOffState();
		protected abstract Task ShowToasterAsync(CancellationToken token);
		protected abstract void SwitchState(ChallengeType challengeType);
		protected abstract void InitState(ChallengeInfo challengeInfo);
		protected abstract void SetToasterData(ChallengeMission missionInfo);
		protected abstract void InitChallengeAvailableState(ChallengeType type);
		protected abstract void UpdateIndicatorProgress(ChallengeMission missionInfo);

		public virtual void ShowAsync(CancellationToken cancellationToken)
		{
			Visible = true;
		}

		public Task SwipeIndicatorAsync(bool hide, CancellationToken token)
		{
			return SwipeIndicatorInternalAsync(hide, token);
		}

		protected void UpdateProgress(float progress)
		{
			// ProgressBar is required; the badge animation is optional and, when present, gets the
			// same value.
			ProgressBar.Numeric.Value = progress;
			if (ProgressBadgeChangeAnim != null)
			{
				ProgressBadgeChangeAnim.Numeric.Value = progress;
			}
		}

		protected void InitToasterInfo(ChallengeMission missionInfo)
		{
			SetToasterData(missionInfo);
		}

		/// <summary>Shows the toaster once at a time; a toaster asked for while one shows is not queued.</summary>
		protected async Task ShowToasterInternalAsync(CancellationToken token)
		{
			if (_toasterShown)
			{
				return;
			}
			_toasterShown = true;
			try
			{
				// Linked so that either the caller's token or the control's disposal cancels the
				// toaster; the linked source is disposed when the toaster ends.
				using (var linked = CancellationTokenSource.CreateLinkedTokenSource(token, _lifetime.Token))
				{
					await ShowToasterAsync(linked.Token);
				}
			}
			finally
			{
				// Reset even when the toaster throws or is canceled, so the next request can show
				// one.
				_toasterShown = false;
			}
		}

		/// <summary>The chest that the challenge rewards: its special item in the holder, its rarity and its item count.</summary>
		protected void DisplayChestIndication(ChallengeInfo challengeInfo)
		{
			var chestInfo = challengeInfo.Reward?.ChestInfo;
			if (chestInfo == null)
			{
				return;
			}

			// A rareness with no entry in the map sets no rarity state. Next, a count above 1
			// picks the multi state and any other count, including 0, picks the single state; a
			// null state action is skipped.
			if (SpecialItemRarityStates.TryGetValue(chestInfo.Rareness, out var rarityState))
			{
				rarityState();
			}
			(chestInfo.Count > 1 ? SpecialItemMultiState : SpecialItemSingleState)?.Invoke();

			// Started without awaiting, on the lifetime token, and only while no item is attached.
			if (_albumSpecialItemFunc != null && SpecialItemsHolder != null && _specialItem == null)
			{
				_ = AddSpecialItemAsync(_lifetime.Token);
			}
		}

		private async Task AddSpecialItemAsync(CancellationToken token)
		{
			var specialItem = await _albumSpecialItemFunc(token);
			// When the load finishes after the control was disposed, the item is disposed instead
			// of being attached.
			if (specialItem == null || token.IsCancellationRequested)
			{
				specialItem?.Dispose();
				return;
			}
			_specialItem = specialItem;
			SpecialItemsHolder.AddLayoutElementAsChild(specialItem);
		}

		private void OnIndicatorClicked()
		{
			// Clicks before Initialize, or while a toaster shows, are ignored.
			if (_challengeInfo == null || _toasterShown)
			{
				return;
			}
			IndicatorPressedOnState();
			InitChallengeAvailableState(_challengeInfo.Type);
			_ = ShowToasterInternalAsync(_lifetime.Token);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (IndicatorShowButton != null)
				{
					IndicatorShowButton.Clicked -= OnIndicatorClicked;
				}
				// Canceling first stops pending toasters and loads before the source is disposed.
				_lifetime.Cancel();
				_lifetime.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
