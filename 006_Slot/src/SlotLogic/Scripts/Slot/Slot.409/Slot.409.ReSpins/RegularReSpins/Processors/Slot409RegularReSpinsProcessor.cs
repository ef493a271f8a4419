/*
 * Handles the end of a regular re-spin by running its steps in a fixed sequence: the stop action
 * on the frame pulse, retrigger handling, sticking and setting up icons, and then the chest flow.
 * Each step is awaited before the next starts and receives the same cancellation token.
 * ReSpinsType identifies which re-spins mode this processor serves.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.RegularRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins.Processors
{
    internal class Slot409RegularReSpinsProcessor : IReSpinsProcessor
    {
        private readonly Slot409RegularRsRetriggerController _retriggerController;
        private readonly Slot409RegularRsChestFlowProcessor _chestFlowProcessor;
        
        private readonly Slot409StickyIconsController _stickyIconsController;

        private readonly ISlotActionProvider _stopActionProvider;

        private readonly IFramePulse _framePulse;
        
        public string ReSpinsType { get; }

        public Slot409RegularReSpinsProcessor(
            string reSpinsType,
            Slot409RegularRsRetriggerController retriggerController,
            Slot409RegularRsChestFlowProcessor chestFlowProcessor,
            Slot409StickyIconsController stickyIconsController,
            ISlotActionProvider stopActionProvider,
            IFramePulse framePulse)
        {
            _retriggerController = retriggerController;
            _chestFlowProcessor = chestFlowProcessor;
            _stickyIconsController = stickyIconsController;

            _stopActionProvider = stopActionProvider;

            _framePulse = framePulse;
            
            ReSpinsType = reSpinsType;
        }
        
        /// <summary>
        /// The order matters: retriggers and sticky icons are processed only after the stop action
        /// finishes, and the chest flow runs last on the result of those steps.
        /// </summary>
        public async Task ProcessAsync(CancellationToken token)
        {
            await _framePulse.StartActionSafeAsync(_stopActionProvider.GetAction(), token);

            await _retriggerController.RetriggerProcessAsync(token);

            await _stickyIconsController.StickAndSetUpIconsAsync(token);

            await _chestFlowProcessor.ProcessAsync(token);
        }
    }
}
