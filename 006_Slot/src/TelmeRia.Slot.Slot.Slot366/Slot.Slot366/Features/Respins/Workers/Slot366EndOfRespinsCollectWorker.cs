/*
 * Collects chip values at the end of respins. It re-enables the game-field grids, then returns the
 * task of the collector the aggregator picks, so the worker completes when collection does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.EndCollect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Workers
{
    public class Slot366EndOfRespinsCollectWorker : IWorker
    {
        private readonly Slot366RespinCollectorsAggregator _collectorsAggregator;
        private readonly Slot366GameFieldController _gameFieldController;

        public Slot366EndOfRespinsCollectWorker(Slot366RespinCollectorsAggregator collectorsAggregator,
            Slot366GameFieldController gameFieldController)
        {
            _collectorsAggregator = collectorsAggregator;
            _gameFieldController = gameFieldController;
        }
        public Task DoWorkAsync(CancellationToken token)
        {
            _gameFieldController.EnableGrids();
            // GetCollector takes no key, so only the aggregator decides which collector runs.
            return _collectorsAggregator.GetCollector().CollectChipValuesAsync(token);
        }
    }
}
