/*
 * Worker that gathers the scatter popup data and opens the scatter mini-game controller through
 * the machine popup manager with the MachineMiniGame command type. It returns the manager's task,
 * so the worker finishes when the popup flow does.
 */
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot315.ScatterGame;
using Monosyne;
using Slots.Common.BlockingAction;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    public class Slot315MiniGameWorker : IWorker
    {
        private readonly IMachineOpenPopupManager _popupManager;

        private readonly Slot315ScatterGamePopupDataProvider _popupDataProvider;

        public Slot315MiniGameWorker(
            Slot315ScatterGamePopupDataProvider popupDataProvider,
            IMachineOpenPopupManager popupManager)
        {
            _popupDataProvider = popupDataProvider;
            _popupManager = popupManager;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Read from the current spin response when the worker runs, not when it is created.
            var data = _popupDataProvider.GetData();

            return _popupManager.OpenPopupAsync<Slot315ScatterGamePopupController, Slot315ScatterGamePopupDto, Unit>(
                data,
                token,
                BlockingActionCommandType.MachineMiniGame);
        }
    }
}
