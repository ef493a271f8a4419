/*
 * Worker that prepares the slot for super free spins and then shows the start popup. The setup
 * runs synchronously in a fixed order. The footer goes to busy spin and the average bet is
 * applied. Progress is disabled and then set from the data provider. The counter is switched to
 * the super state for the current mode id. The popup task is returned, so the worker completes
 * only when the popup does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot307.Progress;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307StartSuperFreeSpinsWorker: IWorker
    {
        private readonly IAverageBetController _averageBetController;
        private readonly Slot307SuperFreeSpinsCounterController _counterController;
        private readonly ISpinStopFooter _footer;
        private readonly IFreeSpinStartPopupController _popupController;
        private readonly ISlot307ProgressController _progressController;
        private readonly Slot307ProgressDataProvider _progressDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot307StartSuperFreeSpinsWorker(ISpinStopFooter footer, 
            IAverageBetController averageBetController, 
            IResponseProvider<SpinResponse> responseProvider, 
            ISlot307ProgressController progressController, 
            IFreeSpinStartPopupController popupController, 
            Slot307ProgressDataProvider progressDataProvider, 
            Slot307SuperFreeSpinsCounterController counterController)
        {
            _footer = footer;
            _averageBetController = averageBetController;
            _popupController = popupController;
            _responseProvider = responseProvider;
            _progressController = progressController;
            _progressDataProvider = progressDataProvider;
            _counterController = counterController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // All setup steps finish before the popup opens, so the popup appears with the footer
            // already busy and the average bet already set.
            _footer.ToBusySpin();
            _averageBetController.SetAverageBet();
            _progressController.SetEnabled(false);
            _progressController.SetProgress(_progressDataProvider.GetData());
            // The current response's mode id becomes the indicator event, so mode 3 posts "win_3".
            _counterController.SetSuperFreeSpinsState(_responseProvider.Current.freeSpinModeId);
            return _popupController.ShowPopupAsync(token);
        }
    }
}
