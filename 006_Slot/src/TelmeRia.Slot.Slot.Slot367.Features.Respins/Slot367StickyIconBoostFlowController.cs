/*
 * Animates the upgrades of sticky icon values during respins for one scatter prize side, driven by
 * the upgrade steps in the current spin response. BoostIconsAsync returns early when the response
 * has no steps; otherwise UpgradeForSideAsync keeps only this side's steps and schedules one
 * delayed animation per upgrade whose icon exists, staggering their starts. All icon animations
 * run at the same time as a lion puff-up on the side's bowl. Once every task completes, the
 * booster icons show their final value for the side. Any value at or above the free-games jackpot
 * id is scaled by the bet's feature value per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    public class Slot367StickyIconBoostFlowController : ISlot367StickyIconBoostFlowController
    {
        /// <summary>
        /// Stagger between upgrades: the n-th scheduled upgrade starts after n * 400 ms, so the
        /// third one (index 2) waits 800 ms.
        /// </summary>
        private const int ShowIconBoostDelay = 400;
        /// <summary>
        /// Extra pause used when an upgrade lands on the same position as the upgrade scheduled
        /// just before it.
        /// </summary>
        private const int ShowIconBoostMaxDelayOffset = 500;
        /// <summary>
        /// Factor for values below the free-games threshold, which leaves them unchanged.
        /// </summary>
        private const int Multiplier = 1;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IStickyIconController _stickyIconController;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IFramePulse _framePulse;
        private readonly Slot367LionsController _lionsController;
        private readonly Slot367ProgressionConfig _progressionConfig;
        private readonly ISlot367ChipsValueProvider _chipsValueProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot367ParamsConfig _paramsConfig;
        private readonly ISlot367StickyIconProvider _stickyIconProvider;

        public Slot367StickyIconBoostFlowController(
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            IStickyIconController stickyIconController,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IFramePulse framePulse,
            Slot367LionsController lionsController,
            Slot367ProgressionConfig progressionConfig,
            ISlot367ChipsValueProvider chipsValueProvider,
            IBetManagerProvider betManagerProvider,
            Slot367ParamsConfig paramsConfig,
            ISlot367StickyIconProvider stickyIconProvider)
        {
            _responseProvider = responseProvider;
            _stickyIconController = stickyIconController;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _framePulse = framePulse;
            _lionsController = lionsController;
            _progressionConfig = progressionConfig;
            _chipsValueProvider = chipsValueProvider;
            _betManagerProvider = betManagerProvider;
            _paramsConfig = paramsConfig;
            _stickyIconProvider = stickyIconProvider;
        }

        public async Task BoostIconsAsync(Slot367ScatPrizeSide side, CancellationToken token)
        {
            // Skips all work, including the lion action, when the response carries no upgrade
            // steps.
            if (_responseProvider.Current.StickyIconsUpgradeSteps.IsNullOrEmpty())
            {
                return;
            }

            await UpgradeForSideAsync(side, token);
        }

        private async Task UpgradeIconBySideAsync(
            Slot367StickyIconUiControl stickyIcon,
            Slot367ScatPrizeSide side,
            long value,
            int delay,
            int delayOffset,
            CancellationToken token)
        {
            // Waits for the stagger plus any same-position offset before changing the icon; for
            // example, delay 800 and offset 500 wait 1300 ms.
            await GameTimer.Wait(delay + delayOffset, _framePulse, token);

            stickyIcon.SetCoinValue(side, value, _typeToIdMappingConfig.TypeToIdMapping, false);

            // The flag tells the animation whether this position is a newly landed icon.
            await stickyIcon.ShowBoostedAsync(side, _stickyIconProvider.IsNewLandedIcon(stickyIcon.CurrentPosition), token);

            // The trailing wait keeps a repeated hit on the same icon from finishing too soon
            // after the earlier one.
            await GameTimer.Wait(delayOffset, _framePulse, token);
        }

        /// <summary>
        /// Wraps an already scheduled task so that it completes only after an extra wait.
        /// </summary>
        private async Task WaitAfterAsync(Task task, int delayOffset, CancellationToken token)
        {
            await task;
            await GameTimer.Wait(delayOffset, _framePulse, token);
        }

        private async Task UpgradeForSideAsync(Slot367ScatPrizeSide side, CancellationToken token)
        {
            var tasks = new List<Task>();

            var steps = _responseProvider.Current.StickyIconsUpgradeSteps
                .Where(s => s.Side == side)
                .ToList();

            if (steps.IsNullOrEmpty())
            {
                return;
            }

            var delay = 0;
            Slot367StickyIconUiControl prev = null;

            foreach (var model in steps)
            {
                // The upgrades within each step go through Randomize first, so the stagger index
                // follows the resulting order rather than the response order.
                var upgradeSteps = model.UpgradeSteps.Randomize().ToList();
                foreach (var upgradeStep in upgradeSteps)
                {
                    // Keys with no sticky icon are skipped and do not advance the stagger counter.
                    if (!_stickyIconController.IsExists(upgradeStep.Key))
                    {
                        continue;
                    }

                    var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(upgradeStep.Key);
                    // Compares against the previously scheduled icon; for the first upgrade prev
                    // is null, the comparison is false and the offset is 0.
                    var delayOffset = prev?.CurrentPosition.X == stickyIcon.CurrentPosition.X && prev?.CurrentPosition.Y == stickyIcon.CurrentPosition.Y
                        ? ShowIconBoostMaxDelayOffset
                        : 0;

                    if (delayOffset != 0 && tasks.Count > 0)
                    {
                        // Replaces the previous task with one that also waits the offset, which
                        // lengthens the overall wait in Task.WhenAll.
                        tasks[tasks.Count - 1] = WaitAfterAsync(tasks[tasks.Count - 1], delayOffset, token);
                    }

                    prev = stickyIcon;
                    tasks.Add(UpgradeIconBySideAsync(
                        stickyIcon,
                        side,
                        ApplyMultiplier(upgradeStep.Value),
                        delay * ShowIconBoostDelay,
                        delayOffset,
                        token));

                    // The counter runs across all of this side's step models, so staggering
                    // continues from one model to the next.
                    delay++;
                }
            }

            // The puff-up for the left or right bowl runs alongside the icon animations instead of
            // after them.
            tasks.Add(_framePulse.StartActionSafeAsync(_lionsController.LionPuffUp(
                    side == Slot367ScatPrizeSide.Left ? _progressionConfig.LeftBowlKey : _progressionConfig.RightBowlKey, true), token)
                .WithCancellation(token));

            await Task.WhenAll(tasks);

            // The final values are shown only after every boost and the lion action have finished.
            await ShowValueAfterBoosterIcon(side, token);
        }

        private async Task ShowValueAfterBoosterIcon(Slot367ScatPrizeSide side, CancellationToken token)
        {
            foreach (var boostIconsModel in _responseProvider.Current.BoostIconsModels)
            {
                // Booster models whose icon is missing, or whose Sides do not include this side,
                // are skipped.
                var boosterIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(boostIconsModel.Position);

                if (boosterIcon == null || !boostIconsModel.Sides.Contains(side))
                {
                    continue;
                }

                boosterIcon.SetCoinValue(
                    side,
                    GetChipValueBySide(boostIconsModel.Position, side),
                    _typeToIdMappingConfig.TypeToIdMapping,
                    false);

                await boosterIcon.ShowValueAfterBoostAsync(side, token);

                // After the value animation, the Left side shows the left prize; any other side
                // shows both prizes.
                if (side == Slot367ScatPrizeSide.Left)
                {
                    boosterIcon.ShowPrizeLeft();
                }
                else
                {
                    boosterIcon.ShowPrizeBoth();
                }
            }
        }

        private long GetChipValueBySide(Point iconPosition, Slot367ScatPrizeSide side)
        {
            var value = 0L;
            // The value stays 0 when the chip lookup returns null or holds no prize for this side,
            // and 0 stays 0 after the multiplier.
            _chipsValueProvider.GetChipValue(iconPosition, true, false)?.PrizesByScatSide.TryGetValue(side, out value);

            return ApplyMultiplier(value);
        }

        private long ApplyMultiplier(long chipValue)
        {
            // Uses integer division, so any remainder is dropped; for example, FeatureValue 500
            // and LinesCount 20 give 25, turning 3 into 75.
            var multiplier = chipValue < _typeToIdMappingConfig.TypeToIdMapping[NamedJackpot.FreeGames]
                ? Multiplier
                : (long) _betManagerProvider.BetManager.FeatureValue / _paramsConfig.LinesCount;

            return chipValue * multiplier;
        }
    }
}
