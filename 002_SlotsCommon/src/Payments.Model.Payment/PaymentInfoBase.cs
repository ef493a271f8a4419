/*
 * Holds the shared details of one payment, such as product, transaction, user, store data, status
 * and error, as plain settable properties. It turns them into a one-line text summary.
 */
using System;
using System.Text;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.Model.Payment
{
    using ProductType = Slots.Common.PaymentsV2.ProductType;
    using PaymentError = Slots.Common.PaymentsV2.PaymentError;

    public class PaymentInfoBase
    {
        public ProductType ProductType { get; set; }

        public string ProductName { get; set; }

        public long TransactionId { get; set; }

        public string TransactionStatus { get; set; }

        public long UserDbId { get; set; }

        public string ProductCost { get; set; }

        public string ProductCostInStore { get; set; }

        public string PurchaseData { get; set; }

        public string NativeTransactionId { get; set; }

        public string NativeOfferId { get; set; }

        public long TransactionDate { get; set; }

        public string PurchaseSignature { get; set; }

        public string AmazonUserId { get; set; }

        /// <summary>
        /// A new instance is Regular until a caller sets another option type.
        /// </summary>
        public PaymentOptionType PaymentOptionType { get; set; } = PaymentOptionType.Regular;

        public PaymentStatusV2 Status { get; set; }

        public PaymentError Error { get; set; }

        public string ErrorDescription { get; set; }

        /// <summary>
        /// Required fields come first, then status and error, then optional parts that are added
        /// only when non-empty. TransactionStatus, ProductCostInStore, NativeTransactionId,
        /// NativeOfferId, TransactionDate and PaymentOptionType are never printed.
        /// </summary>
        public override string ToString()
        {
            var resultLine = new StringBuilder();

            // ProductName is printed under the label "ProductId". For example: "ProductType: X,
            // ProductId: p1, TransactionId: 5, UserDbId: 7".
            resultLine.AppendFormat(
                "ProductType: {0}, ProductId: {1}, TransactionId: {2}, UserDbId: {3}",
                ProductType, ProductName, TransactionId, UserDbId);

            if (!String.IsNullOrEmpty(ProductCost))
            {
                resultLine.AppendFormat(", ProductCost: {0}", ProductCost);
            }

            // Status and Error are always printed, even when they hold their default values.
            resultLine.AppendFormat(", Status: {0}, Error: {1}", Status, Error);

            if (!String.IsNullOrEmpty(ErrorDescription))
            {
                // The description is wrapped in quotes so that commas inside it stay
                // distinguishable from the field separators.
                resultLine.AppendFormat(", ErrorDescription: \"{0}\"", ErrorDescription);
            }

            if (!String.IsNullOrEmpty(PurchaseData))
            {
                resultLine.AppendFormat(", PurchaseData: {0}", PurchaseData);
            }

            if (!String.IsNullOrEmpty(PurchaseSignature))
            {
                resultLine.AppendFormat(", PurchaseSignature: {0}", PurchaseSignature);
            }

            if (!String.IsNullOrEmpty(AmazonUserId))
            {
                resultLine.AppendFormat(", AmazonUserId: {0}", AmazonUserId);
            }

            return resultLine.ToString();
        }
    }
}
