/*
 * Declares an empty public class with no members.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified.PaymentPageTooltip
{
	public class TooltipPositionTypes
	{
	}
}
