/*
 * Turns the social jackpots in the current spin response into on-screen wins, one jackpot at a
 * time in ascending JackpotId order. For each jackpot it first queues a popup DTO, then plays the
 * win animation for the jackpot's mapped type, then shows the queued popups, and then animates the
 * footer total upward. Every step is awaited, so a jackpot's popup and footer update finish before
 * the next jackpot starts. A null jackpot collection ends the work at once.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
using TelmeRia.Slot.Slot.Slot400.Config;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot400.Features.Jackpot
{
    public class Slot400ProcessSocialJackpotWorker : IWorker
    {
        /// <summary>
        /// Length of the footer count-up for each jackpot, passed to SetAmountAsync.
        /// </summary>
        private const int FooterAnimDuration = 1000;

        private readonly Slot379SocialJackpotItemWinAggregator _socialJackpotItemWinAggregator;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponse;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly Slot400SocialJackpotMappingConfig _socialJackpotMappingConfig;
        private readonly IFooterWinAmountController _footerWinAmountController;
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;

        public Slot400ProcessSocialJackpotWorker(IResponseProvider<Slot336MaasSpinModel> spinResponse,
            Slot379SocialJackpotItemWinAggregator socialJackpotItemWinAggregator,
            JackpotPopupDataQueue jackpotPopupDataQueue, Slot400SocialJackpotMappingConfig socialJackpotMappingConfig,
            IFooterWinAmountController footerWinAmountController, IJackpotPopupProcessor jackpotPopupProcessor)
        {
            _spinResponse = spinResponse;
            _socialJackpotItemWinAggregator = socialJackpotItemWinAggregator;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _socialJackpotMappingConfig = socialJackpotMappingConfig;
            _footerWinAmountController = footerWinAmountController;
            _jackpotPopupProcessor = jackpotPopupProcessor;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Only null is checked here; an empty collection passes and the loop simply runs zero
            // times.
            if (_spinResponse.Current.SocialJackpots == null)
                return;

            foreach (var socialJackpot in _spinResponse.Current.SocialJackpots.OrderBy(x => x.JackpotId))
            {
                // The popup title comes from SocialJackpotsMapping, keyed by JackpotId; the
                // multiplier is always 1 and the amount is the raw jackpot win.
                _jackpotPopupDataQueue.Put(new JackpotPopupDto(
                    _socialJackpotMappingConfig.SocialJackpotsMapping[socialJackpot.JackpotId], multiplier: 1,
                    socialJackpot.JackpotWin));

                // The win controller is chosen through a second map, SocialJackpotsTypeMapping, so
                // a JackpotId has to be mapped for both the popup and the animation.
                await _socialJackpotItemWinAggregator
                    .GetWinController(_socialJackpotMappingConfig.SocialJackpotsTypeMapping[socialJackpot.JackpotId])
                    .PlayCurrentWinAsync(socialJackpot.JackpotWin, token);

                // This runs after Put, so the DTO queued for this jackpot is among the popups
                // shown here.
                await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(token);

                await AddWinToFooter(socialJackpot.JackpotWin, token);
            }
        }

        /// <summary>
        /// Adds the win to whatever amount the footer shows now, rather than setting an absolute
        /// amount, so several jackpots build up one total. For example, a current 500 followed by
        /// wins of 200 and 300 animates to 700 and then to 1000.
        /// </summary>
        private Task AddWinToFooter(long delta, CancellationToken token) =>
            _footerWinAmountController.SetAmountAsync(_footerWinAmountController.CurrentWinAmount + delta, FooterAnimDuration, token);
    }
}
