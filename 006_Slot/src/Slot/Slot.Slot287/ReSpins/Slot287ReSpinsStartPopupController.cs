/*
 * Customizes the re-spins start popup. It chooses the "respins_super" state when global progress
 * equals ProgressMaxSize and "respins" otherwise, sets that as both the start and last state, and
 * then initializes the popup with the re-spin counts from the DTO.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.Start;
using TelmeRia.Slot.Slot.Slot287.Config;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    public class Slot287ReSpinsStartPopupController : SplitedPopupsReSpinsStartPopupController
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot287CommonConfig _config;

        public Slot287ReSpinsStartPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            StartReSpinPopupDto reSpinPopupDto,
            IResponseProvider<SpinResponse> response,
            Slot287CommonConfig config)
        :base(slotUiControlFactory, stageHolder, reSpinPopupDto)
        {
            _response = response;
            _config = config;
        }

        protected override void CustomizePopup(StartReSpinPopup popup)
        {
            // The base customization runs first, so the state and counts set below are applied on
            // top of it.
            base.CustomizePopup(popup);
            // Only exact equality with ProgressMaxSize selects the super state; any other progress
            // value shows the regular one.
            var state = _response.Current.GetProgressValue(_config.GlobalProgressId) != _config.ProgressMaxSize
                ? "respins"
                : "respins_super";
            popup.SetStartState(state);
            popup.SetLastState(state);
            // Maximum and current re-spin counts come from the DTO supplied at construction, not
            // from the current response.
            popup.Init(ReSpinPopupDto.MaxReSpinsCount, ReSpinPopupDto.CurrentReSpinsCount);
        }
    }
}
