/*
 * A worker that handles a social jackpot award in the current spin response. When at least one
 * social jackpot feature exists, it plays the genie award animation, queues popup data under
 * jackpot id 33, and then runs the social jackpot item win and the footer prize award together.
 * Cancellation during these steps is caught and ends the worker quietly.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot348.Footer;
using TelmeRia.Slot.Slot.Slot348.Genie;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot348.Jackpots.Workers
{
    public class Slot348ProcessSocialJackpotWorker : IWorker
    {
        private const int MegaJackpotId = 33;
        private readonly Slot348FooterAnimationController _footerAnimationController;
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot348GenieController _genieAnimController;

        public Slot348ProcessSocialJackpotWorker(
            ISocialJackpotItemController socialJackpotController, 
            JackpotPopupDataQueue jackpotPopupDataQueue, IResponseProvider<SpinResponse> spinResponse, 
            Slot348GenieController genieAnimController,
            Slot348FooterAnimationController footerAnimationController
            )
        {
            _socialJackpotController = socialJackpotController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _responseProvider = spinResponse;
            _genieAnimController = genieAnimController;
            _footerAnimationController = footerAnimationController;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            // When the list is empty, the worker does nothing.
            var socialJpFeatures = _responseProvider.Current.GetSocialJackpotFeatures();
            if (socialJpFeatures.Count > 0)
            {
                try
                {
                    await _genieAnimController.OnSocialJackpotAwardAsync(token);
                    // Only the first feature is used; any further features are not processed here.
                    var feature = socialJpFeatures.First();
                    // Put only enqueues the popup data; displaying it is left to whatever reads
                    // JackpotPopupDataQueue. The win is floored and then cast, for example 1234.9
                    // → 1234.
                    _jackpotPopupDataQueue.Put(new JackpotPopupDto(MegaJackpotId, 1, (long)Math.Floor(feature.JackpotWin)));
                    // Both animations start at once, and the worker waits for both to finish.
                    await Task.WhenAll(_socialJackpotController.PlayCurrentWinAsync((long)Math.Floor(feature.JackpotWin), token),
                        _footerAnimationController.AwardPrizeAsync((long)Math.Floor(feature.JackpotWin), true, token));
                }
                catch (OperationCanceledException e)
                {
                    
                }
            }
        }
    }
}
