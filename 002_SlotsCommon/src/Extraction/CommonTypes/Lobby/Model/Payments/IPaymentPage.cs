/*
 * Extends the base payment page with a generic currency info lookup and additional payment data.
 */
using System.Collections.Generic;

namespace Slots.Common.Lobby.Model.Payments {
	public interface IPaymentPage : IPaymentPageBase {
		List<T> GetCurrencyInfos<T>();
		PaymentAdditionalData additionalData { get; }
	}
}
