/*
 * Opens the re-spin start popup for this machine. The re-spin count and mode id are read from the
 * current spin response at call time, packed into a StartReSpinPopupDto, and passed to the machine
 * popup manager, whose task is returned to the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Popups
{
    public class Slot336SingleStructureReSpinsStartButtonCloseController : IReSpinsStartPopupController
    {
        public Slot336SingleStructureReSpinsStartButtonCloseController(IMachineOpenPopupManager popupManager, 
            IResponseProvider<SpinResponse> responseProvider)
        {
            _popupManager = popupManager;
            _responseProvider = responseProvider;
        }
        
        public Task ShowPopupAsync(CancellationToken token)
        {
            var reSpins = _responseProvider.Current.ReSpinCount;
            var respinModeId = _responseProvider.Current.ReSpinModeId;
            // The same ReSpinCount value fills both of the first two DTO arguments.
            var dto = new StartReSpinPopupDto(reSpins, reSpins, respinModeId);
            
            // ImmediatelyOnSkip and LowPriority are combined into one blocking-action command
            // value. The result type is Unit, so the task carries no value back.
            return _popupManager.OpenPopupAsync<Slot336SingleStructureReSpinsStartPopupButtonCloseController, StartReSpinPopupDto, Unit>(dto, token, 
                BlockingActionCommandType.ImmediatelyOnSkip | BlockingActionCommandType.LowPriority);
        }
        
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
    }
}
