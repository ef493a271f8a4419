/*
 * Read-only ball type data: every property is get-only and is set once by the constructor.
 */
namespace Slots.Common.API.Model.Pachinko
{
	public class BallTypeDto
	{
		public long CurrentUserTicketsValue { get; }
		public long BallTypeId { get; }
		public long MaxTicketsValue { get; }
		public long MinTicketsValue { get; }
		public string BallName { get; }

		/// <summary>
		/// ticketsValue fills CurrentUserTicketsValue, and maxTicketsValue comes before
		/// minTicketsValue. Swapping those two arguments still compiles, because both are long.
		/// </summary>
		public BallTypeDto(long ticketsValue, long ballTypeId, long maxTicketsValue, long minTicketsValue, string ballName)
		{
			CurrentUserTicketsValue = ticketsValue;
			BallTypeId = ballTypeId;
			MaxTicketsValue = maxTicketsValue;
			MinTicketsValue = minTicketsValue;
			BallName = ballName;
		}
	}
}
