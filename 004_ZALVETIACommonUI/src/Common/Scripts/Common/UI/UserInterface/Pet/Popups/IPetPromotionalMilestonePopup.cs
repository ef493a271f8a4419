/*
 * Popup contract typed with bool that sets remaining treat points, pet name and a TimeSpan timer,
 * and raises GetGoingBtnClicked.
 */
using System;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
    public interface IPetPromotionalMilestonePopup: IPopupV3<bool>, IChangeOrientationSupport
    {
        void SetRemainingTreatPoints(int value);
        void SetPetName(string name);
        void SetTimer(TimeSpan value);
        event Action GetGoingBtnClicked;
    }
}
