/*
 * Builds the per-bet progress and sticky icon data for the progressive feature and draws it.
 * UpdateModel reads base-game progress and sticky data, plus free-spins sticky data, from the data
 * provider and writes items into one repository per mode. InvalidateViewAsync then replaces
 * special icons, redraws the progress indicator and sets sticky icons. Each redraw step reads the
 * item stored for the state model's current mode and current bet. DecrementProgress and
 * RemoveProgressionOnReel change the indicator or the stored progress between redraws.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Progress.PerReel;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Controller;
using System.Linq;
using Slots.Common.API.Model.Machine.Features.StickyIconsFeature;

namespace TelmeRia.Slot.Slot.Slot321.FeatureBet
{
    internal class Slot321ProgressiveByBetController
    {
        private readonly Slot321ProgressiveByBetRepositoryProvider _progressRepositoryProvider;
        private readonly Slot321ProgressiveByBetDataProvider _progressDataProvider;
        private readonly Slot321StickyIconsController _stickyIconsController;
        private readonly Slot321CashFallsProgressIndicatorController _progressIndicatorController;

        private readonly Slot321ProgressiveByBetSlotStateModel _progressiveSlotStateModel;

        public Slot321ProgressiveByBetController(
            Slot321ProgressiveByBetRepositoryProvider progressRepositoryProvider,
            Slot321ProgressiveByBetDataProvider progressDataProvider,
            Slot321StickyIconsController stickyIconsController,
            Slot321CashFallsProgressIndicatorController progressIndicatorController,
            Slot321ProgressiveByBetSlotStateModel progressiveSlotStateModel
            )
        {
            _progressRepositoryProvider = progressRepositoryProvider;
            _progressDataProvider = progressDataProvider;
            _stickyIconsController = stickyIconsController;
            _progressIndicatorController = progressIndicatorController;
            _progressiveSlotStateModel = progressiveSlotStateModel;
        }

        public void UpdateModel()
        {
            // Base game first, then free spins; each writes to its own repository.
            UpdateModelBaseGame();
            UpdateModelFreeSpins();
        }
        
        private void UpdateModelBaseGame()
        {
            Slot321ProgressiveByBetRepository repository = _progressRepositoryProvider.Get(Slot321ProgressiveByBetMode.BaseGame);
            
            PerReelProgressByBetModel progressModel = _progressDataProvider.GetProgressData();
            StickyIconsByBetModel stickyIconsModel = _progressDataProvider.GetStickyIconsData();

            // The union of bet keys from both sources gives every bet that has progress, sticky
            // icons or both its own item. For example, progress bets {1, 2} and sticky bets {2, 3}
            // produce items for 1, 2 and 3, each written once per refresh.
            foreach (var key in stickyIconsModel.ItemsBets.Union(progressModel.ItemsBets).ToList())
            {
                // A bet with no progress data gets an empty per-reel dictionary, so no reel shows
                // progress for it.
                Dictionary<int, int> reelMaxProgressValues = progressModel.TryGetItem(key, out var progressData)
                    ? progressData.Items
                    : new Dictionary<int, int>();

                // A bet with no sticky data gets an empty icon list.
                StickyIconsByBetItemModel stickyIconsByBetData = stickyIconsModel.TryGetItem(key, out var stickyData)
                    ? stickyData
                    : new StickyIconsByBetItemModel(key, new List<IconIndex>());

                Slot321ProgressiveByBetItemModel item = new Slot321ProgressiveByBetItemModel(
                    key,
                    reelMaxProgressValues,
                    stickyIconsByBetData.IconIndexes
                );
                repository.Set(item);
            }
        }
        
        private void UpdateModelFreeSpins()
        {
            var repository = _progressRepositoryProvider.Get(Slot321ProgressiveByBetMode.FreeSpins);

            StickyIconsModel stickyIconsModel = _progressDataProvider.GetFreeSpinsStickyIconsData();

            // With no free-spins sticky data, the free-spins repository keeps whatever it already
            // held.
            if(stickyIconsModel == null) return;
            
            // Free-spins items carry no per-reel progress, so the dictionary is always empty.
            Dictionary<int , int> reelMaxProgressValues =  new Dictionary<int, int>();
            IList<IconIndex> stickyIconsByBetData = stickyIconsModel.IconIndexes;
            
            // Keyed by the bet value carried in the free-spins sticky data, not by the model's
            // current bet.
            Slot321ProgressiveByBetItemModel item = new Slot321ProgressiveByBetItemModel(
                stickyIconsModel.BetValue,
                reelMaxProgressValues,
                stickyIconsByBetData
            );
            repository.Set(item);
        }

        public Task InvalidateViewAsync(CancellationToken token)
        {
            // The first two steps run synchronously and are complete before WhenAll is reached. A
            // cancelled token therefore throws OperationCanceledException straight out of this
            // call instead of returning a faulted task.
            return Task.WhenAll(
                ReplaceSpecialIconsAsync(token),
                UpdateProgressAsync(true, token),
                UpdateStickyIconsAsync(true, token)
            );
        }

        private Task ReplaceSpecialIconsAsync(CancellationToken token)
        {
            // Cancellation is checked once, before the replacement; the replacement itself is
            // synchronous.
            token.ThrowIfCancellationRequested();
            _stickyIconsController.ReplaceSpecialIconsWithRandom();
            return Task.CompletedTask;
        }

        public Task UpdateProgressAsync(bool fullInvalidate, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            Slot321ProgressiveByBetItemModel item = _progressRepositoryProvider
                .Get(_progressiveSlotStateModel.CurrentMode)
                .Get(_progressiveSlotStateModel.CurrentBetValue);

            // A full invalidate hides the indicator before drawing the new values, so values from
            // the previous bet or mode are not left showing.
            if (fullInvalidate)
            {
                _progressIndicatorController.HideProgress();
            }

            // Passes the item's per-reel dictionary; a bet built without progress data passes an
            // empty one.
            _progressIndicatorController.UpdateProgress(item.ProgressValue);
            return Task.CompletedTask;
        }

        public Task UpdateStickyIconsAsync(bool fullInvalidate, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            Slot321ProgressiveByBetItemModel item = _progressRepositoryProvider
                .Get(_progressiveSlotStateModel.CurrentMode)
                .Get(_progressiveSlotStateModel.CurrentBetValue);
            
            // A full invalidate sets the icon set outright, while a partial one hands the same
            // indexes to the controller's update path.
            return fullInvalidate
                ? _stickyIconsController.SetIconsAsync(item.StickyIndexes, token)
                : _stickyIconsController.UpdateIconsAsync(item.StickyIndexes, token);
        }
        
        /// <summary>
        /// Affects only the indicator, not the repository; the next UpdateModel reloads repository
        /// data from the providers.
        /// </summary>
        public void DecrementProgress()
        {
            _progressIndicatorController.DecrementProgress();
        }

        public void RemoveProgressionOnReel(int index)
        {
            // Edits the stored item for the current mode and bet, so the next redraw of that bet
            // reflects the removal.
            _progressRepositoryProvider.Get(_progressiveSlotStateModel.CurrentMode)
                .RemoveProgressionOnReel(_progressiveSlotStateModel.CurrentBetValue, index);
        }
    }
}
