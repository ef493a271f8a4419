/*
 * Creates a benefits tooltip controller. The tag is optional and defaults to null.
 */
using ZALVETIA.Common.Model.BenefitIcons;

namespace ZALVETIA.Common.UI.Model.BenefitIcons
{
    public interface IBenefitsTooltipControllerFactory
    {
        IBenefitsTooltipController CreateTooltipController(string tag = null);
    }
}
