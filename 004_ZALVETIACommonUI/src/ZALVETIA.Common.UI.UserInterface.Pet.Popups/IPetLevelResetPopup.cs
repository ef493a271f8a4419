using Monosyne;
using Slots.Common.Models;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
    /// <summary>
    /// The popup that offers the pet level reset: its background, progress bar and wheel icon come from dynamic assets.
    /// </summary>
    public interface IPetLevelResetPopup : IPopupV3<Unit>, IChangeOrientationSupport
    {
        void SetBackground(WebImageNode background);

        void SetProgressBarAssets(WebImageNode background, WebImageNode filler, WebImageNode fillerGlow);

        void SetWheelIcon(UiControl wheelIcon);
    }
}
