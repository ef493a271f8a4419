/*
 * Popup contract with Unit and orientation support that adds a scrollable item layout, left,
 * central and right column level setters, a highlighted column chosen by a string, and progress
 * and pet level setters.
 */
using Monosyne;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
    public interface IPetLevelBenefitsPopup: IPopupV3<Unit>, IChangeOrientationSupport
    {
        LinearLayoutGroupNode ItemsHolder { get; }
        NinePatchScrollBarNode ScrollBar { get; }

        void SetLeftColumnLevel(int level);
        void SetCentralColumnLevel(int level);
        void SetRightColumnLevel(int level);
        void SetHighlightedColumn(string state);
        void SetCurrentProgress(int currentProgress, int maxProgress);
        void SetPetLevel(int currentPetLevel);
    }
}
