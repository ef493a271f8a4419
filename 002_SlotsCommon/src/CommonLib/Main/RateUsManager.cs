using System.Threading;
using Monosyne;
using System.Threading.Tasks;
using Slots.Common.BlockingAction;
using TelmeRia.Shared.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.RateUsPopups;

namespace Slots.Common
{
    /// <summary>
    /// Asks the user to rate the app when the spin's response says so: the machine's popup manager opens the rate-us popup
    /// (a slot whose modules register no popup manager shows none).
    /// </summary>
    public class RateUsManager : IRateUsManager
    {
        private readonly IMachineOpenPopupManager _popupManager;

        public RateUsManager(IMachineOpenPopupManager popupManager = null)
        {
            _popupManager = popupManager;
        }

        public Task ShowRateUsAsync()
        {
            return _popupManager?.OpenPopupAsync<RateUsPopupController, Unit, LoyalRatingResult>(
                Unit.Nothing, CancellationToken.None, BlockingActionCommandType.RateUs) ?? Task.CompletedTask;
        }
    }
}
