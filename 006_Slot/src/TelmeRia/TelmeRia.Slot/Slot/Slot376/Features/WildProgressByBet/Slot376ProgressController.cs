/*
 * Coordinates the bet-dependent progress feature. For each bet value it keeps a progress entry in
 * a Slot343SpinProgressModel and drives both the progress panel and the reel progress controller
 * from that entry. When the entry for the current bet is completed, it busies the footer, may hide
 * the buy bonus button, plays sticky wild icons when the response carries mystery replacements,
 * and later resets the entry. SetBetStateAsync should run before the state, trigger and reset
 * methods, because they all key the model by the bet stored there. UpdateModel fills the model
 * from the bet data provider, and UpdateProgress pushes the calculated bar size into it after
 * every progress refresh.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot343.Progress;
using TelmeRia.Slot.Slot.Slot376.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.ReelEngineTools;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376ProgressController :
        ISlot376SpinProgressController,
        ISlot261SpinProgressController,
        IListener<ProgressBarSelectionPopupClosed>
    {
        /// <summary>
        /// Bet last passed to SetBetStateAsync. Every model lookup, completion check and removal
        /// uses it, so it stays 0 until the first bet is set.
        /// </summary>
        private double _currentBetValue;
        private readonly ISlot376SpinProgressPanelController _panelController;
        private readonly IProgressBarSizeCalculator _progressBarSizeCalculator;
        private readonly IProgressByBetDataProvider _progressByBetDataProvider;
        private readonly Slot309IconsSubstituter _substituter;
        private readonly ISlot376StickyWildController _tallStickyIconsController;
        private readonly Slot343SpinProgressModel _model;
        private readonly Slot309SpinReelProgressController _spinReelProgressController;
        private readonly Slot309ProgressIconsProvider _progressIconsProvider;
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<Slot376MaasSpinModel> _spinResponseProvider;
        private readonly ISlot376ViewReelsModifier _viewReelsModifier;
        private readonly IBuyBonusButtonVisibilityController _buyBonusButtonController;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IReelsLinesObject _linesRenderer;
        private readonly ReelEngineOverlappingIconsController _overlappingController;

        public Slot376ProgressController(
            ISlot376SpinProgressPanelController panelController,
            IProgressBarSizeCalculator progressBarSizeCalculator,
            IProgressByBetDataProvider progressByBetDataProvider,
            Slot309IconsSubstituter substituter,
            ISlot376StickyWildController tallStickyIconsController,
            IProgressModelSizeProvider modelSizeProvider,
            Slot376SpinReelProgressController spinReelProgressController,
            Slot309ProgressIconsProvider progressIconsProvider,
            ISpinStopFooter footer,
            IResponseProvider<Slot376MaasSpinModel> spinResponseProvider,
            ISlot376ViewReelsModifier viewReelsModifier,
            IBuyBonusButtonVisibilityController buyBonusButtonController,
            IFeaturesChecker featuresChecker,
            IReelsLinesObject linesRenderer,
            ReelEngineOverlappingIconsController overlappingController)
        {
            _panelController = panelController;
            _progressBarSizeCalculator = progressBarSizeCalculator;
            _progressByBetDataProvider = progressByBetDataProvider;
            _substituter = substituter;
            _tallStickyIconsController = tallStickyIconsController;
            _spinReelProgressController = spinReelProgressController;
            _progressIconsProvider = progressIconsProvider;
            _footer = footer;
            _spinResponseProvider = spinResponseProvider;
            _viewReelsModifier = viewReelsModifier;
            _buyBonusButtonController = buyBonusButtonController;
            _featuresChecker = featuresChecker;
            _linesRenderer = linesRenderer;
            _overlappingController = overlappingController;
            // The size provider is queried only once, at construction, to build the model.
            _model = new Slot343SpinProgressModel(modelSizeProvider.Size());
        }

        public void Handle(ProgressBarSelectionPopupClosed message)
        {
            _panelController.ResetProgressSize();
        }

        public Task ChangeProgressBarSizeAsync(int size, CancellationToken token)
        {
            return _panelController.ChangeProgressBarSize(size, token);
        }

        public void SetEnabled(bool isEnabled)
        {
            _panelController.SetEnabled(isEnabled);
            _spinReelProgressController.SetEnabled(isEnabled);
        }

        public Task SetBetStateAsync(double betValue, CancellationToken token)
        {
            // A bet change refreshes progress with isBetChanged true. With
            // Slot376SpinProgressUiControl as the panel, filled items then show their static state
            // instead of the win animation.
            _currentBetValue = betValue;
            return UpdateProgressAsync(true, token);
        }

        public async Task UpdateStateAsync(CancellationToken token, bool isFs)
        {
            try
            {
                // The buy bonus button is hidden only when the feature flag is on and the current
                // bet's progress is complete. The footer below switches to busy spin on completion
                // regardless of the flag.
                if(_featuresChecker.IsEnabled(FeatureType.Slot376BuyBonus) && _model.IsCompleted(_currentBetValue))
                {
                    _buyBonusButtonController.HideButton();
                }

                if (_model.IsCompleted(_currentBetValue))
                {
                    _footer.ToBusySpin();
                }
                // Refreshes without a bet change so newly filled items animate. In free spins the
                // refresh is skipped, but the bar size is still recalculated.
                await UpdateProgressAsync(false, token,isFs);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        public void UpdateModel()
        {
            var items = _progressByBetDataProvider.GetData();
            foreach (var bet in items.ItemsBets)
            {
                // A bet with no stored item gets value 0 rather than being skipped, so every bet
                // in ItemsBets ends up with a model entry.
                var value = items.TryGetItem(bet, out var itemModel) ? itemModel.Value : 0;

                // The icon indexes are requested again for each bet, and each item gets its own
                // result.
                var iconIndexes = _progressIconsProvider.GetItems();
                var currentItem = new Slot261SpinProgressItemModel(bet, value, iconIndexes);
                _model.Set(currentItem);
            }
        }
        private async Task UpdateProgressAsync(bool isBetChanged, CancellationToken token, bool isFs = false)
        {
            try
            {
                // Free spins leave the bar and reels untouched. The finally block still
                // recalculates the size.
                if (isFs)
                {
                    return;
                }

                // Panel and reels are driven from the same model entry and awaited as a pair. A
                // cancellation from either is not caught here and reaches the caller, while any
                // other error is only logged.
                var currentModel = _model.Get(_currentBetValue);
                var isCompleted = _model.IsCompleted(_currentBetValue);
                var progressTask = _panelController
                    .UpdateProgressAsync(currentModel.ProgressValue, isBetChanged, token);
                var reelsTask = _spinReelProgressController
                    .SetReelsByBetProgressAsync(
                        currentModel.StickyIndexes,
                        currentModel.BetValue,
                        isBetChanged,
                        isCompleted,
                        token
                    )
                    .WithCancellation(token);

                await Task
                    .WhenAll(progressTask, reelsTask)
                    .WithCancellation(token);
                UpdateProgress();
            }
            catch (System.Exception e) when (e is not System.OperationCanceledException)
            {
                Monosyne.Dev.Log.Error(e.Message);
            }
            finally
            {
                // Runs after success, early return, error and cancellation alike, so the model's
                // progress size is refreshed whatever happened above.
                UpdateProgress();
            }
        }

        private async Task CreateStickyIconsAsync(CancellationToken token)
        {
            // Creates the tall sticky icons first, then runs their "anim" animation. Each step is
            // bounded by the token.
            await _tallStickyIconsController.CreateIconsAsync(token).WithCancellation(token);
            await _tallStickyIconsController.RunAnimationAsync("anim", token).WithCancellation(token);
        }

        public void UpdateProgress()
        {
            // A null result from the calculator leaves the stored size unchanged.
            var size = _progressBarSizeCalculator.ProgressByBetItemModel();
            if(size != null)
            {
                _model.SetProgressSize(size.Size);
            }
        }

        public async Task TriggerWildsAsync(CancellationToken token)
        {
            // Nothing happens unless the current bet's progress is complete, and nothing happens
            // either when the response has no mystery replacements.
            if (!_model.IsCompleted(_currentBetValue))
            {
                return;
            }

            // При срабатывании при продолжении сделать замену масок на тот символ, который там был
            if (_spinResponseProvider.Current.MysteryIconReplacements != null)
            {
                // Each replacement is reversed, with FromIconId and ToIconId swapped, so the view
                // reels map each position from the response's target icon back to its source icon.
                var replacements = _spinResponseProvider.Current.MysteryIconReplacements.MysteryIconReplacements
                    .Select(
                        x => new Slot376MysteryIconReplacementModel()
                        {
                            Position = x.Position,
                            FromIconId = x.ToIconId,
                            ToIconId = x.FromIconId,
                        })
                    .ToList();
                try
                {
                    await CreateStickyIconsAsync(token);
                }
                finally
                {
                    // These steps sit in finally, so icons are substituted, view reels rebuilt,
                    // sticky objects disposed and overlaps cleared even when creating or animating
                    // the icons is cancelled or throws.
                    _substituter.SubstituteIcons();
                    _viewReelsModifier.UpdateViewReels(_spinResponseProvider.Current.ViewReels, replacements, false);
                    _tallStickyIconsController.DisposeObjects();
                    _overlappingController.Clear();
                }
            }
        }

        public async Task ResetProgressAsync(CancellationToken cancellationToken)
        {
            if (!_model.IsCompleted(_currentBetValue))
            {
                return;
            }

            // Only a completed entry is reset. Reel progress is cleared, the current bet's entry
            // is removed from the model, the panel is drawn at 0, and the footer returns to idle,
            // undoing the busy state set in UpdateStateAsync.
            _spinReelProgressController.ResetByBetProgress();
            _model.Remove(_currentBetValue);
            await _panelController.UpdateProgressAsync(0, false, cancellationToken);
            _footer.ToIdleSpin();
        }

        public void HideProgress()
        {
            _panelController.HideProgressBar();
        }
    }
}
