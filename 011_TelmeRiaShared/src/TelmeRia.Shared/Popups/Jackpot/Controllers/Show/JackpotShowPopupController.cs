/*
 * Opens a jackpot popup through the machine popup manager. TController chooses which jackpot
 * controller variant handles the popup, and PopupType holds the type string passed in at
 * construction.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Popup;
using TelmeRia.Shared.Popups.Jackpot.Data;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers.Show
{
    public class JackpotShowPopupController<TController> : IJackpotShowPopupController 
        where TController : JackpotPopupControllerBase
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        public JackpotShowPopupController(IMachineOpenPopupManager machineOpenPopupManager, string popupType)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            PopupType = popupType;
        }
        
        public string PopupType { get; }
        
        /// <summary>
        /// The dto and token are passed to the manager together with the JackpotWin blocking action
        /// type, and Unit is given as the result type.
        /// </summary>
        public Task ShowPopupAsync(JackpotPopupDto dto, CancellationToken token) => 
            _machineOpenPopupManager
                .OpenPopupAsync<TController, JackpotPopupDto, Unit>(dto, token, BlockingActionCommandType.JackpotWin);
    }
}
