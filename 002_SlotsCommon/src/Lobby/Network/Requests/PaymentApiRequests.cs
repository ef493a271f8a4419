/*
 * Builds payment requests for app rating, currency costs, coin purchase and transaction status.
 * Each passes its arguments straight to the request's constructor.
 */
using System;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
        public RateRequest RateApp(RateAction action)
        {
            return new RateRequest(action);
        }

		public CurrencyCostRequest CurrencyCosts(PaymentMethod method, PaymentType paymentType)
		{
            return new CurrencyCostRequest(method, paymentType);
		}

#pragma warning disable CS0618 // Type or member is obsolete
        public BuyCoinsRequest BuyCoins(int paymentMethodId, int transactionSource, int optionId, PaymentType paymentType, ulong? tranFunnellId)
        {
            return new BuyCoinsRequest(paymentMethodId, transactionSource, optionId, paymentType, tranFunnellId);
        }
#pragma warning restore CS0618 // Type or member is obsolete

		public TransactionStatusRequest TransactionStatus(string transactionToken, long transactionId)
		{
			return new TransactionStatusRequest(transactionToken, transactionId);
		}
    }
}
