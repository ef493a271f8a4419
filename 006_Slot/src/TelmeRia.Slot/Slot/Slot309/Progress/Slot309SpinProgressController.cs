/*
 * Coordinates the by-bet spin progress feature. It keeps a per-bet progress model, mirrors the
 * current bet's entry on the progress panel and on the reel counters, and handles completion.
 * UpdateModel loads progress for every bet from the data provider. SetBetStateAsync and
 * UpdateStateAsync redraw from the model for the stored bet. When that bet's progress is complete,
 * sticky tall icons are created and animated, icons are substituted, and the counters, model entry
 * and panel are reset. The controller also listens for the selection popup closing, to reset the
 * panel size.
 */
using TelmeRia.Core.BaseGame;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    public class Slot309SpinProgressController : ISlot261SpinProgressController,
        IListener<ProgressBarSelectionPopupClosed>, System.IDisposable
    {
        private readonly ISlot261SpinProgressPanelController _panelController;
        private readonly IProgressByBetDataProvider _progressByBetDataProvider;
        private readonly Slot309SpinReelProgressController _spinReelProgressController;
        private readonly Slot309TallStickyIconsController _tallStickyIconsController;
        private readonly Slot309ProgressIconsProvider _progressIconsProvider;
        private readonly Slot309IconsSubstituter _substituter;
        private readonly Slot261SpinProgressModel _model;
        private readonly IEventAggregator _eventAggregator;

        private double _currentBetValue;

        public Slot309SpinProgressController(
            ISlot261SpinProgressPanelController panelController,
            IProgressByBetDataProvider progressDataProvider,
            Slot309SpinReelProgressController spinReelProgressController,
            Slot309TallStickyIconsController tallStickyIconsController,
            Slot309ProgressIconsProvider progressIconsProvider,
            Slot309IconsSubstituter substituter,
            IEventAggregator eventAggregator,
            IProgressModelSizeProvider modelSizeProvider)
        {
            _panelController = panelController;
            _progressByBetDataProvider = progressDataProvider;
            _spinReelProgressController = spinReelProgressController;
            _tallStickyIconsController = tallStickyIconsController;
            _progressIconsProvider = progressIconsProvider;
            _substituter = substituter;
            _eventAggregator = eventAggregator;
            // The controller registers itself as a listener here, and Dispose removes it.
            _eventAggregator.AddListener(this);

            // The model capacity comes from the size provider, which is 10 for this slot.
            _model = new Slot261SpinProgressModel(modelSizeProvider.Size());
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
            // The bet is stored before redrawing, because UpdateProgressAsync and the completion
            // check read only this field.
            _currentBetValue = betValue;
            return UpdateProgressAsync(isBetChanged: true, token: token);
        }


        public async Task UpdateStateAsync(CancellationToken token, bool isFS = false)
        {
            await UpdateProgressAsync(isBetChanged: false, token: token);

            // Completion is checked against the stored bet after the redraw, so the counters have
            // already been updated.
            if (!_model.IsCompleted(_currentBetValue))
            {
                return;
            }

            // Sticky icons are created and set to "default" before substitution and before the
            // counters are reset, while the completed progress is still shown.
            await CreateStickyIconsAsync(token);

            _substituter.SubstituteIcons();
            _spinReelProgressController.ResetByBetProgress();

            // Removing the entry clears this bet's progress, and the panel is set back to 0 to
            // match.
            _model.Remove(_currentBetValue);
            _panelController.UpdateProgress(0);
        }

        private async Task CreateStickyIconsAsync(CancellationToken token)
        {
            await _tallStickyIconsController.CreateStickyTallIconsAsync(token).WithCancellation(token);
            await _tallStickyIconsController.RunAnimationAsync("default", token).WithCancellation(token);
        }

        public void UpdateModel()
        {
            var response = _progressByBetDataProvider.GetData();

            foreach (var bet in response.ItemsBets)
            {
                // Bets with no item in the data start at 0 progress. Each bet's entry gets the
                // same icon set from the icons provider.
                var progress = response.TryGetItem(bet, out var item) ? item.Value : 0;
                var progressIcons = _progressIconsProvider.GetItems();
                var model = new Slot261SpinProgressItemModel(bet, progress, progressIcons);

                _model.Set(model);
            }
        }

        public void Handle(ProgressBarSelectionPopupClosed message)
        {
            _panelController.ResetProgressSize();
        }

        private Task UpdateProgressAsync(bool isBetChanged, CancellationToken token)
        {
            // Reads the model entry for the stored bet. Its sticky indexes drive the star
            // animations, and its bet value selects the reel counts.
            var currentModel = _model.Get(_currentBetValue);
            var isCompleted = _model.IsCompleted(_currentBetValue);

            _panelController.UpdateProgress(currentModel.ProgressValue);

            return _spinReelProgressController.SetReelsByBetProgressAsync(currentModel.StickyIndexes, currentModel.BetValue,
                                                                    isBetChanged, isCompleted, token);
        }

        public void Dispose()
        {
            // Unregisters from the event aggregator so this controller no longer receives
            // selection popup events.
            _eventAggregator?.RemoveListener(this);
        }
    }
}
