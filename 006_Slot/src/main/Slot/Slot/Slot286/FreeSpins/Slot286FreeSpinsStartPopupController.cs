/*
 * Start-of-free-spins popup that picks its custom display state from the free-spin mode id of the
 * current response. The rest of the popup flow is left to the multiple-states base controller.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    /// <summary>
    /// Only the state choice is overridden; the constructor passes the factory, stage holder and
    /// popup data through to the base.
    /// </summary>
    public class Slot286FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot286FreeSpinsStartPopupController(
            IResponseProvider<SpinResponse> responseProvider,
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto
        ) : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Ids 1 to 8 each map to one named state; for example, 4 selects "freespins_mama_papa" and
        /// 8 selects "freespins_bonus". The response is read without a null check, so a current
        /// response must exist when this runs.
        /// </summary>
        protected override void SetPopupShowState()
        {
            var freeSpinModeId = _responseProvider.Current.freeSpinModeId;
            switch (freeSpinModeId)
            {
                case 1:
                    Popup.ShowCustomState("freespins_mama");
                    break;
                case 2:
                    Popup.ShowCustomState("freespins_papa");
                    break;
                case 3:
                    Popup.ShowCustomState("freespins_baby");
                    break;
                case 4:
                    Popup.ShowCustomState("freespins_mama_papa");
                    break;
                case 5:
                    Popup.ShowCustomState("freespins_mama_baby");
                    break;
                case 6:
                    Popup.ShowCustomState("freespins_papa_babby");
                    break;
                case 7:
                    Popup.ShowCustomState("freespins_super");
                    break;
                case 8:
                    Popup.ShowCustomState("freespins_bonus");
                    break;
                // Any other id, including 0 or a negative value, throws
                // ArgumentOutOfRangeException carrying the id, so a new mode id needs its own case
                // here.
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(freeSpinModeId),
                        freeSpinModeId,
                        "Unknown FreeSpins mode id");
            }
        }
    }
}
