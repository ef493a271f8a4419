/*
 * Builds a payment_success analytics event from eleven object arguments: the eight fields shared
 * with the recovery events, plus purchase data, an Amazon user id and an is_nps flag. Each field
 * receives its argument as an invariant-culture string. A null argument leaves its field null
 * rather than producing text.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
  public class PaymentSuccessEvent : global::EventStreaming.ESEventBase
  {
    public string tran_funnel_id;
    public string product_type;
    public string product_name;
    public string transaction_id;
    public string product_cost;
    public string status;
    public string error;
    public string error_description;
    public string purchase_data;
    public string amazon_user_id;
    public string is_nps;

    /// <summary>
    /// All eleven parameters are object, so argument order is the only guard against putting a
    /// value in the wrong field.
    /// </summary>
    public PaymentSuccessEvent(object tranFunnelId, object productType, object productName, object transactionId, object productCost, object status, object error, object errorDescription, object purchaseData, object amazonUserId, object isNps) : base("payment_success")
    {
      this.tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.product_type = productType != null ? System.Convert.ToString(productType, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.product_name = productName != null ? System.Convert.ToString(productName, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.transaction_id = transactionId != null ? System.Convert.ToString(transactionId, System.Globalization.CultureInfo.InvariantCulture) : null;
      // A decimal cost of 9.99 is stored as "9.99" whatever the device locale.
      this.product_cost = productCost != null ? System.Convert.ToString(productCost, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.status = status != null ? System.Convert.ToString(status, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.error = error != null ? System.Convert.ToString(error, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.error_description = errorDescription != null ? System.Convert.ToString(errorDescription, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.purchase_data = purchaseData != null ? System.Convert.ToString(purchaseData, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.amazon_user_id = amazonUserId != null ? System.Convert.ToString(amazonUserId, System.Globalization.CultureInfo.InvariantCulture) : null;
      // A bool true for isNps is stored as "True", with a capital T, since Convert.ToString uses
      // the bool's own text form.
      this.is_nps = isNps != null ? System.Convert.ToString(isNps, System.Globalization.CultureInfo.InvariantCulture) : null;
    }
  }
}
