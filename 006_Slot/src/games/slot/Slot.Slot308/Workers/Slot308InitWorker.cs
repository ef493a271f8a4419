/*
 * At startup, reads the current response's value for the configured progress id and passes it to
 * InitProgress. That call is synchronous, so the worker returns an already completed task and
 * never checks the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot308.Progress;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot308.Config;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308InitWorker : IWorker
    {
        private readonly Slot308ProgressIndicatorController _indicator;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308ProgressionConfig _config;

        public Slot308InitWorker(Slot308ProgressIndicatorController indicator, IResponseProvider<SpinResponse> response, Slot308ProgressionConfig config)
        {
            _indicator = indicator;
            _response = response;
            _config = config;
        }
        public Task DoWorkAsync(CancellationToken token)
        {
            var progress = _response.Current.GetProgressValue(_config.ProgressId);
            _indicator.InitProgress(progress);
            return Task.CompletedTask;
        }
    }
}
