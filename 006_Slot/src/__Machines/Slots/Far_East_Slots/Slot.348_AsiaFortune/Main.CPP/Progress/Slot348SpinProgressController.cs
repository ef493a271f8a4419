/*
 * Keeps per-bet progress and sticky icon indexes in a Slot261 model and pushes the current bet's
 * entry to the panel, genie lamp and sticky icons. It runs the prize sequence when progress
 * completes. UpdateModel rebuilds entries from the two bet data providers. SetBetStateAsync stores
 * the bet and sets icons, while UpdateStateAsync updates them and, on completion, runs genie,
 * fake-reel and reveal animations. Each completion attempt ends by replacing the sticky icon,
 * removing that bet's entry and showing progress 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot348.Config;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot348.Progress
{
    public class Slot348SpinProgressController : ISpinProgressController
    {
        private readonly Slot348SpinProgressPanelController<Slot348SpinProgressUIControl> _panelController;
        private readonly Slot348GenieController _genieAnimController;
        private readonly Slot348StickyIconsController _stickyIconsController;
        private readonly IStickyIconsByBetDataProvider _stickyIconsDataProvider;
        private readonly IProgressByBetDataProvider _progressByBetDataProvider;
        private readonly IProgressionWinDataProvider _winDataProvider;

        /// <summary>
        /// Key into the model; it stays 0 until SetBetStateAsync is first called, so earlier
        /// updates read the entry for bet 0.
        /// </summary>
        private double _currentBetValue;

        private readonly IFramePulse _framePulse;

        private readonly Slot261SpinProgressModel _model = new Slot261SpinProgressModel(10);

        public Slot348SpinProgressController(
            Slot348SpinProgressPanelController<Slot348SpinProgressUIControl> panelController,
            Slot348StickyIconsController stickyIconsController,
            IStickyIconsByBetDataProvider stickyIconsDataProvider,
            IProgressByBetDataProvider progressDataProvider,
            IProgressionWinDataProvider winDataProvider,
            Slot348GenieController genieAnimController,
            IFramePulse framePulse)
        {
            _panelController = panelController;
            _stickyIconsController = stickyIconsController;
            _stickyIconsDataProvider = stickyIconsDataProvider;
            _progressByBetDataProvider = progressDataProvider;
            _winDataProvider = winDataProvider;
            _genieAnimController = genieAnimController;
            _framePulse = framePulse;
        }

        public void SetEnabled(bool isEnabled)
        {
            _panelController.SetEnabled(isEnabled);
        }

        public Task SetBetStateAsync(double betValue, CancellationToken token)
        {
            _currentBetValue = betValue;
            return UpdateStateByBetAsync(isBetChanged: true, token);
        }

        public async Task UpdateStateAsync(CancellationToken token, bool removeIcons = false)
        {
            // With removeIcons set, only the sticky icons are cleared; no model, panel or
            // completion step runs.
            if (removeIcons)
            {
                _stickyIconsController.RemoveIcons();
                return;
            }

            await UpdateStateByBetAsync(false, token);
            // Completion needs both the model flag for this bet and at least one sticky icon,
            // because the prize is read from the first sticky icon's position.
            if (!_model.IsCompleted(_currentBetValue)) return;
            if (_stickyIconsController.StickyIcons.Count == 0) return;

            _genieAnimController.OnPrizeRevealAnim();
            await OnProgressionCompletedAsync(token);
        }

        public void UpdateModel()
        {
            var stickyItemsModel = _stickyIconsDataProvider.GetData();
            var progressModel = _progressByBetDataProvider.GetData();
            // The union covers bets from either provider: e.g. sticky bets {1, 2} and progress
            // bets {2, 5} yield entries for 1, 2 and 5. Bet 1 gets count 0, and bet 5 gets an
            // empty index list.
            foreach (var bet in stickyItemsModel.ItemsBets.Union(progressModel.ItemsBets).ToList())
            {
                var count = progressModel.TryGetItem(bet, out var item) ? item.Value : 0;
                var stickyItem = stickyItemsModel.TryGetItem(bet, out var foundStickyItem)
                    ? foundStickyItem
                    : new StickyIconsByBetItemModel(bet, new List<IconIndex>());
                var progressItem = new Slot261SpinProgressItemModel(bet, count, stickyItem.IconIndexes);
                _model.Set(progressItem);
            }
        }

        private async Task OnProgressionCompletedAsync(CancellationToken token)
        {
            try
            {
                var point = _stickyIconsController.StickyIcons.Values.First().Position;
                var iconId = _winDataProvider.GetScatterIconId(point);
                var prizeType = _winDataProvider.GetWinType(iconId);

                await AnimateMiniFakeReelsAsync(prizeType, token);

                if (prizeType == Slot348ProgressionWinTypes.Wild)
                {
                    _genieAnimController.OnIdleLamp();
                }
            }
            catch (NullReferenceException)
            {
                // Reached only if a NullReferenceException escapes the try; it applies the same
                // reset as the finally in AnimateMiniFakeReelsAsync.
                _stickyIconsController.ReplaceIconAndRemoveFrame();
                _model.Remove(_currentBetValue);
                _panelController.UpdateProgress(0);
            }
        }

        private async Task AnimateMiniFakeReelsAsync(Slot348ProgressionWinTypes prizeType, CancellationToken token)
        {
            try
            {
                // For Scatter, the fake reels run in parallel with a series of DelayAction(2000)
                // and then the genie appearing. The action is started with CancellationToken.None,
                // so the stage token reaches it only through the inner tasks and WithCancellation.
                if (prizeType == Slot348ProgressionWinTypes.Scatter)
                {
                    await _framePulse.StartActionSafeAsync(
                            new ParallelInterval(
                                new LazyTaskAction(_ => _stickyIconsController.RunFakeReelsAnimationAsync(token), token),
                                new SeriesAction(
                                    new DelayAction(2000),
                                    new LazyTaskAction(_ => _genieAnimController.OnGenieAppearAsync(token), token))), CancellationToken.None)
                        .WithCancellation(token);
                }
                else
                {
                    await _stickyIconsController.RunFakeReelsAnimationAsync(token);
                }

                // Then the prize-type genie animation and the prize reveal run in parallel,
                // followed by DelayAction(1000).
                await _framePulse.StartActionSafeAsync(
                        new SeriesAction(
                            new ParallelInterval(
                                new LazyTaskAction(_ => AnimateGenieAsync(prizeType, token), token),
                                new LazyTaskAction(_ => _stickyIconsController.RevealPrizeAsync(token), token)),
                            new DelayAction(1000)),
                        token)
                    .WithCancellation(token);
            }
            catch (NullReferenceException)
            {
            }
            finally
            {
                // Runs after success, cancellation or any exception, so each completion attempt
                // clears this bet's progress. Only NullReferenceException is swallowed here; other
                // exceptions propagate after the reset.
                _stickyIconsController.ReplaceIconAndRemoveFrame();
                _model.Remove(_currentBetValue);
                _panelController.UpdateProgress(0);
            }
        }

        private Task AnimateGenieAsync(Slot348ProgressionWinTypes prizeType, CancellationToken token)
        {
            try
            {
                // Wild selects the regular-wilds win animation, and every other type, Scatter
                // included, selects the respin trigger animation. The catch only covers an
                // OperationCanceledException thrown synchronously while starting the call; a task
                // that cancels later is returned as is.
                if (prizeType == Slot348ProgressionWinTypes.Wild)
                    return _genieAnimController.OnRegularWildsWinAnimAsync(token);
                return _genieAnimController.OnReSpinTriggerAnimAsync(token);
            }
            catch (OperationCanceledException)
            {
            }

            return Task.CompletedTask;
        }

        private Task UpdateStateByBetAsync(bool isBetChanged, CancellationToken token)
        {
            // The entry's progress drives both the lamp and the panel. Its sticky indexes go to
            // SetIconsAsync after a bet change and to UpdateIconsAsync otherwise.
            var item = _model.Get(_currentBetValue);
            AnimateLamp(item.ProgressValue);
            _panelController.UpdateProgress(item.ProgressValue);
            return isBetChanged
                ? _stickyIconsController.SetIconsAsync(item.StickyIndexes, token)
                : _stickyIconsController.UpdateIconsAsync(item.StickyIndexes, token);
        }

        private void AnimateLamp(int progress)
        {
            // Zero progress plays no regular-spin lamp animation.
            if (progress == 0) return;
            _genieAnimController.OnRegularSpinAnim();
        }
    }
}
