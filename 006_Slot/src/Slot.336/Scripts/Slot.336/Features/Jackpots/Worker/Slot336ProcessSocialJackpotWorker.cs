/*
 * Worker step that handles a social jackpot win in the current spin response. When the response
 * has jackpot data, it queues a popup record and then awaits the win playback on the social
 * jackpot controller. When there is no jackpot data, the step does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot336.Features.Jackpots.Worker
{
    internal class Slot336ProcessSocialJackpotWorker : IWorker
    {
        private const int MegaJackpotId = 3;

        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponse;

        public Slot336ProcessSocialJackpotWorker(
            ISocialJackpotItemController socialJackpotController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IResponseProvider<Slot336MaasSpinModel> spinResponse
        )
        {
            _socialJackpotController = socialJackpotController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _spinResponse = spinResponse;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var jackpotData = _spinResponse.Current.SocialJackpot;

            if (jackpotData != null)
            {
                // The popup gets MegaJackpotId, 1 and the win floored to a whole number, so 250.9
                // becomes 250; the same floored value is played on the next line.
                _jackpotPopupDataQueue.Put(new JackpotPopupDto(MegaJackpotId, 1, (long)Math.Floor(jackpotData.JackpotWin)));
                await _socialJackpotController.PlayCurrentWinAsync((long)Math.Floor(jackpotData.JackpotWin), token);
            }
        }
    }
}
