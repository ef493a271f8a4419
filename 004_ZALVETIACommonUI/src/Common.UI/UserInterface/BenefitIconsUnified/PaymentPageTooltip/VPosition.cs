/*
 * Vertical tooltip placement; Center is value 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
    public enum VPosition
    {
        Center,
        Top,
        Bottom
    }
}
