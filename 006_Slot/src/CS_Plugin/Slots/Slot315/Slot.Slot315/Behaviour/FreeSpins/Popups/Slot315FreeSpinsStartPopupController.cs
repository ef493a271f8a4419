/*
 * Start popup controller for Slot315. It creates a multi-button start popup and chooses the
 * popup's display state from the free-spin mode id.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    public class Slot315FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupControllerBase
    {
        public Slot315FreeSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto) : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
        }

        /// <summary>
        /// The factory both creates and initializes the popup, which is then returned as the base
        /// StartFreeSpinsPopup type.
        /// </summary>
        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            return await _slotUiControlFactory.CreateAndInitializeAsync<MultiButtonStartFreeSpinsPopup>(token);
        }

        /// <summary>
        /// Mode 0 maps to freespins_2, mode 1 to freespins_super, and any other id to the popup's
        /// default state.
        /// </summary>
        protected override void SetPopupShowState()
        {
            if (StartFreeSpinDto.FreeSpinModeId == 0)
            {
                Popup.ShowCustomState("freespins_2");
            }
            else if (StartFreeSpinDto.FreeSpinModeId == 1)
            {
                Popup.ShowCustomState("freespins_super");
            }
            else
            {
                Popup.ShowDefaultState();
            }
        }
    }
}
