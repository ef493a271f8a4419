/*
 * Creates the game-specific start-free-spins popup and picks its shown state from the current
 * response's freeSpinModeId. Ids below 2 get the default state. Id 2 first posts the silver
 * description and id 3 the gold one, and both then show the "super_freespins" custom state. Any
 * other id of 2 or above shows the custom state with no description event.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot308.Popups
{
    public class Slot308FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupController
    {
        private const int SilverModeId = 2;
        private const int GoldModeId = 3;

        private readonly IResponseProvider<SpinResponse> _response;
        private Slot308StartFreeSpinsPopup _customPopup;

        public Slot308FreeSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto, IResponseProvider<SpinResponse> response)
            : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            _response = response;
        }

        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            var popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot308StartFreeSpinsPopup>(token);
            // The typed reference is kept because SetPopupShowState needs the silver and gold
            // methods that the base Popup type does not expose. Creation therefore has to happen
            // before the state is set.
            return _customPopup = popup;
        }

        protected override void SetPopupShowState()
        {
            var modeId = _response.Current.freeSpinModeId;

            if (modeId >= SilverModeId)
            {
                switch (modeId)
                {
                    case SilverModeId:
                        _customPopup.SetSilverMode();
                        break;

                    case GoldModeId:
                        _customPopup.SetGoldMode();
                        break;
                }

                Popup.ShowCustomState("super_freespins");
                return;
            }

            Popup.ShowDefaultState();
        }
    }
}
