/*
 * Keeps the spin progress and sticky icons of every bet in a model and shows the entry of the
 * current bet. UpdateModel fills the model from the progress and sticky icons data providers;
 * SetBetStateAsync picks the bet and redraws, and UpdateStateAsync redraws and clears a completed
 * entry. Both redraws go through UpdateProgressAsync, which sets the panel's value and the sticky
 * icons from the same model entry, so they show what the last UpdateModel call stored.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot261.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress
{
    /// <summary>261's spin progress by bet: the panel shows the current bet's progress, its sticky icons stand on the reels.</summary>
    public class Slot261SpinProgressController : ISlot261SpinProgressController
    {
        private const int ProgressSize = 10;

        private readonly ISlot261SpinProgressPanelController _panelController;
        private readonly IProgressByBetDataProvider _progressDataProvider;
        private readonly IStickyIconsByBetDataProvider _stickyIconsDataProvider;
        private readonly Slot261StickyIconsController _stickyIconsController;
        private readonly Slot261SpinProgressModel _model = new Slot261SpinProgressModel(ProgressSize);

        /// <summary>
        /// Key into the model for every redraw; it stays 0 until SetBetStateAsync is called.
        /// </summary>
        private double _currentBetValue;

        public Slot261SpinProgressController(ISlot261SpinProgressPanelController panelController,
            IProgressByBetDataProvider progressDataProvider, IStickyIconsByBetDataProvider stickyIconsDataProvider,
            Slot261StickyIconsController stickyIconsController)
        {
            _panelController = panelController;
            _progressDataProvider = progressDataProvider;
            _stickyIconsDataProvider = stickyIconsDataProvider;
            _stickyIconsController = stickyIconsController;
        }

        public Task ChangeProgressBarSizeAsync(int size, CancellationToken token)
        {
            return _panelController.ChangeProgressBarSize(size, token);
        }

        public void SetEnabled(bool isEnabled)
        {
            _panelController.SetEnabled(isEnabled);
        }

        public Task SetBetStateAsync(double betValue, CancellationToken token)
        {
            _currentBetValue = betValue;
            return UpdateProgressAsync(token);
        }

        public async Task UpdateStateAsync(CancellationToken token, bool isFS = false)
        {
            await UpdateProgressAsync(token);

            // A completed bet's entry is removed and the panel drops to 0, while the sticky icons
            // just shown stay until the next redraw.
            if (_model.IsCompleted(_currentBetValue))
            {
                _model.Remove(_currentBetValue);
                _panelController.UpdateProgress(0);
            }
        }

        public void UpdateModel()
        {
            var progress = _progressDataProvider.GetData();
            var sticky = _stickyIconsDataProvider.GetData();

            // Only bets listed in the progress data get an entry: a bet with progress 3 and no
            // sticky data becomes an item of value 3 with an empty icon list.
            foreach (var bet in progress.ItemsBets)
            {
                var value = progress.TryGetItem(bet, out var item) ? item.Value : 0;
                var indexes = sticky.TryGetItem(bet, out var stickyItem) ? stickyItem.IconIndexes : new List<IconIndex>();
                _model.Set(new Slot261SpinProgressItemModel(bet, value, indexes));
            }
        }

        private Task UpdateProgressAsync(CancellationToken token)
        {
            var current = _model.Get(_currentBetValue);
            _panelController.UpdateProgress(current.ProgressValue);

            return _stickyIconsController.UpdateIconsAsync(current.StickyIndexes, token);
        }
    }
}
