/*
 * A worker step that hands all its work to the icon feature processor, returning that task so the
 * pipeline awaits the feature run and can cancel it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290ReSpinFeatureProcessWorker : IWorker
    {
        private readonly Slot290IconFeatureProcessor _processor;

        public Slot290ReSpinFeatureProcessWorker(Slot290IconFeatureProcessor processor)
        {
            _processor = processor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _processor.ProcessFeatureAsync(token);
        }
    }
}
