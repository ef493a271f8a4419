/*
 * A worker step that handles the communal jackpot win of a spin. It always disables the jackpot
 * anticipation panel first. When the current response has the communal jackpot feature, it queues
 * a jackpot popup entry and awaits the win animation on the social jackpot controller. Both get
 * the same whole-number amount.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot339.Jackpot.Worker
{
    public class Slot339ProcessJackpotWorker : IWorker
    {
        /// <summary>
        /// Passed as the jackpot id of every popup entry this worker queues.
        /// </summary>
        private const int MegaJackpotId = 3;
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotPanel;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        public Slot339ProcessJackpotWorker(ISocialJackpotItemController socialJackpotController, JackpotPopupDataQueue jackpotPopupDataQueue, IResponseProvider<SpinResponse> spinResponse, ISocialJackpotItemAnticipationController socialJackpotPanel)
        {
            _socialJackpotController = socialJackpotController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _spinResponse = spinResponse;
            _socialJackpotPanel = socialJackpotPanel;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Runs on every spin, including spins with no jackpot feature.
            _socialJackpotPanel.Disable();

            if (_spinResponse.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
            {
                // Only the first social jackpot feature in the response is used.
                var socialJackpotInfo = _spinResponse.Current.GetSocialJackpotFeatures().First();

                // The win is rounded down to a whole number and queued with a count of 1. For
                // example, 1234.9 becomes 1234.
                _jackpotPopupDataQueue.Put(new JackpotPopupDto(MegaJackpotId, 1, (long)Math.Floor(socialJackpotInfo.JackpotWin)));

                // The worker's task completes only after the win animation finishes.
                await _socialJackpotController.PlayCurrentWinAsync((long)Math.Floor(socialJackpotInfo.JackpotWin), token);
            }
        }
    }
}
