/*
 * Drives the Slot292 start popup on top of the shared multiple-states controller. It creates
 * either the super or the regular popup scene, depending on the DTO's super flag, and keeps it as
 * _customPopup. When the show state is set, it writes the watermark and wild-symbol counters and
 * picks one visual state. SetPopupShowState needs CreateStartFreeSpinsPopupAsync to have run
 * first, because _customPopup is only assigned there.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Slot.Slot.Slot292.FreeSpins;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Controllers
{
    public class Slot292FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupController
    {
        private Slot292StartFreeSpinsPopup _customPopup;
        
        public int WatermarkWinCount { get; }
        public int WildSymbolsCount { get; }
        private bool IsSuperFreeSpins { get; }
        private bool IsFreeSpinsRetrigger { get; }

        public Slot292FreeSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, Slot292StartFreeSpinsDto startFreeSpinDto) : 
            base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            WatermarkWinCount = startFreeSpinDto.WatermarkWinCount;
            WildSymbolsCount = startFreeSpinDto.WildSymbolsCount;
            IsSuperFreeSpins = startFreeSpinDto.IsSuperFreeSpins;
            IsFreeSpinsRetrigger = startFreeSpinDto.IsFreeSpinsRetrigger;
        }
        /// <summary>
        /// Super takes precedence over retrigger: with both flags true the super state is shown,
        /// and with neither flag set the default state is shown.
        /// </summary>
        protected override void SetPopupShowState()
        {
            _customPopup.SetWatermarkCount(WatermarkWinCount);
            _customPopup.SetWildSymbolsCount(WildSymbolsCount);
            
            if (IsSuperFreeSpins)
            {
                Popup.ShowCustomState("freespins_super");
            }
            else if (IsFreeSpinsRetrigger)
            {
                Popup.ShowAdditionalFreeSpinsState();
            }
            else
            {
                Popup.ShowDefaultState();
            }
        }

        protected override async Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            // The assignment inside each branch stores the popup before it is returned.
            // Slot292StartSuperFreeSpinsPopup derives from Slot292StartFreeSpinsPopup, so either
            // popup fits the field.
            return IsSuperFreeSpins 
                ? _customPopup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot292StartSuperFreeSpinsPopup>(token)
                : _customPopup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot292StartFreeSpinsPopup>(token);
        }
    }
}
