using Slots.Common.Lobby.Model.Payments;

using System;
using System.Text;
using Slots.Common.API.Model.Mgap;

namespace Slots.Common.Payments {
	#region Public Classes

	public class PaymentInfo {

		#region Public properties

		public ProductType ProductType { get; set; }

		public string ProductName { get; set; }

		public long TransactionId { get; set; }

		public TransactionStatus TransactionStatus { get; set; }

		public long UserDbId { get; set; }

		// Payment amount in USD, as sent to CCPS.
		public string ProductCost { get; set; }

		// Payment amount in local currency (optional)
		public string ProductCostInStore { get; set; }

		public string PurchaseData { get; set; }

		public string NativeTransactionId { get; set; }

		//Native Offer Id is a special ID which is sent to apple for changing cost of the offer
		public string NativeOfferId { get; set; }

		public CurrencyInfoBase CurrencyInfo { get; set; }

		public long TransactionDate { get; set; }

		public string PurchaseSignature { get; set; }

		// Android Payment process
		public string AmazonUserId { get; set; }

		// Observation Status not from CCPS
		public PaymentStatusV2 Status { get; set; }

		// Observation Error not from CCPS
		public PaymentError Error { get; set; }
		public string ErrorDescription { get; set; }

		// MGap info (Android only)
		public MgapInfo MGapInfo { get; set; }

		#endregion

		#region Public methods

		public override string ToString() {
			var sb = new StringBuilder();
			sb.AppendFormat(
				"ProductType: {0}, ProductId: {1}, TransactionId: {2}, UserDbId: {3}",
				ProductType, ProductName, TransactionId, UserDbId);

			if (!String.IsNullOrEmpty(ProductCost)) {
				sb.AppendFormat(", ProductCost: {0}", ProductCost);
			}

			sb.AppendFormat(
				", Status: {0}, Error: {1}",
				Status, Error);

			if (!String.IsNullOrEmpty(ErrorDescription)) {
				sb.AppendFormat(", ErrorDescription: \"{0}\"", ErrorDescription);
			}

			if (!String.IsNullOrEmpty(PurchaseData)) {
				sb.AppendFormat(", PurchaseData: {0}", PurchaseData);
			}

			if (!String.IsNullOrEmpty(PurchaseSignature)) {
				sb.AppendFormat(", PurchaseSignature: {0}", PurchaseSignature);
			}

			if (!String.IsNullOrEmpty(AmazonUserId)) {
				sb.AppendFormat(", AmazonUserId: {0}", AmazonUserId);
			}

			return sb.ToString();
		}

		#endregion
	}

	#endregion
}
