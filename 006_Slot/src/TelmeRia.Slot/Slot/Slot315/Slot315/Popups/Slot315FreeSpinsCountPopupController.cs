/*
 * Start-of-free-spins controller that builds the Slot315 count popup through the UI factory. When
 * the base class asks for the show state, it switches the popup to "freespins_count" and starts
 * the digit count-up to the DTO's current free spins count. The popup is also kept in _popup so
 * the show-state step can reach the concrete type. That step relies on
 * CreateStartFreeSpinsPopupAsync having run first.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    public class Slot315FreeSpinsCountPopupController
        : MultipleStatesFreeSpinsStartPopupControllerBase
    {
        /// <summary>
        /// Frame pulse that drives the popup's digit animation.
        /// </summary>
        private readonly IFramePulse _pulse;

        private Slot315FreeSpinsCountPopup _popup;

        public Slot315FreeSpinsCountPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto,
            IFramePulse pulse)
            : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            _pulse = pulse;
        }

        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            // Stored as well as returned, because SetPopupShowState needs the Slot315-specific
            // methods.
            _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot315FreeSpinsCountPopup>(token);

            return _popup;
        }

        protected override void SetPopupShowState()
        {
            _popup.ShowCustomState("freespins_count");
            // Counts up to the current free spins count, for example 0 to 10 when ten spins were
            // awarded.
            _popup.StartDigitAnimation(_pulse, StartFreeSpinDto.CurrentFreeSpinsCount);
        }
    }
}
