/*
 * Ends a re-spin by animating the sticky icons and awarding the non-jackpot part of the win in the
 * footer. The jackpot total is the first social jackpot win in the response plus the panel amount
 * of each jackpot in the jackpot data queue. The award is the spin's win minus that total,
 * followed by a timed wait.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot348.Footer;
using TelmeRia.Slot.Slot.Slot348.Jackpots.Config;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers
{
    internal class Slot348ReSpinWinAnimationWorker : IWorker
    {
        private readonly Slot348FooterAnimationController _footerAnimationController;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly Slot348ReSpinStickyIconsController _iconsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly Slot348JackpotDataQueue _jackpotDataQueue;
        private readonly IFramePulse _framePulse;

        public Slot348ReSpinWinAnimationWorker(
            Slot348ReSpinStickyIconsController iconsController,
            IFramePulse framePulse, IResponseProvider<SpinResponse> responseProvider,
            Slot348JackpotDataQueue jackpotDataQueue, IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider panelDataProvider,
            Slot348FooterAnimationController footerAnimationController)
        {
            _iconsController = iconsController;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _jackpotDataQueue = jackpotDataQueue;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _panelDataProvider = panelDataProvider;
            _footerAnimationController = footerAnimationController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Cancelling the icon animation is swallowed, so the award step still runs. The wait
            // at the end still receives the token.
            try
            {
                await _iconsController.AnimateAllIconsAsync(token);
            }
            catch (OperationCanceledException e) { }
            // The jackpot share is taken out, so the footer award leaves out amounts already
            // counted as jackpots.
            long jpWonFunds = GetJackpotsWinAmount();
            // FreeSpinsAmount is used when positive, otherwise WinAmount. For example,
            // FreeSpinsAmount 0, WinAmount 500 and jackpots 200 give an award of 300.
            long winFunds = _responseProvider.Current.FreeSpinsAmount > 0
                ? (long)_responseProvider.Current.FreeSpinsAmount
                : _responseProvider.Current.WinAmount;
            
            await _footerAnimationController.AwardPrizeAsync(winFunds - jpWonFunds, false, token);
            await GameTimer.Wait(1000, _framePulse, token);
        }

        /// <summary>
        /// Adds up the jackpot amounts won on this spin: the social jackpot win first, then one
        /// panel amount for each queued item.
        /// </summary>
        private long GetJackpotsWinAmount()
        {
            long sum = GetSocialJackpotWinAmount();
            _jackpotDataQueue.JackpotItems.ForEach(item =>
            {
                // The queued value minus 20 gives the id matched against the mapping values. For
                // example, item 22 looks up id 2.
                int jackpotId = item - 20;
                // First throws InvalidOperationException if no mapping entry has this id.
                NamedJackpot namedJackpot = _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
                sum += _panelDataProvider.GetDataForType(namedJackpot).Amount;
            });
            return sum;
        }

        /// <summary>
        /// Returns 0 when the response has no social jackpot features. If there are several, only
        /// the first one's JackpotWin counts, truncated to long.
        /// </summary>
        private long GetSocialJackpotWinAmount()
        {
            long socialJackpotWin = 0;
            var socialJackpotFeatures = _responseProvider.Current.GetSocialJackpotFeatures();
            if (socialJackpotFeatures.Count > 0)
            {
                socialJackpotWin = (long)socialJackpotFeatures.First().JackpotWin;
            }

            return socialJackpotWin;
        }
    }
}
