/*
 * Controller for the super free spins start popup. It creates the popup through the UI control
 * factory and sets its indicator, using the DTO's mode id and the config mapping, before returning
 * it. SetPopupShowState then calls the popup's default state, which plays the super animation and
 * tries to close.
 */
using System.Threading.Tasks;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using TelmeRia.Slot.Slot.Slot307.Configs;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307SuperFreeSpinsStartPopupController: MultipleStatesFreeSpinsStartPopupControllerBase
    {
        private readonly Slot307SuperFreeSpinsConfig _superFreeSpinsConfig;
        
        public Slot307SuperFreeSpinsStartPopupController(
            Slot307SuperFreeSpinsConfig superFreeSpinsConfig,
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto
        ): base (
            slotUiControlFactory, 
            stageHolder, 
            startFreeSpinDto
        )
        {
            _superFreeSpinsConfig = superFreeSpinsConfig;
        }

        protected override void SetPopupShowState()
        {
            Popup.ShowDefaultState();
        }

        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            var popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot307SuperFreeSpinsPopup>(token);
            // The indicator is set before the popup is returned to the base. With the default
            // mapping, mode id 1 becomes "minor". The mapping must hold every mode id the DTO can
            // carry.
            popup.SetIndicatorState(_superFreeSpinsConfig.FreeSpinModeIdIndicatorStateMapping[StartFreeSpinDto.FreeSpinModeId]);
            return popup;
        }
    }
}
