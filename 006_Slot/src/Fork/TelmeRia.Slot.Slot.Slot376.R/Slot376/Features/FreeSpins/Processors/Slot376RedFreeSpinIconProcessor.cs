/*
 * Handles a red sticky icon in free spins, which can carry cash, multiplier and jackpot-progress
 * content at once. ProcessIconAsync first hands the same scatter data to the blue and then the
 * green processor when its flags call for them. It then reads the current spin response for
 * jackpots tied to the icon's position. For each jackpot it adds one to a progress count and plays
 * reveal, fly and progress animations in turn. When the count reaches the target it shows a
 * jackpot popup, animates the total win and resets the progression, each await finishing before
 * the next starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.SocialJackpot;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.WinBox;
using TelmeRia.Slot.Slot.Slot376.Model;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors
{
    public class Slot376RedFreeSpinIconProcessor : ISlot376FreeSpinIconProcessor
    {
        private readonly ICondition _isFreeSpinsStart;
        private readonly ISlot376FreeSpinIconProcessor _blueFreeSpinIconProcessor;
        private readonly ISlot376FreeSpinIconProcessor _greenFreeSpinIconProcessor;

        private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot376MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot376CashIconsConfig _cashIconsConfig;

        private readonly ISlot376JackpotFlyProgress _jackpotFlyProgress;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;
        private readonly ISlot376JackpotUpdateProgress _jackpotUpdateProgress;
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;
        private readonly IFramePulse _framePulse;
        private readonly Slot376WinBoxUpdateController _winBoxUpdateController;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotAnticipationController;

        public string Color { get; }

        public Slot376RedFreeSpinIconProcessor(string color, ISlot376FreeSpinIconProcessor blueFreeSpinIconProcessor,
            ISlot376FreeSpinIconProcessor greenFreeSpinIconProcessor, IResponseProvider<Slot376MaasSpinModel> responseProvider,
            IResponseProvider<Slot376MaasStartGameModel> startGameResponseProvider, Slot376CashIconsConfig cashIconsConfig,
            ISlot376JackpotFlyProgress jackpotFlyProgress,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupProcessor jackpotPopupProcessor, ISlot376JackpotUpdateProgress jackpotUpdateProgress,
            IFooterFreeSpinsTotalWinController totalWinController,
            IFramePulse framePulse, Slot376WinBoxUpdateController winBoxUpdateController,
            ISocialJackpotItemAnticipationController socialJackpotAnticipationController, IConditionProvider conditionProvider)
        {
            Color = color;
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFirstFreeSpin");
            _blueFreeSpinIconProcessor = blueFreeSpinIconProcessor;
            _greenFreeSpinIconProcessor = greenFreeSpinIconProcessor;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _cashIconsConfig = cashIconsConfig;
            _jackpotFlyProgress = jackpotFlyProgress;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotPopupProcessor = jackpotPopupProcessor;
            _jackpotUpdateProgress = jackpotUpdateProgress;
            _totalWinController = totalWinController;
            _framePulse = framePulse;
            _winBoxUpdateController = winBoxUpdateController;
            _socialJackpotAnticipationController = socialJackpotAnticipationController;
        }


        public async Task ProcessIconAsync(Slot376ScatterDataModel scatData, List<Slot376ScatterUiControl> stickyIcons,
            CancellationToken token)
        {
            var stickyIconToReveal = stickyIcons.FirstOrDefault(x => x.CurrentPosition.Equals(scatData.CurrentPosition));
            if (stickyIconToReveal == null)
            {
                return;
            }

            // Blue and green are not exclusive: a non-jackpot scatter with both a positive price
            // and a win-lines multiplier goes through blue, then green, in that order.
            if (CanBeBlueProcessed(scatData))
            {
                await _blueFreeSpinIconProcessor.ProcessIconAsync(scatData, stickyIcons, token);
            }

            if (CanBeGreenProcessed(scatData))
            {
                await _greenFreeSpinIconProcessor.ProcessIconAsync(scatData, stickyIcons, token);
            }

            // Jackpot entries in the current response are matched to the icon by position, and
            // each JackpotId becomes a jackpot name through IconsToJackpotMapping. With no entry
            // for this position, the method returns after the blue and green steps.
            var jacpotInfo = _responseProvider.Current.RedFreeSpinJackpots.Jackpots.FirstOrDefault(
                x => x.Position.Equals(stickyIconToReveal.CurrentPosition));
            var jackpotsToReveal = jacpotInfo?.JackpotIds
                .Select(x => _cashIconsConfig.IconsToJackpotMapping[x]).ToList();
            if (jackpotsToReveal is null) return;

            foreach (var jackpotReveal in jackpotsToReveal)
            {
                // Target comes from the current response. The running count comes from the
                // previous spin, else the start-game response, else the configured defaults, so a
                // count exists even without a previous spin response.
                var jackpotProgress = _responseProvider.Current.RedFreeSpinProgression.JackpotsProgression
                    .FirstOrDefault(x => _cashIconsConfig.IconsToJackpotMapping[x.JackpotId] == jackpotReveal);
                var previousJackpotProgress =
                    (_responseProvider.Previous?.RedFreeSpinProgression?.JackpotsProgression ??
                     _startGameResponseProvider.Current.RedFreeSpinProgression?.JackpotsProgression ??
                     _cashIconsConfig.DefaultJackpotProgressionTargets).FirstOrDefault(x =>
                        _cashIconsConfig.IconsToJackpotMapping[x.JackpotId] == jackpotReveal);

                // A jackpot missing either its current or its baseline entry is skipped with no
                // animation.
                if (jackpotProgress is not null && previousJackpotProgress is not null)
                {
                    // The name is mapped back to the first key holding it, and that key picks the
                    // fly id used by the fly, progress and popup calls.
                    var jackpotId = _cashIconsConfig.IconsToJackpotMapping.FirstOrDefault(x => x.Value == jackpotReveal).Key;
                    var jackpotFlyId = _cashIconsConfig.JackpotIdToFlyIdMapping[jackpotId];

                    previousJackpotProgress.Progress += 1;

                    // The icon reveals the jackpot, and the fly starts from that icon. The
                    // progress display then gets the incremented count, and a DelayAction of 300
                    // runs before the target check.
                    await _framePulse.StartActionAsync(stickyIconToReveal.RevealJackpotAsync(jackpotReveal))
                        .WithCancellation(token);

                    await _jackpotFlyProgress.SetProgressAsync(jackpotFlyId, stickyIconToReveal, token);

                    await _jackpotUpdateProgress.UpdateProgressionAsync(jackpotFlyId, previousJackpotProgress.Progress,
                        token);

                    await _framePulse.StartActionAsync(new DelayAction(300f)).WithCancellation(token);

                    // Example: a count of 2 with a target of 3 becomes 3 after the increment, so
                    // this branch fires and the count drops back to 0. With a target of 4 it would
                    // stay at 3 and wait for later reveals.
                    if (previousJackpotProgress.Progress == jackpotProgress.Target)
                    {
                        // Price is the scatter's own when its JackpotType is this jackpot, else
                        // ExtraModel's. The social jackpot instead takes the first social
                        // jackpot's JackpotWin from the current response, or 0 when any part is
                        // null.
                        var price = scatData.JackpotType != jackpotReveal ? scatData.ExtraModel.Price : scatData.Price;
                        var nedeedJackpotCount = 1;

                        if (jackpotReveal == _cashIconsConfig.SocialJackpotName)
                        {
                            price = (long)(_responseProvider.Current.SocialJackpot?.SocialJackpots?.FirstOrDefault()?.JackpotWin ?? 0);
                        }

                        previousJackpotProgress.Progress = 0;

                        var stickyIconModel =
                            new JackpotPopupDto(jackpotFlyId, nedeedJackpotCount, price);
                        // The popup is queued, then every queued popup is processed before the
                        // total-win digits animate to GetCurrentAmount(price) with 400. Only after
                        // that is the progress display reset.
                        _jackpotPopupDataQueue.Put(stickyIconModel);
                        await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(token);
                        await _totalWinController.StartDigitAnimationAsync(_winBoxUpdateController.GetCurrentAmount(price),
                            token, 400);
                        _jackpotUpdateProgress.ResetProgression(jackpotFlyId);
                    }

                    // Anticipation is on only when the social jackpot is one short of its target
                    // after this reveal, e.g. a count of 4 with a target of 5. After a hit the
                    // count is 0, so it turns off unless the target is 1.
                    if (jackpotReveal == _cashIconsConfig.SocialJackpotName)
                    {
                        if (previousJackpotProgress.Progress == jackpotProgress.Target - 1)
                            _socialJackpotAnticipationController.Enable();
                        else
                            _socialJackpotAnticipationController.Disable();
                    }
                }
            }
        }

        /// <summary>
        /// Blue work applies to counter-multiplier scatters or to non-jackpot scatters with a
        /// positive price.
        /// </summary>
        private bool CanBeBlueProcessed(Slot376ScatterDataModel scatData)
        {
            return scatData.IsCounterMultiplier || (scatData.Price > 0L && !scatData.IsJackpot);
        }

        /// <summary>
        /// Green work needs a win-lines multiplier above zero on a non-jackpot scatter.
        /// </summary>
        private bool CanBeGreenProcessed(Slot376ScatterDataModel scatData)
        {
            return scatData.WinLinesMultiplier > 0 && !scatData.IsJackpot;
        }
    }
}
