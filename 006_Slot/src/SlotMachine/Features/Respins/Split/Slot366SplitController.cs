/*
 * Plays the blue respin split sequence on the sticky scatter icons. For each new blue scatter in
 * turn, it pauses, shakes every icon and the game field, and shakes a random subset of the other
 * icons. It then shakes the target, sets its multiplier and idles it. Afterwards, icons in the
 * split colour play their transform and icons not in the collect colour turn yellow. If the
 * sequence is cancelled, UpdateScatsForced applies the multipliers and colours at once.
 */
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Shared.Slot.Components.SkippableToken;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Split
{
    public class Slot366SplitController
    {
        private readonly IStickyIconController _stickyIconsController;
        private readonly ISlot366ScatSplitProvider _splitProvider;
        private readonly ISlot366SplitModeConfig _splitConfig;
        private readonly ISlot366CollectModeConfig _collectModeConfig;
        private readonly SlotSkippableTokenProvider _slotSkippableTokenProvider;
        private readonly IFramePulse _framePulse;
        private readonly Slot366GameFieldController _gameFieldController;
        public Slot366SplitController(IStickyIconController stickyIconsController,
            ISlot366ScatSplitProvider splitProvider,
            ISlot366SplitModeConfig splitConfig,
            IFramePulse framePulse,
            SlotSkippableTokenProvider slotSkippableTokenProvider,
            ISlot366CollectModeConfig collectModeConfig,
            Slot366GameFieldController gameFieldController)
        {
            _stickyIconsController = stickyIconsController;
            _splitConfig = splitConfig;
            _framePulse = framePulse;
            _slotSkippableTokenProvider = slotSkippableTokenProvider;
            _collectModeConfig = collectModeConfig;
            _gameFieldController = gameFieldController;
            _splitProvider = splitProvider;
        }

        public async Task SplitAsync(CancellationToken token)
        {
            var scats = _splitProvider.GetScats();

            // With no new blue scatters, nothing is animated and no skippable token is taken.
            if (!scats.NewBlueScats.Any())
            {
                return;
            }
            // Sorted by X, then Y. The same list is used by every phase and by the forced update.
            var stickyIcons = _stickyIconsController.GetIcons<Slot366ScatterUiControl>().OrderBy(point => point.CurrentPosition.X).ThenBy(point => point.CurrentPosition.Y).ToList();

            try
            {
                // All phases receive the skippable token, not the token argument. The using
                // statement disposes it even when a phase throws.
                using (var slotSkippableToken = _slotSkippableTokenProvider.GetSkippableToken())
                {
                    var spippableToken = slotSkippableToken.Token;
                    await SplitIconsAsync(scats.NewBlueScats, stickyIcons, spippableToken);
                    await TransformSplitIconsAsync(stickyIcons, spippableToken);
                    await SetIconsToDefault(stickyIcons, spippableToken);
                    // If cancellation was requested during the last phase, this throws so the
                    // catch block still forces the end state.
                    spippableToken.ThrowIfCancellationRequested();
                }
            }
            catch (OperationCanceledException)
            {
                // Any OperationCanceledException from the phases lands here, and the end state is
                // applied without animation. Other exceptions propagate.
                UpdateScatsForced(scats.NewBlueScats, stickyIcons);
            }
        }

        /// <summary>
        /// Starts a shake on every icon, each delayed by its own IconPosition, alongside the game
        /// field shake. It completes when all of them have finished.
        /// </summary>
        private Task ShakeAllIconsAsync(IList<Slot366ScatterUiControl> stickyIcons, CancellationToken token)
        {
            var tasks = new List<Task>();
            tasks.AddRange(stickyIcons.ToList().Select(stickyIcon =>
            {
                var action = new SeriesAction(
                    new DelayAction(stickyIcon.IconPosition),
                    stickyIcon.GetAnimation(_splitConfig.ShakeState)
                );
                return _framePulse.StartActionSafeAsync(action, token)
                    .WithCancellation(token);
            }));
            tasks.Add(_gameFieldController.ShakeGameFieldAsync(token));
            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Scatters are handled strictly in order. Each gets a 500 delay, a shake of all icons and
        /// the field, a 1000 delay, then its split. With two scatters this runs twice.
        /// </summary>
        private async Task SplitIconsAsync(List<Slot366SplitScatInfo> scats,
            List<Slot366ScatterUiControl> stickyIcons, CancellationToken token)
        {
            foreach (var scat in scats)
            {
                await _framePulse.StartActionSafeAsync(
                    new DelayAction(500),
                    token).WithCancellation(token);

                await ShakeAllIconsAsync(stickyIcons, token);
                await _framePulse.StartActionSafeAsync(
                    new DelayAction(1000),
                    token).WithCancellation(token);

                await SplitIconsAsync(scat, stickyIcons, token);
            }
        }

        /// <summary>
        /// The icon at the scatter's position is the target. A random number of other icons shake
        /// with staggered starts, and once they finish, the target shakes, takes its multiplier and
        /// idles.
        /// </summary>
        private async Task SplitIconsAsync(Slot366SplitScatInfo scat, List<Slot366ScatterUiControl> stickyIcons,
            CancellationToken token)
        {
            // First throws if no sticky icon stands at the scatter position.
            var stickyIconToSplit = stickyIcons.First(x =>
                x.CurrentPosition.Equals(scat.Position)
            );

            // Seeding the list with the target keeps it out of the random shakes.
            var alreadyShakenScats = new List<Slot366ScatterUiControl> { stickyIconToSplit };
            var shakeCount = RandomUtils.Next(_splitConfig.BeforeSplitShakeCount.Min, _splitConfig.BeforeSplitShakeCount.Max);
            var shakeTasks = new List<Task>();
            for (var i = 0;
                i < shakeCount;
                i++)
            {
                // This stops once every icon has been picked. With 5 icons and a shake count of 6,
                // the list reaches 5 after four iterations and the loop ends at i = 4.
                if (stickyIcons.Count == alreadyShakenScats.Count)
                {
                    break;
                }
                // Starts are staggered by DelayBetweenShakes times i. With 200, the shakes begin
                // at 0, 200, 400 and so on.
                var delay = new DelayAction(_splitConfig.DelayBetweenShakes * i);
                var stickyIcon = RandomUtils.RandomElement(stickyIcons.Except(alreadyShakenScats).ToList());
                alreadyShakenScats.Add(stickyIcon);

                AbstractIntervalAction animation = stickyIcon.GetAnimation(_splitConfig.ShakeState);

                shakeTasks.Add(_framePulse.StartActionSafeAsync(
                        new SeriesAction(
                            delay,
                            animation),
                        token)
                    .WithCancellation(token));
            }

            await Task.WhenAll(shakeTasks);

            // These run in series, so the new multiplier appears between the shake and the idle
            // animation.
            var splitSeriesAction = new SeriesAction(
                stickyIconToSplit.GetAnimation(_splitConfig.ShakeState),
                stickyIconToSplit.SetMultiplierAction(scat.Multiplier),
                stickyIconToSplit.GetAnimation("idle")
            );

            await _framePulse.StartActionSafeAsync(
                    splitSeriesAction,
                    token)
                .WithCancellation(token);
        }

        private Task TransformSplitIconsAsync(IEnumerable<Slot366ScatterUiControl> stickyIcons,
            CancellationToken token)
        {
            // Only icons whose colour equals the configured split colour transform, all in
            // parallel.
            var transformTasks = stickyIcons
                .Where(x => x.Model.Color == _splitConfig.ScatSplitColor)
                .Select(stickyIcon => _framePulse.StartActionSafeAsync(stickyIcon.SetTransformAction(), token));
            return Task.WhenAll(transformTasks)
                .WithCancellation(token);
        }

        private Task SetIconsToDefault(IEnumerable<Slot366ScatterUiControl> stickyIcons, CancellationToken token)
        {
            // Icons not in the collect colour turn yellow through an instant interval action. This
            // step waits with WithFastCancellation.
            var transformTasks = stickyIcons.Where(x => x.Model.Color != _collectModeConfig.ScatCollectColor).Select(
                stickyIcon =>
                    _framePulse.StartActionSafeAsync(new FuncIntervalAction(() => { stickyIcon.SetColor("yellow"); }, true), token));
            return Task.WhenAll(transformTasks)
                .WithFastCancellation(token);
        }

        /// <summary>
        /// Each scatter's icon gets its multiplier and idles, and the same non-collect icons as in
        /// SetIconsToDefault turn yellow.
        /// </summary>
        private void UpdateScatsForced(List<Slot366SplitScatInfo> scats, List<Slot366ScatterUiControl> stickyIcons)
        {
            scats.ForEach(scat =>
            {
                var stickyIcon = stickyIcons.First(x => x.CurrentPosition.Equals(scat.Position));
                stickyIcon.SetMultiplier(scat.Multiplier, false);
                stickyIcon.Idle();
            });

            stickyIcons.Where(stickyIcon => stickyIcon.Model.Color != _collectModeConfig.ScatCollectColor)
                .ForEach(stickyIcon => { stickyIcon.SetColor("yellow"); });
        }
    }
}
