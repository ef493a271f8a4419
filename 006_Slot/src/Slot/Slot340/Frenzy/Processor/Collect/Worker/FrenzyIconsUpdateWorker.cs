/*
 * Refreshes the frenzy icons from the data provider's current list, holding the footer in its busy
 * stop state while the controller replaces them. An InvalidOperationException during the update
 * shows the machine's error popup and is turned into cancellation for the caller.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Worker {
    public class FrenzyIconsUpdateWorker : IWorker {
	    private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly ICollectableFrenzyIconsController _frenzyIconsController;
        private readonly ICollectableFrenzyIconsDataProvider _frenzyDataProvider;
        private readonly ISpinStopFooter _footer;
        
        public FrenzyIconsUpdateWorker(IMachineOpenPopupManager openPopupManager, ICollectableFrenzyIconsController frenzyIconsController, ICollectableFrenzyIconsDataProvider frenzyDataProvider, ISpinStopFooter footer) {
	        _openPopupManager = openPopupManager;
	        _frenzyIconsController = frenzyIconsController;
	        _frenzyDataProvider = frenzyDataProvider;
	        _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token) {
	        try {
		        // Busy stop is set before the replacement and idle stop only after it completes,
		        // so the footer stays busy for the whole update.
		        _footer.ToBusyStop();
		        
				// The icons are copied into a list first, so the controller gets a fixed snapshot
				// rather than a lazily evaluated sequence.
				var order = _frenzyDataProvider.GetIcons().ToList();
				await _frenzyIconsController.ReplaceFrenzyIconsAsync(order, token);
		        
		        _footer.ToIdleStop();
	        }
	        catch (InvalidOperationException) {
		        // The popup uses CancellationToken.None, so it is still shown when the worker's
		        // token is already cancelled.
		        await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, CancellationToken.None,
			        BlockingActionCommandType.Error, true, BlockingActionSource.Machine);
		        // The original exception is replaced by OperationCanceledException, so callers see
		        // the update as cancelled rather than failed.
		        throw new OperationCanceledException();
	        }
        }
    }
}
