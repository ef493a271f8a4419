/*
 * Plays the social jackpot win when the current spin response carries jackpot features. Only the
 * first feature is used. Its JackpotWin is converted to long and handed to the controller, and the
 * worker awaits that playback. Exceptions raised inside the try block are caught there, so a
 * failed playback still lets the worker end normally.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ProcessSocialJackpotWorker: IWorker
    {
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot370ProcessSocialJackpotWorker(ISocialJackpotItemController socialJackpotController, IResponseProvider<SpinResponse> responseProvider)
        {
            _socialJackpotController = socialJackpotController;
            _responseProvider = responseProvider;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            var jackpotItems = _responseProvider.Current.GetSocialJackpotFeatures();
            // An empty feature list skips the controller entirely.
            if (jackpotItems.Any())
            {
                try
                {
                    var jackpotItem = jackpotItems.First();
                    // If JackpotWin holds a fraction, the explicit cast to long drops it toward
                    // zero; for example, 1250.9 gives 1250.
                    await Task.WhenAll(_socialJackpotController
                        .PlayCurrentWinAsync((long) jackpotItem.JackpotWin, token).WithCancellation(token));
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
