/*
 * Moves the jackpot dial only for re-spin modes whose id is above the configured regular mode id.
 * For the regular mode or any lower id, the worker completes at once. For example, with a regular
 * id of 1, mode 1 skips the dial and mode 2 awaits MoveDialAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Dial;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    public class Slot349ReSpinsDialWorker : IWorker
    {
        private readonly Slot349JackpotDialController _dialController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349Config _config;

        public Slot349ReSpinsDialWorker(Slot349JackpotDialController dialController, 
            IResponseProvider<SpinResponse> responseProvider, 
            Slot349Config config)
        {
            _dialController = dialController;
            _responseProvider = responseProvider;
            _config = config;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            if (_responseProvider.Current.ReSpinModeId <= _config.ParamsConfig.RegularReSpinModeId)
            {
                return Task.CompletedTask;
            }

            return _dialController.MoveDialAsync(token);
        }
    }
}
