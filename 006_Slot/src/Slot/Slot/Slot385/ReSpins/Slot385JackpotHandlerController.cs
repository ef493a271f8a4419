/*
 * Extends the Slot305 jackpot handler in two ways: it plays a panel item animation before each
 * jackpot is awarded, and it decides which jackpots to award, and how many times, per slot mode.
 * Jackpots are awarded one after another. Each award adds to a running win amount and is followed
 * by a win box update delay taken from the base configuration. The jackpot counts come from one of
 * two calculators. Modes that have a tag in the switcher config use the aggregator with that tag.
 * All other modes use the regular re-spin calculator.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Controller;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins
{
    internal class Slot385JackpotHandlerController : Slot305JackpotHandlerController
    {
        private readonly Slot356SlotSwitcherConfig _slotSwitcherConfig;
        /// <summary>
        /// The aggregator serves tagged modes and the regular calculator serves untagged ones. The
        /// choice is made in GetJackpotCountByJackpotId.
        /// </summary>
        private readonly Slot385DoubleRsJackpotCalculatorWithMultiplierAggregator _jackpotCalculatorWithMultiplierAggregator;
        private readonly Slot385RegularRsJackpotCalculatorWithMultiplier _jackpotCalculatorWithMultiplierBase;
        private readonly JackpotPanelItemAnimationController _animationController;

        public Slot385JackpotHandlerController(
            int megaJpId,
            IFramePulse framePulse,
            Slot356SlotSwitcherConfig switcherConfig,
            Slot385DoubleRsJackpotCalculatorWithMultiplierAggregator jackpotCalculatorWithMultiplierAggregator,
            Slot385RegularRsJackpotCalculatorWithMultiplier jackpotCalculatorWithMultiplierBase,
            JackpotPanelItemAnimationController animationController,
            Slot305JackpotConfig jackpotConfig,
            IMultiEngineReelMapping reelMapping,
            IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMapping,
            GameFeatureManager featureManager,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            JackpotIconsProvider jackpotIconsProvider,
            ISlot280TotalWinAnimator totalWinAnimator,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupController jackpotWinPopupController,
            Slot385IconsExtractor iconsExtractor,
            ISocialJackpotItemController jackpotItemController,
            IJackpotPanelController jackpotPanelController,
            IJackpotPanelDataProvider jackpotPanelDataProvider)
            : base(
                  megaJpId,
                  framePulse,
                  jackpotConfig,
                  reelMapping,
                  jackpotTypeToIntegrationMapping,
                  featureManager,
                  startGameResponseProvider,
                  responseProvider,
                  jackpotIconsProvider,
                  totalWinAnimator,
                  switcherConfig,
                  jackpotPopupDataQueue,
                  jackpotWinPopupController,
                  iconsExtractor,
                  jackpotItemController,
                  jackpotPanelController,
                  jackpotPanelDataProvider)
        {
            _slotSwitcherConfig = switcherConfig;
            _jackpotCalculatorWithMultiplierAggregator = jackpotCalculatorWithMultiplierAggregator;
            _jackpotCalculatorWithMultiplierBase = jackpotCalculatorWithMultiplierBase;
            _animationController = animationController;
        }

        /// <summary>
        /// The animation is awaited first, so the base award logic, and any win it produces, starts
        /// only after that jackpot's panel animation ends.
        /// </summary>
        protected override async Task<double> ProcessJackpotAsync(int jackpotId, double winAmount, int multiplier, CancellationToken token)
        {
            await _animationController.AnimAsync(jackpotId, token);
            return await base.ProcessJackpotAsync(jackpotId, winAmount, multiplier, token);
        }

        /// <summary>
        /// The dictionary's value scales the multiplier. With multiplier 3 and a jackpot counted
        /// twice, 6 is passed. The running total is passed as winAmount. Starting at 100, a first
        /// jackpot winning 500 makes it 600, and the next jackpot receives 600. With an empty
        /// dictionary the input comes back unchanged and no delay runs.
        /// </summary>
        public override async Task<double> ProcessJackpotsWinAsync(int mode, double winAmount, int multiplier, CancellationToken token)
        {
            var toExecute = GetJackpotCountByJackpotId(mode);
            foreach (var jpIdMultiplier in toExecute)
            {
                // Cancellation is checked before each jackpot, so the loop stops between awards
                // and never in the middle of the running total.
                token.ThrowIfCancellationRequested();
                var jpId = jpIdMultiplier.Key;
                var lastWin = winAmount;
                var jpWin = await ProcessJackpotAsync(jpId, winAmount, multiplier * jpIdMultiplier.Value, token).WithCancellation(token);

                // The jackpot win is added to the total the jackpot was given, so every award
                // builds on all earlier awards.
                winAmount = lastWin + jpWin;
                
                // The delay also follows the last jackpot, so the caller resumes only after the
                // final win box update pause.
                await GameTimer.Wait(_jackpotConfig.WinboxUpdateDelay, _framePulse, token);
            }
            
            return winAmount;
        }

        /// <summary>
        /// Keys are jackpot ids and values are counts, which the loop above uses as extra
        /// multiplier factors. A mode without an entry in SlotTagByMode goes to the regular
        /// calculator. A mode with an entry goes to the aggregator together with its tag.
        /// </summary>
        public IDictionary<int, int> GetJackpotCountByJackpotId(int mode)
        {
            if (!_slotSwitcherConfig.SlotTagByMode.TryGetValue(mode, out var tag))
            {
                return _jackpotCalculatorWithMultiplierBase.GetJackpotCountByJackpotId(mode);
            }
            return _jackpotCalculatorWithMultiplierAggregator.GetJackpotCountByJackpotId(mode, tag);
        } 
    }
}
