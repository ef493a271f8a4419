/*
 * Gives each option an explicit number with a matching Value string, and no member has zero.
 */
using Monosyne.Ext;

namespace Slots.Common.Payments
{
	public enum PaymentOptionType
	{
		[Value("1")] Regular = 1,
		[Value("2")] Subscription = 2
	}
}
