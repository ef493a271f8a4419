/*
 * Handles the green respin mode. It refreshes the sticky icons and then runs the collect step from
 * Slot366CollectController, on start or recovery as well as on ordinary respins.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor
{
    public class Slot366GreenReSpinProcessor : ISlot366ReSpinProcessor
    {
        private readonly ISlot366StickyIconProcessor _stickyIconProcessor;
        private readonly Slot366CollectController _collectController;
        private readonly IStageHolder _stageHolder;
        public string ReSpinType { get; }

        public Slot366GreenReSpinProcessor(string reSpinType,
            ISlot366StickyIconProcessor stickyIconProcessor,
            Slot366CollectController collectController, IStageHolder stageHolder)
        {
            ReSpinType = reSpinType;
            _stickyIconProcessor = stickyIconProcessor;
            _collectController = collectController;
            _stageHolder = stageHolder;
        }

        public async Task ProcessAsync(bool isStartOrRecovery, CancellationToken token)
        {
            // Sticky processing is tied to the current stage's cancellation token. The token
            // argument is handed only to the collect step.
            await _stickyIconProcessor.ProcessStickyIconsAsync(isStartOrRecovery, _stageHolder.CurrentStage.StageCancellationToken);
            // There is no early return for isStartOrRecovery, unlike the blue processor, so
            // collecting runs on every call.
            await _collectController.CollectAsync(token);
        }

        public void Cleanup()
        {
            _stickyIconProcessor.Cleanup();
        }
    }
}
