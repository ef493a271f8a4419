/*
 * Runs a combined respin mode by chaining other processors, awaiting each before the next starts.
 * Its own sticky icon step runs first, then the green processor, then the blue one. Cleanup
 * forwards to the sticky processor and to both inner processors.
 */
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky;
using System.Threading.Tasks;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor
{
    public class Slot366BlueGreenReSpinProcessor : ISlot366ReSpinProcessor
    {
        private readonly ISlot366StickyIconProcessor _stickyIconProcessor;
        private readonly ISlot366ReSpinProcessor _greenProcessor;
        private readonly ISlot366ReSpinProcessor _blueProcessor;
        public string ReSpinType { get; }
        public Slot366BlueGreenReSpinProcessor(string reSpinType,
            ISlot366StickyIconProcessor stickyIconProcessor,
            ISlot366ReSpinProcessor greenProcessor,
            ISlot366ReSpinProcessor blueProcessor)
        {
            ReSpinType = reSpinType;
            _stickyIconProcessor = stickyIconProcessor;
            _greenProcessor = greenProcessor;
            _blueProcessor = blueProcessor;
        }
        public async Task ProcessAsync(bool isStartOrRecovery, CancellationToken token)
        {
            // The caller's token goes to every step here. The single-colour processors instead
            // give their sticky step the current stage's cancellation token.
            await _stickyIconProcessor.ProcessStickyIconsAsync(isStartOrRecovery, token);
            await _greenProcessor.ProcessAsync(isStartOrRecovery, token);
            await _blueProcessor.ProcessAsync(isStartOrRecovery, token);
        }

        public void Cleanup()
        {
            _stickyIconProcessor.Cleanup();
            _blueProcessor.Cleanup();
            _greenProcessor.Cleanup();
        }
    }
}
