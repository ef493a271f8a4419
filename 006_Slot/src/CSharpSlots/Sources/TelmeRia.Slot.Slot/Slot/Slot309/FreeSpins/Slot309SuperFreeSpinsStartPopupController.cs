/*
 * Start popup controller for super free spins, built on the multiple-states base. It creates its
 * popup as a Slot307SuperFreeSpinsPopup through the UI control factory and shows that popup in its
 * default state. The base class decides when these two overrides are called; the constructor only
 * forwards its dependencies.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins
{
    public class Slot309SuperFreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupControllerBase
    {
        public Slot309SuperFreeSpinsStartPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto) : base(
            slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
        }

        protected override void SetPopupShowState()
        {
            // Always uses the default state, whatever the DTO holds.
            Popup.ShowDefaultState();
        }

        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            return await _slotUiControlFactory.CreateAndInitializeAsync<Slot307SuperFreeSpinsPopup>(token);
        }
    }
}
