/*
 * Per-instance cache that keeps at most one payment page for each PaymentType.
 */
using System.Collections.Generic;
using Slots.Common.Lobby.Model.Payments;

namespace ZALVETIA.Common.UI.Model.Payment
{
	public class BuyCoinsCache
	{
		private readonly Dictionary<PaymentType, IPaymentPage> _paymentPage = new Dictionary<PaymentType, IPaymentPage>();

		/// <summary>
		/// A null page is ignored, so an earlier page for that type stays cached. A non-null page
		/// replaces any earlier one, so the last save wins.
		/// </summary>
		public void SavePaymentPage(PaymentType paymentType, IPaymentPage paymentPage)
		{
			if (paymentPage == null)
			{
				return;
			}

			if (_paymentPage.ContainsKey(paymentType))
			{
				_paymentPage[paymentType] = paymentPage;
			}
			else
			{
				_paymentPage.Add(paymentType, paymentPage);
			}
		}

		/// <summary>
		/// Returns null when nothing has been saved for the type.
		/// </summary>
		public IPaymentPage GetPaymentPage(PaymentType paymentType)
		{
			return _paymentPage.ContainsKey(paymentType) ? _paymentPage[paymentType] : null;
		}
	}
}
