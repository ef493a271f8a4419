/*
 * Opens the purchase popup controller through the machine popup manager and returns the boolean
 * that controller completes with.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    public class BuyBonusPurchasePopupShowController : IBuyBonusPurchasePopupShowController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        public BuyBonusPurchasePopupShowController(IMachineOpenPopupManager machineOpenPopupManager)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
        }

        public Task<bool> ShowAsync(CancellationToken token)
        {
            // Unit.Nothing is passed as the controller's input, and BuyBonus tags the open as a
            // blocking action of that type.
            return _machineOpenPopupManager.OpenPopupAsync<BuyBonusPurchasePopupController, Unit, bool>(Unit.Nothing, token, BlockingActionCommandType.BuyBonus);
        }
    }
}
