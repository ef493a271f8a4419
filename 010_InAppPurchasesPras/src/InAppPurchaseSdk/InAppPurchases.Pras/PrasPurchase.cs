/*
 * Purchase record with order id and developer payload fields, whose purchase type is always
 * Prepaid.
 */
using InAppPurchases.EPayments;

namespace InAppPurchases.Pras
{
    public class PrasPurchase : EPaymentsPurchase
    {
        public string OrderId;
        public string DeveloperPayload;

        /// <summary>
        /// Internal constructor, so code outside this assembly cannot create instances.
        /// </summary>
        internal PrasPurchase()
        {
        }

        public override PurchaseType PurchaseType
        {
            get { return PurchaseType.Prepaid; }
        }
    }
}
