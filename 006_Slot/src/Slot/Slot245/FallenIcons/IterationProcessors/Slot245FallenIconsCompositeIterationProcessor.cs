/*
 * Chains several iteration processors into one, running them in the order given to the constructor
 * and awaiting each before the next starts.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    public class Slot245FallenIconsCompositeIterationProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly ISlot245FallenIconsIterationProcessor[] _innerProcessors;

        public Slot245FallenIconsCompositeIterationProcessor(params ISlot245FallenIconsIterationProcessor[] innerProcessors)
        {
            _innerProcessors = innerProcessors;
        }

        public async Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            foreach (var processor in _innerProcessors)
            {
                // Checked before each inner processor, so a cancellation stops the chain between
                // steps; with no inner processors nothing runs.
                token.ThrowIfCancellationRequested();
                await processor.ProcessAsync(iteration, token);
            }
        }
    }
}
