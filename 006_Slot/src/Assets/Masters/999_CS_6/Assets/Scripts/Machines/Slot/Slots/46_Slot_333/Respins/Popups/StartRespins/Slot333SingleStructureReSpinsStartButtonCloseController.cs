/*
 * Starts this slot's respins start popup. It reads the respin count and the won multiplier from
 * the current response, packs them into a Slot333StartRespinsPopupDto, and asks the popup manager
 * to open the button-close start popup with that DTO.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.StartRespins
{
    public class Slot333SingleStructureReSpinsStartButtonCloseController : IReSpinsStartPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IEventAggregator _eventAggregator;

        public Slot333SingleStructureReSpinsStartButtonCloseController(IMachineOpenPopupManager popupManager, 
            IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator)
        {
            _popupManager = popupManager;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            try
            {
                var spins = _responseProvider.Current.ReSpinCount;
                var multiplierFeature = _responseProvider.Current.GetWonMultiplierFeature();
                // As in the multiplier popup configurator, a missing won multiplier feature falls
                // back to 2.
                var multiplier = multiplierFeature?.MultiplierValue ?? 2;
                var dto = new Slot333StartRespinsPopupDto(multiplier, spins);
                // Unlike the auto-close popups, this popup is opened as unblockable, with
                // isInstant set to true.
                return _popupManager.OpenPopupAsync<Slot333SingleStructureReSpinsStartPopupButtonCloseController, 
                    Slot333StartRespinsPopupDto, Unit>(dto, token, BlockingActionCommandType.Unblockable, isInstant: true);
            }
            catch
            {
                // Any exception thrown before OpenPopupAsync returns is swallowed. The caller then
                // gets a completed task, and the flow continues without the popup.
                return Task.CompletedTask;
            }
        }
    }
}
