/*
 * Drives per-bet spin progress for this slot. It keeps a model of progress keyed by bet value and
 * drives the panel bar, the sticky reel icons, the bee fly and counter animations, and the prize
 * popup. SetBetStateAsync switches to a bet and redraws without fly animations. UpdateStateAsync
 * runs after a spin: it animates, and when the bet's progress is complete it creates sticky tall
 * icons and substitutes icons (outside bonus responses), then clears that bet's progress.
 * UpdateModel rebuilds the model entries from the progress-by-bet data.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Progress;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Log = XLog.LogManager;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
	public class Slot343SpinProgressController : ISlot261SpinProgressController, 
		IListener<ProgressBarSelectionPopupClosed>,
		IDisposable
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Slot343ProgressComponent");

		private const string BeeCounterFlyId = "bee_fly_counter_anim";
		private const string CounterContainerId = "counter_container";
		private const string CounterTxtId = "progressive_counter_txt";

		/// <summary>
		/// Formatted with a reel index; reel 2 gives "bee_fly_count_2", looked up under the bee fly
		/// node.
		/// </summary>
		private const string FlyCounter = "bee_fly_count_{0}";
		
		/// <summary>
		/// Pause passed to GameTimer.Wait after sticky icons have been placed on the reels.
		/// </summary>
		private const int WaitTime = 500;
		/// <summary>
		/// Denominator of the counter text, as in "3/10".
		/// </summary>
		private const int PrizeNo = 10;
		
		/// <summary>
		/// Lazy lookups defer the scene searches until a node is first used.
		/// </summary>
		private readonly Lazy<AbstractTextRendererNode> _counterTxt;
		private readonly Lazy<ControlNode> _beeFlyObject;
		private readonly Lazy<AbstractNode> _counterContainer;
		
		private readonly IFramePulse _framePulse;
		
		/// <summary>
		/// Read on every access, so it always follows the stage that is current at that moment.
		/// </summary>
		private CancellationToken StageToken => _stageHolder.CurrentStage.StageCancellationToken;
		
		private readonly Slot343SpinProgressModel _model;
		private readonly ISlot261SpinProgressPanelController _panelController;
		private readonly IProgressByBetDataProvider _progressByBetDataProvider;
		private readonly Slot309ProgressIconsProvider _progressIconsProvider;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly Slot309SpinReelProgressController _spinReelProgressController;
		private readonly IStageHolder _stageHolder;
		private readonly Slot309IconsSubstituter _substituter;
		private readonly Slot309TallStickyIconsController _tallStickyIconsController;
		private readonly IEventAggregator _eventAggregator;
		private readonly IProgressBarSizeCalculator _progressBarSizeCalculator;
		private readonly Slot343IconModifier _iconModifier;
		private readonly Slot343ProgressPopupController _popupProgressController;
		
		/// <summary>
		/// Key into _model for the active bet. It is set only by SetBetStateAsync.
		/// </summary>
		private double _currentBetValue;
		
		public Slot343SpinProgressController(
			ISlot261SpinProgressPanelController panelController,
			IProgressByBetDataProvider progressDataProvider,
			Slot309SpinReelProgressController spinReelProgressController,
			Slot309TallStickyIconsController tallStickyIconsController,
			Slot309ProgressIconsProvider progressIconsProvider,
			Slot309IconsSubstituter substituter,
			IEventAggregator eventAggregator,
			IProgressModelSizeProvider modelSizeProvider,
			IProgressBarSizeCalculator progressBarSizeCalculator,
			Slot343IconModifier iconModifier,
			IResponseProvider<SpinResponse> responseProvider,
			ISlotSceneProvider slotSceneProvider,
			Slot343ProgressPopupController popupProgressController,
			IStageHolder stageHolder,
			IFramePulse framePulse)
		{
			_panelController = panelController;
			_progressByBetDataProvider = progressDataProvider;
			_spinReelProgressController = spinReelProgressController;
			_tallStickyIconsController = tallStickyIconsController;
			_progressIconsProvider = progressIconsProvider;
			_substituter = substituter;
			_eventAggregator = eventAggregator;
			_progressBarSizeCalculator = progressBarSizeCalculator;
			_iconModifier = iconModifier;
			_responseProvider = responseProvider;
			_popupProgressController = popupProgressController;
			_stageHolder = stageHolder;
			_framePulse = framePulse;
			
			// Registered here and removed in Dispose.
			_eventAggregator.AddListener(this);
			
			_model = new Slot343SpinProgressModel(modelSizeProvider.Size());
			_counterTxt = new Lazy<AbstractTextRendererNode>(
				() => slotSceneProvider.SlotScene.FindById<AbstractTextRendererNode>(CounterTxtId));
			_counterContainer = new Lazy<AbstractNode>(
				() => slotSceneProvider.SlotScene.FindById<AbstractNode>(CounterContainerId));
			_beeFlyObject = new Lazy<ControlNode>(() =>
				slotSceneProvider.SlotScene.FindById<ControlNode>(BeeCounterFlyId));
		}

		public async Task CreateStickyIconsAsync(CancellationToken token)
		{
			await _tallStickyIconsController.CreateStickyTallIconsAsync(token).WithCancellation(token);
			await _tallStickyIconsController.RunAnimationAsync("default", token).WithCancellation(token);
		}
		
		private async Task UpdateProgressAsync(bool isBetChanged, CancellationToken token, bool isFS = false)
		{
			try
			{
				// During free spins the whole redraw is skipped, including the panel and reels.
				if (isFS) return;
				
				var spinProgressItemModel = _model.Get(_currentBetValue);
				var isCompleted = _model.IsCompleted(_currentBetValue);
				
				_panelController.UpdateProgress(spinProgressItemModel.ProgressValue);
				
				await _spinReelProgressController.SetReelsByBetProgressAsync(spinProgressItemModel.StickyIndexes,
					spinProgressItemModel.BetValue, isBetChanged, isCompleted, token);

				// The pause applies only when there are sticky indexes to show.
				if (spinProgressItemModel.StickyIndexes.Count > 0)
				{
					await GameTimer.Wait(WaitTime, _framePulse, token);
				}
				
				var currentItems = _responseProvider.Current.GetProgressivePrizesFeature();

				// Previous is null when there is no earlier response; in that case the counter
				// text and the popup are skipped below.
				var prevItems = _responseProvider.Previous?.GetProgressivePrizesFeature();
				
				if (!isBetChanged)
				{
					// The per-reel fly animations are posted without being awaited, but the
					// counter container animation is awaited. Both run only for spin updates, not
					// bet changes.
					foreach (var indices in spinProgressItemModel.StickyIndexes)
					{
						_beeFlyObject.Value.FindById<ControlNode>(string.Format(FlyCounter, indices.Reel))
							.PostStateMachineEventAsync("anim", StageToken);
					}

					if (spinProgressItemModel.StickyIndexes.Count > 0)
					{
						await _counterContainer.Value.PostStateMachineEventAsync("anim", StageToken);
					}
				}

				if (prevItems != null)
				{
					// The counter updates when the prize list grew or the previous list already
					// had 10 entries. For example, 3 previous and 4 current sets "4/10" and shows
					// the popup.
					if (prevItems.Count < currentItems.Count || prevItems.Count == 10)
					{
						if (spinProgressItemModel.StickyIndexes.Count > 0 && !isBetChanged)
						{
							_counterTxt.Value.TextRenderer.Text = $"{currentItems.Count}/{PrizeNo}";

							if (currentItems.Count > 0)
							{
								await _popupProgressController.ShowPopupAsync(StageToken, true);
							}
						}
					}
				}
			}
			catch (OperationCanceledException) { }
			catch (Exception e) { Log.Error(e.Message);}
		}

		public void Dispose()
		{
			_eventAggregator?.RemoveListener(this);
		}

		public void Handle(ProgressBarSelectionPopupClosed message)
		{
			// Closing the bar selection popup restores the panel's default bar size.
			_panelController.ResetProgressSize();
		}

		public Task ChangeProgressBarSizeAsync(int size, CancellationToken token)
			=> _panelController.ChangeProgressBarSize(size, token);

		public void SetEnabled(bool isEnabled)
		{
			_panelController.SetEnabled(isEnabled);
			_spinReelProgressController.SetEnabled(isEnabled);
		}

		public Task SetBetStateAsync(double betValue, CancellationToken token)
		{
			_currentBetValue = betValue;
			
			// The true flag marks a bet change, which skips the fly animations, the counter text
			// and the popup.
			return UpdateProgressAsync(true, token);
		}

		public async Task UpdateStateAsync(CancellationToken token, bool isFS)
		{
			try
			{
				// Collect state is set on the icon modifier before the progress redraw.
				_iconModifier.SetCollectState();
				
				await UpdateProgressAsync(false, token, isFS);

				var item = _progressBarSizeCalculator.ProgressByBetItemModel();
				// The model's progress size is refreshed from the calculator after the redraw and
				// before the completion check.
				_model.SetProgressSize(item.Size);

				if (!_model.IsCompleted(_currentBetValue))
				{
					return;
				}

				// Bonus responses skip sticky icon creation and substitution, but a completed bet
				// is still reset below.
				if (!_responseProvider.Current.IsBonus)
				{
					await CreateStickyIconsAsync(token);
				    _substituter.SubstituteIcons();
				}

				_spinReelProgressController.ResetByBetProgress();
				
				// The completed bet's entry is removed and the bar is zeroed, so that bet starts
				// again from empty.
				_model.Remove(_currentBetValue);
                _panelController.UpdateProgress(0);
            }
			catch (OperationCanceledException) { }
			catch (Exception e) { Log.Error(e.Message);}
		}

		public void UpdateModel()
		{
			var progress = _progressByBetDataProvider.GetData();

			foreach (var item in progress.ItemsBets)
			{
				// Bets without a stored item start at 0.
				var progressValue = progress.TryGetItem(item, out var currentItem) ? currentItem.Value : 0;
				
				// Called on each iteration, and every bet entry receives the indexes from this
				// provider.
				var indexes = _progressIconsProvider.GetItems();

				var itemModel = new Slot261SpinProgressItemModel(item, progressValue, indexes);

				_model.Set(itemModel);
			}
		}
	}
}
