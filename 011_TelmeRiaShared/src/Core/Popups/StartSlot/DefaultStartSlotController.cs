/*
 * Decides whether the start-slot popup is shown for the current spin response. StartAsync passes
 * the provider's current response to the validator. Only when IsEnable returns true does it
 * forward to the popup controller's ShowPopupAsync; otherwise it returns an already completed
 * task.
 */
using TelmeRia.Core.ReelNetAPI;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class DefaultStartSlotController : IStartSlotController
    {
        private readonly IStartSlotPopupValidator _validator;
        private readonly IStartSlotPopupController _startSlotController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;


        public DefaultStartSlotController(IStartSlotPopupValidator validator,
                                IStartSlotPopupController startSlotController,
                                IResponseProvider<SpinResponse> responseProvider)
        {
            _validator = validator;
            _startSlotController = startSlotController;
            _responseProvider = responseProvider;
        }

        public Task StartAsync(CancellationToken token)
        {
            return _validator.IsEnable(_responseProvider.Current) ? _startSlotController.ShowPopupAsync(token) : Task.CompletedTask;
        }
    }
}
