/*
 * Handles the blue respin mode. It refreshes the sticky icons and then, on an ordinary respin,
 * runs the split sequence from Slot366SplitController. On a start or recovery pass only the sticky
 * icons are processed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor
{
    public class Slot366BlueReSpinProcessor : ISlot366ReSpinProcessor
    {
        private readonly ISlot366StickyIconProcessor _stickyIconProcessor;
        private readonly Slot366SplitController _splitController;
        private readonly IStageHolder _stageHolder;
        public string ReSpinType { get; }
        public Slot366BlueReSpinProcessor(string reSpinType,
            ISlot366StickyIconProcessor stickyIconProcessor,
            Slot366SplitController splitController, IStageHolder stageHolder)
        {
            ReSpinType = reSpinType;
            _stickyIconProcessor = stickyIconProcessor;
            _splitController = splitController;
            _stageHolder = stageHolder;
        }

        public async Task ProcessAsync(bool isStartOrRecovery, CancellationToken token)
        {
            // The sticky step uses the current stage's cancellation token, not the token argument.
            // That argument reaches only the split.
            await _stickyIconProcessor.ProcessStickyIconsAsync(isStartOrRecovery, _stageHolder.CurrentStage.StageCancellationToken);
            // Start or recovery returns before the split, so its animations are not played on that
            // pass.
            if (isStartOrRecovery)
            {
                return;
            }

            await _splitController.SplitAsync(token);
        }

        public void Cleanup()
        {
            _stickyIconProcessor.Cleanup();
        }
    }
}
