/*
 * Tooltip arrow orientation; Vertical is value 0.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
    public enum ArrowDirection
    {
        Vertical,
        Horizontal
    }
}
