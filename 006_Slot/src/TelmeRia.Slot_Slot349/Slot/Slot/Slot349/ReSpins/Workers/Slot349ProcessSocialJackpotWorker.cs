/*
 * Plays the social jackpot win for a spin that carries social jackpot features. Only the first
 * feature is played, with its JackpotWin rounded down to a long. A spin without such features does
 * nothing, and cancelling the token ends the wait without an error.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Helpers;

// ReSharper disable CheckNamespace

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    public class Slot349ProcessSocialJackpotWorker : IWorker
    {
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot349ProcessSocialJackpotWorker(ISocialJackpotItemController socialJackpotController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _socialJackpotController = socialJackpotController;
            _responseProvider = responseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var socialJackpotFeature = SpinResponseFeatureExtenstions.GetSocialJackpotFeatures(_responseProvider.Current);
            // With an empty feature list the method returns at once, without touching the
            // controller.
            if (socialJackpotFeature.Count > 0)
            {
                try
                {
                    var nextSocialJackpot = socialJackpotFeature.First();
                    // Example: a JackpotWin of 1234.9 is passed as 1234. WhenAll over a single
                    // task only wraps it, and WithCancellation lets the token end the wait early.
                    await Task.WhenAll(_socialJackpotController.PlayCurrentWinAsync((long)Math.Floor(nextSocialJackpot.JackpotWin), token))
                              .WithCancellation(token);
                }
                catch (OperationCanceledException) { }
            }
        }
    }
}
