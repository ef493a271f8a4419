/*
 * Creates benefit and contest icon controls asynchronously. GetBenefitIconUiControl needs only the
 * icon type, since type, size and additionalValue fall back to 0, Default and 0.0.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory
{
    public interface IBenefitIconsUiControlFactory
    {
        Task<UiControl> GetBenefitIconUiControl(
            BenefitIconType iconType,
            int type = 0,
            BenefitIconUiControlSize iconSize = BenefitIconUiControlSize.Default,
            double additionalValue = 0d);

        Task<UiControl> GetContestIconUiControl();
    }
}
