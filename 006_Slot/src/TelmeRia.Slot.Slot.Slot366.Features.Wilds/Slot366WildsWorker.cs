/*
 * Runs the wild merge and its animation as a worker step. Any exception, including cancellation,
 * is logged instead of rethrown.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using XLog;

namespace TelmeRia.Slot.Slot.Slot366.Features.Wilds
{
    internal class Slot366WildsWorker : IWorker
    {
        private readonly Slot366WildsController _wildsController;
        private Logger _logger = LogManager.Default.GetLogger(nameof(Slot366WildsWorker));

        public Slot366WildsWorker(Slot366WildsController wildsController)
        {
            _wildsController = wildsController;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                await _wildsController.PlayWildsAnimationAsync(token);
            }
            catch (System.Exception e)
            {
                var message = $"{nameof(Slot366WildsWorker)}. Error message: {e.Message}";
                _logger.Error(message, e);
            }
        }
    }
}
