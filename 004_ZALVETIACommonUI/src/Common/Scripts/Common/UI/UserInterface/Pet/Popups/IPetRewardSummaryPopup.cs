/*
 * Popup contract typed with bool and orientation support that adds only a pet level setter and a
 * background setter taking a WebImageNode.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
    public interface IPetRewardSummaryPopup : IPopupV3<bool>, IChangeOrientationSupport
    {
        void SetPetLevel(int petLevel);
        void SetBackground(WebImageNode background);
    }
}
