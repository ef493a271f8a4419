/*
 * Benefit icon sizes; Default is value 0 and the factory's default argument.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory
{
    public enum BenefitIconUiControlSize
    {
        Default,
        Large,
        XLarge
    }
}
