/*
 * Builds a payment_recovery_ok analytics event with the same eight string fields as the
 * recovery-fail event; only the event name passed to the base constructor differs. Each argument
 * is stored as its invariant-culture string, or as null when the argument is null.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
  public class PaymentRecoveryOkEvent : global::EventStreaming.ESEventBase
  {
    public string tran_funnel_id;
    public string product_type;
    public string product_name;
    public string transaction_id;
    public string product_cost;
    public string status;
    public string error;
    public string error_description;

    /// <summary>
    /// Every parameter is object, so a swapped pair such as status and error still compiles and is
    /// stored in the wrong fields.
    /// </summary>
    public PaymentRecoveryOkEvent(object tranFunnelId, object productType, object productName, object transactionId, object productCost, object status, object error, object errorDescription) : base("payment_recovery_ok")
    {
      this.tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.product_type = productType != null ? System.Convert.ToString(productType, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.product_name = productName != null ? System.Convert.ToString(productName, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.transaction_id = transactionId != null ? System.Convert.ToString(transactionId, System.Globalization.CultureInfo.InvariantCulture) : null;
      // For example, a double 0.99 is stored as "0.99", with a dot whatever the locale.
      this.product_cost = productCost != null ? System.Convert.ToString(productCost, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.status = status != null ? System.Convert.ToString(status, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.error = error != null ? System.Convert.ToString(error, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.error_description = errorDescription != null ? System.Convert.ToString(errorDescription, System.Globalization.CultureInfo.InvariantCulture) : null;
    }
  }
}
