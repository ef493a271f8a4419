/*
 * Builds the end-of-free-spins popup for this slot. The popup is created through the UI factory
 * under the current stage's cancellation token and switched to the page for the round's free-spins
 * mode. It is then stored as Popup and handed to CustomizePopup. The mode-to-type mapping comes
 * from the injected free-spins config.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.End;
using TelmeRia.Slot.Slot.Slot290;
using TelmeRia.Slot.Slot.Slot310.Configs;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Popup
{
    public class Slot310FreeSpinsEndPopupController: MultipleStatesFreeSpinsEndPopupController
    {
        private readonly Slot310FreeSpinsConfig _freeSpinsConfig;

        public Slot310FreeSpinsEndPopupController(
            Slot310FreeSpinsConfig freeSpinsConfig,
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            EndFreeSpinsPopupDto freeSpinDto
        ) : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
            _freeSpinsConfig = freeSpinsConfig;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = StageHolder.CurrentStage.StageCancellationToken;
                
                var popup = await SlotUiControlFactory.CreateAndInitializeAsync<Slot310EndFreeSpinsPopup>(
                    token);

                // The DTO's mode id is translated through the config mapping into the number
                // UpdateState turns into an "fs_<n>" event.
                var freeSpinType = _freeSpinsConfig.FreeSpinsTypesMapping[FreeSpinDto.FreeSpinModeId];
                popup.UpdateState(freeSpinType);
                
                // Popup is assigned only after creation and the state update succeed; if the token
                // cancels first, the catch below swallows the exception and both this assignment
                // and CustomizePopup are skipped.
                Popup = popup;

                CustomizePopup(Popup);
            }
            catch (OperationCanceledException ex) { }
        }
    }
}
