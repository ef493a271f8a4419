using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Slot.Paytable;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot273.Paytable
{
    /// <summary>
    /// 273's paytable: the common paytable popup (PaytablePopupController), opened through the machine's popup
    /// manager. Written from the modules' registration as the IPaytableController that PaytableListenerComponent asks.
    /// </summary>
    internal class Slot273PaytableController : IPaytableController
    {
        private readonly IMachineOpenPopupManager _openPopupManager;

        public Slot273PaytableController(IMachineOpenPopupManager openPopupManager)
        {
            _openPopupManager = openPopupManager;
        }

        public Task ShowPopupAsync(CancellationToken cancellationToken)
        {
            return _openPopupManager.OpenPopupAsync<PaytablePopupController, Unit, Unit>(
                Unit.Nothing, cancellationToken, BlockingActionCommandType.IGNORE_PLAYER_INPUT);
        }
    }
}
