/*
 * Builds a transaction_failed analytics event that holds the funnel id, transaction ticket and
 * is_nps flag as invariant-culture strings, each left null when its argument is null.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
  public class TransactionFailedEvent : global::EventStreaming.ESEventBase
  {
    public string tran_funnel_id;
    public string transaction_ticket;
    public string is_nps;

    public TransactionFailedEvent(object tranFunnelId, object transactionTicket, object isNps) : base("transaction_failed")
    {
      // A ulong funnel id of 42 is stored as "42".
      this.tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.transaction_ticket = transactionTicket != null ? System.Convert.ToString(transactionTicket, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.is_nps = isNps != null ? System.Convert.ToString(isNps, System.Globalization.CultureInfo.InvariantCulture) : null;
    }
  }
}
