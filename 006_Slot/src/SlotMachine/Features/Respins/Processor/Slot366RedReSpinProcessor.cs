/*
 * Handles the red respin mode, whose only work is refreshing the sticky icons. Start or recovery
 * and ordinary respins go through the same call.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor
{
    public class Slot366RedReSpinProcessor : ISlot366ReSpinProcessor
    {
        private readonly ISlot366StickyIconProcessor _stickyIconProcessor;
        private readonly IStageHolder _stageHolder;

        public string ReSpinType { get; }

        public Slot366RedReSpinProcessor(string reSpinType,
            ISlot366StickyIconProcessor stickyIconProcessor, IStageHolder stageHolder)
        {
            ReSpinType = reSpinType;
            _stickyIconProcessor = stickyIconProcessor;
            _stageHolder = stageHolder;
        }

        /// <summary>
        /// The sticky task is returned directly rather than awaited, so its faults surface to
        /// whoever awaits the result.
        /// </summary>
        public Task ProcessAsync(bool isStartOrRecovery, CancellationToken token)
        {
            // The task is bound to the current stage's cancellation token, and the token argument
            // is not passed on.
            return _stickyIconProcessor.ProcessStickyIconsAsync(isStartOrRecovery,
                _stageHolder.CurrentStage.StageCancellationToken);
        }

        public void Cleanup()
        {
            _stickyIconProcessor.Cleanup();
        }
    }
}
