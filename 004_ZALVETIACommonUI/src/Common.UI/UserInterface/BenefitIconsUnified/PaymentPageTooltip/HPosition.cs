/*
 * Horizontal tooltip placement; Center is value 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
    public enum HPosition
    {
        Center,
        Left,
        Right
    }
}
