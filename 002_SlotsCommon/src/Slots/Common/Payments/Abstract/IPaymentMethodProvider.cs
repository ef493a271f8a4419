/*
 * Declares a single getter for the current PaymentMethod.
 */
using Slots.Common.DeviceInfo;

namespace Slots.Common.Payments.Abstract
{
	public interface IPaymentMethodProvider
	{
		PaymentMethod GetPaymentMethod();
	}
}
