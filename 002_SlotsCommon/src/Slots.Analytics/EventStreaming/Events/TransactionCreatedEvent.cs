/*
 * Records a created transaction with its funnel id, ticket and is_nps flag, each stored as an
 * invariant-culture string or null.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class TransactionCreatedEvent : global::EventStreaming.ESEventBase
	{
		public string tran_funnel_id;
		public string transaction_ticket;
		public string is_nps;
		
		
		
		public TransactionCreatedEvent(
			object tranFunnelId, 
			object transactionTicket, 
			object isNps) 
		: base("transaction_created")
		{
			tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture) : null;
			transaction_ticket = transactionTicket != null ? System.Convert.ToString(transactionTicket, CultureInfo.InvariantCulture) : null;
			// A bool is_nps becomes "True" or "False"; a null argument stays null rather than
			// turning into an empty string.
			is_nps = isNps != null ? System.Convert.ToString(isNps, CultureInfo.InvariantCulture) : null;
		}
	}
}
