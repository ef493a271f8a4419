/*
 * Wraps another bonus reel controller, passing spin, count, reset, multiplier and no-bonus-reel
 * calls straight through while handling the end-of-respins win itself. ProcessWinAsync reads the
 * bonus reel view from the engine provider and picks one path: a multiplier win when the inner
 * controller reports a multiplier above one, else a jackpot win when jackpot icons are present,
 * else a coin win when cash icons pay, else the plain sum of the respin and free spin wins. Each
 * path runs the multiplier win processor, plays animations through the sticky and win animation
 * controllers, and returns the amount the total win should show.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpins.BonusReel
{
    internal class Slot385BonusReelController : ISlot317BonusReelController
    {
        /// <summary>
        /// Value meaning no boost: ProcessWinAsync takes the multiplier path only above it, and the
        /// jackpot and coin paths pass it to the multiplier win processor.
        /// </summary>
        private const int DefaultMultiplier = 1;

        /// <summary>
        /// Inner controller that receives every delegated call and also supplies the multiplier and
        /// the coin win handling.
        /// </summary>
        private readonly ISlot317BonusReelController _bonusReelController;
        private readonly Slot385MultiplierWinProcessor _multiplierWinProcessor;
        private readonly ISlot317StickyIconRendererController _stickyController;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly Slot317ReSpinsWinAnimationController _winAnimationController;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        /// <summary>
        /// Source of the bonus reel view, a three-level nested list read at win time and handed to
        /// the icons extractor.
        /// </summary>
        private readonly Slot317BonusReelEngineProvider _bonusReelEngineProvider;

        public Slot385BonusReelController(
            ISlot317BonusReelController bonusReelController,
            Slot385MultiplierWinProcessor multiplierWinProcessor,
            ISlot317StickyIconRendererController stickyController,
            ISlotSwitcherModesEngineConfig switcherConfig,
            ISlot317IconsExtractor iconsExtractor,
            Slot317ReSpinsWinAnimationController winAnimationController,
            ISlot280TotalWinAnimator totalWinAnimator,
            Slot317BonusReelEngineProvider bonusReelEngineProvider)
        {
            _bonusReelController = bonusReelController;
            _multiplierWinProcessor = multiplierWinProcessor;
            _stickyController = stickyController;
            _switcherConfig = switcherConfig;
            _iconsExtractor = iconsExtractor;
            _winAnimationController = winAnimationController;
            _totalWinAnimator = totalWinAnimator;
            _bonusReelEngineProvider = bonusReelEngineProvider;
        }

        public Task StartSpinAsync(CancellationToken token)
        {
            return _bonusReelController.StartSpinAsync(token);
        }

        public Task SpinBonusReelAsync(CancellationToken token)
        {
            return _bonusReelController.SpinBonusReelAsync(token);
        }

        public Task<double> ProcessWinAsync(double rsWinAmount, double fsWinAmount, CancellationToken token)
        {
            // The cash total and jackpot icons are both extracted up front, even though the
            // multiplier path, checked first, uses neither.
            List<List<List<int>>> bonusReelIcons = _bonusReelEngineProvider.ViewReels;
            int multiplier = GetBonusReelMultiplier();

            double cashWinAmount = _iconsExtractor.GetWinFromCashIcons(bonusReelIcons);
            IList<IconIndex> jackpotIcons = _iconsExtractor.ExtractJackpotIcons(bonusReelIcons);

            // Order sets priority: with multiplier 3 and jackpot icons also present, only the
            // multiplier path runs, while a multiplier of 0 or 1 falls through to the jackpot and
            // coin checks.
            if (multiplier > DefaultMultiplier)
            {
                return ProcessMultiplierWinAsync(rsWinAmount, fsWinAmount, multiplier, token);
            }

            if (jackpotIcons.Count > 0)
            {
                return ProcessJackpotWinAsync(rsWinAmount + fsWinAmount, jackpotIcons, token);
            }

            // Cash totals at or below about 0.00001 count as no coin win, and the float literal is
            // widened to double for the comparison.
            if (cashWinAmount > 0.000_01f)
            {
                return ProcessCoinsWinAsync(rsWinAmount, fsWinAmount, cashWinAmount, token);
            }

            // No multiplier, jackpot or cash: 10 from respins plus 5 from free spins returns 15
            // with no animation.
            return Task.FromResult(rsWinAmount + fsWinAmount);
        }

        public int GetBonusReelMultiplier()
        {
            return _bonusReelController.GetBonusReelMultiplier();
        }

        public void UpdateCount()
        {
            _bonusReelController.UpdateCount();
        }

        public void Reset()
        {
            _bonusReelController.Reset();
        }

        public Task<double> ProcessNoBonusReelAsync(double winAmount, CancellationToken token)
        {
            return _bonusReelController.ProcessNoBonusReelAsync(winAmount, token);
        }

        public async Task<double> ProcessMultiplierWinAsync(
            double rsWinAmount,
            double fsWinAmount,
            int multiplier,
            CancellationToken token)
        {
            // First phase plays the sticky icons' win animation for the respin slot mode together
            // with the multiplier win animation, and the second phase starts only after both
            // finish.
            await Task
                .WhenAll(
                    _stickyController.PlayWinAnimationAsync(_switcherConfig.RespinSlotMode, token),
                    _winAnimationController.ShowMultiplierWinAnimationAsync(multiplier, token)
                )
                .WithCancellation(token);

            // Second phase shows the multiplier and applies it to the sticky icons in parallel,
            // before the win processor runs.
            await Task
                .WhenAll(
                    _winAnimationController.ShowMultiplierAnimationAsync(multiplier, token),
                    _stickyController.ApplyMultiplierAsync(multiplier, token)
                )
                .WithCancellation(token);

            await _multiplierWinProcessor.ProcessAsync(token, multiplier);

            // Only the respin win is multiplied: rsWinAmount 10, fsWinAmount 5 and multiplier 3
            // give 10 * 3 + 5 = 35.
            double winAmount = rsWinAmount * multiplier + fsWinAmount;

            _totalWinAnimator.UpdateTotalWin(winAmount);
            await _winAnimationController.ShowCoinsAnimationAsync(token).WithCancellation(token);

            return winAmount;
        }

        public async Task<double> ProcessJackpotWinAsync(
            double winAmount,
            IList<IconIndex> jackpotIcons,
            CancellationToken token)
        {
            // Processor runs with multiplier 1, so jackpot wins are not boosted; the amount passed
            // in is already the respin and free spin sum from ProcessWinAsync.
            await _multiplierWinProcessor.ProcessAsync(token, DefaultMultiplier);

            await _stickyController.PlayWinAnimationAsync(_switcherConfig.RespinSlotMode, token)
                .WithCancellation(token);

            _totalWinAnimator.UpdateTotalWin(winAmount);
            await _winAnimationController.ShowCoinsAnimationAsync(token);

            return winAmount;
        }

        /// <summary>
        /// Returns the amount unchanged with no animation, and the jackpot id is not read.
        /// </summary>
        public Task<double> ProcessJackpotAsync(int jackpotId, double winAmount, CancellationToken token)
        {
            return Task.FromResult(winAmount);
        }

        public async Task<double> ProcessCoinsWinAsync(
            double rsWinAmount,
            double fsWinAmount,
            double coinsWinAmount,
            CancellationToken token)
        {
            // Processor runs unboosted first, then the inner controller computes and returns the
            // coin win from the three amounts.
            await _multiplierWinProcessor.ProcessAsync(token, DefaultMultiplier);

            return await _bonusReelController.ProcessCoinsWinAsync(
                rsWinAmount,
                fsWinAmount,
                coinsWinAmount,
                token);
        }
    }
}
