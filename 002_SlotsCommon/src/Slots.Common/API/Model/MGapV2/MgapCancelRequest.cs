/*
 * Cancel request naming the source transaction ticket, which is held as a double.
 */
namespace Slots.Common.API.Model.MgapV2
{
	public class MgapCancelRequest
	{
		public double sourceTransactionTicket;
	}
}
