using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    /// <summary>
    /// Runs, one after another, the respins steps of the kind T (begin, pre-process, process, retrigger, end,
    /// recovery) whose ReSpinsType is the mode of the respins being played: the spin response's respins mode id (the
    /// last spin's, or the start game's when no spin was made yet, as on recovery).
    /// </summary>
    public class CommonReSpinsWorker<T> : IWorker where T : IReSpinsModeProcessor
    {
        private readonly IList<T> _processors;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public CommonReSpinsWorker(IEnumerable<T> processors, IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _processors = processors.ToList();
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        private SpinResponse CurrentSpinResponse => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

        public async Task DoWorkAsync(CancellationToken token)
        {
            var reSpinsType = CurrentSpinResponse.ReSpinModeId.ToString();
            foreach (var processor in _processors.Where(p => p.ReSpinsType == reSpinsType))
            {
                await processor.ProcessAsync(token);
            }
        }
    }
}
