/*
 * Ties the legacy end-of-free-spins popup controller to the EndFreeSpinsPopup type, and passes the
 * factory, stage holder and end data straight to its generic base, which does all the work.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.End
{
    /// <summary>
    /// The Obsolete attribute makes the compiler warn at every use, steering new machines towards
    /// the SeparatePopups controllers.
    /// </summary>
    [System.Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public class MultipleStatesFreeSpinsEndPopupController : MultipleStatesFreeSpinsEndPopupControllerBase<EndFreeSpinsPopup>
    {
        /// <summary>
        /// Adds no logic of its own; the end data reaches the base unchanged.
        /// </summary>
        public MultipleStatesFreeSpinsEndPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            Slots.Common.StagesBase.IStageHolder stageHolder,
            EndFreeSpinsPopupDto freeSpinDto)
            : base(slotUiControlFactory, stageHolder, freeSpinDto) { }
    }
}
