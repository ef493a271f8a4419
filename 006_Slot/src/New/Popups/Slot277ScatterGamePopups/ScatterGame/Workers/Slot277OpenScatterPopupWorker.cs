/*
 * Opens one scatter-game popup as a worker step and waits until the player finishes with it. The
 * generic worker reads a popup DTO from Slot277ScatterGamePopupDataProvider and has the controller
 * factory build a controller of the given type with that DTO. It then starts the controller,
 * awaits its Result and disposes it. The four non-generic subclasses only fix the controller type,
 * so each popup variant becomes its own injectable worker over the same data provider.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.PopupControllers;
using Slots.Common.Controllers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Workers
{
    public class Slot277OpenScatterPopupWorker : Slot277OpenScatterPopupWorker<Slot277ScatterGamePopupController>
    {
        public Slot277OpenScatterPopupWorker(
            IControllerFactory controllerFactory, 
            Slot277ScatterGamePopupDataProvider popupDataProvider) 
            : base(controllerFactory, popupDataProvider)
        {
        }
    }
    
    public class Slot277OpenScatterSelectionPopupWorker : Slot277OpenScatterPopupWorker<Slot277ScatterGameSelectionPopupController>
    {
        public Slot277OpenScatterSelectionPopupWorker(
            IControllerFactory controllerFactory, 
            Slot277ScatterGamePopupDataProvider popupDataProvider) 
            : base(controllerFactory, popupDataProvider)
        {
        }
    }
    
    public class Slot277OpenSuperScatterPopupWorker : Slot277OpenScatterPopupWorker<Slot277SuperScatterGamePopupController>
    {
        public Slot277OpenSuperScatterPopupWorker(
            IControllerFactory controllerFactory, 
            Slot277ScatterGamePopupDataProvider popupDataProvider) 
            : base(controllerFactory, popupDataProvider)
        {
        }
    }
    
    public class Slot277OpenSuperScatterSelectionPopupWorker : Slot277OpenScatterPopupWorker<Slot277SuperScatterGameSelectionPopupController>
    {
        public Slot277OpenSuperScatterSelectionPopupWorker(
            IControllerFactory controllerFactory, 
            Slot277ScatterGamePopupDataProvider popupDataProvider) 
            : base(controllerFactory, popupDataProvider)
        {
        }
    }
    
    /// <summary>
    /// TController must derive from ControllerWithResultBase, which supplies the Start, Result and
    /// Dispose members used below.
    /// </summary>
    public class Slot277OpenScatterPopupWorker<TController> : IWorker
        where TController : ControllerWithResultBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly Slot277ScatterGamePopupDataProvider _popupDataProvider;

        public Slot277OpenScatterPopupWorker(
            IControllerFactory controllerFactory, 
            Slot277ScatterGamePopupDataProvider popupDataProvider)
        {
            _controllerFactory = controllerFactory;
            _popupDataProvider = popupDataProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The DTO is read before the controller is built, so it reflects the spin response
            // that is current when the worker runs.
            Slot277ScatterGamePopupDto popupDto = _popupDataProvider.GetData();
            var controller = await _controllerFactory.CreateEx<TController, Slot277ScatterGamePopupDto>(popupDto).BuildAsync();
            try
            {
                // Cancellation is checked only after the build finishes. A cancelled run returns
                // here without starting the controller, and the finally block still disposes it.
                if (token.IsCancellationRequested) return;
                controller.Start();
                // The worker's task completes only when the controller's Result completes.
                await controller.Result;
            }
            finally
            {
                controller?.Dispose();
            }
        }
    }
}
