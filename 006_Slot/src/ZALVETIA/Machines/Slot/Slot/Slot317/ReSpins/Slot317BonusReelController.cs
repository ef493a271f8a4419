/*
 * Runs the bonus reel part of the respins: it starts and stops the reel through frame-pulse
 * actions, then decides how the round's win is paid from what the bonus reel shows.
 * SpinBonusReelAsync and ProcessWinAsync first check the "IsBonusReelActive" condition. When it
 * fails, the spin does nothing and the win is paid as the plain sum after the sticky-icon and coin
 * animations. With the reel active, a multiplier above one takes priority over jackpot icons, and
 * jackpot icons take priority over cash icons. Each branch updates the total-win display and
 * returns the amount it paid. The bonus reel scene node and its counter text are looked up lazily
 * on first use, so the scene must exist by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Minigame;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    internal class Slot317BonusReelController : ISlot317BonusReelController
    {
        private readonly IJackpotTypeToIntegrationMappingConfig _jackpotTypeToIntegrationMapping;
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly IFramePulse _framePulse;
        private readonly Slot317RegularConfig _regularConfig;
        private readonly Slot317BonusReelConfig _bonusReelConfig;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly DefaultModeEnginesProvider _modeEnginesProvider;
        private readonly Slot317BonusReelEngineProvider _bonusReelEngineProvider;
        private readonly Slot317ReSpinsWinAnimationController _winAnimationController;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupController _jackpotWinPopupController;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly ISlotActionProvider _startActionProvider;
        private readonly Slot317StopBonusReelActionProvider _stopActionProvider;
        private readonly ISlot317StickyIconRendererController _stickyController;
        private readonly ISocialJackpotItemAnticipationController _megaJackpotAnticipator;
        private readonly ICondition _bonusReelActiveCondition;
        private readonly Lazy<AbstractNode> _bonusReelScene;
        private readonly Lazy<AbstractTextRendererNode> _iconsCountText;

        /// <summary>
        /// The "no multiplier" value: GetBonusReelMultiplier returns it when the reel is inactive,
        /// ProcessWinAsync treats only values above it as a multiplier win, and jackpot popups are
        /// queued with it.
        /// </summary>
        private const int DefaultMultiplier = 1;

        public Slot317BonusReelController(
            IFramePulse framePulse,
            Slot317RegularConfig regularConfig,
            Slot317BonusReelConfig bonusReelConfig,
            ISlotSwitcherModesEngineConfig switcherConfig,
            ISlotSceneProvider slotSceneProvider,
            DefaultModeEnginesProvider modeEnginesProvider,
            Slot317BonusReelEngineProvider bonusReelEngineProvider,
            Slot317ReSpinsWinAnimationController winAnimationController,
            ISlot317IconsExtractor iconsExtractor,
            JackpotIconsProvider jackpotIconsProvider,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupController jackpotWinPopupController,
            ISlot280TotalWinAnimator totalWinAnimator,
            ISlotActionProvider startActionProvider,
            Slot317StopBonusReelActionProvider stopActionProvider,
            ISlot317StickyIconRendererController stickyController,
            ISocialJackpotItemAnticipationController megaJackpotAnticipator,
            IConditionProvider conditionProvider,
            IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMapping,
            IJackpotPanelDataProvider jackpotPanelDataProvider,
            IJackpotPanelController jackpotPanelController
        )
        {
            _framePulse = framePulse;
            _regularConfig = regularConfig;
            _bonusReelConfig = bonusReelConfig;
            _switcherConfig = switcherConfig;
            _modeEnginesProvider = modeEnginesProvider;
            _bonusReelEngineProvider = bonusReelEngineProvider;
            _winAnimationController = winAnimationController;
            _iconsExtractor = iconsExtractor;
            _jackpotIconsProvider = jackpotIconsProvider;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotWinPopupController = jackpotWinPopupController;
            _totalWinAnimator = totalWinAnimator;
            _startActionProvider = startActionProvider;
            _stopActionProvider = stopActionProvider;
            _stickyController = stickyController;
            _megaJackpotAnticipator = megaJackpotAnticipator;
            _jackpotTypeToIntegrationMapping = jackpotTypeToIntegrationMapping;
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
            _jackpotPanelController = jackpotPanelController;
            // The condition is fetched once by name, but every public entry point asks IsSatisfied
            // again, so its answer may change between calls.
            _bonusReelActiveCondition = conditionProvider.GetCondition<ICondition>("IsBonusReelActive");
            // Lazy defers the scene search to first access rather than construction; the cast
            // throws if SlotScene is not an AbstractNode.
            _bonusReelScene = new Lazy<AbstractNode>(() => ((AbstractNode)slotSceneProvider.SlotScene).FindById<AbstractNode>("bonus_reel"));
            // Reading this value also forces the bonus_reel lookup above, because the text node is
            // searched under that scene node.
            _iconsCountText = new Lazy<AbstractTextRendererNode>(() => _bonusReelScene.Value.FindById<AbstractTextRendererNode>("bonus_txt"));
        }

        public Task StartSpinAsync(CancellationToken token)
        {
            // The frame-pulse task is returned without awaiting, so the caller sees its
            // completion, failure or cancellation directly.
            return _framePulse.StartActionAsync(_startActionProvider.GetAction(), token);
        }

        public async Task SpinBonusReelAsync(CancellationToken token)
        {
            // With no active bonus reel, the win animation, the "win" scene event and the stop
            // action are all skipped.
            if (!_bonusReelActiveCondition.IsSatisfied())
            {
                return;
            }

            await _winAnimationController.ShowWinAnimationAsync(token).WithCancellation(token);
            _bonusReelScene.Value.PostStateMachineEvent("win");
            _megaJackpotAnticipator.Enable();
            // The finally block turns anticipation off even when the stop action throws or is
            // cancelled, so it cannot stay enabled after the spin.
            try
            {
                await _framePulse.StartActionAsync(_stopActionProvider.GetAction(), token);
            }
            finally
            {
                _megaJackpotAnticipator.Disable();
            }
        }

        public Task<double> ProcessWinAsync(double rsWinAmount, double fsWinAmount, CancellationToken token)
        {
            if (!_bonusReelActiveCondition.IsSatisfied())
            {
                return ProcessNoBonusReelAsync(rsWinAmount + fsWinAmount, token);
            }

            // ViewReels builds a new list from the current response on each read, so it is read
            // once here and shared by the extractor calls below.
            var bonusReelIcons = _bonusReelEngineProvider.ViewReels;
            var bonusReelMultiplier = GetBonusReelMultiplier();
            // Both the cash and jackpot results are computed before a branch is chosen, though at
            // most one branch uses them.
            var cashWinAmount = _iconsExtractor.GetWinFromCashIcons(bonusReelIcons);
            var jackpotIcons = _iconsExtractor.ExtractJackpotIcons(bonusReelIcons);

            // The multiplier branch runs first and ignores any jackpot or cash icons; for example,
            // multiplier 3 with rs 100 and fs 40 pays 340.
            if (bonusReelMultiplier > DefaultMultiplier)
            {
                return ProcessMultiplierWinAsync(rsWinAmount, fsWinAmount, bonusReelMultiplier, token);
            }

            // This branch pays rs plus fs plus each jackpot amount; the cash amount from the bonus
            // reel is not added here.
            if (jackpotIcons.Count > 0)
            {
                return ProcessJackpotWinAsync(rsWinAmount + fsWinAmount, jackpotIcons, token);
            }

            // The 1e-5 threshold treats zero or near-zero cash as no cash, returning the plain sum
            // without any further animation.
            return cashWinAmount > 1e-5f
                ? ProcessCoinsWinAsync(rsWinAmount, fsWinAmount, cashWinAmount, token)
                : Task.FromResult(rsWinAmount + fsWinAmount);
        }

        public int GetBonusReelMultiplier()
        {
            var bonusReelIcons = _bonusReelEngineProvider.ViewReels;
            // ViewReels is read before the condition check, so the current response is parsed even
            // when the result is discarded.
            return !_bonusReelActiveCondition.IsSatisfied() 
                ? DefaultMultiplier 
                : _iconsExtractor.GetMultiplierFromIcons(bonusReelIcons);
        }

        public void UpdateCount()
        {
            // Remaining icons needed = IconsCountToWin minus sticky icons on the default-mode
            // reels; with 6 needed and 4 sticky the text shows "2". The result is not clamped, so
            // more sticky icons than needed shows a negative number.
            var iconsCount = _bonusReelConfig.IconsCountToWin - GetStickedIconsCount();
            _iconsCountText.Value.TextRenderer.Text = iconsCount.ToString();
        }

        public void Reset()
        {
            // Returns the scene to its "default" state and disables anticipation, undoing what
            // SpinBonusReelAsync turns on.
            _bonusReelScene.Value.PostStateMachineEvent("default");
            _megaJackpotAnticipator.Disable();
        }

        public async Task<double> ProcessNoBonusReelAsync(double winAmount, CancellationToken token)
        {
            // Order: sticky-icon win animation, then the total-win update, then the coin
            // animation, so the new total appears between the two animations.
            await _stickyController.PlayWinAnimationAsync(_switcherConfig.RespinSlotMode, token)
                .WithCancellation(token);

            _totalWinAnimator.UpdateTotalWin(winAmount);
            await _winAnimationController.ShowCoinsAnimationAsync(token);
            return winAmount;
        }

        public async Task<double> ProcessMultiplierWinAsync(double rsWinAmount, double fsWinAmount, int multiplier, CancellationToken token)
        {
            // The sticky-icon and multiplier animations run in parallel. Only after both finish is
            // the total updated.
            await Task.WhenAll(
                _stickyController.PlayWinAnimationAsync(_switcherConfig.RespinSlotMode, token),
                _winAnimationController.ShowMultiplierWinAnimationAsync(multiplier, token)
            ).WithCancellation(token);

            // Only the rs part is multiplied; fs is added unchanged. For example, rs 100, fs 40
            // and multiplier 3 give 340.
            var winAmount = rsWinAmount * multiplier + fsWinAmount;
            _totalWinAnimator.UpdateTotalWin(winAmount);
            // The multiplier is applied to the sticky icons only after the new total is shown,
            // alongside the coin multiplier animation.
            await Task.WhenAll(
                _stickyController.ApplyMultiplierAsync(multiplier, token),
                _winAnimationController.ShowCoinsMultiplierAnimationAsync(multiplier, token)
            ).WithCancellation(token);
            return winAmount;
        }

        /// <summary>
        /// The base win is shown first. Then each jackpot icon is paid in list order, with
        /// WinboxUpdateDelay after each one, including the last. For example, base 100 with
        /// jackpots of 500 and 1000 shows 600, then 1600, and returns 1600.
        /// </summary>
        public async Task<double> ProcessJackpotWinAsync(double winAmount, IList<IconIndex> jackpotIcons, CancellationToken token)
        {
            await _stickyController.PlayWinAnimationAsync(_switcherConfig.RespinSlotMode, token).WithCancellation(token);
            _totalWinAnimator.UpdateTotalWin(winAmount);
            await _winAnimationController.ShowCoinsAnimationAsync(token);

            foreach (var icon in jackpotIcons)
            {
                var jackpotId = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
                // winAmount is captured before the await and rebuilt as the sum afterwards.
                // ProcessJackpotAsync shows the same sum itself, so the display and the return
                // value agree.
                var scopedWinAmount = winAmount;
                var itemWinAmount = await ProcessJackpotAsync(jackpotId, winAmount, token).WithCancellation(token);
                winAmount = scopedWinAmount + itemWinAmount;

                await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token).WithCancellation(token);
            }

            return winAmount;
        }

        public async Task<double> ProcessJackpotAsync(int jackpotId, double winAmount, CancellationToken token)
        {
            // This is a reverse lookup by value. First throws InvalidOperationException if no type
            // maps to this id, and picks the first match if several do.
            var jackpotType = _jackpotTypeToIntegrationMapping.TypeToIdMapping
                .First(p => p.Value == jackpotId).Key;

            var jackpotItemData = _jackpotPanelDataProvider.GetDataForType(jackpotType);
            var itemWinAmount = jackpotItemData.Amount;
            // The popup data is queued before ShowPopupAsync, and the total is updated only after
            // the popup task completes.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, DefaultMultiplier, itemWinAmount));
            await _jackpotWinPopupController.ShowPopupAsync(token);
            _totalWinAnimator.UpdateTotalWin(winAmount + itemWinAmount);

            // The panel is refreshed after payout. Only the item amount is returned; the caller
            // adds it to the running win.
            _jackpotPanelController.Update();
            return itemWinAmount;
        }

        public async Task<double> ProcessCoinsWinAsync(double rsWinAmount, double fsWinAmount, double coinsWinAmount, CancellationToken token)
        {
            // The total counts up in two steps: fs plus cash first, then rs after
            // WinboxUpdateDelay. For example, fs 20, cash 30 and rs 50 show 50, then 100.
            var winAmount = fsWinAmount + coinsWinAmount;
            _totalWinAnimator.UpdateTotalWin(winAmount);
            await GameTimer.Wait(_regularConfig.WinboxUpdateDelay, _framePulse, token).WithCancellation(token);
            winAmount += rsWinAmount;
            _totalWinAnimator.UpdateTotalWin(winAmount);

            // The win animations start only after the final total has been shown.
            await Task.WhenAll(
                _stickyController.PlayWinAnimationAsync(_switcherConfig.RespinSlotMode, token),
                _winAnimationController.ShowCoinsAnimationAsync(token)
            ).WithCancellation(token);
            return winAmount;
        }

        /// <summary>
        /// Counts sticky icons on the default-mode engines' reels, not on the bonus reel.
        /// </summary>
        private int GetStickedIconsCount()
        {
            var deSpinsIcons = _modeEnginesProvider.ViewReels;
            return _iconsExtractor.ExtractStickyIcons(deSpinsIcons).Count();
        }
    }
}
