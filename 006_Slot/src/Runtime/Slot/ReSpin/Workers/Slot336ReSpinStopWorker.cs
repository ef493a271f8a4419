/*
 * Runs the re-spin processor for each stop. The processor is picked by the base type configured
 * for the current response's re-spin mode, falling back to "BLUE".
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Workers
{
    public class Slot336ReSpinStopWorker : IWorker
    {
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly Slot336ReSpinConfig _reSpinConfig;
        private readonly IDictionary<string, ISlot336ReSpinProcessor> _reSpinProcessors;

        public Slot336ReSpinStopWorker(
            IList<ISlot336ReSpinProcessor> reSpinProcessors,
            IResponseProvider<Slot336MaasSpinModel> responseProvider,
            Slot336ReSpinConfig reSpinConfig)
        {
            _responseProvider = responseProvider;
            _reSpinConfig = reSpinConfig;
            _reSpinProcessors = reSpinProcessors.ToDictionary(x => x.ReSpinType);
        }

        /// <summary>
        /// Not async, so a missing processor key throws KeyNotFoundException straight from this
        /// call rather than through the returned task. The processor's own task is returned
        /// unawaited.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            var reSpinBaseType =
                _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == _responseProvider.Current.ReSpinModeId)
                    ?.BaseReSpinType ?? "BLUE";

            // Passes false for the flag, as the begin worker does; only the recovery worker passes
            // true.
            return _reSpinProcessors[reSpinBaseType].ProcessAsync(token, false);
        }
    }
}
